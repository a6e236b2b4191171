using System.ServiceProcess;

namespace DATA_SYNC_ONLINE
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
                new RPTSys()
            };
            // Blocks until the service control manager stops all listed services.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
