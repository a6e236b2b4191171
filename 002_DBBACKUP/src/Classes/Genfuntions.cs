/*
 * Runs SQL against the two SQL Server databases named by the CTRL and rmt connection strings, and
 * appends messages to a daily log file. StatementExecute and GetData share the con field, which
 * MyDbConnections sets. ServerDatetime uses con as it finds it, so MyDbConnections must have run
 * first, directly or through those methods. Remote calls build a new connection each time and
 * shorten a Timeout=60 setting to 20. Failures are caught rather than thrown: callers get false,
 * null, an empty table or today's date, and StatementExecute and GetData also pass the message to
 * WriteLog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Data.SqlTypes;
using DATA_SYNC_ONLINE.Classes;

namespace DB_BACKUP.Classes
{
    class Genfuntions
    {
        /// <summary>
        /// con is replaced on every MyDbConnections call, constpr is set to the same object, and
        /// ServerDatetime points condat at con.
        /// </summary>
        SqlConnection con, constpr, condat;
        SqlCommand cmd, cmdstpr;

        public SqlConnection MyDbConnections()
        {
            try
            {
                // Rereads the connectionStrings section from the config file, so edits made while
                // the service runs apply on the next call.
                ConfigurationManager.RefreshSection("connectionStrings");
                con = new SqlConnection(ConfigurationManager.ConnectionStrings["CTRL"].ConnectionString);
                constpr = con;
                return con;
            }
            catch (Exception ex)
            {
                // If the lookup fails, con still holds the previous call's connection, or null on
                // the very first call.
                return con;
            }
        }

        public DataTable remotegetdatalicense(String sqlqry)
        {
            // The connection is created outside the try so the catch can close it.
            SqlConnection remotecon = new SqlConnection();
            try
            {
                SqlCommand remotecmd = new SqlCommand();
                remotecon.ConnectionString = ConfigurationManager.ConnectionStrings["rmt"].ToString();
                // Only the exact text Timeout=60 is rewritten: "Connect Timeout=60" becomes
                // "Connect Timeout=20", while any other value or spelling is left as it is.
                remotecon.ConnectionString = remotecon.ConnectionString.ToString().Replace("Timeout=60", "Timeout=20");
                remotecon.Close();
                remotecon.Open();
                remotecmd.Connection = remotecon;
                DataTable dt = new DataTable();
                remotecmd.CommandText = sqlqry;
                SqlDataAdapter remoteadp = new SqlDataAdapter();
                remoteadp.SelectCommand = remotecmd;
                remoteadp.Fill(dt);
                remoteadp.TableMappings.Clear();
                remotecon.Close();
                return dt;

            }
            catch (Exception ex)
            {
                remotecon.Close();
                // Any failure, such as a missing rmt entry or a bad query, gives null instead of a
                // table, so callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// With no parameters passed, the params array is empty and AddRange adds nothing.
        /// </summary>
        public bool remotestatement(String sqlqry, params SqlParameter[] parameters)
        {
            SqlConnection remotecon = new SqlConnection();
            try
            {
                SqlCommand remotecmd = new SqlCommand();
                remotecon.ConnectionString = ConfigurationManager.ConnectionStrings["rmt"].ToString();
                remotecon.ConnectionString = remotecon.ConnectionString.ToString().Replace("Timeout=60", "Timeout=20");
                remotecon.Close();
                remotecon.Open();
                remotecmd.Connection = remotecon;
                remotecmd.CommandText = sqlqry;
                remotecmd.CommandType = CommandType.Text;
                remotecmd.Parameters.AddRange(parameters);
                // ExecuteNonQuery returns the affected row count. Convert.ToBoolean maps 0 to
                // false and any other count, including -1 for statements that report none, to
                // true.
                bool result = Convert.ToBoolean(remotecmd.ExecuteNonQuery());
                remotecon.Close();
                return result;
            }
            catch (Exception ex)
            {
                remotecon.Close();
                return false;
            }
        }

        public bool CreateFile()
        {
            try
            {
                string logFilepath = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                // LogFile is joined to the name with no separator, so the setting must end in one.
                // The ddMMyyyy stamp starts a new file each day.
                logFilepath = logFilepath + "DB_Cloud_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";
                if (!File.Exists(logFilepath))
                    File.WriteAllText(logFilepath, "");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool StatementExecute(string Sql, params SqlParameter[] parameters)
        {
            bool ret = false;
            try
            {
                // Clearing the flag first means a failure leaves it false; it takes the outcome
                // only after a successful execute.
                Glbvariables.result = false;
                con = MyDbConnections();
                // When MyDbConnections fails it hands back the previous con, so this check avoids
                // opening a connection that is already open.
                if (con.State == ConnectionState.Open)
                {
                    con.Close(); con.Open();
                }
                else con.Open();
                SqlCommand cmd = SetCommand(Sql, con, null);
                cmd.Parameters.AddRange(parameters);
                ret = Convert.ToBoolean(cmd.ExecuteNonQuery());
                con.Close();
                Glbvariables.result = false;
                Glbvariables.result = ret;
                return ret;
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
                return false;
            }
            finally
            {
                // A null con throws at the State check and is logged in the catch; this null test
                // keeps the finally from throwing again.
                if (con != null) con.Close();
            }
        }

        public SqlCommand SetCommand(string query, SqlConnection con, SqlTransaction trans)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = con;
                command.CommandText = query;
                command.CommandType = CommandType.Text;
                return command;
            }
            catch (Exception ex)
            {
                return cmd;
            }
        }
        /// <summary>
        /// Never returns null; on any error the error is logged and the table comes back empty.
        /// </summary>
        public DataTable GetData(string SqlQuery)
        {
            DataTable tbl = new DataTable();
            try
            {
                SqlTransaction trns = null;
                tbl.Clear();
                tbl.Rows.Clear();
                con = MyDbConnections();
                SqlDataAdapter sda;
                SetCommand(SqlQuery, con, trns);
                // SqlDataAdapter opens a closed connection for Fill and closes it again
                // afterwards, so no explicit Open or Close is needed.
                sda = new SqlDataAdapter(SqlQuery, con);
                sda.Fill(tbl);
                sda.TableMappings.Clear();
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }
            return tbl;
        }
        public DateTime ServerDatetime()
        {
            try
            {
                condat = con;
                SqlCommand command = new SqlCommand();
                command.Connection = condat;

                DataTable tblShift = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                tblShift.Rows.Clear();
                condat.Close(); condat.Open();
                // Adds the server's time of day to OpnDate of a shift with IsClosed='0'. For
                // example, an OpnDate at midnight and a server time of 14:30:05 give that day at
                // 14:30:05. Only the first row is used.
                command.CommandText = "SELECT (OpnDate + CONVERT(TIME,GETDATE(),108)) AS ShiftDate From Tab_Shift_Master Where IsClosed='0'";
                sda.SelectCommand = command;
                sda.Fill(tblShift);
                sda.TableMappings.Clear();
                condat.Close();
                if (tblShift.Rows.Count > 0)
                {
                    // Going through a string relies on the local culture parsing the date text the
                    // same way it was formatted.
                    Glbvariables.PrcDate = Convert.ToDateTime(tblShift.Rows[0].ItemArray[0].ToString());
                    Glbvariables.IsChecked = true;
                }
                // With no matching shift, PrcDate keeps its earlier value and IsChecked is left
                // unchanged.
                return Glbvariables.PrcDate;
            }
            catch (Exception ex)
            {
                if (condat != null) condat.Close();
                // On any failure, including a null con, today's date at midnight is returned and
                // Glbvariables is left unchanged.
                return DateTime.Now.Date;
            }
        }


        /// <summary>
        /// Every error, such as a missing LogFile setting, is swallowed, so WriteLog never throws
        /// to its caller.
        /// </summary>
        public void WriteLog(string Msg)
        {
            try
            {
                string logFilepath = ConfigurationManager.AppSettings["LogFile"].ToString().Trim();
                logFilepath = logFilepath + "DB_Cloud_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";
                // When today's file is missing, it is created first and the message written to it.
                if (File.Exists(logFilepath) || CreateFile())
                {
                    // Append mode keeps the day's earlier entries.
                    using (StreamWriter writer = new StreamWriter(logFilepath, true))
                    {
                        writer.WriteLine(DateTime.Now.ToString() + " : " + Msg);
                        writer.Flush();
                        writer.Close();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
