/*
 * Runs as a Windows service that repeatedly drives a report-processing job against a local SQL
 * Server. OnStart clears the cached client mail, calls InstAll to load the control table, the
 * report schedule and the open financial-year row into Glbvariables and this object's fields, then
 * starts a timer. On each tick the timer is paused while operationrunning resets PrcDate to today,
 * writes that date into the hidden date text boxes, runs ProcessFOM and then Prj.CreateFile, after
 * which the timer resumes. When the control table comes back empty, SetConnectionString rewrites
 * the executable's config before the table is read again. OnStop stops the socket listener and a
 * second service.
 */
using System;
using System.Collections;
using System.Data;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using RPT_SYNC_FOM.Classes;
using System.Windows.Forms;
using System.Timers;
using System.Configuration;
using System.Net.Mail;
using System.IO;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace RPT_SYNC_FOM
{
    public partial class RPT_SYNC_FOM : ServiceBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared helper for database reads (GetData), config lookups (GETCONFIGVALUE), client
        /// details and file creation; every method here goes through this one instance.
        /// </summary>
        Genfuntions Prj = new Genfuntions();

        Hashtable clientsList = new Hashtable();
        TimeSpan Ts = new TimeSpan();
        TcpListener serverSocket;
        System.Timers.Timer tmr;
        DataTable dtt = new DataTable();
        string logfile = "",sql;
        /// <summary>
        /// sendmail is put back to 1 by InstAll and by the error path of operationrunning; Noon12
        /// holds the numeric "12NOON" config value read in InstAll.
        /// </summary>
        int sendmail = 1,Noon12=0;
        DataTable rptlist = new DataTable();
        int rptindex = 0; 
        Byte[] Data; 
        Thread th;
        string rpttitle, pretitle, rptnames;
        static string ftime, totime;
        string logtm;
        int indxno, FinCodes, colno, reqcol, extcol;
        string fd1, td1;
        DateTime FD, TD;
        string fdt;
        DateTime ED;
        /// <summary>
        /// These controls are never placed on a form; they only hold date, hour and AM/PM strings
        /// as Text for the processing code, and InstAll and operationrunning fill them.
        /// </summary>
        System.Windows.Forms.TextBox txtfrmdt = new System.Windows.Forms.TextBox();
        System.Windows.Forms.TextBox txttodt = new System.Windows.Forms.TextBox();
        System.Windows.Forms.ComboBox cmbfromhour = new System.Windows.Forms.ComboBox();
        System.Windows.Forms.ComboBox cmbfromampm = new System.Windows.Forms.ComboBox();
        System.Windows.Forms.ComboBox cmbtohour = new System.Windows.Forms.ComboBox();
        System.Windows.Forms.ComboBox cmbtoampm = new System.Windows.Forms.ComboBox();
        System.Windows.Forms.ComboBox cmbreports = new System.Windows.Forms.ComboBox();
        ArrayList al = new ArrayList();
        DataTable roomstat = new DataTable();
        DataTable std = new DataTable();
        DataTable rdt = new DataTable();
        DataTable ppdt = new DataTable();
        TimeSpan ts = new TimeSpan();
        TimeSpan systime = new TimeSpan();
        int flg = 0;
        int flgs = 0;
        bool ischk = false;
        decimal preclosing = 0;
        DataTable precl = new DataTable();
        string ttg = "";

        public RPT_SYNC_FOM()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "BrisaNiaSMSJob";
        }

        protected override void OnStart(string[] args)
        {
            try
            { 
                // Clearing PurEmail makes the first operationrunning call fetch client information
                // again after every start.
                Classes.Glbvariables.PurEmail = "";
                Classes.Glbvariables.PrcDate = System.DateTime.Now;
                try
                {
                    // The nested try keeps a failed log write from stopping startup.
                    this.WriteLog("Initiallazing of Start Process.. ");
                }
                catch (Exception ex)
                { }

                IsServiceStarted = false;
                if (!IsServiceStarted)
                {
                    Classes.Glbvariables.PrcDate = System.DateTime.Now.Date;
                    IsServiceStarted = true; 
                    // InstAll runs before the timer is created, so configuration and the report
                    // list are loaded before the first tick can fire.
                    InstAll();
                    tmr = new System.Timers.Timer();
                    // Each tick stops the timer for the length of a run and starts it again
                    // afterwards, so this 100 ms acts as the pause between runs rather than a
                    // fixed period.
                    tmr.Interval = (100);
                    tmr.Elapsed += new System.Timers.ElapsedEventHandler(tmr_Tick);
                    tmr.Enabled = true;
                    tmr.Start();
                }
                else
                {
                    this.WriteLog("RPT_SYNC_FOM Timer Code..");
                    operationrunning();
                }
            }
            catch (Exception err)
            {
              
                // If startup throws, initialisation is tried again and one run happens at once
                // before the timer is started.
                WriteLog(err.Message + " ON START ");
                IsServiceStarted = false;
                InstAll();
                operationrunning();
                tmr.Start();  
            }
        }

        protected override void OnStop()
        {
            try
            { 
              
                this.WriteLog("Processing OnStop Request..");
                IsServiceStarted = false;
                 
                // The null check lets OnStop run when no listener was ever created.
                if (serverSocket != null) serverSocket.Stop();

                // Stopping this service also stops the BrisaNiaFOMServices service by name and
                // blocks until it reports Stopped.
                ServiceController sc = new ServiceController("BrisaNiaFOMServices");
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
                this.WriteLog("RPT_SYNC_FOM Has Been Stoped...");

            }
            catch (Exception err)
            {
                // ServiceController.Stop throws when the named service is not installed or cannot
                // be stopped; that failure ends up here, so this service's own stop still
                // completes.
                this.WriteLog("RPT_SYNC_FOM Stop Err... " + err.Message);
            }
        }

        private void operationrunning()
        {
            try
            {
                // Stopping here as well makes this method safe to call outside the tick handler,
                // as OnStart's error path does.
                tmr.Stop();
               
                // Client information is fetched only while PurEmail is empty, so normally once per
                // start.
                if (string.IsNullOrEmpty(Glbvariables.PurEmail))
                {                  
                    Prj.GetClientInformations();
                }
                Classes.Glbvariables.PrcDate = System.DateTime.Now.Date;

                // In this custom format "/" is replaced by the current culture's date separator;
                // the fifth of March gives "05/03/" followed by the year under a slash culture.
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");

                // ProcessFOM has to finish before CreateFile, and an exception in either skips
                // CreateFile and goes to the error path below.
                ProcessFOM();
                
                Prj.CreateFile(); 
                tmr.Start();

            }
            catch (Exception err)
            {  
                WriteLog(err.Message + " @ Run Error ");
                prccommand = false;   
                Prj.GetClientInformations();  
                // Unlike the normal path, this keeps the time of day in PrcDate, and client
                // information is reloaded without checking PurEmail.
                Classes.Glbvariables.PrcDate = System.DateTime.Now; 
                sendmail = 1;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                
                tmr.Start();

            }
        }

        /// <summary>
        /// operationrunning handles its own exceptions, so this catch only sees failures thrown
        /// from inside that error path; it logs fixed text with no exception detail.
        /// </summary>
        private void tmr_Tick(object sender, ElapsedEventArgs e)
        {
            try
            {
                Classes.Glbvariables.PrcDate = System.DateTime.Now.Date;
                tmr.Stop();
                operationrunning();
                tmr.Start();
            }
            catch (Exception err)
            {
                WriteLog("Timer Tick Sync Service Err.");
                tmr.Start();
            }
        }

        #region " Sockets  "

        

        protected override void OnCustomCommand(int command)
        {
            base.OnCustomCommand(command);
            switch (command)
            {
                case (int)SimpleServiceCustomCommands.Command1:
                    break;
                case (int)SimpleServiceCustomCommands.Command2:
                    break;
                case (int)SimpleServiceCustomCommands.Command3:
                    break;
                case (int)SimpleServiceCustomCommands.Command4:
                    break;
                case (int)SimpleServiceCustomCommands.Command5:
                    break;
            }
                  
        }
        
        #endregion
        #region "Instaializing Functions"
        /// <summary>
        /// Loads settings in a fixed order; an exception at any step skips every step after it, but
        /// what was already assigned is kept.
        /// </summary>
        public void InstAll()
        {
            try
            {
                Classes.Glbvariables.PrcDate = System.DateTime.Now.Date;
                string str = "SELECT * FROM BrisaNiaCtrl.DBO.Tab_Keys ORDER BY SlNo";
                Classes.Glbvariables.Configdt = Prj.GetData(str);
                // An empty control table or a null constring triggers one config rewrite followed
                // by a single retry of the same query, with no further check.
                if (Classes.Glbvariables.Configdt.Rows.Count == 0 || Classes.Glbvariables.constring == null)
                {
                    SetConnectionString();
                    str = "SELECT * FROM BrisaNiaCtrl.DBO.Tab_Keys ORDER BY SlNo";
                    Classes.Glbvariables.Configdt = Prj.GetData(str);
                }
                     
                sendmail = 1;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                 
                // Convert.ToInt32 returns 0 for a null value but throws on non-numeric text, which
                // would skip the hour defaults, the report list and the client row below.
                Noon12 = Convert.ToInt32(Prj.GETCONFIGVALUE("12NOON"));

                 
                sendmail = 1;
                // Defaults are applied only to empty boxes, so a second InstAll call keeps earlier
                // values; the default window runs from 12 PM to 11 AM.
                if (string.IsNullOrEmpty(cmbfromhour.Text))
                    cmbfromhour.Text = "12";
                if (string.IsNullOrEmpty(cmbfromampm.Text))
                    cmbfromampm.Text = "PM";
                if (string.IsNullOrEmpty(cmbtohour.Text))
                    cmbtohour.Text = "11";
                if (string.IsNullOrEmpty(cmbtoampm.Text))
                    cmbtoampm.Text = "AM";
              
                sql = "Select * From Tab_Report_Schedular";
                // The report schedule table is replaced as a whole, and its row count is logged.
                rptlist = Prj.GetData(sql);
                this.WriteLog("Today's Hosted Report Count : " + rptlist.Rows.Count);

                sql = "SELECT FinCode,BranchId,ClinetName,OTHRS FROM BrisaNiaCtrl.DBO.Tab_Financial_Config,BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose='0'";

                DataTable tbl = new DataTable();
                tbl = Prj.GetData(sql);

                if (tbl.Rows.Count > 0)
                {
                    // Columns are read by position (0 FinCode, 1 BranchId, 2 ClinetName, 3 OTHRS),
                    // and only the first row is used, so reordering the SELECT list changes which
                    // global gets which value; ClientMail takes OTHRS.
                    Classes.Glbvariables.ClientMail = tbl.Rows[0].ItemArray[3].ToString();
                    Classes.Glbvariables.FinCode = Convert.ToInt32(tbl.Rows[0].ItemArray[0].ToString());
                    Classes.Glbvariables.BrId = tbl.Rows[0].ItemArray[1].ToString();
                    Classes.Glbvariables.PurName = tbl.Rows[0].ItemArray[2].ToString();
                    FinCodes = Classes.Glbvariables.FinCode;
                }


                 
            }
            catch (Exception err)
            {
                // ToString logs the stack trace along with the message.
                this.WriteLog("On Initilization Err... " + err.ToString());
            }
        }

        /// <summary>
        /// Sets the log folder in appSettings "LogFile" and points five named connection strings at
        /// the local machine, then saves the exe config; a missing key or name throws a
        /// NullReferenceException, which is logged, and the method returns false.
        /// </summary>
        private bool SetConnectionString()
        {
            try
            {
                string LogPath = "D:\\BrisaNia\\Logs\\";
                // Drives are probed in the order D, E, F, G and the first one with a BrisaNia
                // folder wins. If none has one, LogPath keeps the D path, and that folder is not
                // created.
                if (Directory.Exists("D:\\BrisaNia\\"))
                {
                    LogPath = "D:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(LogPath))
                    {
                        Directory.CreateDirectory(LogPath);
                    }
                }
                else if (Directory.Exists("E:\\BrisaNia\\"))
                {
                    LogPath = "E:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(LogPath))
                    {
                        Directory.CreateDirectory(LogPath);
                    }
                }
                else if (Directory.Exists("F:\\BrisaNia\\"))
                {
                    LogPath = "F:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(LogPath))
                    {
                        Directory.CreateDirectory(LogPath);
                    }
                }
                else if (Directory.Exists("G:\\BrisaNia\\"))
                {
                    LogPath = "G:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(LogPath))
                    {
                        Directory.CreateDirectory(LogPath);
                    }
                }
                System.Configuration.Configuration objconfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                objconfig.AppSettings.Settings["LogFile"].Value = LogPath;

                // Data Source is the local machine name, so each database is expected on the same
                // host as the service; SQL login authentication is used with a 90-second connect
                // timeout.
                string consetting = "Data Source=" + System.Environment.MachineName + ";Initial Catalog=HotelDb;Integrated Security=false;user id =sa;password =YOUR_PASSWORD;Connect Timeout=90";

                objconfig.ConnectionStrings.ConnectionStrings["SHM"].ConnectionString = consetting;
                System.Configuration.ConfigurationManager.RefreshSection(objconfig.ConnectionStrings.SectionInformation.SectionName); 

                consetting = "Data Source=" + System.Environment.MachineName + ";Initial Catalog=ImageDb;Integrated Security=false;user id =sa;password =YOUR_PASSWORD;Connect Timeout=90";
                // The names map to catalogs as SHM to HotelDb, IMG to ImageDb, VPR to DPAC, VEG to
                // POSDb and NVEG to BARDB.
                objconfig.ConnectionStrings.ConnectionStrings["IMG"].ConnectionString = consetting;
                System.Configuration.ConfigurationManager.RefreshSection(objconfig.ConnectionStrings.SectionInformation.SectionName);

                consetting = "Data Source=" + System.Environment.MachineName + ";Initial Catalog=DPAC;Integrated Security=false;user id =sa;password =YOUR_PASSWORD;Connect Timeout=90";
                objconfig.ConnectionStrings.ConnectionStrings["VPR"].ConnectionString = consetting;
                System.Configuration.ConfigurationManager.RefreshSection(objconfig.ConnectionStrings.SectionInformation.SectionName);

                consetting = "Data Source=" + System.Environment.MachineName + ";Initial Catalog=POSDb;Integrated Security=false;user id =sa;password =YOUR_PASSWORD;Connect Timeout=90";
                objconfig.ConnectionStrings.ConnectionStrings["VEG"].ConnectionString = consetting;
                System.Configuration.ConfigurationManager.RefreshSection(objconfig.ConnectionStrings.SectionInformation.SectionName);

                consetting = "Data Source=" + System.Environment.MachineName + ";Initial Catalog=BARDB;Integrated Security=false;user id =sa;password =YOUR_PASSWORD;Connect Timeout=90";
                objconfig.ConnectionStrings.ConnectionStrings["NVEG"].ConnectionString = consetting;
                System.Configuration.ConfigurationManager.RefreshSection(objconfig.ConnectionStrings.SectionInformation.SectionName);

                // Edits reach the file only here; Modified with forceSaveAll true writes the file
                // even when a section is unchanged, and appSettings is refreshed afterwards so
                // LogFile is re-read.
                objconfig.Save(System.Configuration.ConfigurationSaveMode.Modified, true);
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");  
                return true;
            }
            catch (Exception ex)
            {
                this.WriteLog("Connection Err... " + ex.ToString());
                return false;
            }
        }

        #endregion
    }
}
