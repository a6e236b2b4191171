/*
 * A Windows service that copies one branch's records from source databases into target databases
 * on a timer. OnStart reads the database names from app settings and calls InstAll, which loads
 * the open financial year, branch and client from the control database. It then starts a timer
 * whose callback, operationrunning, runs one cycle at a time under a lock. Each cycle runs
 * ProcessOR for the tables listed in the POS control table, then ProcessBR for those in the FOM
 * control table, deleting target rows and bulk-copying fresh ones. State is shared through static
 * fields and Glbvariables, and SetConnectionString rewrites the config when the control query
 * finds no open year.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace DATA_SYNC_ONLINE
{
    public class RPTSys : ServiceBase
    {
        #region  Variable Declaration...
        /// <summary>
        /// In this class only the catch in operationrunning sets it, and it sets it to false.
        /// </summary>
        public static bool prccommand = false;
        /// <summary>
        /// OnStart and SetConnectionString reset it to false just before testing it, so both take
        /// their start branch; OnStop clears it too.
        /// </summary>
        private static bool IsServiceStarted = false;
        /// <summary>
        /// True while InstAll's fallback (SetConnectionString) runs, so the InstAll it calls does not
        /// call it again; tick is held by the sync cycle that runs.
        /// </summary>
        private static bool IsConfiguring = false;
        /// <summary>
        /// Static, so every cycle takes the same lock, including the one started from OnStart's
        /// catch.
        /// </summary>
        private static readonly object tick = new object();
        /// <summary>
        /// ProcessBR's per-table flag: 1 marks a table that goes through the general PrcDate
        /// branch, and only those tables get their copy count logged.
        /// </summary>
        static int trflgfom = 0; static int trflgpos = 0;
        static DataTable orddt = new DataTable();
        /// <summary>
        /// Every cycle replaces these static tables with the DataTables that Prj.GetData returns,
        /// so between cycles they hold only the last table's data.
        /// </summary>
        static DataTable orddtpos = new DataTable();
        static DataTable posrecs = new DataTable();
        static DataTable orddtfom = new DataTable();
        static DataTable fomrecs = new DataTable();
        static DataTable trrecs = new DataTable();
        #endregion

        private System.Collections.Hashtable clientsList = new System.Collections.Hashtable();
        TimeSpan Ts = new TimeSpan();
        TimeSpan ts; TimeSpan systime;
        /// <summary>
        /// Every query, remote statement and bulk-copy connection in this class goes through this
        /// helper.
        /// </summary>
        private readonly Classes.Genfuntions Prj = new Classes.Genfuntions();
        /// <summary>
        /// Kept in a field so the periodic callback stays reachable for the life of the service.
        /// </summary>
        Timer timer;
        private string logfile = ""; int rptindex = 0; string prt; string sql; int flg;
        TcpListener serverSocket; Thread th;
        SqlTransaction sqltrans = null; SqlConnection objcon = null; SqlConnection pcon = null; SqlConnection fcon = null;
        SqlCommand sp_cmd = new SqlCommand();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Windows accepts custom service commands only in the range 128 to 255, so the values
        /// start at 128.
        /// </summary>
        public enum SimpleServiceCustomCommands
        {
            Command1 = 128,
            Command2 = 129,
            Command3 = 130,
            Command4 = 131,
            Command5 = 132
        }
        private static string fomslno;
        private static string posslno;
        /// <summary>
        /// Statement buffers: sqlor serves ProcessOR and InstAll, sqlbr serves ProcessBR. Each step
        /// overwrites its buffer before use, so no value carries from one statement to the next.
        /// </summary>
        private static string sqlor;
        private static string sqlbr;
        private static string strr;
        /// <summary>
        /// Source database that ProcessOR reads POS rows from through Prj.GetData.
        /// </summary>
        private static string kotbardb;
        /// <summary>
        /// ProcessOR deletes its sync log and day rows here, and InstAll clears LogoId here; the
        /// bulk copy itself goes into the database that pcon opens.
        /// </summary>
        private static string kotbardbon;

        public RPTSys()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the processing date to today, picks the database names, loads control data, then
        /// schedules the timer. An error that escapes the inner handlers can only happen before the
        /// timer is created, so the catch runs InstAll and one cycle directly instead.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                #region Timer code to componsate system date change to current date.




                try
                {
                    WriteLog("DataSync Initiallazing Process Started.. ");
                    WriteLog("");
                }
                catch (Exception ex)
                {

                }
                Classes.Glbvariables.PrcDate = System.DateTime.Now.Date;
                kotbardb = "POSDb";
                kotbardbon = "POSDbb";
                try
                {
                    // A missing key makes ToString throw and leaves that name at its default. If
                    // only kotbaron is missing, kotbardb still takes its configured value.
                    kotbardb = System.Configuration.ConfigurationManager.AppSettings["kotbar"].ToString();
                    kotbardbon = System.Configuration.ConfigurationManager.AppSettings["kotbaron"].ToString();
                }
                catch (Exception ex)
                {

                }


                IsServiceStarted = false;

                if (!IsServiceStarted)
                {
                    IsServiceStarted = true;
                    Prj.CreateFile();

                    WriteLog("Initiallazing DataSync Timer Code..  KOT-DB Connection: " + kotbardb + " AND " + kotbardbon);
                    WriteLog("");
                    // Runs before the timer exists, so control data is in place for the first
                    // cycle. It also sets IsChecked, so that cycle does not reload the data.
                    InstAll();

                    try
                    {
                        // Due time 0 makes the first sync run at once, then every "milisec"
                        // milliseconds; a missing or non-numeric setting leaves no timer (logged),
                        // and the service runs but never syncs.
                        timer = new Timer(obj => operationrunning(), null, 0, System.Convert.ToInt64(System.Configuration.ConfigurationManager.AppSettings["milisec"].ToString()));

                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex.Message + "  AT TIMER SETTING milisec ");

                    }

                }
                else
                {


                    WriteLog("DataSync Timer Code..");
                    operationrunning();
                }




                #endregion
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + " ON START ");
                IsServiceStarted = false;
                // This InstAll and the cycle after it run on the service's start thread, and the
                // cycle takes the tick lock just as timer cycles do.
                InstAll();

                operationrunning();
            }
        }

        /// <summary>
        /// Every exception in these steps is caught and the same stopped message is logged, so
        /// OnStop never throws.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                WriteLog("Processing OnStop Request..");

                IsServiceStarted = false;
                serverSocket.Stop();

                ServiceController service = new ServiceController("BrisaNiaSyncOnline");
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped);

                WriteLog("DataSync Has Been Stoped...");

            }
            catch (Exception ex)
            {
                WriteLog("DataSync Has Been Stoped...");
            }
        }

        /// <summary>
        /// One sync cycle, run on a thread-pool thread by the timer; a tick that comes while a cycle
        /// still runs is skipped, so cycles never overlap.
        /// </summary>
        private void operationrunning()
        {
            // The return comes before the try, so the finally never calls Monitor.Exit on a lock
            // this thread does not hold.
            if (!Monitor.TryEnter(tick)) return;
            try
            {
                // IsChecked stays false only until the first InstAll runs, because InstAll sets it
                // at its start even when its query then fails.
                if (Classes.Glbvariables.IsChecked == false)
                {
                    InstAll();
                }

                // Example: PrcDate is midnight of day N, so the first tick on day N+1 finds
                // Now.Date greater and reloads control data before syncing.
                if (System.DateTime.Now.Date > Classes.Glbvariables.PrcDate.Date)
                {
                    InstAll();
                }


                WriteLog("DataSync Task Synchronization POS.. ");
                // ProcessOR catches all of its own errors, so a POS failure never stops ProcessBR
                // from running.
                ProcessOR();
                WriteLog("");

                WriteLog("DataSync Task Processing FOM Synchronization.. ");
                ProcessBR();
                WriteLog("");

                Prj.CreateFile();
                // Forces a collection after each cycle so the DataTables replaced during it are
                // released.
                System.GC.Collect();

            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + "  AT OPERATIONS FUNCTION ");
                // After a cycle failure, control data is reloaded before the next tick.
                InstAll();

                prccommand = false;
            }
            finally { Monitor.Exit(tick); }
        }

        /// <summary>
        /// The listed codes all fall through to break, so no custom command has any effect beyond
        /// the base call.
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
        /// Loads FinCode, BrId and PurName from row 0 of the open-year query, calls
        /// Prj.ServerDatetime, then clears LogoId in both target client tables. Every error is
        /// logged, and none is thrown.
        /// </summary>
        public void InstAll()
        {
            try
            {
                // The two tables are joined with no condition, so every open-year row pairs with
                // every client row. Only row 0 is read, and without ORDER BY the server chooses
                // which row that is.
                Classes.Glbvariables.IsChecked = true; sql = "SELECT FinCode,BranchId,ClinetName FROM BrisaNiaCtrl.DBO.Tab_Financial_Config,BrisaNiaCtrl.DBO.Tab_Client_Master WHERE YearClose='0'";
                DataTable dt = new DataTable();
                dt = Prj.GetData(sql);
                if (dt.Rows.Count > 0)
                {

                    // A non-numeric FinCode throws here: BrId and PurName keep their earlier
                    // values, the LogoId updates are skipped, and the catch logs the error.
                    Classes.Glbvariables.FinCode = Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString());
                    Classes.Glbvariables.BrId = dt.Rows[0].ItemArray[1].ToString();
                    Classes.Glbvariables.PurName = dt.Rows[0].ItemArray[2].ToString();
                }
                else if (!IsConfiguring)
                {
                    // SetConnectionString calls InstAll once more with the rewritten connection; if
                    // that still finds no rows, it goes on without calling SetConnectionString again.
                    IsConfiguring = true;
                    SetConnectionString();
                    IsConfiguring = false;
                }
                Prj.ServerDatetime();

                // Reached whether or not the query returned rows, using the BrId left by this or
                // an earlier call.
                sqlor = "UPDATE " + kotbardbon + ".dbo.Tab_Client_Master set LogoId=NULL";
                Prj.posremotestatementexecute(sqlor);
                sqlor = "UPDATE HotelDb.dbo.Tab_Client_Master set LogoId=NULL";
                Prj.fomremotestatementexecute(sqlor);


            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + "  AT INSTALL FUNCTION ");
            }
        }

        /// <summary>
        /// For each table listed in the POS control table, replaces the branch's PrcDate rows in
        /// the target with those read from kotbardb, by deleting and then bulk copying. Runs only
        /// when the LPOS setting is exactly "1".
        /// </summary>
        private void ProcessOR()
        {
            try
            {
                // A missing LPOS key throws here, and the outer catch logs it, so POS sync is
                // skipped for that cycle.
                if (System.Configuration.ConfigurationManager.AppSettings["LPOS"].ToString() != "1") { return; }

                // The sync log holds one row per branch: the old row is deleted, then a row with
                // the current time is inserted.
                sqlor = "Delete From " + kotbardbon + ".dbo.Tab_Sync_Log WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                Prj.posremotestatementexecute(sqlor);

                // The month comes first and the hours run 0 to 23; as in any .NET custom format,
                // '/' and ':' become the current culture's separators.
                sqlor = "INSERT INTO " + kotbardbon + ".dbo.Tab_Sync_Log VALUES('" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','" + Classes.Glbvariables.BrId + "')";
                Prj.posremotestatementexecute(sqlor);
                Classes.Glbvariables.olttag = "0";
                sqlor = "SELECT * FROM BrisaNiaCtrl.dbo.POS_TR_TAB ORDER BY TName ";
                // The first column of each row is used as a table name, which must exist in
                // kotbardb, in kotbardbon and in pcon's database.
                orddtpos = Prj.GetData(sqlor);
                pcon = Prj.RPOSCON();
                foreach (DataRow dr in orddtpos.Rows)
                {
                    try
                    {

                        #region OnLineACK


                        // The target day is cleared before the source is read, so a day with no
                        // source rows ends up empty in the target. If the copy then fails, the day
                        // stays empty until a later cycle succeeds.
                        sqlor = "Delete From " + kotbardbon + ".dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "' AND PDATE='" + Classes.Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        Prj.posremotestatementexecute(sqlor);

                        sqlor = "SELECT * FROM " + kotbardb + ".dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "' AND PDATE='" + Classes.Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                        posrecs = Prj.GetData(sqlor);
                        if (posrecs.Rows.Count > 0)
                        {
                            // Close then Open gives a freshly opened connection whatever state an
                            // earlier table left it in, since Close on a closed connection does
                            // nothing.
                            pcon.Close();
                            pcon.Open();
                            SqlBulkCopy objBulk;
                            objBulk = new SqlBulkCopy(pcon);
                            // The table name is unqualified, so rows land in the table of that
                            // name in pcon's current database.
                            objBulk.DestinationTableName = dr.ItemArray[0].ToString();
                            // The timeout is in seconds and covers the whole copy.
                            objBulk.BulkCopyTimeout = 100;
                            objBulk.WriteToServer(posrecs);
                            objBulk.Close();
                            pcon.Close();
                            Prj.WriteLog("Records Copied To " + dr.ItemArray[0].ToString() + " Are :- " + posrecs.Rows.Count.ToString());

                            // olttag turns to "1" once any table copies rows in this pass, and the
                            // loop's end sets it back to "0".
                            if (Classes.Glbvariables.olttag == "0") Classes.Glbvariables.olttag = "1";


                        }
                        #endregion

                    }
                    catch (Exception ex)
                    {
                        // A failed table is logged and the loop goes on to the next one; the
                        // null-conditional covers a null returned by RPOSCON.
                        pcon?.Close();
                        WriteLog(ex.Message + "  AT LOOP IN POS SYNC FUNCTION FOR TABLE :  " + dr.ItemArray[0].ToString());
                    }
                }
                if (Classes.Glbvariables.olttag == "1")
                {
                    Classes.Glbvariables.olttag = "0";
                }

            }

            catch (Exception ex)
            {
                WriteLog(ex.Message + "  ON CALL OF PORCOESS OR SYNC FUNCTION ");
            }
        }

        /// <summary>
        /// Applies the same delete-then-copy scheme to the tables in the FOM control table, reading
        /// HotelDb through Prj.GetData and deleting through fomremotestatementexecute. Runs only
        /// when LFOM is "1". Four tables use their own filters and replace their target rows only
        /// when the source returned some.
        /// </summary>
        private void ProcessBR()
        {
            try
            {

                if (System.Configuration.ConfigurationManager.AppSettings["LFOM"].ToString() != "1") { return; }


                // As in ProcessOR, the log keeps one row per branch, here in HotelDb.
                sqlbr = "Delete From HotelDb.dbo.Tab_Sync_Log WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                Prj.fomremotestatementexecute(sqlbr);

                sqlbr = "INSERT INTO HotelDb.dbo.Tab_Sync_Log VALUES('" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "','" + Classes.Glbvariables.BrId + "')";
                Prj.fomremotestatementexecute(sqlbr);
                Classes.Glbvariables.olttag = "0";
                sqlbr = "SELECT * FROM BrisaNiaCtrl.dbo.FOM_TR_TAB ORDER BY TName";
                orddtfom = Prj.GetData(sqlbr);
                fcon = Prj.RFOMCON();
                foreach (DataRow dr in orddtfom.Rows)
                {
                    try
                    {
                        {

                            // Only tables in the final else branch set this flag; the four named
                            // tables are copied by their own filters.
                            trflgfom = 0;

                            // These four tables get custom selection: guest data, room log and
                            // bill counter by branch whatever the date, banquet logs from PrcDate
                            // on within the current FinCode.
                            if (dr.ItemArray[0].ToString() == "Tab_Guest_Data_Info")
                            {
                                sqlbr = "SELECT * FROM HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                            }
                            else if (dr.ItemArray[0].ToString() == "Tab_Room_Log")
                            {
                                sqlbr = "SELECT * FROM HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                            }
                            else if (dr.ItemArray[0].ToString() == "Tab_Bill_Counter")
                            {
                                sqlbr = "SELECT * FROM HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                            }
                            else if (dr.ItemArray[0].ToString() == "Tab_BNQ_Date_Logs")
                            {
                                // Example: with PrcDate on day D and FinCode 3, banquet logs with
                                // SDATE on or after D and FinCode '3' are selected for every
                                // branch, since this filter has no BranchId.
                                sqlbr = "SELECT * FROM HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE  SDATE >='" + Classes.Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'  and FinCode='" + Classes.Glbvariables.FinCode + "'";
                            }
                            else
                            {
                                trflgfom = 1;
                                // General tables lose the branch's PrcDate rows before the read,
                                // so an empty source still empties that day in the target.
                                sqlbr = "Delete From HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE   PDATE = '" + Classes.Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "' AND BranchId='" + Classes.Glbvariables.BrId + "'";
                                Prj.fomremotestatementexecute(sqlbr);
                                sqlbr = "SELECT * FROM HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "' AND PDATE='" + Classes.Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";

                            }

                            fomrecs = Prj.GetData(sqlbr);
                            if (fomrecs.Rows.Count > 0)
                            {
                                // Contains also matches any other table whose name includes
                                // Room_Log or Guest_Data. Such a table, after its PrcDate delete,
                                // then loses all of its branch rows in the target.
                                if (dr.ItemArray[0].ToString() == "Tab_Room_Log" || dr.ItemArray[0].ToString().Contains("Room_Log"))
                                {
                                    sqlbr = "Delete From HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                                }
                                else if (dr.ItemArray[0].ToString() == "Tab_Guest_Data_Info" || dr.ItemArray[0].ToString().Contains("Guest_Data"))
                                {
                                    sqlbr = "Delete From HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                                }
                                else if (dr.ItemArray[0].ToString() == "Tab_BNQ_Date_Logs")
                                {
                                    sqlbr = "Delete FROM HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE  SDATE >='" + Classes.Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'  and FinCode='" + Classes.Glbvariables.FinCode + "'";
                                }
                                else if (dr.ItemArray[0].ToString() == "Tab_Bill_Counter")
                                {
                                    sqlbr = "Delete From HotelDb.dbo." + dr.ItemArray[0].ToString() + " WHERE BranchId='" + Classes.Glbvariables.BrId + "'";
                                }

                                Prj.fomremotestatementexecute(sqlbr);
                                fcon.Close();
                                fcon.Open();
                                SqlBulkCopy objBulk;
                                // Same close, open and bulk copy as in ProcessOR, into the table
                                // of that name in fcon's database.
                                objBulk = new SqlBulkCopy(fcon);
                                objBulk.DestinationTableName = dr.ItemArray[0].ToString();
                                objBulk.BulkCopyTimeout = 100;
                                objBulk.WriteToServer(fomrecs);
                                objBulk.Close();
                                fcon.Close();

                                // Only general tables log a copy count; the four special tables
                                // copy without a log line.
                                if (trflgfom == 1)
                                {
                                    Prj.WriteLog("Records Copied To " + dr.ItemArray[0].ToString() + " Are :- " + fomrecs.Rows.Count.ToString());
                                    trflgfom = 0;
                                }


                                if (Classes.Glbvariables.olttag == "0") Classes.Glbvariables.olttag = "1";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Closing here lets the next table's Close and Open start clean. A delete
                        // already run for this table is not undone.
                        fcon?.Close();
                        WriteLog(ex.Message + "  LOOP OF PROCESS FOM SYNC FUNCTION FOR TABLE : " + dr.ItemArray[0].ToString());
                    }

                }

                if (Classes.Glbvariables.olttag == "1")
                {
                    Classes.Glbvariables.olttag = "0";
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + "  ON CALL OF PORCOESS FOM SYNC FUNCTION ");
            }
        }

        #region Connection Settings

        /// <summary>
        /// Fallback when the control query finds no open year: chooses the first existing D:, E:,
        /// F: or G: BrisaNia folder for logs and writes a new CTRL connection string to the exe
        /// config.
        /// </summary>
        private bool SetConnectionString()
        {
            try
            {

                // If none of the four drives has a BrisaNia folder, the D: path is kept even
                // though it may not exist, and log writes then fail silently.
                string logfile = "";
                logfile = "D:\\BrisaNia\\Logs\\";
                // Drives are checked in the order D, E, F, G. The first one with the folder wins,
                // and its Logs subfolder is created if it is missing.
                if (System.IO.Directory.Exists("D:\\BrisaNia\\") == true)
                {
                    logfile = "D:\\BrisaNia\\Logs\\";
                    if (System.IO.Directory.Exists(logfile) == false)
                    {
                        System.IO.Directory.CreateDirectory(logfile);
                    }
                }
                else if (System.IO.Directory.Exists("E:\\BrisaNia\\") == true)
                {
                    logfile = "E:\\BrisaNia\\Logs\\";
                    if (System.IO.Directory.Exists(logfile) == false)
                    {
                        System.IO.Directory.CreateDirectory(logfile);
                    }

                }
                else if (System.IO.Directory.Exists("F:\\BrisaNia\\") == true)
                {
                    logfile = "F:\\BrisaNia\\Logs\\";
                    if (System.IO.Directory.Exists(logfile) == false)
                    {
                        System.IO.Directory.CreateDirectory(logfile);
                    }

                }
                else if (System.IO.Directory.Exists("G:\\BrisaNia\\") == true)
                {
                    logfile = "G:\\BrisaNia\\Logs\\";
                    if (System.IO.Directory.Exists(logfile) == false)
                    {
                        System.IO.Directory.CreateDirectory(logfile);
                    }
                }

                string servname = "";
                servname = System.Environment.MachineName.ToUpper();

                // When DSource.ini exists, its trimmed, upper-cased text replaces the machine name
                // as the server.
                if (System.IO.File.Exists("C:\\Users\\Public\\DSource.ini") == true)
                {
                    servname = System.IO.File.ReadAllText("C:\\Users\\Public\\DSource.ini").Trim().ToUpper();

                }
                // An empty DSource.ini is ignored and the machine name is used as the server instead.
                if (string.IsNullOrEmpty(servname) == true)
                {

                    servname = System.Environment.MachineName.ToUpper();
                }
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

                // The login stays the one the CTRL entry already holds; only the server, catalog and
                // timeout change.
                string ControlDB = new SqlConnectionStringBuilder(config.ConnectionStrings.ConnectionStrings["CTRL"].ConnectionString) { DataSource = servname, InitialCatalog = "BrisaNiaCtrl", ConnectTimeout = 90 }.ConnectionString;

                // A missing LogFile key throws here, and the method returns false without saving;
                // InstAll ignores that result.
                config.AppSettings.Settings["LogFile"].Value = logfile;
                config.ConnectionStrings.ConnectionStrings["CTRL"].ConnectionString = ControlDB;

                System.Configuration.ConfigurationManager.RefreshSection(config.ConnectionStrings.SectionInformation.SectionName);
                config.Save(System.Configuration.ConfigurationSaveMode.Modified, true);
                // appSettings is refreshed after the save, so WriteLog reads the new LogFile path
                // from then on.
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                WriteLog("Connection Settings Configured !!..... ");WriteLog("");

                // Repeats OnStart's setup: PrcDate goes back to today and the database names are
                // read again from the refreshed settings.
                Classes.Glbvariables.PrcDate = System.DateTime.Now.Date;
                kotbardb = "POSDb";
                kotbardbon = "POSDbb";
                try
                {
                    kotbardb = System.Configuration.ConfigurationManager.AppSettings["kotbar"].ToString();
                    kotbardbon = System.Configuration.ConfigurationManager.AppSettings["kotbaron"].ToString();
                }
                catch (Exception ex)
                {

                }


                IsServiceStarted = false;

                if (!IsServiceStarted)
                {
                    IsServiceStarted = true;
                    Prj.CreateFile();

                    WriteLog("Initiallazing DataSync Timer Code..  KOT-DB Connection: " + kotbardb + " AND " + kotbardbon);
                    WriteLog("");
                    // IsConfiguring is still true, so this InstAll does not come back here even if
                    // it finds no rows.
                    InstAll();

                }
                else
                {
                    WriteLog("DataSync Timer Code..");WriteLog("");
                    operationrunning();
                }

                return true;
            }
            catch (Exception ex)
            {

                return false;
            }
        }


        #endregion
        /// <summary>
        /// Creates today's log file with msg as its only content, and only when the file is
        /// missing; it returns true even when nothing was written. The LogFile value must end with
        /// a path separator, because the file name is appended directly, and the ddMMyyyy stamp
        /// gives one file per calendar day.
        /// </summary>
        public static bool CreateFile(string msg)
        {
            try
            {
                string logfile = System.Configuration.ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                logfile = logfile + "DataSync_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                if (!System.IO.File.Exists(logfile)) System.IO.File.WriteAllText(logfile, msg);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Static, so any code can call it. Appends a timestamped line to today's file, and an
        /// empty message writes a line holding one space. When the file is missing, CreateFile
        /// starts it with the bare message and no timestamp. Every error, including a missing
        /// LogFile key, is swallowed, so logging never breaks a caller.
        /// </summary>
        public static void WriteLog(string Msg)
        {
            try
            {
                string logfile = System.Configuration.ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                logfile = logfile + "DataSync_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                if (System.IO.File.Exists(logfile))
                {

                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(logfile, true))
                    {
                        if (Msg == "") sw.WriteLine(" ");
                        else sw.WriteLine(System.DateTime.Now.ToString() + " : " + Msg);
                        sw.Flush();
                        sw.Close();
                    }
                }
                else
                {

                    CreateFile(Msg);
                }
            }
            catch (Exception e)
            {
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
            this.ServiceName = "BrisaNiaSMSJob";

        }

        #endregion
    }//**************** Ending Class ********************

}
