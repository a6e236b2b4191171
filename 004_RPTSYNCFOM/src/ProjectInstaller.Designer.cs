using System.Configuration.Install;
using System.ServiceProcess;

namespace RPT_SYNC_FOM
{
    partial class ProjectInstaller
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        public System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        public System.ServiceProcess.ServiceInstaller serviceInstaller1;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();

            // Set account 
            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;

            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // give a Service NAME 
            serviceInstaller1.ServiceName = "BrisaNiaFOMRpts";
            serviceInstaller1.AfterInstall += new InstallEventHandler(serviceInstaller1_AfterInstall);
            this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.serviceProcessInstaller1, this.serviceInstaller1  });
        }

        #endregion

        void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {
        }
    }
}
