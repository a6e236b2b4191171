using System.ServiceProcess;

namespace DB_BACKUP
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
            // Runs RPTSys under the service control manager; this call returns only once the
            // service stops.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
