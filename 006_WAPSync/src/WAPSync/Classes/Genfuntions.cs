/*
 * Wraps ADO.NET access to two SQL Server databases, a local one from the SHM connection string and
 * a remote one from rmt, along with a daily log file, date, time and e-mail checks and a two-pass
 * Base64 encoding. Each data method builds a new connection from configuration, uses it and closes
 * it, and turns any exception into false, an empty table or null instead of throwing. The fields
 * con and rmtcon are replaced on every call, and Glbvariables carries results out:
 * StatementExecute sets result, and DateConversion sets IsDates, which IsDateOk reads right after
 * calling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;




namespace WAPSync.Classes
{
    class Genfuntions
    {

        /// <summary>
        /// Replaced by MyDbConnections on every local call; the executing methods and their finally
        /// blocks close whatever it holds at that moment.
        /// </summary>
        SqlConnection con;
        SqlConnection constpr;
        SqlConnection condat;
        SqlCommand cmd;
        SqlCommand cmdstpr;
        /// <summary>
        /// Static, so the log path built by CreateFile is shared by all instances.
        /// </summary>
        static string fname;

        SqlConnection rmtcon;
        SqlCommand rmtcmd;

        /// <summary>
        /// Rereads the connectionStrings section from disk before reading SHM, so a string saved by
        /// SetConnectionString takes effect without a restart. The connection comes back unopened,
        /// and its string is copied to Glbvariables.constring. If SHM is missing, the lookup throws
        /// and the previous con is returned, which is null when no earlier call set it.
        /// </summary>
        public SqlConnection MyDbConnections()
        {
            try
            {
                ConfigurationManager.RefreshSection("connectionStrings");
                con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["SHM"].ConnectionString);
                constpr = con;
                Glbvariables.constring = con.ConnectionString;
                return con;
            }
            catch (Exception ex)
            {
                return con;
            }
        }

        public SqlConnection RmtConnection()
        {
            try
            {
                rmtcon = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["rmt"].ConnectionString);

                return rmtcon;
            }
            catch (Exception ex)
            {
                // On failure this returns a connection without a connection string, so opening it
                // fails instead of reaching the local database.
                return new SqlConnection();
            }
        }

        /// <summary>
        /// The LogFile setting is joined by plain concatenation, so it must end with a path
        /// separator. The date part is day, month and four-digit year with no separators, so a new
        /// file starts each day. Returns true when the file already exists, and false when LogFile
        /// is missing or the folder cannot be written.
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                fname = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                fname = fname + "RPT_WAP_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                if (!File.Exists(fname))
                    File.WriteAllText(fname, "");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs one statement in its own transaction on a fresh local connection and commits it.
        /// The result is the affected-row count turned into a bool: 0 gives false even though the
        /// commit still happens, 3 gives true, and -1, which statements without a row count return,
        /// also gives true. Any exception rolls back a started transaction, leaves
        /// Glbvariables.result false and returns false.
        /// </summary>
        public bool StatementExecute(string Sql)
        {
            SqlTransaction stlocaltran = null;

            try
            {
                Glbvariables.result = false;
                con = MyDbConnections();

                if (con.State == System.Data.ConnectionState.Open) con.Close();
                con.Open();


                stlocaltran = con.BeginTransaction();
                SqlCommand Cmd = SetCommand(Sql, con, stlocaltran);
                bool result = Convert.ToBoolean(Cmd.ExecuteNonQuery());

                stlocaltran.Commit();
                con.Close();
                Glbvariables.result = false;
                Glbvariables.result = result;
                return result;

            }
            catch (Exception ex)
            {
                // stlocaltran is still null when Open or BeginTransaction failed, so nothing is
                // rolled back in that case.
                if (stlocaltran != null) stlocaltran.Rollback();
                return false;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Works like the overload above, with the given parameters attached to the command. A
        /// SqlParameter can belong to only one command's collection, so the same instances cannot
        /// be passed to a second call.
        /// </summary>
        public bool StatementExecute(string Sql, params SqlParameter[] parameters)
        {
            SqlTransaction stlocaltran = null;

            try
            {
                Glbvariables.result = false;
                con = MyDbConnections();

                if (con.State == System.Data.ConnectionState.Open) con.Close();
                con.Open();

                stlocaltran = con.BeginTransaction();
                SqlCommand Cmd = SetCommand(Sql, con, stlocaltran);
                Cmd.Parameters.AddRange(parameters);
                bool result = Convert.ToBoolean(Cmd.ExecuteNonQuery());

                stlocaltran.Commit();
                Glbvariables.result = result;
                return result;
            }
            catch (Exception ex)
            {
                if (stlocaltran != null) stlocaltran.Rollback();
                return false;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Follows the same steps as StatementExecute against the rmt database. When rmt is
        /// missing, RmtConnection yields a connection with no string, so Open throws and false is
        /// returned.
        /// </summary>
        public bool RmtStatementExecute(string Sql)
        {
            SqlTransaction stlocaltran = null;

            try
            {
                Glbvariables.result = false;
                rmtcon = RmtConnection();

                if (rmtcon.State == System.Data.ConnectionState.Open) rmtcon.Close();
                rmtcon.Open();


                stlocaltran = rmtcon.BeginTransaction();
                SqlCommand Cmd = SetRemoteCommand(Sql, rmtcon, stlocaltran);
                bool result = Convert.ToBoolean(Cmd.ExecuteNonQuery());

                stlocaltran.Commit();
                rmtcon.Close();
                Glbvariables.result = false;
                Glbvariables.result = result;
                return result;

            }
            catch (Exception ex)
            {
                if (stlocaltran != null) stlocaltran.Rollback();
                return false;
            }
            finally
            {
                rmtcon.Close();
            }
        }

        /// <summary>
        /// Only builds the text command. The transaction must come from the same connection, or
        /// running the command throws.
        /// </summary>
        public SqlCommand SetCommand(string query, SqlConnection con, SqlTransaction trans)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                command.CommandText = query;
                command.Transaction = trans;
                command.CommandType = CommandType.Text;
                return command;
            }
            catch (Exception ex)
            {
                return cmd;
            }
        }

        public SqlCommand SetRemoteCommand(string query, SqlConnection rmtcon, SqlTransaction trans)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = rmtcon;
                command.CommandText = query;
                command.Transaction = trans;
                command.CommandType = CommandType.Text;

                return command;
            }
            catch (Exception ex)
            {
                return cmd;
            }
        }

        /// <summary>
        /// Returns an empty table on any error instead of throwing, so callers cannot tell a failed
        /// query from a query with no rows. The command it builds is not used; the adapter makes its
        /// own command.
        /// </summary>
        public DataTable GetData(string SqlQuery)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlTransaction stlocaltran = null;
                dt.Clear();
                dt.Rows.Clear();
                con = MyDbConnections();
                SqlDataAdapter ada;
                SetCommand(SqlQuery, con, stlocaltran);
                // Fill opens the connection itself when it is closed and closes it again
                // afterwards, so no explicit Open is needed.
                ada = new SqlDataAdapter(SqlQuery, con);
                ada.Fill(dt);
                ada.TableMappings.Clear();
                ada.Dispose();

            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
            return dt;

        }

        /// <summary>
        /// Binds the parameters to a command and lets the adapter open and close the connection
        /// around Fill. On error, the message is logged and the table comes back empty.
        /// </summary>
        public DataTable GetData(string SqlQuery, params SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();
            try
            {
                con = MyDbConnections();
                SqlCommand Cmd = SetCommand(SqlQuery, con, null);
                Cmd.Parameters.AddRange(parameters);
                SqlDataAdapter ada = new SqlDataAdapter(Cmd);
                ada.Fill(dt);
                ada.TableMappings.Clear();
                ada.Dispose();
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// Appends the message to today's log file, creating the file first if it does not exist.
        /// </summary>
        public static void WriteLog(string Msg)
        {
            try
            {
                string fname;
                // Reads the setting on every call, so a LogFile path saved by SetConnectionString
                // is used once appSettings has been refreshed.
                fname = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                fname = fname + "RPT_WAP_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                try
                {
                    if (!File.Exists(fname)) File.WriteAllText(fname, "");
                    if (File.Exists(fname))
                    {
                        using (StreamWriter w = new StreamWriter(fname, true))
                        {
                            // Each line is the current time in the current culture's format, then
                            // " : ", then the message. Any failure here is discarded by the catch
                            // blocks, so logging never throws to the caller.
                            w.WriteLine(System.DateTime.Now.ToString() + " : " + Msg);
                            w.Flush();
                            w.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {

            }
        }

        public DataTable RemoteGetData(string SqlQuery)
        {
            DataTable dt = new DataTable();
            try
            {
                SqlTransaction stlocaltran = null;
                dt.Clear();
                dt.Rows.Clear();
                rmtcon = RmtConnection();
                SqlDataAdapter ada;

                SetRemoteCommand(SqlQuery, rmtcon, stlocaltran);
                ada = new SqlDataAdapter(SqlQuery, rmtcon);
                ada.Fill(dt);
                ada.TableMappings.Clear();

                ada.Dispose();
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
            return dt;
        }

        /// <summary>
        /// Sets Glbvariables.IsDates as its success flag. A string with "-" of 10 characters is read
        /// as dd-MM-yyyy, one of 8, 9 or more than 10 with the current culture; a shorter one is no
        /// date.
        /// </summary>
        public DateTime DateConversion(string DtStr)
        {
            try
            {
                // Now is the fallback value, so callers get the current time whenever the text is
                // rejected and must check Glbvariables.IsDates rather than the value.
                DateTime OutDate = System.DateTime.Now;
                if (DtStr.Contains("-"))
                {
                    // Convert.ToDateTime uses the current culture, so the same text can parse
                    // differently on machines with other regional settings.
                    if (DtStr.Length == 8 || DtStr.Length == 9 || DtStr.Length > 10)
                    {
                        OutDate = Convert.ToDateTime(DtStr);
                    }
                    else if (DtStr.Length == 10)
                    {
                        OutDate = DateTime.ParseExact(DtStr, "dd-MM-yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (DtStr.Length < 8)
                    {
                        // For example, "1-2-3" has length 5 and is reported as no date without any
                        // parse.
                        Glbvariables.IsDates = false;
                        return OutDate;
                    }
                    Glbvariables.IsDates = true;
                    return OutDate;
                }
                else if (DtStr.Contains("/") & DtStr.Length < 10)
                {
                    // Reached only when the text has no "-": a "/" value shorter than 10
                    // characters is parsed with the current culture.
                    OutDate = Convert.ToDateTime(DtStr);
                    Glbvariables.IsDates = true;
                }
                else if (DtStr.EndsWith(" 0", StringComparison.CurrentCulture) & DtStr.Length == 10)
                {
                    // A 10-character value ending in " 0" keeps only its first 8 characters, so
                    // the trailing " 0" is dropped before parsing.
                    DtStr = DtStr.Substring(0, 8);
                    OutDate = Convert.ToDateTime(DtStr);
                    Glbvariables.IsDates = true;
                    return OutDate;
                }
                else
                {
                    // Everything else, including a 10-character "/" value, must match dd/MM/yyyy
                    // exactly. A longer value with a time part fails here, and the catch reports
                    // it as no date.
                    OutDate = DateTime.ParseExact(DtStr, "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    Glbvariables.IsDates = true;
                }
                return OutDate;
            }
            catch (Exception ex)
            {
                Glbvariables.IsDates = false;
                return System.DateTime.Now;
            }
        }

        /// <summary>
        /// Falls back to a zero TimeSpan for any text TimeSpan.Parse rejects, so "abc" and null
        /// both give 00:00:00.
        /// </summary>
        public TimeSpan TimeConversion(string DtVal)
        {
            try
            {
                TimeSpan ts = TimeSpan.Parse(DtVal);
                return ts;
            }
            catch (Exception ex)
            {
                TimeSpan ts = TimeSpan.Parse("00:00:00");
                return ts;
            }
        }

        public Boolean IsDateOk(string DateValue)
        {
            try
            {
                // Only this exact spelling is refused here; "12:00:00 am", or the same text with
                // spaces around it, goes on to the checks below.
                if (DateValue == "12:00:00 AM")
                {
                    return false;
                }
                if (DateValue.Trim().Length < 7)
                {
                    return false;
                }

                // The return value is ignored; the answer comes from the IsDates flag that
                // DateConversion sets, so this call must come before the flag is read.
                DateConversion(DateValue);
                if (Glbvariables.IsDates == true) return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        public Boolean IsEmail(string mailid)
        {
            try
            {
                string regPattern = @"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$";
                Match match = Regex.Match(mailid, regPattern);
                if (match.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public Boolean IsTimeOk(string TimeValue)
        {
            try
            {
                string Ss;
                // An 8 character value is accepted when it parses; longer values pass once the "/"
                // characters are removed, provided 8 or more characters remain.
                if (TimeValue.Length == 8)
                {
                    // An 8-character value that Convert.ToDateTime cannot read throws, and the
                    // catch returns false.
                    Convert.ToDateTime(TimeValue);
                    return true;
                }
                Ss = null;
                Ss = TimeValue.Replace("/", "");
                Ss = Ss.Trim();
                // For example, "1/2/3" becomes "123", which has 3 characters and gives false.
                if (Ss.Length < 8)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Applies Base64 over UTF-8 twice: "A" gives "QQ==" after the first pass and "UVE9PQ=="
        /// after the second. Null input makes GetBytes throw, and null is returned.
        /// </summary>
        public string EncodeText(string txt)
        {
            try
            {
                var txtBytes = System.Text.Encoding.UTF8.GetBytes(txt);
                var encTxt = Convert.ToBase64String(txtBytes);
                var txtBytes1 = System.Text.Encoding.UTF8.GetBytes(encTxt);
                var encTxt1 = Convert.ToBase64String(txtBytes1);
                return encTxt1;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses EncodeText by decoding Base64 twice; text that is not valid Base64 at either
        /// stage gives null.
        /// </summary>
        public string DecodeText(string txt)
        {
            try
            {
                var decTxt1 = Convert.FromBase64String(txt);
                var orgTxt1 = System.Text.Encoding.UTF8.GetString(decTxt1);
                var decTxt = Convert.FromBase64String(orgTxt1);
                var orgTxt = System.Text.Encoding.UTF8.GetString(decTxt);
                return orgTxt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies every row of the table into the named table on the remote database in one bulk
        /// operation. No column mappings are added, so columns are matched by position and the
        /// source column order must match the destination.
        /// </summary>
        public bool BulkInsertDataTable(string tableName, DataTable dataTable)
        {
            SqlConnection cn = RmtConnection();
            try
            {

                cn.Open();


                // TableLock locks the table for the copy, FireTriggers runs insert triggers, and
                // UseInternalTransaction wraps each batch in its own transaction. With the default
                // batch size of 0, all rows form one batch, so a failure rolls back the whole copy
                // and false is returned.
                SqlBulkCopy bulkInsert = new SqlBulkCopy(cn, SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.UseInternalTransaction, null);

                bulkInsert.DestinationTableName = tableName;
                bulkInsert.WriteToServer(dataTable);
                bulkInsert.Close();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                cn.Close();
            }
        }



    }
}
