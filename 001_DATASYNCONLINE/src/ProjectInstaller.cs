/*
 * The .NET install tools run this installer because of RunInstaller(true); the constructor builds
 * the designer installers, which register the service to run as LocalSystem.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace DATA_SYNC_ONLINE
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {

        }

        private void serviceProcessInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {

        }
    }
}
