using System.ServiceProcess;

namespace WAPSync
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
				new WAPSys()
			};
            // Blocks until the service control manager stops every service in the array; WAPSys is
            // the only one.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
