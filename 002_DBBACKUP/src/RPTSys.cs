using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Threading;
using DATA_SYNC_ONLINE.Classes;

namespace DB_BACKUP
{
    /// <summary>
    /// Windows service that, once a day, backs up each database named in "BackupDbs" into the
    /// "BackupPath" folder and records each backup taken on the remote (rmt) server.
    /// </summary>
    public class RPTSys : ServiceBase
    {
        #region  Variable Declaration...
        private readonly Classes.Genfuntions Prj = new Classes.Genfuntions();
        Timer timer;
        private static string sql;
        private static bool bl;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public RPTSys()
        {
            InitializeComponent();
        }
        protected override void OnStart(string[] args)
        {
            try
            {
                Prj.CreateFile();
                Prj.WriteLog("DB Backup Initiallazing Process Started.. ");
                Glbvariables.PrcDate = System.DateTime.Now.Date;
                Glbvariables.IsChecked = false;

                // Due time 0 makes the first backup run at once; later ticks only look for the
                // date rolling over.
                timer = new Timer(obj => operationrunning(), null, 0, System.Convert.ToInt64(System.Configuration.ConfigurationManager.AppSettings["milisec"].ToString()));
            }
            catch (Exception ex)
            {
                Prj.WriteLog(ex.Message + " ON START ");
            }
        }

        protected override void OnStop()
        {
            Prj.WriteLog("Processing OnStop Request..");
            Prj.WriteLog("DB Backup Has Been Stoped...");
        }

        /// <summary>
        /// One timer tick: backs up once after start and again only when the date rolls over.
        /// </summary>
        private void operationrunning()
        {
            try
            {
                Prj.CreateFile();
                if (Glbvariables.IsChecked == true && System.DateTime.Now.Date <= Glbvariables.PrcDate.Date) { return; }

                // Marked before the backups run, so a tick that comes while they run does not
                // start them again.
                Glbvariables.PrcDate = System.DateTime.Now.Date;
                Glbvariables.IsChecked = true;
                ProcessBackup();
            }
            catch (Exception ex)
            {
                Prj.WriteLog(ex.Message + "  AT OPERATIONS FUNCTION ");
            }
        }

        private void ProcessBackup()
        {
            // BackupPath is prefixed directly, so it must end with a path separator.
            string bkppath = System.Configuration.ConfigurationManager.AppSettings["BackupPath"].ToString().Trim();
            if (System.IO.Directory.Exists(bkppath) == false) System.IO.Directory.CreateDirectory(bkppath);

            foreach (string db in System.Configuration.ConfigurationManager.AppSettings["BackupDbs"].ToString().Split(','))
            {
                try
                {
                    string bkpfile = bkppath + db.Trim() + "_" + System.DateTime.Now.ToString("ddMMyyyy") + ".bak";
                    sql = "BACKUP DATABASE @db TO DISK = @file";
                    // A failed backup is logged by StatementExecute itself, then here.
                    bl = Prj.StatementExecute(sql, new SqlParameter("@db", db.Trim()), new SqlParameter("@file", bkpfile));
                    if (bl == false)
                    {
                        Prj.WriteLog("Backup Of " + db.Trim() + " Failed");
                        continue;
                    }
                    Prj.WriteLog("Backup Of " + db.Trim() + " Taken To " + bkpfile);

                    sql = "INSERT INTO Tab_Backup_Log (BkpDate, DbName, BkpFile) VALUES (@date, @db, @file)";
                    bl = Prj.remotestatement(sql, new SqlParameter("@date", SqlDbType.DateTime) { Value = System.DateTime.Now }, new SqlParameter("@db", db.Trim()), new SqlParameter("@file", bkpfile));
                    if (bl == true) Prj.WriteLog("Backup Of " + db.Trim() + " Recorded On Remote Server");
                    else Prj.WriteLog("Backup Of " + db.Trim() + " Could Not Be Recorded On Remote Server");
                }
                catch (Exception ex)
                {
                    // Per-database catch, so one failing database does not stop the rest of the
                    // list.
                    Prj.WriteLog(ex.Message + "  AT LOOP IN BACKUP FUNCTION FOR DATABASE :  " + db);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // RPTSys
            // 
            this.ServiceName = "BrisaNiaDBCloud";

        }

        #endregion
    }//**************** Ending Class ********************

}
