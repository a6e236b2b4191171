/*
 * Shared helpers for SQL Server access, invoice-number formatting, date and time checks, text
 * encoding, SMTP mail and a daily log file. Local work runs on the SHM connection string and
 * remote work on the rmt one. Every local statement goes through StatementExecute or GetData, and
 * each call builds a fresh connection through MyDbConnections that overwrites the shared con
 * field. Mail settings travel from the remote Tab_Service_Ac table through GetClientInformations
 * into Glbvariables, where EmailPush reads them, so the first must run before the second. Every
 * method except SqlQuote catches exceptions itself and signals failure by a fallback value (false,
 * null, zero, "0" or DateTime.Now) or a WriteLog line.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.IO;
namespace RPT_SYNC_FOM.Classes
{
    class Genfuntions
    {
        /// <summary>
        /// Holds the last connection built by MyDbConnections; StatementExecute and GetData replace
        /// it on every call, so concurrent calls on one instance share and overwrite it.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Set in MyDbConnections to the same object as con, not to a separate connection.
        /// </summary>
        SqlConnection constpr;
        SqlConnection condat;
        SqlCommand cmd;
        SqlCommand cmdstpr;
        SqlConnection rmtcon;
        SqlCommand rmtcmd;

        /// <summary>
        /// Re-reads the connectionStrings section from disk first, so edits to the config file take
        /// effect without a restart. It then builds a new, unopened connection from the SHM entry
        /// and records its text in Glbvariables.constring. On failure, for example a missing SHM
        /// entry, the earlier con value, possibly null, is returned.
        /// </summary>
        public SqlConnection MyDbConnections()
        {
            try
            {
               
                ConfigurationManager.RefreshSection("connectionStrings");
                con = new SqlConnection(ConfigurationManager.ConnectionStrings["SHM"].ConnectionString);
                constpr = con;
                Glbvariables.constring = con.ConnectionString.ToString();
                return con;
            }
            catch (Exception E)
            {
                return con;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted T-SQL literal, for
        /// example it's becomes it''s. Null stays null, which string concatenation then turns into
        /// empty text.
        /// </summary>
        static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the formatted invoice number and the prefix that comes before the bill number. It
        /// stores them as f1 and f2 of the TEMP_HEAD row, with the padding width in f3. Any
        /// exception ends the method silently.
        /// </summary>
        public void ReportInvBillFormat(string INVNo)
        {
            try
            {
                string sqlqry;
                // Takes the third and fourth characters of each year value's text, so 2023 and
                // 2024 give 23-24.
                string YR = Glbvariables.FinBegin.ToString().Substring(2, 2) + "-" + Glbvariables.FinEnd.ToString().Substring(2, 2);
                string TGInv = Glbvariables.ROOMBILLTG;
                string Invoice = "";
                int cn;
                string LastBill ="0";
                char Fm;
                // With Padding 5, 42 becomes 00042; null or empty becomes an unpadded 0.
                if (string.IsNullOrEmpty(INVNo)) INVNo = "0"; else INVNo = INVNo.PadLeft(Glbvariables.Padding, '0');
                cn = 0; LastBill = "0";
                string inBillFmtStr = Glbvariables.BillFormat;
                // Only positions 0, 1 and 2 of BillFormat match a cn block, so later characters
                // add nothing, and characters other than T, F and B still use up a position. Trace
                // with format TFB, ROOMBILLTG R, BillChar / and bill 00042: T gives R, F gives
                // R/23-24, and B gives Invoice R/23-24/00042 and LastBill R/23-24/.
                for (int iCnt = 0; iCnt < inBillFmtStr.Length; iCnt++)
                {
                    Fm = inBillFmtStr[iCnt];
                    if (cn == 0)
                    {
                        if (Fm == 'T') { LastBill = TGInv; Invoice = Invoice + TGInv; }
                        if (Fm == 'F') { LastBill = YR; Invoice = Invoice + YR; }
                        // A leading B clears LastBill because nothing precedes the bill number.
                        if (Fm == 'B') { LastBill = ""; Invoice = Invoice + INVNo; }
                    }
                    if (cn == 1)
                    {
                        if (Fm == 'T') { LastBill = LastBill + Glbvariables.BillChar + TGInv; Invoice = Invoice + Glbvariables.BillChar + TGInv; }
                        if (Fm == 'F') { LastBill = LastBill + Glbvariables.BillChar + YR; Invoice = Invoice + Glbvariables.BillChar + YR; }
                        // At position 1, B adds nothing to LastBill, not even the separator that
                        // position 2 appends.
                        if (Fm == 'B') { Invoice = Invoice + Glbvariables.BillChar + INVNo; }
                    }
                    if (cn == 2)
                    {
                        if (Fm == 'T') { LastBill = LastBill + Glbvariables.BillChar + TGInv; Invoice = Invoice + Glbvariables.BillChar + TGInv; }
                        if (Fm == 'F') { LastBill = LastBill + Glbvariables.BillChar + YR; Invoice = Invoice + Glbvariables.BillChar + YR; }
                        if (Fm == 'B') { LastBill = LastBill + Glbvariables.BillChar; Invoice = Invoice + Glbvariables.BillChar + INVNo; }
                    }
                    cn++;
                }
                // Delete, insert and update run as three separate transactions. The update has no
                // WHERE clause, so it writes every row present.
                sqlqry = "DELETE FROM TEMP_HEAD";
                StatementExecute(sqlqry);
                sqlqry = "INSERT INTO TEMP_HEAD(f1,f2,f3) VALUES('','','')";
                StatementExecute(sqlqry);
                sqlqry = "UPDATE TEMP_HEAD SET f1='" + SqlQuote(Invoice) + "',f2='" + SqlQuote(LastBill) + "',f3='" + Convert.ToInt64(Glbvariables.Padding) + "'";
                StatementExecute(sqlqry);

            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Runs one statement in its own transaction on a fresh connection and commits it. The
        /// affected-row count is converted to bool: any nonzero count, including the -1 reported
        /// for statements other than insert, update or delete, gives true, and zero gives false. A
        /// DELETE on an empty table therefore reports false even though it succeeded. On an
        /// exception the transaction is rolled back, the statement is logged with an E: prefix, and
        /// Glbvariables.result stays false.
        /// </summary>
        public bool StatementExecute(string Sql)
        {
            SqlTransaction SQLTransaction = null;
            try
            {
                Glbvariables.result = false;
                con = MyDbConnections();
                // Only Close is guarded by the if; Open runs on every call.
                if (con.State == ConnectionState.Open) con.Close(); con.Open();
                SQLTransaction = con.BeginTransaction();
                SqlCommand cmd = SetCommand(Sql, con, SQLTransaction);
                bool rStatus = System.Convert.ToBoolean(cmd.ExecuteNonQuery());
                SQLTransaction.Commit();
                con.Close();
                Glbvariables.result = false;
                Glbvariables.result = rStatus;
                return rStatus;
            }
            catch (Exception exc)
            {
                if (SQLTransaction != null) SQLTransaction.Rollback();
                WriteLog("E: " + Sql + "  : " + exc.Message);
                return false;
            }
            finally
            {
                // Runs on both success and failure.
                con.Close();
            }
        }

        /// <summary>
        /// Binds a text command to the given connection and transaction with a 90-second timeout;
        /// the caller must open the connection.
        /// </summary>
        public SqlCommand SetCommand(string query, SqlConnection con, SqlTransaction trans)
        {

            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = con;
                _cmd.CommandText = query;
                _cmd.Transaction = trans;
                _cmd.CommandTimeout = 90;
                _cmd.CommandType = System.Data.CommandType.Text;
                return _cmd;
            }
            catch (Exception exc)
            {
                return cmd;
            }
        }
        /// <summary>
        /// Same as SetCommand, but CommandTimeout is left at the ADO.NET default of 30 seconds.
        /// </summary>
        public SqlCommand SetRemoteCommand(string query, SqlConnection rmtcon, SqlTransaction trans)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Connection = rmtcon;
                _cmd.CommandText = query;
                _cmd.Transaction = trans;
                _cmd.CommandType = System.Data.CommandType.Text;
                return _cmd;
            }
            catch (Exception exc)
            {
                return cmd;
            }
        }

        /// <summary>
        /// Fills a new DataTable from a query on a fresh SHM connection. The adapter is given a
        /// closed connection, so it opens and closes it itself. On failure the empty or partly
        /// filled table is returned, never null.
        /// </summary>
        public DataTable GetData(string SqlQuery)
        {
            SqlTransaction SQLTransaction = null;
            DataTable dataTable = new DataTable();
            {
                try
                {
                    dataTable.Clear();
                    dataTable.Rows.Clear();
                    con = MyDbConnections();
                    {
                        SqlDataAdapter sda;

                        SqlCommand cmd = SetCommand(SqlQuery, con, SQLTransaction);
                        sda = new SqlDataAdapter(SqlQuery, con);
                        sda.Fill(dataTable);
                        sda.TableMappings.Clear();
                        sda.Dispose();
                    }
                }
                catch (Exception exc)
                {
                    // The Contains check is case-sensitive, so only queries with this exact
                    // spelling of the Tab_Keys name skip the R: log line.
                    if (!SqlQuery.Contains("DataSysCtrl.DBO.Tab_Keys")) WriteLog("R: " + SqlQuery + "  : " + exc.Message);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Parses a date by length and separator: with '-', 10 characters are dd-MM-yyyy and 8, 9 or
        /// more than 10 use the current culture; with '/' under 10 use the culture. A 10-character
        /// value ending in " 0" keeps its first 8 characters; anything else is dd/MM/yyyy.
        /// </summary>
        public DateTime DateConversion(string DtStr)
        {
            try
            {
                // DateTime.Now is the fallback result. Callers learn whether parsing worked only
                // from Glbvariables.IsDates, which every path sets.
                DateTime dt = DateTime.Now;

                if (DtStr.Contains("-"))
                {
                    if (DtStr.Length == 8)
                    {
                        dt = (Convert.ToDateTime(DtStr));
                    }
                    else
                   if (DtStr.Length == 10)
                    {
                        // Exact pattern with invariant info, so the day always comes first
                        // whatever the machine culture.
                        dt = DateTime.ParseExact(DtStr, "dd-MM-yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (DtStr.Length < 8)
                    {
                        Glbvariables.IsDates = false;
                        return dt;
                    }
                    else
                        dt = (Convert.ToDateTime(DtStr));
                    Glbvariables.IsDates = true;

                    return dt;
                }
                // A null DtStr already threw at the first Contains and ends in the catch with
                // IsDates false.
                if (DtStr.Contains("/") & DtStr.Length < 10)
                {
                    dt = (Convert.ToDateTime(DtStr));
                    Glbvariables.IsDates = true;
                }
                else
                        if (DtStr.EndsWith(" 0") & DtStr.Length == 10)
                {
                    DtStr = DtStr.Substring(0, 8);
                    dt = (Convert.ToDateTime(DtStr));
                    Glbvariables.IsDates = true;
                    return dt;
                }
                else
                            dt = DateTime.ParseExact(DtStr, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                Glbvariables.IsDates = true;
				
                return dt;
            }
            catch (Exception Exc)
            {
                Glbvariables.IsDates = false;
                return System.DateTime.Now;
            }
        }
        /// <summary>
        /// Parses with TimeSpan.Parse, so 14:30 becomes 14 hours 30 minutes. Unparsable or null
        /// text returns zero, which looks the same as a real midnight value.
        /// </summary>
        public TimeSpan TimeConversion(string DtVal)
        {
            try
            {

                TimeSpan dt = TimeSpan.Parse(DtVal);
                return dt;
            }
            catch (Exception Exc)
            {
                TimeSpan dt1 = TimeSpan.Parse("00:00:00");
                return dt1;
            }
        }

        /// <summary>
        /// Rejects the exact text 12:00:00 AM and anything shorter than 7 characters after
        /// trimming, then relies on the IsDates flag left by DateConversion; the call also
        /// overwrites that global flag. Null input throws at Trim and gives false.
        /// </summary>
        public bool IsDateOk(string DateValue)
        {
            try
            {
                if (DateValue == "12:00:00 AM") return false;
                if (DateValue.Trim().Length < 7) return false;
                DateConversion(DateValue);
                if (Glbvariables.IsDates) return true;
                return false;
            }
            catch (Exception Exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks length only and never parses. Exactly 8 characters passes at once; otherwise the
        /// text passes when at least 8 characters remain after removing slashes and trimming. So
        /// 1:05 PM (7) fails, 10:05:00 AM (11) passes, and null gives false through the catch.
        /// </summary>
        public bool IsTimeOk(string TimeValue)
        {
            try
            {
                if (TimeValue.Length == 8) return true;
                String tm;
                tm = null; tm = TimeValue.Replace("/", ""); tm = tm.Trim();
                if (tm.Length < 8) return false;
                return true;


            }
            catch (Exception Exc)
            {
                return false;
            }
        }
        /// <summary>
        /// Applies UTF-8 plus Base64 twice in a row: ab becomes YWI= and then WVdJPQ==. Null input
        /// returns null.
        /// </summary>
        public string EncodeText(string txt)
        {

            try
            {
                byte[] bt1,bt2;
                string txt1,txt2;
                bt1 = System.Text.Encoding.UTF8.GetBytes(txt);
                txt1 = Convert.ToBase64String(bt1);
                bt2 = System.Text.Encoding.UTF8.GetBytes(txt1);
                txt2 = Convert.ToBase64String(bt2);
                return txt2;
            }
            catch (Exception ex)
            {
                return null;
            }


        }
        /// <summary>
        /// Reverses EncodeText, so WVdJPQ== gives YWI= and then ab. Null, or text that is not valid
        /// Base64 at either round, returns null.
        /// </summary>
        public string DecodeText(string txt)
        {
            try
            {
                byte[] bt1, bt2;                
                string txt1, txt2;
                
                bt1 = Convert.FromBase64String(txt);
                txt1 = System.Text.Encoding.UTF8.GetString(bt1);                
                bt2 = Convert.FromBase64String(txt1);               
                txt2 = System.Text.Encoding.UTF8.GetString(bt2);
                
                return txt2;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies columns 0 to 4 of the first row of the remote Tab_Service_Ac table into
        /// Glbvariables by position, so the column order must match sender address, password, port,
        /// host and target name. Extra rows are ignored, and an empty table leaves the earlier
        /// values. When remotegetdata fails it returns null, Rows then throws, and the error is
        /// logged as CLIENT INFO ERR.
        /// </summary>
        public void GetClientInformations()
        {
            try
            {
                String Sqlqr;
                Sqlqr = " SELECT * From Tab_Service_Ac";
                DataTable dtmt = new DataTable();
                dtmt = remotegetdata(Sqlqr);
                if (dtmt.Rows.Count > 0)
                {
                    Glbvariables.PurEmail = dtmt.Rows[0].ItemArray[0].ToString();
                    Glbvariables.EmailPass = dtmt.Rows[0].ItemArray[1].ToString();
                    Glbvariables.SenderPort = dtmt.Rows[0].ItemArray[2].ToString();
                    Glbvariables.SenderHost = dtmt.Rows[0].ItemArray[3].ToString();
                    Glbvariables.TargetName = dtmt.Rows[0].ItemArray[4].ToString();
                }
                




            }
            catch (Exception Exc)
            {
                WriteLog("CLIENT INFO ERR: " + Exc.Message);
            }

        }

        /// <summary>
        /// Sends one plain-text message from the account loaded by GetClientInformations. Returns
        /// true once Send returns, and false after logging any failure, such as an unreadable
        /// attachment path or a non-numeric SenderPort.
        /// </summary>
        public bool EmailPush(ArrayList DestList, ArrayList AttachPath, string SubjectNote, string mailbody)
        {
           string PurEmail = "";
           string EmailPass = "";
            try
            {

                PurEmail = Glbvariables.PurEmail;
                EmailPass = Glbvariables.EmailPass;
            }
            catch (Exception iex)
            {
                WriteLog("EMAIL ERR: "+iex.ToString());
            }

            try
            {
                String attachfile = null;
                // With an empty DestList the loop never runs and tomail stays a single quote,
                // which is not an address.
                int x = 0; string tomail = "'";

                // Every address in the list goes on the To line, separated by commas.
                for (x = 0; x <= DestList.Count - 1; x++)
                {
                    // Entries A and B give A,B.
                    tomail = x == 0 ? DestList[x].ToString() : tomail + "," + DestList[x].ToString();
                }

                using (MailMessage mailMessage = new MailMessage(PurEmail, tomail))
                {
                    // BrId 12 with note Daily gives the subject 12_FOM_Daily.
                    mailMessage.Subject = Glbvariables.BrId+"_FOM_" + SubjectNote;
                    mailMessage.Body = mailbody;
                    for (x = 0; x <= AttachPath.Count - 1; x++)
                    {
                        attachfile = AttachPath[x].ToString();
                        // Each path is opened as a file attachment; disposing the MailMessage at
                        // the end of the using block also disposes these attachments.
                        mailMessage.Attachments.Add(new Attachment(attachfile));
                    }

                    mailMessage.IsBodyHtml = false;

                    SmtpClient smtp = new SmtpClient();
                    smtp.Host = Glbvariables.SenderHost;
                    // SSL is on regardless of the configured port.
                    smtp.EnableSsl = true;
                    NetworkCredential NetworkCred = new NetworkCredential(PurEmail, EmailPass);
                    // Only these credentials are sent (Mono throws on default credentials).
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = NetworkCred;
                    smtp.Port = Convert.ToInt32(Glbvariables.SenderPort);
                    smtp.TargetName = Glbvariables.TargetName;
                    smtp.Send(mailMessage);
                    return true;
                }
            }
            catch (Exception iex)
            {
                WriteLog("EMAIL ERR: " + iex.ToString());
                return false;
             }

        }
        /// <summary>
        /// Runs a query on a new connection from the rmt connection string and returns the filled
        /// table. Any failure closes the connection and returns null without a log line, so callers
        /// must check for null.
        /// </summary>
        public DataTable remotegetdata(string sqlqry)
        {
            SqlConnection rmtcon = new SqlConnection();
            try
            {
                SqlCommand rmtcmd = new SqlCommand();
                rmtcon.ConnectionString = ConfigurationManager.ConnectionStrings["rmt"].ToString();
                rmtcon.Close();
                rmtcon.Open();
                rmtcmd.Connection = rmtcon;                                
                DataTable rmtdatatable = new DataTable();
               

                rmtcmd.CommandText = sqlqry;
                SqlDataAdapter sqr = new SqlDataAdapter();
                sqr.SelectCommand = rmtcmd;
                sqr.Fill(rmtdatatable);
                sqr.TableMappings.Clear();
                rmtcon.Close();
                return rmtdatatable;

            }
            catch (Exception exc)
            {               
                rmtcon.Close();
                return null;
            }

        }
        /// <summary>
        /// Runs one statement on the rmt database without a transaction. Returns true for a nonzero
        /// affected-row count, including -1, and false for zero or for any failure, which is not
        /// logged.
        /// </summary>
        public bool remotestatementexecute(string sqlqry)
        {
            SqlConnection rmtcon = new SqlConnection();
            try
            {
                SqlCommand rmtcmd = new SqlCommand();
                rmtcon.ConnectionString = ConfigurationManager.ConnectionStrings["rmt"].ToString();
                rmtcon.Close();
                rmtcon.Open();
                rmtcmd.Connection = rmtcon;
                rmtcmd.CommandText = sqlqry;
                bool res = System.Convert.ToBoolean(rmtcmd.ExecuteNonQuery());
                return res;

            }
            catch (Exception exc)
            {                
                return false;
            }
            finally
            {
                rmtcon.Close();
            }

        }

        // Log FILE Create
        static string fname = "";
        /// <summary>
        /// Ensures today's log file exists and keeps its path in the static fname. The LogFile
        /// setting is joined to the name with nothing between, so a folder setting needs its own
        /// trailing separator. The name carries day, month and four-digit year, which gives one
        /// file per day. Returns false when the setting is missing or the file cannot be made.
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                fname=ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                fname = fname + "RPT_FOM_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                if (!File.Exists(fname)) File.WriteAllText(fname, "");
                return true;
            }
            catch (Exception E)
            {
                return false;
            }

        }

        /// <summary>
        /// Appends the current local time, " : " and the message as one line to today's file. It
        /// rebuilds the path on each call rather than reading fname, so it works without CreateFile
        /// and moves to a new file when the day changes. Errors from either level are caught, so
        /// logging never throws to the caller.
        /// </summary>
        public static void WriteLog(string Msg)
        {
            try
            {

                string Flname = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                Flname = Flname + "RPT_FOM_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                try
                {

                    // Today's file is made first when it is missing, so the message is kept.
                    if (!File.Exists(Flname)) File.WriteAllText(Flname, "");
                    if (File.Exists(Flname))
                    {

                        using (StreamWriter writer = new StreamWriter(Flname, true))
                        {
                            writer.WriteLine(System.DateTime.Now.ToString() + " : " + Msg);
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // file is used share voilation
                }
            }
            catch (Exception Ex)
            {
            }

        }
        /// <summary>
        /// Returns the third column of the Glbvariables.Configdt row whose CKey matches the key; a
        /// row holding 5 there gives "5", with Glbvariables.result true. Select returns an empty
        /// array, not null, when nothing matches, so row[0] throws and the inner catch handles the
        /// missing key. Other failures, such as a null Configdt, return "0".
        /// </summary>
        public string GETCONFIGVALUE(string keys)
        {
            string Keyvalue = "0";
            try
            {
                Glbvariables.result = false;
                Keyvalue = "0"; 
                DataRow[] row = Glbvariables.Configdt.Select("CKey='" + SqlQuote(keys) + "'");
                try
                {
                   
                    if (row != null)
                    {
                        Glbvariables.result = true;
                        Keyvalue = row[0].ItemArray[2].ToString();
                    }
                }
                catch (Exception E)
                {
                    string sqlqry;
                    // Inserts the missing key, uppercased and with value 0, only if it is absent,
                    // logs it, and reloads all of Tab_Keys into Configdt so the next lookup finds
                    // it; this call still returns "0". Select compares without regard to case
                    // unless the table's CaseSensitive is set, and GetData leaves it at the
                    // default off.
                    sqlqry = " IF NOT EXISTS(SELECT * FROM DataSysCtrl.dbo.Tab_Keys WHERE CKey='" + SqlQuote(keys) + "') INSERT INTO DataSysCtrl.dbo.Tab_Keys VALUES('" + SqlQuote(keys.ToUpper()) + "','0','FOM','MISSKING KEY INSERT')";
                    StatementExecute(sqlqry);           // Auto Updation of New Values...
                    WriteLog("FOM APP : LOG KYE MISSING: "+keys);
                    
                    Glbvariables.result = true;
                    sqlqry = "SELECT * FROM DataSysCtrl.DBO.Tab_Keys ORDER BY SlNo";
                    // A failed reload is not logged, because GetData skips queries naming
                    // Tab_Keys, and its empty table replaces the cache.
                    Glbvariables.Configdt = GetData(sqlqry);
                }
                if (!Glbvariables.result)
                {
                    string sqlqry;
                    sqlqry = " IF NOT EXISTS(SELECT * FROM DataSysCtrl.dbo.Tab_Keys WHERE CKey='" + SqlQuote(keys) + "') INSERT INTO DataSysCtrl.dbo.Tab_Keys VALUES('" + SqlQuote(keys.ToUpper()) + "','0','FOM','MISSKING KEY INSERT')";
                    StatementExecute(sqlqry);           // Auto Updation of New Values...
                    WriteLog("FOM APP : LOG KYE MISSING: "+keys);
                    Glbvariables.result = false;
                }
                return Keyvalue;
            }
            catch (Exception Exc)
            {
                return "0";
            }

        }



    }
}
