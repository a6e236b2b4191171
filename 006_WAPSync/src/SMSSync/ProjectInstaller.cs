/*
 * Supplies the install-time settings for the service executable: one installer for the process and
 * one for the service, both added to Installers so they run together during installation.
 */
using System.Configuration.Install;
using System.ComponentModel;

namespace SMSSync
{
    /// <summary>
    /// Found by installutil through RunInstaller. It registers the service as BrisaNiaWAPService,
    /// while the service itself sets ServiceName to WAPSync.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        public System.ServiceProcess.ServiceInstaller serviceInstaller1;

         private IContainer components = null;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the service as LocalSystem, which is why the user name and password are left null.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.ServiceName = "BrisaNiaWAPService";
            this.serviceInstaller1.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_AfterInstall);
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});

        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {

        }
    }
}
