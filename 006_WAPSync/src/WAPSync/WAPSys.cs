/*
 * Runs as a Windows service that, on a timer, reads today's unsent rows from Tab_Message_Hub in
 * the local database, sends each one through an HTTP GET and marks sent rows with IsSend=1.
 * OnStart loads the API template and client details into Glbvariables through GetSenderId and
 * starts a 100 ms timer. Each tick stops the timer, runs operationrunning and ProcessOR, and then
 * starts it again. A failed send clears Glbvariables.API, and the next pass loads it again. Log
 * lines go to a daily file whose path comes from the LogFile setting.
 */
using System;
using System.Collections;
using System.ServiceProcess;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Configuration;
using WAPSync.Classes;


namespace WAPSync
{
    public class WAPSys : ServiceBase
    {
        static string sqllocal = "", sqlremote = "";
        private IContainer components = null;
        private Hashtable clientsList = new Hashtable();
        private System.Timers.Timer tmr;
        TimeSpan Ts = new TimeSpan();
        DataTable dtt = new DataTable();
        /// <summary>
        /// The single Genfuntions instance used for all database calls; its connection fields are
        /// overwritten on each call.
        /// </summary>
        Genfuntions Prj = new Genfuntions();
        private static string PrcMode;
        String logfile = "";

        /// <summary>
        /// Windows accepts custom control codes only from 128 to 255, which is why these start at
        /// 128.
        /// </summary>
        public enum SimpleServiceCustomCommands
        {
            Command1 = 128,
            Command2 = 129,
            Command3 = 130,
            Command4 = 131,
            Command5 = 132
        };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "WAPSync";
        }


        int portno;
        public static bool prccommand = false;
        static string txtipadd, txtportno;
        private static bool rel;
        private static bool ispoweroff = false;
        private static bool IsServiceStarted = false;
        private static string sqlbr;
        String prrcno;
        TcpListener serverSocket;
        TcpClient client;
        byte[] Data;
        int visit = 0;
        int clean = 0;
        int maintain = 0;
        String sql, sqls, prcroom, replayno, ipac, iplight, relayac, relaylight, replayip;

        Thread th;

        public WAPSys()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                ispoweroff = false;
                IsServiceStarted = false;

                try
                {
                    WriteLog("Initiallazing of Start Process.. ");
                }
                catch (Exception ex)
                {
                }
                
                if (!IsServiceStarted == true)
                {
                    // Set to midnight of today; ProcessOR uses it as the PDate filter, and each
                    // tick sets it again so a pass after midnight picks up the new day.
                    Glbvariables.PrcDate = System.DateTime.Now.Date;

                    IsServiceStarted = true;
                    GetSenderId();
                    if (Glbvariables.API != "")

                        WriteLog(" WAPSync API Settings Initillization Success From Local Base...");


                    tmr = new System.Timers.Timer();
                    // At 100 ms, the first pass starts almost at once, and because each tick stops
                    // the timer while it works, the next pass follows about 100 ms after the
                    // previous one ends.
                    tmr.Interval = 100;
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, so passes run
                    // off the service's control thread and OnStart returns right away.
                    tmr.Elapsed += new System.Timers.ElapsedEventHandler(tmr_Tick);
                    tmr.Enabled = true;
                }
                else
                {
                    WriteLog("WAPSync Timer Code..");
                    GetSenderId();
                    if (Glbvariables.API != "")

                        WriteLog(" WAPSync API Settings Initillization Success From Local Base...");

                    operationrunning();

                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message + " ON WAPSync START Error ");
                IsServiceStarted = false;
                tmr.Start();
            }
        }
       
        protected override void OnStop()
        {
            try
            {
                WriteLog("Processing OnStop WAPSync Request..");


                IsServiceStarted = false;
                // serverSocket is never assigned in the shown code, so it is stopped only when set.
                if (serverSocket != null) serverSocket.Stop();
                // Stops a second service by its fixed name and waits with no time limit until it
                // reports Stopped, so OnStop blocks for as long as that service takes. If that
                // service is not installed, the controller throws, and the catch logs the same
                // message and stops the timer.
                ServiceController ctlclosemain = new ServiceController("BrisaNiaSMSServices");
                ctlclosemain.Stop();
                ctlclosemain.WaitForStatus(ServiceControllerStatus.Stopped);
                WriteLog("WAPSync Has Been Stoped...");
            }
            catch (Exception ex)
            {
                WriteLog("WAPSync Has Been Stoped...");
                tmr.Stop();
            }
        }

        /// <summary>
        /// Stops the timer around the pass so no new Elapsed event is raised while ProcessOR works.
        /// </summary>
        private void operationrunning()
        {
            try
            {
                tmr.Stop();
                ProcessOR();
                // Makes sure today's log file exists.
                Prj.CreateFile();
                tmr.Start();
            }
            catch (Exception ex)
            {
                // On an exception, the flag is cleared and the timer restarted so polling
                // continues.
                prccommand = false;
                tmr.Start();
            }
        }

        /// <summary>
        /// Reads the first column of the SLNO='WAP' row of Tab_Sub_Config into Glbvariables.API;
        /// this is the URL template that WhatsAppPush fills in. Because GetData returns an empty
        /// table on error, no rows can mean either a missing setting or a failed query, and both
        /// cases lead to SetConnectionString rewriting the config and one retry. If the retry is
        /// still empty, Rows[0] throws, and the catch logs the error and returns false.
        /// </summary>
        private bool GetSenderId()
        {
            try
            {
                string Sql = "";
                DataTable dtm = new DataTable();

                Sql = " Select SenderAdd,SlNo From Tab_Sub_Config where SLNO='WAP'  ";
                dtm = Prj.GetData(Sql);
                if (dtm.Rows.Count > 0)
                {
                    Glbvariables.API = dtm.Rows[0].ItemArray[0].ToString();
                }
                else
                {
                    SetConnectionString();
                    Sql = " Select SenderAdd,SlNo From Tab_Sub_Config where SLNO='WAP'  ";
                    dtm = Prj.GetData(Sql);
                    Glbvariables.API = dtm.Rows[0].ItemArray[0].ToString();

                }
                // CustName joins ClinetName, ' - ' and City in SQL, so a NULL City usually makes
                // the whole value NULL, which ToString turns into an empty string. BrId takes
                // LICNO, which WhatsAppPush needs for message types 1 to 18.
                Sql = "SELECT ClinetName + ' - ' + City As CustName,LICNO FROM Tab_Client_Master";
                dtm = Prj.GetData(Sql);
                if (dtm.Rows.Count > 0)
                {
                    Glbvariables.CustName = dtm.Rows[0].ItemArray[0].ToString();
                    Glbvariables.BrId = dtm.Rows[0].ItemArray[1].ToString();

                }
                if (string.IsNullOrEmpty(Glbvariables.API))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Sends each unsent row for Glbvariables.PrcDate in slno order and marks it sent only when
        /// the push returns true, so failed rows keep IsSend=0 and are tried again on the next
        /// pass.
        /// </summary>
        public void ProcessOR()
        {
            try
            {
                GetSenderId();
                DataTable dtss = new DataTable();
                bool result = false;
                sqlbr = "Select * From Tab_Message_Hub Where IsSend=0 AND PDate=@PDate Order by slno";
                // The parameter is midnight of the date, so a row whose PDate holds a time of day
                // does not match.
                dtss = Prj.GetData(sqlbr, new SqlParameter("@PDate", Glbvariables.PrcDate.Date));
                // Columns are read by position from Select *, so the table's column order matters:
                // 0 is slno, 2 the message (the full URL for EASY), 3 the mobile number, 8 the
                // template or attachment value and 9 the numeric message type.
                foreach (DataRow drc in dtss.Rows)
                {
                    result = false;
                    // A missing VENDOR setting or a non-numeric column 9 throws, which ends the
                    // whole pass and leaves the remaining rows for the next one.
                    if (System.Configuration.ConfigurationManager.AppSettings["VENDOR"].ToString() == "EASY")
                    {
                        result = EasyWhatsAppPush(drc.ItemArray[2].ToString(), drc.ItemArray[8].ToString(), Convert.ToInt32(drc.ItemArray[9].ToString()));
                    }
                    else
                    {
                        result = WhatsAppPush(drc.ItemArray[3].ToString(), drc.ItemArray[2].ToString(), drc.ItemArray[8].ToString(), Convert.ToInt32(drc.ItemArray[9].ToString()));
                    }
                    if (result == true)
                    {
                        sqlbr = " Update Tab_Message_Hub Set IsSend=1 where slno=@SlNo and MobNo=@MobNo";
                        Prj.StatementExecute(sqlbr,
                            new SqlParameter("@SlNo", drc.ItemArray[0].ToString()),
                            new SqlParameter("@MobNo", drc.ItemArray[3].ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("WAPSync Process Function Err..." + ex.ToString());
                tmr.Start();
            }
        }

        /// <summary>
        /// Returns false without sending when the number has fewer than 10 characters or no API
        /// template is loaded. The template's placeholders mynum, mysms and tmpid take the number,
        /// the escaped message and ptmpid.
        /// </summary>
        public bool WhatsAppPush(string MobileNo, string mymsg, string ptmpid, int msgtype)
        {
            HttpWebResponse myResp = null;
            try
            {
                if (MobileNo.Length < 10) return false;
                if (string.IsNullOrEmpty(Glbvariables.API)) return false;
                string url = null;
                url = Glbvariables.API;

                // Types 1 to 18 add &pdf= when ptmpid contains "pdf" and always add a logo image
                // named by BrId; types 19 to 21 send ptmpid as the image; other types add nothing.
                // For type 5 with ptmpid x.pdf, the URL gains &pdf=x.pdf followed by the logo
                // image.
                if (msgtype >= 1 && msgtype <= 18)
                {
                    if (ptmpid.Contains("pdf"))
                    {
                        url = url + "&pdf=" + ptmpid;
                    }
                    url = url + "&img1=https://elrorio.example/images/client/North/" + Glbvariables.BrId.Trim() + ".png";
                }
                if(msgtype == 19 || msgtype == 20 || msgtype == 21)
                {
                    url = url + "&img1=" + ptmpid;
                }

                // Placeholders are replaced after the attachments are appended, so the appended
                // text also goes through these replacements. Only the message is escaped: "Hi
                // there" becomes "Hi%20there".
                url = url.Replace("mynum", MobileNo);
                url = url.Replace("mysms", Uri.EscapeDataString(mymsg));
                url = url.Replace("tmpid", ptmpid);
                // The longer phrase (as typed, and as the encoded text holds it) is removed first; if
                // "BRISANIA" were removed first, "BRISANIA TECH" could no longer match. "TEC" is
                // stripped from the whole URL, including any word that contains it.
                url = url.Replace("BRISANIA TECH", "").Replace("BRISANIA%20TECH", "");
                url = url.Replace("BRISANIA", "");
                url = url.Replace("TEC", "");

                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(url);
                myReq.Credentials = CredentialCache.DefaultNetworkCredentials;
                myReq.Method = "GET";
                myReq.ContentLength = 0;
                // GetResponse throws a WebException for error status codes, so only a successful
                // response counts as sent; the body is read and discarded.
                myResp = (HttpWebResponse)myReq.GetResponse();
                if (myReq.HaveResponse)
                {
                    StreamReader reader = new StreamReader(myResp.GetResponseStream());
                    reader.ReadToEnd();
                    reader.Close();
                }
                myReq.Timeout = 5;
                myReq.ClientCertificates.Clear();
                myResp.Close();
                WriteLog("Message Sent....." + MobileNo);
                return true;
            }
            catch (Exception ex)
            {
                if (myResp != null) myResp.Close();
                Glbvariables.PrcDate = System.DateTime.Now;
                // Clearing API makes the remaining rows of this pass return false at the template
                // check, and the next pass loads it again through GetSenderId.
                Glbvariables.API = "";
                WriteLog("Sending Push WAPSync Function Err..." + ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// For the EASY vendor, the message column already holds the whole request URL; only the
        /// attachment parameters are appended, with no number check or placeholder replacement. A
        /// failure still clears Glbvariables.API, so the next pass reloads it.
        /// </summary>
        public bool EasyWhatsAppPush(string mymsg, string ptmpid, int msgtype)
        {
            HttpWebResponse myResp = null;
            try
            {
                string url = null;
                url = mymsg;
                if (msgtype >= 1 && msgtype <= 18)
                {
                    if (ptmpid.Contains("pdf"))
                    {
                        url = url + "&pdf=" + ptmpid;
                    }
                }
                if (msgtype == 19 || msgtype == 20 || msgtype == 21)
                {
                    url = url + "&img1=" + ptmpid;
                }
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(url);
                myReq.Credentials = CredentialCache.DefaultNetworkCredentials;
                myReq.Method = "GET";
                myReq.ContentLength = 0;
                myResp = (HttpWebResponse)myReq.GetResponse();
                if (myReq.HaveResponse)
                {
                    StreamReader reader = new StreamReader(myResp.GetResponseStream());
                    reader.ReadToEnd();
                    reader.Close();
                }
                myReq.Timeout = 5;
                myReq.ClientCertificates.Clear();
                myResp.Close();
                WriteLog("Message Sent.....");
                return true;
            }
            catch (Exception ex)
            {
                if (myResp != null) myResp.Close();
                Glbvariables.PrcDate = System.DateTime.Now;
                Glbvariables.API = "";
                WriteLog("Sending Push WAPSync Function Err..." + ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// Appends a timestamped line to today's file when the file exists. Otherwise CreateFile
        /// writes the message as the file's whole content, without a timestamp or line break, so
        /// the next entry continues on the same line.
        /// </summary>
        public static void WriteLog(string Msg)
        {
            try
            {
                string fname;
                fname = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                fname = fname + "RPT_WAP_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";

                if (File.Exists(fname))
                {
                    using (StreamWriter w = new StreamWriter(fname, true))
                    {
                        w.WriteLine(System.DateTime.Now.ToString() + " : " + Msg);
                        w.Flush();
                        w.Close();
                    }
                }
                else
                {
                    CreateFile(Msg);
                }
            }
            catch (Exception ex)
            {
            }
        }
        
        private void tmr_Tick(object sender, ElapsedEventArgs e)
        {
            try
            {
                Glbvariables.PrcDate = System.DateTime.Now.Date;
                tmr.Stop();
                // Reloads the template only when it is empty, such as after a failed send;
                // ProcessOR also calls GetSenderId at the start of each pass.
                if (string.IsNullOrEmpty(Glbvariables.API)) GetSenderId();
                operationrunning();
                tmr.Start();
            }
            catch (Exception ex)
            {
                WriteLog("WAPSync Timer Err.");
                tmr.Start();
            }
        }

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
        /// Writes the table as XML under a fixed folder, replacing any earlier file of that name. A
        /// DataTable can belong to only one DataSet, so a table already in one makes Add throw, and
        /// the catch drops the error.
        /// </summary>
        public void ConvertToXml(DataTable dtt, string fname)
        {
            try
            {
                DataSet dts = new DataSet();
                dts.Tables.Add(dtt);
                if (File.Exists("D:\\ServerSys\\" + fname + ".xml"))
                {
                    File.Delete("D:\\ServerSys\\" + fname + ".xml");
                }
                dts.WriteXml("D:\\ServerSys\\" + fname + ".xml");
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Unlike Genfuntions.RemoteGetData, this returns null on failure rather than an empty
        /// table, so callers must check for null. ToString on the rmt entry yields its connection
        /// string.
        /// </summary>
        public DataTable remotegetdata(string sqlqry)
        {
            SqlConnection mycon = new SqlConnection();
            try
            {
                SqlCommand outcmd = new SqlCommand();


                mycon.ConnectionString = ConfigurationManager.ConnectionStrings["rmt"].ToString();
                mycon.Close();
                mycon.Open();
                outcmd.Connection = mycon;
                DataTable tbl = new DataTable();
                outcmd.CommandText = sqlqry;
                SqlDataAdapter cmpadapter = new SqlDataAdapter();
                cmpadapter.SelectCommand = outcmd;
                cmpadapter.Fill(tbl);
                cmpadapter.TableMappings.Clear();
                mycon.Close();
                return tbl;
            }
            catch (Exception ex)
            {
                mycon.Close();
                return null;
            }
        }

        /// <summary>
        /// Writes msg as the initial content only when today's file is missing; an existing file is
        /// left as it is, and true is still returned.
        /// </summary>
        public static bool CreateFile(string msg)
        {
            try
            {
                string fname;
                fname = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                fname = fname + "RPT_WAP_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                if (!File.Exists(fname))
                    File.WriteAllText(fname, msg);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Picks the first drive among D, E, F and G that has a BrisaNia folder, creating Logs
        /// under it; if none exists, the D path is kept without being created. Saves LogFile and
        /// the SHM connection string into the exe config.
        /// </summary>
        private bool SetConnectionString()
        {
            try
            {
                String Log_File_Path = "D:\\BrisaNia\\Logs\\";


                if (Directory.Exists("D:\\BrisaNia\\"))
                {
                    Log_File_Path = "D:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(Log_File_Path))
                    {
                        Directory.CreateDirectory(Log_File_Path);
                    }
                }
                else if (Directory.Exists("E:\\BrisaNia\\"))
                {
                    Log_File_Path = "E:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(Log_File_Path))
                    {
                        Directory.CreateDirectory(Log_File_Path);
                    }
                }
                else if (Directory.Exists("F:\\BrisaNia\\"))
                {
                    Log_File_Path = "F:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(Log_File_Path))
                    {
                        Directory.CreateDirectory(Log_File_Path);
                    }
                }
                else if (Directory.Exists("G:\\BrisaNia\\"))
                {
                    Log_File_Path = "G:\\BrisaNia\\Logs\\";
                    if (!Directory.Exists(Log_File_Path))
                    {
                        Directory.CreateDirectory(Log_File_Path);
                    }
                }

                System.Configuration.Configuration NetConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                // Data Source is this machine's name, so the string points to the default SQL
                // Server instance on the same host and uses a SQL login.
                String NetConString = "Data Source=" + Environment.MachineName + @";Initial Catalog=BrisaNiaCtrl;Integrated Security=false;user id =sa;password =YOUR_DB_PASSWORD;Connect Timeout=90";
                // The LogFile and SHM entries must already exist in the config file; otherwise the
                // indexer returns null and the method returns false.
                NetConfig.AppSettings.Settings["LogFile"].Value = Log_File_Path;
                NetConfig.ConnectionStrings.ConnectionStrings["SHM"].ConnectionString = NetConString;

                System.Configuration.ConfigurationManager.RefreshSection(NetConfig.ConnectionStrings.SectionInformation.SectionName);
                // Saving writes the exe's config file, which needs write access to its folder; the
                // refresh calls let MyDbConnections and WriteLog read the new values.
                NetConfig.Save(System.Configuration.ConfigurationSaveMode.Modified, true);
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }
}
