using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace RPT_SYNC_FOM
{
    // This class will get invoked by InstallUtil 
    [RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// InitializeComponent registers the process and service installers that InstallUtil runs.
        /// </summary>
        public ProjectInstaller()
            : base()
        {
            //This call is required by the Designer.
            InitializeComponent();
           
        }
    }
}
