/*
 * Runs the process as a Windows service host: one RPTSys instance is handed to ServiceBase.Run,
 * which blocks until the service stops.
 */
using System.ServiceProcess;
using System.Configuration.Install;

namespace RPT_SYNC_POS
{
    static class Program
    {
        static void Main()
        {

            #region METHOD2
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]{new RPTSys()};
            ServiceBase.Run(ServicesToRun);
            #endregion
        }
    }
}
