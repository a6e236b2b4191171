/*
 * Mails scheduled point-of-sale reports as PDF attachments, running as a Windows service. OnStart
 * loads settings, the schedule table and client details through InstAll, then starts a one-shot
 * 100 ms timer whose handler runs one pass and re-arms it. Each pass walks the schedule rows in
 * ProcessPOS and hands to CheckLog any row whose time has the current hour and minute and whose
 * flag for today is 1. CheckLog skips a report already logged for the date; otherwise LOADREPORT
 * turns the name into a numeric id and fetches rows, PrintPrc binds a Crystal Reports layout to
 * them, and GenerateExtract exports, mails and logs the result. These steps pass data through
 * instance fields (cmbreports.Text, rptnames, rptid, rptindex, myrptdt, rptsum) and the
 * Glbvariables statics, so each one reads what the step before it has just set.
 */
using System;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Timers;
using System.Net.Sockets;
using System.Net.Security;
using System.Threading;
using System.Configuration;
using System.Configuration.Assemblies;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.Collections;
using System.Diagnostics;

using RPT_SYNC_FOM.Classes;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Configuration.Install;
using System.ComponentModel;
using CrystalDecisions.Shared;

using CrystalDecisions.CrystalReports.Engine;
using System.Drawing.Printing;


namespace RPT_SYNC_POS
{
    public class RPTSys : ServiceBase
    {
        /// <summary>
        /// Created in OnStart and the only thing that starts scheduled passes; OnStop stops it, so
        /// no further pass begins until the service is started again.
        /// </summary>
        private System.Timers.Timer tmr;
        TcpListener serverSocket;
        Hashtable clientsList = new Hashtable();
        private byte[] Data;
        Thread th;
        private Int32 flg;
        /// <summary>
        /// Printer name that PrintPrc copies into the PrintOptions of whichever report layout it
        /// builds.
        /// </summary>
        String prt;
        public static bool prccommand = false;
        /// <summary>
        /// Numeric report id that LOADREPORT derives from the report name: -1 when the name is not
        /// recognised, otherwise a value from 0 to 38. Both the query switch in LOADREPORT and the
        /// layout choice in PrintPrc branch on it.
        /// </summary>
        Int32 rptid;
        /// <summary>
        /// Scratch text for every SQL statement in the class. Each method rebuilds it right before
        /// running a query, so its content after one call says nothing about the next.
        /// </summary>
        String sql;
        /// <summary>
        /// Static flag that OnStart sets to true once the timer is wired. OnStop clears it, and so
        /// does the catch of OnStart.
        /// </summary>
        private static bool IsServiceStarted = false;
        /// <summary>
        /// Start and end of the report period. LOADREPORT fills them from the two date text boxes,
        /// and both hold the processing date, so every report covers a single day.
        /// </summary>
        DateTime FD;

        DateTime TD;
        /// <summary>
        /// Send time, as text, of the schedule row that ProcessPOS is looking at (column 9). It is
        /// also handed to CheckLog.
        /// </summary>
        string logtm;

        static Int32 dayflg = 1;
        /// <summary>
        /// Name of the report being produced. It goes into the report title, the PDF file name, the
        /// mail subject and the log lines. CheckLog sets it before LOADREPORT and PrintPrc run.
        /// </summary>
        string rptnames;
        string rpttitle;

        TimeSpan Ts = new TimeSpan();
        DataTable dtt = new DataTable();
        /// <summary>
        /// Helper that runs SQL (GetData, StatementExecute), converts date and time text, reads
        /// client details, writes files and sends mail. Every database and mail call in this class
        /// goes through this one instance.
        /// </summary>
        private Genfuntions Prj = new Genfuntions();
        string logfile = "";
        /// <summary>
        /// GenerateExtract returns without exporting while this is 0. Each place in this class that
        /// assigns it sets it to 1.
        /// </summary>
        int sendmail = 1;

        /// <summary>
        /// All rows of Tab_Report_Schedular, loaded by InstAll. ProcessPOS reads column 1 as the
        /// report name, columns 2 to 8 as the Monday to Sunday flags and column 9 as the send time.
        /// The table is reloaded only when InstAll runs again: at start, after a failed send, or
        /// after an export error.
        /// </summary>
        DataTable rptlist = new DataTable();
        /// <summary>
        /// Copy of rptid that ExtractRpt passes on to PrintPrc as the layout selector.
        /// </summary>
        int rptindex = 0;

        /// <summary>
        /// Static list of attachment paths for EmailPush. GenerateExtract empties it and adds the
        /// single PDF before each send.
        /// </summary>
        static ArrayList Itm = new ArrayList();
        /// <summary>
        /// Scheduled time and current clock time as TimeSpans. ProcessPOS compares only their Hours
        /// and Minutes parts.
        /// </summary>
        TimeSpan ts;
        TimeSpan systime;
        /// <summary>
        /// Copy of Glbvariables.FinCode taken when InstAll reads the financial configuration.
        /// </summary>
        int FinCodes = 0;

        SqlTransaction sqltrans = null;
        SqlConnection objcon = null;
        SqlCommand sp_cmd = new SqlCommand();
        /// <summary>
        /// Rows of the report being produced. LOADREPORT or MasterPrint fills it, PrintPrc binds it
        /// with SetDataSource, and GenerateExtract uses its row count to decide whether anything is
        /// exported and mailed.
        /// </summary>
        DataTable myrptdt = new DataTable();

        /// <summary>
        /// Summary rows from CLPT_SUMRYS, which LOADREPORT fetches for ids 0, 6 and 37. PrintPrc
        /// binds them to the second subreport of the settlement layout (id 0).
        /// </summary>
        DataTable rptsum = new DataTable();
        /// <summary>
        /// Text boxes used as holders for the From and To dates in dd/MM/yyyy form. LOADREPORT
        /// parses them into FD and TD, and PrintPrc copies them into the report title.
        /// </summary>
        TextBox txtfrmdt = new TextBox();
        TextBox txttodt = new TextBox();


        ComboBox cmbolts = new ComboBox();
        /// <summary>
        /// Combo box used as a holder for the current report name. LOADREPORT maps its Text to
        /// rptid, and GenerateExtract writes the same Text into Tab_Report_Log.
        /// </summary>
        ComboBox cmbreports = new ComboBox();

        /// <summary>
        /// Recipient list for EmailPush. GenerateExtract refills it with the single client address
        /// before every send.
        /// </summary>
        ArrayList al = new ArrayList();
        /// <summary>
        /// Result of the lookup in CheckLog. Any row in it means the report has already been
        /// handled for the processing date.
        /// </summary>
        DataTable logdt = new DataTable();
        /// <summary>
        /// Integer read from the 12NOON app setting by LOADREPORT and by the catch in
        /// operationrunning. Convert.ToInt32 throws there if the setting is missing or not numeric.
        /// </summary>
        int Noon12 = 0;
        String tag = "";

        private System.ComponentModel.IContainer components = null;
       
        /// <summary>
        /// Only sets the service name; all loading of settings, schedule and client details waits
        /// for OnStart.
        /// </summary>
        public RPTSys()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the purchase mail holder and the processing date, loads everything through
        /// InstAll and arms the pass timer. The first pass runs about 100 ms later on a thread-pool
        /// thread, which lets OnStart return promptly to the service control manager. If anything
        /// in the outer try throws, the catch logs it, reloads settings, runs one pass directly and
        /// starts the timer.
        /// </summary>
        protected override void OnStart(string[] args)
        {

            try
            {
                // An empty PurEmail makes the first call to operationrunning fetch client
                // information through Prj.GetClientInformations.
                Glbvariables.PurEmail = "";
                Glbvariables.PrcDate = DateTime.Now;
                try
                {
                    WriteLog("Initiallazing of Start Process.. ");

                }
                catch (Exception ex)
                {

                    
                }
                IsServiceStarted = false;
                if (IsServiceStarted == false)
                {

                    // Date only, without time of day. Each later pass sets PrcDate again,
                    // sometimes with and sometimes without the time part.
                    Glbvariables.PrcDate = DateTime.Now.Date;

                    IsServiceStarted = true;

                    // InstAll has to run before the timer starts, because ProcessPOS iterates
                    // rptlist and the report queries use BrId and FinCode, all of which InstAll
                    // loads.
                    InstAll();
                    tmr = new System.Timers.Timer();
                    // A 100 ms interval makes sure every minute is seen at least once. Both the
                    // hour and minute match in ProcessPOS and the daily log check depend on that.
                    // The timer fires once per Start, and each pass starts it again when it ends,
                    // so passes never overlap.
                    tmr.Interval = 100;
                    tmr.AutoReset = false;


                    // Elapsed raises tmr_Tick. Setting Enabled to true and then calling Start both
                    // switch on the same timer, so it fires once after 100 ms.
                    tmr.Elapsed += new System.Timers.ElapsedEventHandler(tmr_Tick);
                    tmr.Enabled = true;
                    tmr.Start();
                }
                else
                {
                    WriteLog("RPT_SYNC_FOM Timer Code..");
                  
                    operationrunning();
                }
            }
            catch (Exception ex)
            {

                // The message gets an ON START suffix, which tells start-up failures apart from
                // errors in later passes.
                WriteLog(ex.Message + " ON START ");
                IsServiceStarted = false;
               
                InstAll();
                operationrunning();
                tmr.Start();
            }
        }
        /// <summary>
        /// Stops the pass timer and the listener, asks the service control manager to stop the
        /// named service, and waits with no time limit until that service reports Stopped. Any
        /// exception is swallowed after the same log line, so the stop request never fails from
        /// this method.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                WriteLog("Processing OnStop Request..");
                IsServiceStarted = false;
                // The timer is stopped first so that no new pass starts. A pass already running
                // continues on its own thread until it returns.
                tmr.Stop();

                serverSocket.Stop();
                ServiceController serviceController = new ServiceController("BrisaNiaPOSRpts");
                serviceController.Stop();
                serviceController.WaitForStatus(ServiceControllerStatus.Stopped);

                WriteLog("RPT_SYNC_POS Has Been Stoped...");
            }
            catch (Exception exe)
            {
                WriteLog("RPT_SYNC_POS Has Been Stoped...");
            }
        }
        /// <summary>
        /// Runs one pass. It fetches client information while the purchase mail is still empty,
        /// sets the processing date and date boxes, runs ProcessPOS and then Prj.CreateFile, and
        /// re-arms the timer. The catch reloads client information, resets the dates and flags,
        /// re-reads 12NOON and also re-arms the timer, so one failing pass does not end the
        /// schedule. If that catch throws in turn, the catch in tmr_Tick still restarts the timer.
        /// </summary>
        private void operationrunning()
        {
            try
            {
                tmr.Stop();
                // Once PurEmail holds text, this lookup is skipped on every later pass.
                if (string.IsNullOrEmpty(Glbvariables.PurEmail))
                {
                    Prj.GetClientInformations();
                }

                // Here PrcDate keeps the time of day; ProcessPOS cuts it back to the date at its
                // start.
                Glbvariables.PrcDate = DateTime.Now;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");

           
             
               // ProcessPOS catches and logs its own errors, so Prj.CreateFile and the timer
               // restart below still run after a failed scan.
               ProcessPOS();
                 Prj.CreateFile();

           
                tmr.Start();
            }
            catch (Exception Exp)
            {
                
                Prj.GetClientInformations();
                Glbvariables.PrcDate = DateTime.Now;
                sendmail = 1;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                  Noon12 = Convert.ToInt32(ConfigurationManager.AppSettings["12NOON"].ToString());
                sendmail = 1;
                prccommand = false;
                tmr.Start();
            }

        }

        /// <summary>
        /// Elapsed handler of the one-shot timer. Because AutoReset is false the timer is already
        /// off when this runs, and the Stop calls here and in operationrunning keep it off for the
        /// whole pass. On any exception it clears Glbvariables.EmailPass, logs a fixed message and
        /// restarts the timer, so the service keeps polling.
        /// </summary>
        private void tmr_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                
                Glbvariables.PrcDate = DateTime.Now.Date;
                tmr.Stop();

                operationrunning();
                tmr.Start();
            }
            catch (Exception ed)
            {
                // Clearing EmailPass is the only state change this catch makes before logging and
                // restarting the timer.
                Glbvariables.EmailPass = "";
                WriteLog("Timer Tick Sync Service Err.");
                tmr.Start();

            }
        }
        /// <summary>
        /// Receives custom control codes sent to the service. Codes 128 to 132 are matched, but
        /// each case only breaks, so the service's state does not change for these or any other
        /// code.
        /// </summary>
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
        /// <summary>
        /// Custom command codes start at 128 because the service control manager reserves 0 to 127
        /// for its own controls and allows 128 to 255 for custom commands.
        /// </summary>
        public enum SimpleServiceCustomCommands
        {

            Command1 = 128,
            Command2 = 129,
            Command3 = 130,
            Command4 = 131,
            Command5 = 132,
        }

        /// <summary>
        /// Loads the key table from the control database. When that returns no rows or no
        /// connection string is known, it rewrites the connection settings through
        /// SetConnectionString and reads the keys again. It then loads the whole schedule into
        /// rptlist, and takes the financial code, branch id, client name and recipient address from
        /// the first row of the financial and client query. Any exception is only logged.
        /// </summary>
        public void InstAll()
        {
            try
            {

                Glbvariables.PrcDate = DateTime.Now;

                sql = "SELECT * FROM BrisaNiaCtrl.DBO.Tab_Keys ORDER BY SlNo";
                Glbvariables.Configdt = Prj.GetData(sql);

                // If GetData returned null, the Rows.Count access would throw and the catch below
                // would log it. An empty table instead triggers the connection rewrite and a
                // second read.
                if (Glbvariables.Configdt.Rows.Count == 0 || Glbvariables.constring == null)
                {
                    SetConnectionString();
                    sql = "SELECT * FROM BrisaNiaCtrl.DBO.Tab_Keys ORDER BY SlNo";
                    Glbvariables.Configdt = Prj.GetData(sql);
                }

                sendmail = 1;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");

                sendmail = 1;
                // The whole schedule is loaded, not just today's rows. ProcessPOS filters by
                // weekday and time on every pass.
                sql = "Select * From Tab_Report_Schedular";

                rptlist = Prj.GetData(sql);

                // The number logged is the count of all schedule rows, whatever day they run on.
                WriteLog("Today's Hosted Report Count : " + rptlist.Rows.Count);

                sql = "SELECT FinCode,BranchId,ClinetName,OTHRS FROM BrisaNiaCtrl.DBO.Tab_Financial_Config,BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose='0'";
                DataTable Fds = new DataTable();
                Fds = Prj.GetData(sql);
                // Only the first returned row is used. With no rows, the Glbvariables client
                // fields keep the values from the last successful load.
                if (Fds.Rows.Count > 0)
                {


                    // Column 3 (OTHRS) becomes the recipient address that GenerateExtract mails
                    // every report to.
                    Glbvariables.ClientMail = Fds.Rows[0].ItemArray[3].ToString();
                    // Convert.ToInt32 throws on a non-numeric FinCode. The catch below then logs it
                    // and leaves the previous client values in place.
                    Glbvariables.FinCode = Convert.ToInt32(Fds.Rows[0].ItemArray[0].ToString());
                    Glbvariables.BrId = Fds.Rows[0].ItemArray[1].ToString();
                    Glbvariables.PurName = Fds.Rows[0].ItemArray[2].ToString();
                    FinCodes = Glbvariables.FinCode;
                }


            }
            catch (Exception Exp)
            {
                WriteLog("InstAll Error : " + Exp.Message);
            }
        }

        /// <summary>
        /// Points the log folder and both connection strings at this machine and saves them to the
        /// executable's config file. Only the LogFile app setting and the SHM and POS connection
        /// entries change; their server, catalog and timeout are overwritten, and user and password
        /// stay as they were. Returns false after logging when any step throws, for example when
        /// one of those entries is missing from the config.
        /// </summary>
        private bool SetConnectionString()
        {
            try
            {

                // The first drive among D, E, F and G that has a BrisaNia folder receives the Logs
                // subfolder. If none exists, the D path is kept without being created.
                string Logs = "D:\\BrisaNia\\Logs\\";
                if (Directory.Exists("D:\\BrisaNia\\") == true)
                {

                    Logs = "D:\\BrisaNia\\Logs\\";
                    if (Directory.Exists(Logs) == false)
                    {
                        Directory.CreateDirectory(Logs);
                    }

                }
                else
                {
                    if (Directory.Exists("E:\\BrisaNia\\") == true)
                    {

                        Logs = "E:\\BrisaNia\\Logs\\";
                        if (Directory.Exists(Logs) == false)
                        {
                            Directory.CreateDirectory(Logs);
                        }

                    }
                    else
                    {
                        if (Directory.Exists("F:\\BrisaNia\\") == true)
                        {

                            Logs = "F:\\BrisaNia\\Logs\\";
                            if (Directory.Exists(Logs) == false)
                            {
                                Directory.CreateDirectory(Logs);
                            }

                        }
                        else
                        {
                            if (Directory.Exists("G:\\BrisaNia\\") == true)
                            {

                                Logs = "G:\\BrisaNia\\Logs\\";
                                if (Directory.Exists(Logs) == false)
                                {
                                    Directory.CreateDirectory(Logs);
                                }

                            }
                        }
                    }
                }

                // ConfigurationUserLevel.None opens the application's own .config file, the same
                // file ConfigurationManager reads settings from.
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                // WriteLog and CreateFile build every log path by appending a file name to this
                // setting, so the value must end in a backslash. Each Logs value above does.
                config.AppSettings.Settings["LogFile"].Value = Logs;


                // The data source is the local machine name, so the database server is expected to
                // run on the same host as the service. Each entry keeps the login it already holds.
                SqlConnectionStringBuilder connectionstring = new SqlConnectionStringBuilder(config.ConnectionStrings.ConnectionStrings["SHM"].ConnectionString);
                connectionstring.DataSource = Environment.MachineName;
                // The catalog and the timeout are forced. ConnectTimeout is in seconds, so opening
                // a connection may wait up to 90 seconds before failing.
                connectionstring.InitialCatalog = "HotelDb";
                connectionstring.ConnectTimeout = 90;
                config.ConnectionStrings.ConnectionStrings["SHM"].ConnectionString = connectionstring.ConnectionString;
                System.Configuration.ConfigurationManager.RefreshSection(config.ConnectionStrings.SectionInformation.Name);

                connectionstring = new SqlConnectionStringBuilder(config.ConnectionStrings.ConnectionStrings["POS"].ConnectionString);
                connectionstring.DataSource = Environment.MachineName;
                connectionstring.InitialCatalog = "POSDb";
                connectionstring.ConnectTimeout = 90;
                config.ConnectionStrings.ConnectionStrings["POS"].ConnectionString = connectionstring.ConnectionString;
                System.Configuration.ConfigurationManager.RefreshSection(config.ConnectionStrings.SectionInformation.Name);

                // The second argument forces the save, and RefreshSection makes
                // ConfigurationManager discard its cached appSettings, so the next WriteLog
                // already uses the new LogFile folder.
                config.Save(ConfigurationSaveMode.Modified, true);
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");


                return true;

            }
            catch (Exception EXx)
            {
                WriteLog("Connection Err... " + EXx.ToString());
                return false;
            }
        }

        /// <summary>
        /// Produces and sends the current report by passing the rptnames and rptindex fields to
        /// PrintPrc. CheckLog and LOADREPORT have set both fields just before this call.
        /// </summary>
        public void ExtractRpt(int indx, int ispdf)
        {
            try
            {

                PrintPrc(rptnames, rptindex);

            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Builds the Crystal Reports layout for the given id, binds myrptdt to it, passes it to
        /// GenerateExtract and disposes it. The parameters shadow the fields of the same names.
        /// Server, database, user and password come from Prj.MyDbConnections, and every table of
        /// the layout and of each subreport is pointed at that connection. No id is tested by both
        /// the switch and the if blocks, so at most one block assigns frpt. Any exception is logged
        /// with the report name, and then nothing is sent.
        /// </summary>
        private void PrintPrc(String rptnames, int rptid)
        {
            try
            {

                sendmail = 1;
                String servername;
                String dbname;
                String userid;
                String pwd;
                String txttitle;

                SqlConnection myconn = new SqlConnection();
                myconn = Prj.MyDbConnections();

                // The server name (held in servername) and the database name come from the
                // connection that Prj.MyDbConnections returns. The report therefore reads from the
                // same database as the queries in LOADREPORT.
                servername = myconn.DataSource.Trim();
                dbname = myconn.Database.Trim();

                // The builder splits the connection string so that the user id and password can be
                // copied into the Crystal Reports logon. With integrated security both come back
                // empty.
                SqlConnectionStringBuilder connbuilder = new SqlConnectionStringBuilder(myconn.ConnectionString);


                TableLogOnInfos logonInfos = new TableLogOnInfos();
                TableLogOnInfo myTableLogOnInfo = new TableLogOnInfo();
                ConnectionInfo logonInfo = new ConnectionInfo();
                userid = connbuilder.UserID.Trim();
                pwd = connbuilder.Password.Trim();

                CrystalDecisions.CrystalReports.Engine.Tables mycrtables;


                // One ConnectionInfo object is shared by every table of whichever layout is chosen
                // below.
                logonInfo = new ConnectionInfo();
                logonInfo.ServerName = servername;
                logonInfo.DatabaseName = dbname;
                logonInfo.UserID = userid;
                logonInfo.Password = pwd;


                CrystalDecisions.CrystalReports.Engine.Table table = null;
                int ij = 0;
                // If no block below matches rptid, this empty document is the one passed to
                // GenerateExtract.
                CrystalDecisions.CrystalReports.Engine.ReportDocument frpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                txttitle = "";
                // Example: for BILL WISE the title is BILL WISE, two spaces, BETWEEN, the From
                // date, two spaces, To and the To date, both dates in dd/MM/yyyy. LOADREPORT sets
                // both dates to the same day.
                txttitle = rptnames + "  BETWEEN " + txtfrmdt.Text + "  To " + txttodt.Text;
                switch (rptid)
                {
                    // Every block follows the same steps. It creates the layout class, then copies
                    // each main table's LogOnInfo, replaces its ConnectionInfo and applies it
                    // back. It does the same for the tables of each subreport, since subreports
                    // keep their own logon. Finally it sets the title object where the layout has
                    // one, refreshes, binds myrptdt and sets the printer. A table left out keeps
                    // the logon saved in the report file.
                    case 35:

                        POSRpt.reason_bk frpt0 = new POSRpt.reason_bk();
                        mycrtables = frpt0.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            // LogOnInfo is read from the table first, so its other settings are
                            // kept and only the connection part is swapped.
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt0.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            // The loop index goes from 0 to Count - 1, once for each subreport.
                            for (ij = 0; ij <= frpt0.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt0.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt0.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        // In this layout the title object named oltname sits in Section1; other
                        // layouts keep it in Section2 or call it txttitles. If the name is
                        // missing, the as-cast yields null, the assignment throws, and PrintPrc
                        // ends in its catch without sending.
                        frpt0.Refresh();
                        // The main report then shows the rows LOADREPORT fetched into myrptdt.
                        frpt0.SetDataSource(myrptdt);
                        frpt0.PrintOptions.PrinterName = prt;
                        // frpt now refers to the same document, which GenerateExtract exports and
                        // PrintPrc disposes at the end.
                        frpt = frpt0;

                        break;
                    // Company payment (id 37). Its rows come from VIEW_SETTELMENT, restricted to
                    // COMPCODE other than '0'.
                    case 37:

                        POSRpt.settelmnt_comp frpt1 = new POSRpt.settelmnt_comp();
                        mycrtables = frpt1.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt1.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt1.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        frpt1.Refresh();
                        frpt1.SetDataSource(myrptdt);
                        frpt1.PrintOptions.PrinterName = prt;
                        frpt = frpt1;
                        break;
                    // Tax report (id 6). LOADREPORT fills myrptdt from VIEW_BILL_WISE with the
                    // same TAG filter as the bill wise report.
                    case 6:

                        POSRpt.taxrpt frpt2 = new POSRpt.taxrpt();
                        mycrtables = frpt2.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt2.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt2.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt2.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt2.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        frpt2.Refresh();
                        frpt2.SetDataSource(myrptdt);
                        frpt2.PrintOptions.PrinterName = prt;
                        frpt = frpt2;
                        break;

                    // Settlement report (id 0). It is the only layout here with a second data
                    // source: rptsum is bound to its subreport at index 1.
                    case 0:

                        POSRpt.settelmnt frpt3 = new POSRpt.settelmnt();
                        mycrtables = frpt3.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt3.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt3.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt3.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt3.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        frpt3.Refresh();
                        frpt3.SetDataSource(myrptdt);
                         // Index 1 is the second subreport. A layout with fewer than two
                         // subreports throws here, the catch logs it with the report name, and the
                         // report is not mailed.
                         frpt3.Subreports[1].SetDataSource(rptsum);
                        frpt3.PrintOptions.PrinterName = prt;
                        frpt = frpt3;
                        break;

                    // Bill wise report (id 1). From here on several layouts keep the title object
                    // in Section2.
                    case 1:

                        POSRpt.billwise frpt4 = new POSRpt.billwise();
                        mycrtables = frpt4.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt4.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt4.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt4.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt4.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        frpt4.Refresh();
                        frpt4.SetDataSource(myrptdt);
                        frpt4.PrintOptions.PrinterName = prt;
                        frpt = frpt4;
                        break;
                    case 2:

                        POSRpt.itmwise frpt5 = new POSRpt.itmwise();
                        mycrtables = frpt5.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt5.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt5.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt5.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt5.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        frpt5.Refresh();
                        frpt5.SetDataSource(myrptdt);
                        frpt5.PrintOptions.PrinterName = prt;
                        frpt = frpt5;
                        break;
                    case 5:

                        POSRpt.billdisc frpt6 = new POSRpt.billdisc();
                        mycrtables = frpt6.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt6.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt6.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt6.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        (frpt6.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                        frpt6.Refresh();
                        frpt6.SetDataSource(myrptdt);
                        frpt6.PrintOptions.PrinterName = prt;
                        frpt = frpt6;
                        break;
                    // Cancel bill report (id 7). No title is set, so the layout's designed heading
                    // is printed unchanged.
                    case 7:

                        POSRpt.billtabs frpt7 = new POSRpt.billtabs();
                        mycrtables = frpt7.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt7.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt7.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt7.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        frpt7.Refresh();
                        frpt7.SetDataSource(myrptdt);
                        frpt7.PrintOptions.PrinterName = prt;
                        frpt = frpt7;
                        break;

                    case 8:

                        POSRpt.Expense frpt8 = new POSRpt.Expense();
                        mycrtables = frpt8.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt8.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt8.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt8.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        frpt8.Refresh();
                        frpt8.SetDataSource(myrptdt);
                        frpt8.PrintOptions.PrinterName = prt;
                        frpt = frpt8;
                        break;

                    // Category-wise item list (id 14), built from the branch price list, which
                    // LOADREPORT fetches without a date filter.
                    case 14:

                        POSRpt.pricelst frpt9 = new POSRpt.pricelst();
                        mycrtables = frpt9.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                        {
                            table = mycrtable;
                            myTableLogOnInfo = table.LogOnInfo;
                            myTableLogOnInfo.ConnectionInfo = logonInfo;
                            table.ApplyLogOnInfo(myTableLogOnInfo);
                        }
                        if (frpt9.Subreports.Count > 0)
                        {
                            mycrtables = null;
                            for (ij = 0; ij <= frpt9.Subreports.Count - 1; ij++)
                            {
                                mycrtables = frpt9.Subreports[ij].Database.Tables;

                                foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                                {
                                    table = mycrtable;
                                    myTableLogOnInfo = table.LogOnInfo;
                                    myTableLogOnInfo.ConnectionInfo = logonInfo;
                                    table.ApplyLogOnInfo(myTableLogOnInfo);
                                }
                            }
                        }
                        frpt9.Refresh();
                        frpt9.SetDataSource(myrptdt);
                        frpt9.PrintOptions.PrinterName = prt;
                        frpt = frpt9;
                        break;

                }
                // Ids 15 and 16 share one layout. They differ only in the PNR_TABS rows that
                // LOADREPORT fetched.
                if (rptid == 15 || rptid == 16)
                {
                    POSRpt.tabreserv frpt1 = new POSRpt.tabreserv();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Ids 3 and 4 share the kotinfo layout. LOADREPORT picks KOTFLG '0' rows for id 3
                // and '1' rows for id 4.
                if (rptid == 3 || rptid == 4)
                {
                    POSRpt.kotinfo frpt1 = new POSRpt.kotinfo();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                 
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                 
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Ids 9 to 13 are the master lists, and all use the tmpmaster layout over the rows
                // MasterPrint copied into Tmp_Masters and myrptdt. Example: id 11 lists the
                // Tab_Department_Master rows.
                if (rptid > 8 && rptid < 14)
                {
                    POSRpt.tmpmaster frpt1 = new POSRpt.tmpmaster();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }

                // KOT book (id 17). Its rows come from the KotTabs function for the current
                // FinCode and branch.
                if (rptid == 17)
                {
                    POSRpt.kotlist frpt1 = new POSRpt.kotlist();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                if (rptid == 18)
                {
                    POSRpt.Cappoint frpt1 = new POSRpt.Cappoint();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Room service bills (id 19). Here the title object is named txttitles, not
                // oltname.
                if (rptid == 19)
                {
                    POSRpt.roomservice frpt1 = new POSRpt.roomservice();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["txttitles"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                if (rptid == 20)
                {
                    POSRpt.printsettl frpt1 = new POSRpt.printsettl();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }

                if (rptid == 21)
                {
                    POSRpt.sales_ratewise frpt1 = new POSRpt.sales_ratewise();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["txttitles"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }

                if (rptid == 22)
                {
                    // Item-wise sales (id 22). Its rows come from VIEW_TODAY_SALES for PrcDate
                    // alone, not through the FD to TD range.
                    POSRpt.TSALES frpt1 = new POSRpt.TSALES();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["txttitles"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt = frpt1;
                }
                // Cancel-void items (id 23). This layout also takes its title in the txttitles
                // object of Section1.
                if (rptid == 23)
                {
                    POSRpt.cancleitmsA4 frpt1 = new POSRpt.cancleitmsA4();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["txttitles"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt = frpt1;
                }

                if (rptid == 24)
                {
                    POSRpt.bill_roundoff frpt1 = new POSRpt.bill_roundoff();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["txttitles"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt = frpt1;
                }


                // Outlet wise sales (id 25). It reads the same OLT_SALES rows as id 26 below; only
                // the layout differs.
                if (rptid == 25)
                {
                    POSRpt.oltsales frpt1 = new POSRpt.oltsales();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;

                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Date wise sales (id 26). Same query as id 25, laid out in the oltsalesdate
                // report.
                if (rptid == 26)
                {
                    POSRpt.oltsalesdate frpt1 = new POSRpt.oltsalesdate();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Item costing on bill (id 27). Its rows come from VIEW_ITEM_COSTING for the
                // branch, FinCode and day.
                if (rptid == 27)
                {
                    POSRpt.makingcost frpt1 = new POSRpt.makingcost();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // NC-bill item costing (id 28). Its rows come from GET_NC_BILL_COST.
                if (rptid == 28)
                {
                    POSRpt.NCCosting frpt1 = new POSRpt.NCCosting();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Outstanding bills (id 29). LOADREPORT keeps only rows with PendingBal above
                // zero.
                if (rptid == 29)
                {
                    POSRpt.osbills frpt1 = new POSRpt.osbills();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section1"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }

                // Consolidated item sales (id 30). Its rows come from the SALES_CONS function,
                // which takes the dates as arguments.
                if (rptid == 30)
                {
                    POSRpt.itmwiseC frpt1 = new POSRpt.itmwiseC();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Department wise sales (id 31). Its rows come from VIEW_SALES_CAT; the title is
                // in Section2.
                if (rptid == 31)
                {
                    POSRpt.CatGrpSale frpt1 = new POSRpt.CatGrpSale();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                if (rptid == 32)
                {
                    // Room wise sales (id 32). Its rows come from VIEW_SALES_ROOM; the title is in
                    // Section2.
                    POSRpt.ROOMSale frpt1 = new POSRpt.ROOMSale();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
                // Mobile number bills (id 34). Its rows come from VIEW_KOT_BILLS, ordered by bill
                // number read as a number.
                if (rptid == 34)
                {
                    POSRpt.MobBill frpt1 = new POSRpt.MobBill();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }

                    (frpt1.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }

                // Steward wise sales (id 36). Its rows come from ITM_WISE_SALES_CAP; the title is
                // in Section2.
                if (rptid == 36)
                {
                    POSRpt.itmwise_conss frpt1 = new POSRpt.itmwise_conss();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }
                    (frpt1.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }
               
                // Reward and points (id 38). Its rows come from VIEW_POINT_TR; the title is in
                // Section2.
                if (rptid == 38)
                {
                    POSRpt.PMobBill frpt1 = new POSRpt.PMobBill();
                    mycrtables = frpt1.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                    {
                        table = mycrtable;
                        myTableLogOnInfo = table.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo = logonInfo;
                        table.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    if (frpt1.Subreports.Count > 0)
                    {
                        mycrtables = null;
                        for (ij = 0; ij <= frpt1.Subreports.Count - 1; ij++)
                        {
                            mycrtables = frpt1.Subreports[ij].Database.Tables;

                            foreach (CrystalDecisions.CrystalReports.Engine.Table mycrtable in mycrtables)
                            {
                                table = mycrtable;
                                myTableLogOnInfo = table.LogOnInfo;
                                myTableLogOnInfo.ConnectionInfo = logonInfo;
                                table.ApplyLogOnInfo(myTableLogOnInfo);
                            }
                        }
                    }

                    (frpt1.ReportDefinition.Sections["Section2"].ReportObjects["oltname"] as TextObject).Text = txttitle;
                    frpt1.Refresh();
                    frpt1.SetDataSource(myrptdt);
                    frpt1.PrintOptions.PrinterName = prt;
                    frpt = frpt1;
                }

                // Export and mail happen only here, after the layout is chosen. GenerateExtract
                // returns early when myrptdt is empty.
                GenerateExtract(frpt, myrptdt);
                // Dispose releases the report engine's resources for this document. It is reached
                // only when nothing above has thrown.
                frpt.Dispose();
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString() + "  " + rptnames);

            }
        }
        /// <summary>
        /// Exports the bound report to a PDF in the temp folder and mails it to
        /// Glbvariables.ClientMail, with rptnames as the subject. It returns without writing
        /// anything when the rows are null or empty or sendmail is 0. That means an empty report
        /// gets no log row, and CheckLog tries it again on each pass while its minute lasts. After
        /// a send attempt it inserts a SENT or SENT-FAIL row into Tab_Report_Log; after a failure
        /// it also reruns InstAll.
        /// </summary>
        public void GenerateExtract(CrystalDecisions.CrystalReports.Engine.ReportDocument rptdoc, DataTable dts)
        {
            try
            {

                // Null, empty and sendmail 0 are three separate exits, each returning before any
                // file, mail or log row is created.
                if (dts == null)
                    return;
                if (dts.Rows.Count == 0)
                    return;
                if (sendmail == 0)
                    return;
                int rcnt = 0;
                rcnt = 0;


                rcnt = dts.Rows.Count;
                string tmp = System.IO.Path.GetTempPath();
                // Example: rptnames ITEM WISE gives ITEM WISE_ followed by day_month_year_HHmmss
                // and .pdf. Runs in different seconds therefore get different file names.
                tmp = tmp + rptnames + "_" + DateTime.Now.ToString("dd_MM_yyyy_HHmmss") + ".pdf";
                rptdoc.ExportToDisk(ExportFormatType.PortableDocFormat, tmp);


                // al and Itm are fields shared by every send, so they are cleared first; otherwise
                // the previous recipient and attachment would go out again.
                al.Clear();
                al.Add(Glbvariables.ClientMail);
                Itm.Clear();
                Itm.Add(tmp);

                // The returned flag decides which status text is logged below and whether InstAll
                // is rerun.
                bool sent = Prj.EmailPush(al, Itm, rptnames, "Auto Generated Notification: Please find the attached Report");
                if (sent == true)
                {
                    // The date is written month first, the same form CheckLog queries with, and
                    // single quotes in the name are doubled so the SQL literal stays intact. This
                    // row is what makes CheckLog skip the report on later passes of the same day.
                    sql = "Insert into Tab_Report_Log values('" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "','" + cmbreports.Text.Replace("'", "''") + "','SENT','" + DateTime.Now.ToString("HH:mm:ss") + "')";
                    Prj.StatementExecute(sql);
                    WriteLog(rptnames + " Report Has Been Send. Total Records:  " + rcnt);
                }
                else
                {

                    // A failed send also leaves a row with the same date and name, which matches
                    // CheckLog's lookup, so the report is not tried again that day.
                    sql = "Insert into Tab_Report_Log values('" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "','" + cmbreports.Text.Replace("'", "''") + "','SENT-FAIL','" + DateTime.Now.ToString("HH:mm:ss") + "')";
                    Prj.StatementExecute(sql);
                    WriteLog(rptnames + " GenerateExtract Push Mail Error ");
                    // InstAll reloads the schedule and client details, so a changed recipient
                    // address in the control database is used for the next report.
                    InstAll();

                }

            }
            catch (Exception ex)
            {

                WriteLog(rptnames + ex.Message + " Generate Extract Push Mail Error ");

                // Export or mail exceptions end up here. InstAll refreshes the settings, but no
                // log row is written, so the report is tried again on the next pass while its
                // minute lasts.
                InstAll();
            }
        }
        /// <summary>
        /// Scans every schedule row on each pass and hands due rows to CheckLog. A row is due when
        /// its time has the current hour and minute and the flag for today's weekday converts to 1.
        /// With a pass roughly every 100 ms, a due row is seen many times within its minute, and
        /// the log lookup in CheckLog is what keeps it from being sent twice. An exception, such as
        /// a non-numeric day flag, ends the scan for this pass; later rows wait for the next pass.
        /// </summary>
        private void ProcessPOS()
        {
            try
            {
                Glbvariables.PrcDate = DateTime.Now.Date;

                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");


                foreach (DataRow dr in rptlist.Rows)
                {

                    // Column 9 holds the send time as text, which Prj.TimeConversion turns into a
                    // TimeSpan.
                    logtm = dr.ItemArray[9].ToString();
                    ts = Prj.TimeConversion(logtm);
                    // The current time is formatted as 24-hour HH:mm:ss and converted by the same
                    // helper, so both sides are compared in the same form.
                    systime = Prj.TimeConversion(DateTime.Now.ToString("HH:mm:ss"));

                    // Seconds are ignored. If TimeConversion reads 09:30:00 as 9 hours 30 minutes,
                    // the row matches any clock time from 09:30:00 to 09:30:59, and never 21:30,
                    // because the HH format gives hours 0 to 23.
                    if (ts.Hours == systime.Hours && ts.Minutes == systime.Minutes)
                    {


                        // DayOfWeek.ToString gives the English day name, so each test can match on
                        // only one weekday. Columns 2 to 8 hold the Monday to Sunday flags.
                        // Example: on a Wednesday only column 4 is checked; a value of 1 produces
                        // the report and 0 skips it.
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Monday" && Convert.ToInt32(dr.ItemArray[2].ToString()) == 1)
                        {
                            // Column 1 is the report name. It must equal one of the names
                            // LOADREPORT recognises exactly, or rptid stays -1 and nothing is
                            // sent.
                            CheckLog(dr.ItemArray[1].ToString(), logtm);

                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Tuesday" && Convert.ToInt32(dr.ItemArray[3].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);

                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Wednesday" && Convert.ToInt32(dr.ItemArray[4].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Thursday" && Convert.ToInt32(dr.ItemArray[5].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Friday" && Convert.ToInt32(dr.ItemArray[6].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Saturday" && Convert.ToInt32(dr.ItemArray[7].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Sunday" && Convert.ToInt32(dr.ItemArray[8].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                    }
                }
                 

            }
            catch (Exception Exp1)
            {
                // The catch resets the processing date and both date boxes, so the next pass
                // starts from today's values.
                Glbvariables.PrcDate = DateTime.Now.Date;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                WriteLog(Exp1.Message + " @ Timer Error  ");
                flg = 1;

            }



        }

        /// <summary>
        /// Produces and sends one report unless Tab_Report_Log already holds a row with this name
        /// and the processing date. The name goes into cmbreports.Text and rptnames before
        /// LOADREPORT, because LOADREPORT reads the combo text while PrintPrc and GenerateExtract
        /// read rptnames. Errors are logged with the full exception text.
        /// </summary>
        private void CheckLog(string rptname, string timpestamp)
        {
            try
            {
                // The date is in MM/dd/yyyy to match the rows GenerateExtract inserts, and single
                // quotes in the name are doubled for the SQL literal.
                sql = "Select * From Tab_Report_Log Where RptId='" + rptname.Replace("'", "''") + "' AND Pdate='" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                logdt = Prj.GetData(sql);
                if (logdt.Rows.Count == 0)
                {
                    // The name is set through the combo's Text, which is also the value
                    // GenerateExtract later writes into the log row.
                    cmbreports.Text = "";
                    cmbreports.Text = rptname;
                    rptnames = cmbreports.Text;
                    LOADREPORT();
                    ExtractRpt(rptindex, sendmail);


                }
            }
            catch (Exception Exp)
            {
                WriteLog("CheckLog Function Error while Processing Reprot : " + Exp.ToString());
            }
        }

        /// <summary>
        /// Turns the report name in cmbreports.Text into rptid, fetches that report's rows into
        /// myrptdt, and fetches summary rows into rptsum for ids 0, 6 and 37. FD and TD are both
        /// the processing date, and most queries also filter on the Glbvariables BrId and FinCode
        /// loaded by InstAll. Errors are logged and leave the fields as far as they got.
        /// </summary>
        public void LOADREPORT()
        {
            try
            {
                string crt;
                // tag is the TAG filter that the bill wise and tax report queries use. It
                // defaults to "R" when empty.
                if (tag == "")
                    tag = "R";
                if (string.IsNullOrEmpty(tag))
                    tag = "R";
                
                Noon12 = Convert.ToInt32(ConfigurationManager.AppSettings["12NOON"].ToString());
                rptindex = 0;
                rpttitle = "";
                // -1 is the value for a name that matches nothing; neither the switch below nor
                // PrintPrc has a branch for it.
                rptid = -1;
                
               
                Glbvariables.PrcDate = DateTime.Now;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");

                sendmail = 1;
                // Names are compared exactly, including case, spaces and hyphens. For example,
                // ITEM-WISE SALES REPORT gives 22, while ITEM WISE gives 2.
                if (cmbreports.Text == "SETTELMENT") { rptid = 0; }
                if (cmbreports.Text == "BILL WISE") { rptid = 1; }
                if (cmbreports.Text == "ITEM WISE") { rptid = 2; }
               
                if (cmbreports.Text == "REWARD AND POINTS") { rptid = 38; }
                if (cmbreports.Text == "STEWARD WISE SALES REPORT") { rptid = 36; }
                if (cmbreports.Text == "SETTELMENT") { rptid = 0; }
                if (cmbreports.Text == "BILL WISE") { rptid = 1; }
                if (cmbreports.Text == "ITEM WISE") { rptid = 2; }
                if (cmbreports.Text == "VOID KOT") { rptid = 3; }
                if (cmbreports.Text == "NC KOT") { rptid = 4; }
                if (cmbreports.Text == "DISCOUNT") { rptid = 5; }
                if (cmbreports.Text == "TAX REPORT") { rptid = 6; }
                if (cmbreports.Text == "CANCEL BILL") { rptid = 7; }
                if (cmbreports.Text == "EXPENSE REPORT") { rptid = 8; }
                if (cmbreports.Text == "CAPTION") { rptid = 9; }
                if (cmbreports.Text == "STAFF") { rptid = 10; }
                if (cmbreports.Text == "DEPT") { rptid = 11; }
                if (cmbreports.Text == "CATEGORY") { rptid = 12; }
                if (cmbreports.Text == "GROUPS") { rptid = 13; }
                if (cmbreports.Text == "CATEGORY WISE ITEM LIST") { rptid = 14; }
                if (cmbreports.Text == "RESERVED TABLE") { rptid = 15; }
                if (cmbreports.Text == "CANCEL RESERVATION") { rptid = 16; }
                if (cmbreports.Text == "KOT BOOK") { rptid = 17; }
                if (cmbreports.Text == "CAPTION POINTS") { rptid = 18; }
                if (cmbreports.Text == "ROOM SERVICE BILLS") { rptid = 19; }
                if (cmbreports.Text == "PRINT SETTELMENT") { rptid = 20; }
                if (cmbreports.Text == "PRICE-WISE SALES REPORT") { rptid = 21; }
                if (cmbreports.Text == "ITEM-WISE SALES REPORT") { rptid = 22; }
                if (cmbreports.Text == "CANCEL-VOID ITEMS") { rptid = 23; }
                if (cmbreports.Text == "ROUND-OFF DETAILS") { rptid = 24; }
                if (cmbreports.Text == "OUTLET WISE SALES REPORT") { rptid = 25; }
                if (cmbreports.Text == "DATE WISE SALES REPORT") { rptid = 26; }
                if (cmbreports.Text == "ITEM COSTING ON BILL") { rptid = 27; }
                if (cmbreports.Text == "NC-BILL ITEM COSTING") { rptid = 28; }
                if (cmbreports.Text == "OUT-STANDING BILLS") { rptid = 29; }
                if (cmbreports.Text == "CONSOLIDATED ITEM SALES") { rptid = 30; }
                if (cmbreports.Text == "DEPARTMENT WISE SALES") { rptid = 31; }
                if (cmbreports.Text == "ROOM WISE SALES") { rptid = 32; }
                if (cmbreports.Text == "MOB NO BILLS") { rptid = 34; }
                if (cmbreports.Text == "REASON BOOK") { rptid = 35; }
                
              
                
                if (cmbreports.Text == "COMPANY PAYMENT") { rptid = 37; }
                // A name that matches none of the texts above leaves rptid at -1, so no rows are
                // loaded and nothing is mailed or logged for it.
                rptindex = rptid;





                // Only the date part is written, so FD and TD below carry no time of day, provided
                // DateConversion parses dd/MM/yyyy.
                txtfrmdt.Text = Glbvariables.PrcDate.Date.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.Date.ToString("dd/MM/yyyy");


                FD = Prj.DateConversion(txtfrmdt.Text);
                TD = Prj.DateConversion(txttodt.Text);
                // crt is appended right after a column name, forming a Between ... AND ... test
                // with both dates written month first. Since FD equals TD, the range is a single
                // day.
                crt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy") + "',103) ";


                // This also drops the rows left over from the previous report before the new query
                // runs.
                if (myrptdt.Rows.Count > 0)
                    myrptdt.Rows.Clear();
                rptindex = rptid;
                switch (rptid)
                {
                    case 35:
                        sql = "SELECT * FROM VIEW_REASONS Where BrId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;

                    case 37:
                        // Same source as the settlement report, but only rows whose COMPCODE is
                        // not '0'.
                        sql = "SELECT * FROM VIEW_SETTELMENT Where BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " AND COMPCODE!='0' AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);

                        // CLPT_SUMRYS is called as a table-valued function with the From date, To
                        // date, FinCode and branch id; its rows fill rptsum.
                        sql = "SELECT * FROM CLPT_SUMRYS('" + FD.Date.ToString("MM/dd/yyyy") + "','" + TD.Date.ToString("MM/dd/yyyy") + "','" + Glbvariables.FinCode + "','" + Glbvariables.BrId + "')";
                        rptsum = Prj.GetData(sql);
                        break;

                    case 0:
                        sql = "SELECT * FROM VIEW_SETTELMENT Where BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);

                        sql = "SELECT * FROM CLPT_SUMRYS('" + FD.Date.ToString("MM/dd/yyyy") + "','" + TD.Date.ToString("MM/dd/yyyy") + "','" + Glbvariables.FinCode + "','" + Glbvariables.BrId + "')";
                        rptsum = Prj.GetData(sql);
                        break;
                    case 1:
                        // tag restricts VIEW_BILL_WISE to one TAG value. Ids 1 and 6 run this same
                        // query.
                        sql = "SELECT * FROM VIEW_BILL_WISE Where TAG='" + tag + "' AND BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 2:
                        sql = "SELECT * FROM [ITM_WISE_SALES_GRP] Where BranchId='" + Glbvariables.BrId + "'   AND PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 3:
                        // Id 3 takes KOTFLG '0' rows from VIEW_KOT_PRINT, and id 4 below takes '1'
                        // rows from VIEW_NC_KOT_PRINT.
                        sql = "SELECT * FROM VIEW_KOT_PRINT Where BranchId='" + Glbvariables.BrId + "' AND  KOTFLG='0' AND PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,KOTNO),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 4:
                        sql = "SELECT * FROM VIEW_NC_KOT_PRINT  Where BranchId='" + Glbvariables.BrId + "' AND  KOTFLG='1' AND PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,KOTNO),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 5:
                        sql = "SELECT * FROM VIEW_DISCOUNTS Where BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 6:
                        sql = "SELECT * FROM VIEW_BILL_WISE Where TAG='" + tag + "' AND BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);

                        sql = "SELECT * FROM CLPT_SUMRYS('" + FD.Date.ToString("MM/dd/yyyy") + "','" + TD.Date.ToString("MM/dd/yyyy") + "','" + Glbvariables.FinCode + "','" + Glbvariables.BrId + "')";
                        rptsum = Prj.GetData(sql);
                        break;
                    case 7:
                        sql = "SELECT * FROM VIEW_TAB_BILL Where BranchId='" + Glbvariables.BrId + "' AND  BillCancel='1' AND PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 8:
                        // There is no FinCode filter here, and rows are ordered by IndxNo read as
                        // a number.
                        sql = "SELECT * FROM VIEW_EXPENSE Where BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + "   ORDER BY CONVERT(NUMERIC,IndxNo),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;

                    case 9:
                        // Ids 9 to 13 each copy one master table into Tmp_Masters; MasterPrint
                        // sets myrptdt itself.
                        MasterPrint("Tab_Caption_Master");
                        break;
                    case 10:
                        MasterPrint("Tab_Steward_Master");
                        break;
                    case 11:
                        MasterPrint("Tab_Department_Master");
                        break;
                    case 12:
                        MasterPrint("Tab_Categ_Master");
                        break;
                    case 13:
                        MasterPrint("Tab_Group_Master");
                        break;
                    case 14:
                        // The price list has no date filter; it lists the branch's rows as they
                        // are now.
                        sql = "SELECT * FROM VIEW_OLT_PRICELIST Where BranchId='" + Glbvariables.BrId + "'";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 15:
                        // The second PNR_TABS argument is 0 here and 1 for id 16, and id 16 also
                        // drops rows whose abc column is null.
                        sql = "SELECT * FROM PNR_TABS('" + Glbvariables.FinCode + "',0,'" + Glbvariables.BrId + "') WHERE PDATE " + crt;
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 16:
                        sql = "SELECT * FROM PNR_TABS('" + Glbvariables.FinCode + "',1,'" + Glbvariables.BrId + "') WHERE PDATE " + crt + " AND abc is not null";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 17:
                        sql = "SELECT * FROM KotTabs('" + Glbvariables.FinCode + "','" + Glbvariables.BrId + "') WHERE PDATE " + crt;
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 18:
                        sql = "SELECT * FROM VIEW_CAP_POINTS Where BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 19:
                        sql = "SELECT * FROM VIEW_ROOM_SERVICE Where BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + "  ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 20:
                        // Ids 20 to 24 filter on PrcDate directly and on a fixed IPADD list,
                        // instead of on the branch and the crt range.
                        sql = "Select * From VIEW_PRINT_SETTELMENT WHERE IPADD IN('A','B','C','D') AND PDATE='" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 21:
                        sql = "SELECT * FROM VIEW_TODAY_SALES_RATE WHERE IPADD IN('A','B','C','D') AND PDATE='" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 22:
                        sql = "SELECT * FROM VIEW_TODAY_SALES WHERE  IPADD IN('A','B','C','D') AND PDATE='" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 23:
                        // Between the same date twice selects one day, like the equality tests
                        // used by ids 20 to 22.
                        sql = "SELECT * FROM VIEW_CANCLE_DATA_1 WHERE IPADD IN('A','B','C','D') AND PDATE Between '" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "' AND '" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 24:
                        sql = "SELECT * FROM VIEW_BILL_ROUNDOFF WHERE IPADD IN('A','B','C','D')  AND PDATE='" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        myrptdt = Prj.GetData(sql);
                        break;

                    case 25:
                        // Ids 25 and 26 run the same OLT_SALES query; only their layouts in
                        // PrintPrc differ.
                        sql = "SELECT * FROM OLT_SALES Where  FinCode='" + Glbvariables.FinCode + "' AND  BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + "  ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 26:
                        sql = "SELECT * FROM OLT_SALES Where   FinCode='" + Glbvariables.FinCode + "' AND BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + "  ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 27:
                        sql = "SELECT * FROM VIEW_ITEM_COSTING Where   FinCode='" + Glbvariables.FinCode + "' AND  BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + "  ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 28:
                        sql = "SELECT * FROM GET_NC_BILL_COST Where  FinCode='" + Glbvariables.FinCode + "' AND  BranchId='" + Glbvariables.BrId + "' AND  PDATE " + crt + "  ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 29:

                        // Only bills with PendingBal above zero are kept, ordered by date and then
                        // by bill number read as a number.
                        sql = " SELECT * FROM [VIEW_OS_BILLS] Where  FinCode='" + Glbvariables.FinCode + "' and BranchId='" + Glbvariables.BrId + "' AND   PendingBal > 0 AND PDATE " + crt + "   ORDER BY PDATE,CONVERT(NUMERIC,BILLNO) ";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 30:

                        // SALES_CONS receives the dates as function arguments rather than through
                        // crt.
                        sql = " SELECT * FROM [SALES_CONS]('" + FD.Date.ToString("MM/dd/yyyy") + "','" + TD.Date.ToString("MM/dd/yyyy") + "','" + Glbvariables.FinCode + "','" + Glbvariables.BrId + "')";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 31:
                        sql = " SELECT * FROM [VIEW_SALES_CAT] Where FinCode='" + Glbvariables.FinCode + "' AND BranchId='" + Glbvariables.BrId + "' AND    PDATE " + crt;
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 32:
                        sql = " SELECT * FROM VIEW_SALES_ROOM Where  FinCode='" + Glbvariables.FinCode + "' AND BranchId='" + Glbvariables.BrId + "' AND    PDATE " + crt;
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 33:
                        sql = " SELECT * FROM [VIEW_KOT_BILLS] Where BranchId='" + Glbvariables.BrId + "' AND    PDATE " + crt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 34:
                        // Mobile number bills (id 34) read VIEW_KOT_BILLS for the branch and day,
                        // ordered by bill number read as a number.
                        sql = " SELECT * FROM [VIEW_KOT_BILLS] Where BranchId='" + Glbvariables.BrId + "' AND    PDATE " + crt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        myrptdt = Prj.GetData(sql);
                        break;
                    case 36:
                        sql = "SELECT * FROM [ITM_WISE_SALES_CAP] Where BranchId='" + Glbvariables.BrId + "'   AND PDATE " + crt + " AND FinCode='" + Glbvariables.FinCode + "' ORDER BY PDATE";
                        myrptdt = Prj.GetData(sql);
                        break;
                    
                    case 38:
                        // Reward and points (id 38) read VIEW_POINT_TR for the branch and day.
                        sql = " SELECT * FROM [VIEW_POINT_TR] Where BranchId='" + Glbvariables.BrId + "' AND    PDATE " + crt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        myrptdt = Prj.GetData(sql);
                        break;
                }

            }
            catch (Exception ex)
            {

                WriteLog("Error While Fetching Report Data." + ex.ToString());
            }
        }
        /// <summary>
        /// Refreshes Tmp_Masters with the rows of the given master table and loads them into
        /// myrptdt for the tmpmaster layout. TbName is placed straight into the SQL text, so it
        /// must be a plain table name; LOADREPORT passes only fixed names.
        /// </summary>
        void MasterPrint(String TbName)
        {
            try
            {


                // The delete has to come first; otherwise rows from the previous master list would
                // be mixed into this one.
                sql = "DELETE FROM Tmp_Masters";
                Prj.StatementExecute(sql);
                // INSERT with SELECT * needs the master table to have the same number and order of
                // columns as Tmp_Masters.
                sql = "INSERT INTO Tmp_Masters Select * FROM  " + TbName + " ORDER BY SLNO";
                Prj.StatementExecute(sql);
                sql = "Select * FROM  Tmp_Masters";
                // A failure in the three statements is logged by Genfuntions, and myrptdt keeps
                // whatever it held. GenerateExtract then sends nothing if that table is empty.
                myrptdt = Prj.GetData(sql);

            }
            catch (Exception Ex)
            {

            }
        }
        void ProcessReports(string rpttitle, int rptindex)
        {



        }
        /// <summary>
        /// Creates today's log file with msg as its only content when the file does not exist yet.
        /// An existing file is left untouched, and that still counts as success. The path is the
        /// LogFile setting followed by RPT_POS_LOG_, the date as ddMMyyyy and .ini, so each day
        /// gets its own file. Returns false when the setting is missing or the write throws.
        /// </summary>
        public static bool CreateFile(String msg)
        {
            try
            {

                string logfile = System.Configuration.ConfigurationManager.AppSettings["LogFile"].Trim();
                logfile = logfile + "RPT_POS_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";

                if (System.IO.File.Exists(logfile) == false)
                    System.IO.File.WriteAllText(logfile, msg);
                return true;

            }
            catch (Exception ex)
            {

                return false;
            }
        }
        /// <summary>
        /// Appends one timestamped line to today's log, or creates the file through CreateFile when
        /// it does not exist yet. Every exception is swallowed, so the many catch blocks in this
        /// class can call it without raising a second error.
        /// </summary>
        public static void WriteLog(string Msg)
        {
            try
            {

                string logfile = System.Configuration.ConfigurationManager.AppSettings["LogFile"].Trim();
                logfile = logfile + "RPT_POS_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";

                if (System.IO.File.Exists(logfile) == true)
                {
                    // Append mode keeps earlier lines, and the using block closes the file even
                    // when WriteLine throws.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(logfile, true))
                    {
                        sw.WriteLine(DateTime.Now.ToString() + " : " + Msg);
                        sw.Flush();
                        sw.Close();
                    }
                }
                else
                {

                    // The first message of each day is written through CreateFile, so it has no
                    // timestamp in front of it.
                    CreateFile(Msg);
                }
            }
            catch (Exception emx)
            {


            }
        }

        /// <summary>
        /// Component cleanup pattern. components is never assigned in this class, so only the base
        /// class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the ServiceName under which the service control manager addresses this service.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "BrisaNiaSMSJob";
        }
    }
}
