/*
 * Shared helper for the sync program: database access, date, time and email checks, logging, a
 * grid export and a text encoding. Connections come from the application config by key: "CTRL" for
 * the local database and "RPOS" and "RSHM" for the two remote ones. Most methods catch every
 * exception and report failure through a return value (false, null, an empty table or a default
 * date), often after a WriteLog line. Several also report through static Glbvariables fields
 * (result, IsDates, PrcDate, IsChecked), so a caller reading a flag sees whatever the last such
 * call left there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Globalization;
using System.Configuration.Install;


namespace DATA_SYNC_ONLINE.Classes
{

    /// <summary>
    /// Not static, so each instance has its own connection fields, while the Glbvariables flags it
    /// writes are shared by all instances.
    /// </summary>
    class Genfuntions
    {
        #region  FIELDS
        /// <summary>
        /// Replaced by MyDbConnections on each StatementExecute or GetData call, and later reused
        /// by ServerDatetime.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Alias of con, set in MyDbConnections.
        /// </summary>
        SqlConnection constpr;
        /// <summary>
        /// Alias of con, set in ServerDatetime.
        /// </summary>
        SqlConnection condat;
        SqlCommand cmd;
        SqlCommand cmdstpr;
        #endregion


        /// <summary>
        /// Refreshes the connectionStrings section first, so a string rewritten on disk by
        /// updateConfigFile is read again. Each call returns a new, unopened connection for key
        /// "CTRL". If the key is missing, the lookup throws and the previous con is returned, which
        /// is null on the first call.
        /// </summary>
        public SqlConnection MyDbConnections()
        {
            try
            {
                ConfigurationManager.RefreshSection("connectionStrings");

                con = new SqlConnection(ConfigurationManager.ConnectionStrings["CTRL"].ConnectionString);

                constpr = con;

                return con;
            }

            catch (Exception) { return con; }
        }
        /// <summary>
        /// The LogFile setting is joined to the name with no separator added, so the setting has to
        /// end with one. A new empty file is made for each day, named with the ddMMyyyy date.
        /// Returns true when the file already exists or was created, and false on any error, such
        /// as a missing setting or a folder that can't be reached.
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                #region
                string filePath = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();

                filePath = filePath + "DataSync_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";

                if (!File.Exists(filePath))
                    File.WriteAllText(filePath, "");

                return true;

                #endregion

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Runs one SQL text inside its own transaction on a new "CTRL" connection and commits it.
        /// ExecuteNonQuery returns the number of affected rows, and Convert.ToBoolean maps any
        /// nonzero count to true. A committed statement that touched 0 rows therefore returns
        /// false, while -1 (the count when none is reported) returns true. The same value is stored
        /// in Glbvariables.result.
        /// </summary>
        public bool StatementExecute(string Sql)
        {
            SqlTransaction tr = null;
            try
            {
                Glbvariables.result = false;


                con = MyDbConnections();

                // Needed when MyDbConnections hands back an older connection that may still be
                // open, since Open on an open connection throws.
                if (con.State == ConnectionState.Open)
                    con.Close();

                con.Open();

                tr = con.BeginTransaction();

                SqlCommand objCmd = SetCommand(Sql, con, tr);

                bool IsResult = Convert.ToBoolean(objCmd.ExecuteNonQuery());

                tr.Commit();

                con.Close();

                Glbvariables.result = false;

                Glbvariables.result = IsResult;

                return IsResult;

            }
            catch (Exception ex)
            {
                // tr is still null when the failure happened before BeginTransaction, such as
                // during Open, and then there is nothing to roll back.
                if (tr != null)
                    tr.Rollback();

                WriteLog(ex.Message);

                return false;

            }

            finally
            {
                con.Close();

            }
        }
        /// <summary>
        /// Builds a text command bound to the given connection and transaction. ADO.NET rejects a
        /// command whose Transaction does not match the connection's pending transaction, so both
        /// must come from the same caller.
        /// </summary>
        public SqlCommand SetCommand(string query, SqlConnection con, SqlTransaction trans)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();

                cmd.Connection = con;

                cmd.CommandText = query;

                cmd.Transaction = trans;

                cmd.CommandType = CommandType.Text;

                return cmd;
            }

            catch (Exception) { return cmd; }
        }
        /// <summary>
        /// Returns the last IPv4 address ("InterNetwork" is the enum name for IPv4) in the local
        /// host's DNS entry. It returns an empty string when the host has none, and "0" when the
        /// lookup throws.
        /// </summary>
        public string FetchIpAddress()
        {
            try
            {
                #region
                IPHostEntry IpEntry;
                string MACIP = "";


                //get Ip Address
                IpEntry = Dns.GetHostEntry(Dns.GetHostName());

                foreach (IPAddress ipa in IpEntry.AddressList)
                {
                    if (ipa.AddressFamily.ToString() == "InterNetwork")
                    {
                        MACIP = ipa.ToString();
                    }
                }

                return MACIP;
                #endregion
            }

            catch (Exception) { return "0"; }
        }
        /// <summary>
        /// SqlDataAdapter.Fill opens a closed connection itself and closes it again, so no explicit
        /// Open is needed. On error the message is logged and an empty table comes back, the same
        /// result as a query with no rows.
        /// </summary>
        public DataTable GetData(string SqlQuery)
        {
            DataTable myDt = new DataTable();

            try
            {
                myDt.Clear(); myDt.Rows.Clear();

                con = MyDbConnections();

                SqlDataAdapter sqlDa;

                sqlDa = new SqlDataAdapter(SqlQuery, con);

                sqlDa.Fill(myDt);

                sqlDa.TableMappings.Clear();

            }

            catch (Exception ex) { WriteLog(ex.Message); }

            return myDt;
        }

        /// <summary>
        /// Combines the open shift's date (IsClosed='0') with the server's current time of day and
        /// stores it in Glbvariables.PrcDate. It relies on con from an earlier StatementExecute or
        /// GetData call. When con is null the calls throw and the fallback applies. With no open
        /// shift, the previous PrcDate is returned unchanged. On any error, today's date at
        /// midnight is returned.
        /// </summary>
        public DateTime ServerDatetime()
        {
            try
            {
                condat = con;

                SqlCommand com = new SqlCommand();

                com.Connection = condat;

                DataTable dt = new DataTable();

                SqlDataAdapter sqd = new SqlDataAdapter();

                dt.Rows.Clear();

                condat.Close(); condat.Open();

                com.CommandText = "SELECT (OpnDate + CONVERT(TIME,GETDATE(),108)) AS ShiftDate From Tab_Shift_Master Where IsClosed='0'";

                sqd.SelectCommand = com;

                sqd.Fill(dt);

                sqd.TableMappings.Clear();

                condat.Close();


                if (dt.Rows.Count > 0)
                {
                    // Only the first row is used. Its value is turned into text and parsed back
                    // with the current culture.
                    Glbvariables.PrcDate = Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString());

                    Glbvariables.IsChecked = true;

                }

                return Glbvariables.PrcDate;
            }

            catch (Exception) { condat?.Close(); return System.DateTime.Now.Date; }

        }
        /// <summary>
        /// Returns the parsed date and sets Glbvariables.IsDates. Because a failure still returns
        /// DateTime.Now, IsDates is the only reliable success signal. A dashed value shorter than 8
        /// characters, or any value that throws, ends with IsDates false.
        /// </summary>
        public DateTime DateConversion(string DtStr)
        {
            try
            {

                DtStr = DtStr.Trim();

                // Default result, returned as is by the dashed branch when the value is too short
                // to parse.
                DateTime NetDate = System.DateTime.Now;

                if (DtStr.Contains("-"))
                {
                    #region DATE FORMAT
                    // A dashed value of eight, nine or more than ten characters is parsed with the
                    // current culture. A ten-character one must be two-digit day, two-digit month
                    // and four-digit year.
                    if (DtStr.Length == 8 || DtStr.Length == 9 || DtStr.Length > 10)
                    {
                        NetDate = Convert.ToDateTime(DtStr);
                    }
                    else if (DtStr.Length == 10)
                    {
                        NetDate = System.DateTime.ParseExact(DtStr, "dd-MM-yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (DtStr.Length < 8)
                    {
                        Glbvariables.IsDates = false;

                        return NetDate;
                    }

                    Glbvariables.IsDates = true;
                    #endregion

                    return NetDate;

                }
                else if (DtStr.Contains("/") & DtStr.Length < 10)
                {
                    NetDate = Convert.ToDateTime(DtStr);
                    Glbvariables.IsDates = true;
                }
                else
                {
                    #region DATE FORMAT

                    // A 10-character value ending in " 0" keeps only its first 8 characters, for
                    // example dd/MM/yy followed by " 0". Those 8 characters are parsed with the
                    // current culture.
                    if (DtStr.EndsWith(" 0", StringComparison.CurrentCulture) & DtStr.Length == 10)
                    {
                        DtStr = DtStr.Substring(0, 8);

                        NetDate = Convert.ToDateTime(DtStr);

                        Glbvariables.IsDates = true;

                        return NetDate;
                    }

                    // Everything else must be exactly dd/MM/yyyy. A value with a time part, or
                    // with no separators at all, throws here and falls to the catch.
                    NetDate = System.DateTime.ParseExact(DtStr, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);

                    Glbvariables.IsDates = true;

                    #endregion
                }

                return NetDate;

            }

            catch (Exception)
            {
                Glbvariables.IsDates = false;

                return System.DateTime.Now;
            }

        }
        /// <summary>
        /// Parses a TimeSpan text such as "hh:mm:ss". Null or invalid input gives TimeSpan.Zero.
        /// </summary>
        public TimeSpan TimeConversion(string DtVal)
        {
            try
            {
                TimeSpan NetTime = TimeSpan.Parse(DtVal);

                return NetTime;
            }
            catch (Exception)
            {
                TimeSpan NetTime = TimeSpan.Parse("00:00:00");

                return NetTime;
            }
        }
        /// <summary>
        /// Rejects the exact text "12:00:00 AM" and any value whose trimmed length is below 7. It
        /// then calls DateConversion only for its IsDates side effect. The length-9 check uses the
        /// untrimmed value, so a 9-character value is rejected even if it parsed. A null value
        /// throws on Trim and returns false.
        /// </summary>
        public bool IsDateOk(string DateValue)
        {
            try
            {
                #region
                if (DateValue == "12:00:00 AM")
                {
                    return false;
                }

                if (DateValue.Trim().Length < 7)
                {
                    return false;
                }

                DateConversion(DateValue);

                if (DateValue.Length == 9) return false;

                if (Glbvariables.IsDates) return true;

                return false;

                #endregion

            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool IsEmail(string mailid)
        {
            try
            {
                string expression = "^[a-zA-Z][\\w\\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\\w\\.-]*[a-zA-Z0-9]\\.[a-zA-Z][a-zA-Z\\.]*[a-zA-Z]$";

                Match match = Regex.Match(mailid, expression);

                if (match.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// A value of exactly 8 characters passes at once. Otherwise slashes are removed, the rest
        /// is trimmed, and it passes only if 8 or more characters remain. For example, "9:05 AM" (7
        /// characters) fails and "09:05 AM" passes. The content is never parsed.
        /// </summary>
        public bool IsTimeOk(string TimeValue)
        {
            try
            {
                #region

                if (TimeValue.Length == 8)
                {
                    return true;
                }

                string EditTime; EditTime = null;

                EditTime = TimeValue.Replace("/", "");

                EditTime = EditTime.Trim();

                if (EditTime.Length < 8)
                {
                    return false;
                }
                else
                {
                    return true;
                }


                #endregion
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Reconfigures the caller's command as the stored procedure sp_name on the caller's
        /// connection and transaction, keeping whatever parameters it already has. The caller must
        /// open the connection beforehand and commit or roll back afterwards. Nothing here closes
        /// or commits. Any nonzero affected-row count gives true, and the result is also left in
        /// Glbvariables.result.
        /// </summary>
        public bool ProcedureExecute(SqlCommand sp_cmd, string sp_name, SqlConnection cons, SqlTransaction trans)
        {
            try
            {
                Glbvariables.result = false;

                sp_cmd.Transaction = trans;

                sp_cmd.Connection = cons;

                sp_cmd.CommandType = CommandType.StoredProcedure;

                sp_cmd.CommandText = sp_name;

                Glbvariables.result = Convert.ToBoolean(sp_cmd.ExecuteNonQuery());

                return Glbvariables.result;

            }

            catch (Exception ex) { WriteLog(ex.Message); return false; }

        }
        public bool QueryProcedure(string qry, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans)
        {
            try
            {
                Glbvariables.result = false;

                sp_cmd.Parameters.Clear();

                sp_cmd.CommandText = "sp_statements";

                sp_cmd.Parameters.AddWithValue("@Sqlqr", qry);

                ProcedureExecute(sp_cmd, "sp_statements", objcon, sqltrans);

                return Glbvariables.result;

            }
            catch (Exception ex) { WriteLog(ex.Message); return false; }
        }
        /// <summary>
        /// Same flow as QueryProcedure but calls UPDATE_VALUES. Failures here are not logged.
        /// </summary>
        public bool SetAttend(string qry, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans)
        {
            try
            {

                Glbvariables.result = false;

                sp_cmd.Parameters.Clear();

                sp_cmd.CommandText = "UPDATE_VALUES";

                sp_cmd.Parameters.AddWithValue("@Sqlqr", qry);

                ProcedureExecute(sp_cmd, "UPDATE_VALUES", objcon, sqltrans);

                return Glbvariables.result;

            }
            catch (Exception) { return false; }

        }
        /// <summary>
        /// Does no work. Every call returns false.
        /// </summary>
        public bool SWAPCONNECTIONS()
        {

            return false;
        }
        /// <summary>
        /// Rewrites the running application's config file in place. For each top-level
        /// connectionStrings element, it overwrites the third attribute (index 2) of its first
        /// child, so the attribute order in that entry decides which value is replaced. Nothing is
        /// caught here: a missing element, child or attribute throws to the caller. The new value
        /// is seen by MyDbConnections, which refreshes the section before reading.
        /// </summary>
        public void updateConfigFile(string con)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (XmlNode xmle in xmldoc.DocumentElement)
            {
                if (xmle.Name == "connectionStrings")
                {
                    xmle.FirstChild.Attributes[2].Value = con;
                }
            }
            xmldoc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

        }
        /// <summary>
        /// Runs qry through sp_statements inside the caller's open connection and transaction and
        /// returns the rows. Fill leaves an already open connection open. It returns null on
        /// failure, unlike GetData, which returns an empty table.
        /// </summary>
        public DataTable SqlTransData(SqlConnection cons, SqlTransaction tr, string qry)
        {
            try
            {
                DataTable Dtbl = new DataTable();

                SqlDataAdapter sqlda = new SqlDataAdapter();

                SqlCommand sp_cmd = new SqlCommand();

                sp_cmd.Connection = cons;

                sp_cmd.CommandType = CommandType.StoredProcedure;

                sp_cmd.Transaction = tr;

                sp_cmd.Parameters.Clear();

                sp_cmd.CommandText = "sp_statements";

                sp_cmd.Parameters.AddWithValue("@Sqlqr", qry);

                sqlda.SelectCommand = sp_cmd;

                sqlda.Fill(Dtbl);

                sqlda.TableMappings.Clear();

                return Dtbl;

            }
            catch (Exception) { return null; }

        }
        /// <summary>
        /// Writes the grid as an HTML table into a file named fname plus ".xls", then opens it with
        /// the program the shell links to that extension. Nothing happens when the grid has no rows
        /// or the folder dialog is cancelled. Header cells use each column's Name, and each value
        /// goes through Convert.ToString, so a null cell becomes empty.
        /// </summary>
        public void ExprotToExcel(DataGridView dgv, string Title, string fname)
        {

            #region EXPORT TO EXCEL

            StreamWriter sw = null;

            StringBuilder st = new StringBuilder();

            string Excelname = "";

            string Filename = "";

            try
            {
                if (dgv.Rows.Count > 0)
                {
                    Excelname = fname;

                    Excelname = Excelname + ".xls";

                    FolderBrowserDialog Folderdlg = new FolderBrowserDialog();

                    if (Folderdlg.ShowDialog() == DialogResult.OK)
                        Filename = Folderdlg.SelectedPath;

                    else
                    {
                        return;
                    }

                    Filename = Filename + "\\" + Excelname;

                    int border = 2;

                    sw = File.CreateText(Filename);

                    st.Append("<Table border=" + border + "" + "  width=100%>");

                    #region

                    st.Append("<tr>");

                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        st.Append(@"<th valign=middle>" + dgv.Columns[i].Name + "</th>");

                    }

                    st.Append(@"</tr>");

                    // GridView Records

                    #endregion

                    st.Append("<tr>");

                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        st.Append("<tr>");

                        for (int j = 0; j < dgv.Columns.Count; j++)
                        {
                            st.Append(@"<th valign=center>" + Convert.ToString(dgv.Rows[i].Cells[j].Value) + "</th>");
                        }

                    }

                    st.Append("</Table>");

                    sw.Write(st.ToString());

                    sw.Close();

                    // Runs only after sw.Close, so on failure here the catch finds the stream
                    // closed and returns.
                    System.Diagnostics.Process.Start(Filename);

                }
            }
            catch (Exception)
            {
                // With no file created (bad folder or no access), or one already written and closed
                // (the program to open it failed), there is nothing to finish or open.
                if (sw == null || sw.BaseStream == null) return;

                // Reached when writing failed partway. The rows built so far are closed off, saved
                // and opened.
                st.Append("</Table>");

                sw.Write(st.ToString());

                sw.Close();

                System.Diagnostics.Process.Start(Filename);

            }
            #endregion EXPORT TO EXCEL

        }
        /// <summary>
        /// Applies UTF-8 then Base64 twice. For example, "A" becomes "QQ==" and then "UVE9PQ==".
        /// DecodeText reverses it without any key. Null input throws inside GetBytes and returns
        /// null.
        /// </summary>
        public string EncodeText(string txt)
        {
            try
            {

                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(txt);

                String base64 = Convert.ToBase64String(bytes);

                byte[] getbytes = System.Text.Encoding.UTF8.GetBytes(base64);

                string encs = Convert.ToBase64String(getbytes);

                return encs;

            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Reverses EncodeText. Input that isn't valid Base64 at either stage returns null.
        /// </summary>
        public string DecodeText(string txt)
        {
            try
            {
                byte[] decBytes = Convert.FromBase64String(txt);

                var b64 = Encoding.UTF8.GetString(decBytes);

                var bytes = Convert.FromBase64String(b64);

                string dec = Encoding.UTF8.GetString(bytes);

                return dec;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Appends a timestamped line to the daily log file. When the file does not exist yet, this
        /// call creates it and then writes the line. All errors are swallowed so logging never
        /// throws.
        /// </summary>
        public  void WriteLog(string Msg)
        {
            try
            {
                string filePath = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();

                filePath = filePath + "DataSync_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";

                // File.Exists short-circuits, so CreateFile runs only for the first message of a
                // day. CreateFile rebuilds the same path from the same setting.
                if (File.Exists(filePath) || CreateFile())
                {
                    // Opens in append mode, so each call adds one line after the earlier ones.
                    using (StreamWriter sw = new StreamWriter(filePath, true))
                    {

                        sw.WriteLine(DateTime.Now.ToString() + " : " + Msg);

                        sw.Flush();

                        sw.Close();

                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns a new, unopened connection for key "RPOS", or null when the key is missing. It
        /// reads the cached config section, which is reloaded only when MyDbConnections refreshes
        /// it.
        /// </summary>
        public SqlConnection RPOSCON()
        {
            try
            {
                SqlConnection cons = new SqlConnection();

                cons.ConnectionString = ConfigurationManager.ConnectionStrings["RPOS"].ToString();

                return cons;

            }
            catch (Exception) { return null; }
        }
        /// <summary>
        /// Same as RPOSCON for key "RSHM".
        /// </summary>
        public SqlConnection RFOMCON()
        {
            try
            {
                SqlConnection cons = new SqlConnection();

                cons.ConnectionString = ConfigurationManager.ConnectionStrings["RSHM"].ToString();

                return cons;

            }
            catch (Exception) { return null; }
        }

        #region REMOTE CONNECTION

        /// <summary>
        /// Runs a query on a new "RPOS" connection, opened and closed within the call. Close before
        /// Open has no effect on a new connection. On failure it logs and returns null.
        /// </summary>
        public DataTable posremotegetdata(string sqlqry)
        {
            SqlConnection cons = new SqlConnection();
            try
            {
                SqlCommand cmd = new SqlCommand();
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();


                cons.ConnectionString = ConfigurationManager.ConnectionStrings["RPOS"].ToString();
                cons.Close();
                cons.Open();
                cmd.Connection = cons;
                cmd.CommandText = sqlqry;
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                sda.TableMappings.Clear();
                cons.Close();

                return dt;

            }
            catch (Exception ex) { cons.Close(); WriteLog(ex.Message); return null; }

        }
        /// <summary>
        /// Runs one SQL text on a new "RPOS" connection with a 100-second timeout and no
        /// transaction. It returns true when any row was affected (or the count is -1), and false
        /// after logging an error.
        /// </summary>
        public bool posremotestatementexecute(string sqlqry)
        {
            SqlConnection cons = new SqlConnection();
            try
            {

                SqlCommand cmd = new SqlCommand();

                cons.ConnectionString = ConfigurationManager.ConnectionStrings["RPOS"].ToString();

                cons.Close();

                cons.Open();
                cmd.CommandTimeout = 100;

                cmd.Connection = cons;

                cmd.CommandText = sqlqry;

                bool result = Convert.ToBoolean(cmd.ExecuteNonQuery());

                cons.Close();

                return result;

            }
            catch (Exception ex) { cons.Close(); WriteLog(ex.Message); return false; }

        }

        /// <summary>
        /// Same as posremotegetdata for key "RSHM", but errors are not logged before null is
        /// returned.
        /// </summary>
        public DataTable fomremotegetdata(string sqlqry)
        {
            SqlConnection cons = new SqlConnection();
            try
            {
                #region

                SqlCommand cmd = new SqlCommand();
                DataTable dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();


                cons.ConnectionString = ConfigurationManager.ConnectionStrings["RSHM"].ToString();
                cons.Close();
                cons.Open();
                cmd.Connection = cons;
                cmd.CommandText = sqlqry;
                sda.SelectCommand = cmd;
                sda.Fill(dt);
                sda.TableMappings.Clear();
                cons.Close();

                return dt;

                #endregion
            }
            catch (Exception) { cons.Close(); return null; }

        }

        /// <summary>
        /// Same as posremotestatementexecute for key "RSHM": 100-second timeout, no transaction,
        /// nonzero row count means true, and errors are logged.
        /// </summary>
        public bool fomremotestatementexecute(string sqlqry)
        {
            SqlConnection cons = new SqlConnection();
            try
            {
                #region

                SqlCommand cmd = new SqlCommand();

                cons.ConnectionString = ConfigurationManager.ConnectionStrings["RSHM"].ToString();

                cons.Close();

                cons.Open();

                cmd.CommandTimeout = 100;

                cmd.Connection = cons;

                cmd.CommandText = sqlqry;

                bool result = Convert.ToBoolean(cmd.ExecuteNonQuery());

                cons.Close();

                return result;

                #endregion
            }
            catch (Exception ex) { cons.Close(); WriteLog(ex.Message); return false; }

        }
        #endregion


    }
}
