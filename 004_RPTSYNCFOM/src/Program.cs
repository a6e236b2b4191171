using System.ServiceProcess;

namespace RPT_SYNC_FOM
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new RPT_SYNC_FOM()
            };
            // Blocks until the service control manager stops all listed services.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
