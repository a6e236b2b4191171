/*
 * Shared helpers for a WinForms front end that talks to SQL Server through the "POS" connection
 * string. GetData and StatementExecute each take a fresh connection from MyDbConnections, while
 * the numbering, counter and procedure helpers run on a command, connection and transaction the
 * caller already owns and pass SQL text as the @Sqlqr parameter of a stored procedure. Results
 * travel through Glbvariables as well as return values: ProcedureExecute sets result,
 * DateConversion sets IsDates, ServerDatetime sets PrcDate, and FinCode, BrId, PlanRule, trf and
 * Taxes scope or shape queries. The tariff methods pick a room rate by pax count, apply the
 * meal-plan adjustment and spread taxes across two grids. Errors are caught almost everywhere and
 * turned into default values such as false, 0, 1, "0" or DateTime.Now.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Globalization;
using System.IO;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

namespace PtrJob.Classes
{
    partial class Genfuntions
    {
        #region "Declaration"

        /// <summary>
        /// Holds the connection most recently built by MyDbConnections; each call replaces it, and
        /// ServerDatetime reuses whatever it holds at that moment.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Used only by ServerDatetime, as a second name for the connection in con.
        /// </summary>
        SqlConnection condat;
        /// <summary>
        /// SetCommand's catch returns this field, because the command built in its try block is a
        /// local that shadows it.
        /// </summary>
        SqlCommand cmd;

        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal in concatenated SQL;
        /// for example it's becomes it''s. A null passes through and then concatenates as an empty
        /// string.
        /// </summary>
        private static string SqlEsc(string val)
        {
            return val == null ? null : val.Replace("'", "''");
        }

        /// <summary>
        /// To Connect Database and Creates an Object to SqlConnection Class
        /// </summary>
        public SqlConnection MyDbConnections()
        {
            try
            {
                // Re-reads connectionStrings from the config file, so edits made while the program
                // runs take effect on the next call. The connection is not opened here; callers
                // open it or let a data adapter do so.
                ConfigurationManager.RefreshSection("connectionStrings");
                con = new SqlConnection(ConfigurationManager.ConnectionStrings["POS"].ConnectionString);
                return con;
            }
            catch (Exception)
            {
                // On failure this returns whatever con held before, which is the previous
                // connection or null.
                return con;
            }
        }

        /// <summary>
        /// To Execute SQL Statements without Resultant Dataset
        /// </summary>
        public bool StatementExecute(string Sql)
        {
            // Starts as null so the catch rolls back only when BeginTransaction actually ran.
            SqlTransaction trans = null;
            try
            {
                // Cleared first so that readers of Glbvariables.result see false if anything below
                // throws.
                Glbvariables.result = false;
                con = MyDbConnections();
                // Covers the case where MyDbConnections fell back to an older connection that may
                // still be open.
                if (con.State == ConnectionState.Open)
                    con.Close();
                con.Open();
                trans = con.BeginTransaction();
                SqlCommand cmd = SetCommand(Sql, con, trans);
                // ExecuteNonQuery returns the affected row count, and any non-zero value converts
                // to true. An UPDATE that matches 0 rows is still committed but reports false.
                // Statements that return -1, such as DDL, report true.
                bool result = Convert.ToBoolean(cmd.ExecuteNonQuery());
                trans.Commit();
                con.Close();
                Glbvariables.result = false;
                Glbvariables.result = result;
                return result;
            }
            catch (Exception)
            {
                if (trans != null) trans.Rollback();
                return false;
            }
            finally
            {
                // Runs on success and on failure, so the connection is never left open by this
                // method.
                if (con != null) con.Close();
            }
        }

        /// <summary>
        /// To Set a New Command to SqlCommand Class
        /// </summary>
        public SqlCommand SetCommand(string query, SqlConnection con, SqlTransaction trans)
        {
            try
            {
                // Only builds a text command bound to the caller's connection and transaction;
                // nothing runs here.
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = query;
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception)
            {
                return cmd;
            }
        }

        /// <summary>
        /// To Fetch Client System Ip Address
        /// </summary>
        public string FetchIpAddress()
        {
            try
            {
                IPHostEntry host;
                string localIP = "";
                // Resolves the local host name, and the loop keeps overwriting localIP, so the
                // last IPv4 ("InterNetwork") address in the list wins. The result is "" when there
                // is no IPv4 address and "0" when the DNS lookup throws.
                host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        localIP = ip.ToString();
                    }
                }
                return localIP;
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// To Get Data From Database Using Sql Statement
        /// </summary>
        public DataTable GetData(string SqlQuery)
        {
            // The data adapter opens a closed connection itself and closes it after Fill, so no
            // explicit Open is needed. Query errors are swallowed, so callers receive an empty
            // table for both a failure and a query with no rows.
            DataTable dt = new DataTable();
            try
            {
                SqlTransaction trans = null;
                dt.Clear();
                dt.Rows.Clear();
                con = MyDbConnections();
                SetCommand(SqlQuery, con, trans);
                SqlDataAdapter adp;
                adp = new SqlDataAdapter(SqlQuery, con);
                adp.Fill(dt);
                adp.TableMappings.Clear();
            }
            catch (Exception) { }
            return dt;
        }

        /// <summary>
        /// To Fetch Guest Name By  Guest Code
        /// </summary>
        public string GuestNameByCode(string GuestCode)
        {
            DataTable dt = new DataTable();
            try
            {
                // ISNULL maps a null name to '0', so "0" comes back both for an unknown code and
                // for a guest whose name is null.
                string strq = "SELECT ISNULL(GuestName,'0') AS CB FROM Tab_Guest_Data_Info Where GCode='" + SqlEsc(GuestCode) + "'";
                dt = GetData(strq);
            }
            catch (Exception) { }
            if (dt.Rows.Count > 0)
                return dt.Rows[0].ItemArray[0].ToString();
            else return "0";
        }

        /// <summary>
        /// To Get Server Date now
        /// </summary>
        public DateTime ServerDatetime()
        {
            try
            {
                // Reuses the connection last stored in con by another call, such as GetData. If
                // con is still null, the Close call throws and the catch falls back to the local
                // clock.
                condat = con;
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = condat;
                DataTable dtt = new DataTable();
                SqlDataAdapter sad = new SqlDataAdapter();
                dtt.Rows.Clear();
                condat.Close();
                condat.Open();
                // Combines the opening date of the open shift with the server's current time of
                // day. A shift opened on an earlier day therefore keeps that day and takes the
                // current time. With several open shifts, the first row returned is used.
                cmd.CommandText = "SELECT (OpnDate + CONVERT(TIME,GETDATE(),108)) AS ShiftDate From Tab_Shift_Master Where IsClosed='0'";
                sad.SelectCommand = cmd;
                sad.Fill(dtt);
                sad.TableMappings.Clear();
                condat.Close();
                // With no open shift, PrcDate keeps its previous value and that value is returned.
                if (dtt.Rows.Count > 0) Glbvariables.PrcDate = Convert.ToDateTime(dtt.Rows[0].ItemArray[0].ToString());
                return Glbvariables.PrcDate;
            }
            catch (Exception)
            {
                if (condat != null) condat.Close();
                // Any failure uses the local machine clock instead of the shift date.
                Glbvariables.PrcDate = DateTime.Now;
                return Glbvariables.PrcDate;
            }
        }

        /// <summary>
        /// To Fill data to Combobox By Passing Combobox Field & SqlQuery
        /// </summary>
        public void FillDataToCombobox(ComboBox cmb, string memeval, string memname, string sql)
        {
            try
            {
                // The combo is bound to whatever GetData returns, so a failed query binds an empty
                // table rather than leaving old items.
                cmb.Items.Clear();
                DataTable dt = new DataTable();
                dt = GetData(sql);
                cmb.DataSource = dt;
                cmb.ValueMember = memeval;
                cmb.DisplayMember = memname;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// To Check whether Textbox Values are Numeric or Not
        /// </summary>
        public bool IsNumeric(TextBox txtbx)
        {
            // Strips every dot and requires the rest to be non-empty and all numeric characters,
            // and the original text may hold at most one dot. For example, "12.5" passes, while
            // "1.2.3", ".", "" and "-5" fail. char.IsNumber also accepts non-ASCII numeric
            // characters.
            try
            {
                string val = "";
                val = txtbx.Text.Trim();
                val = val.Replace(".", "");
                val = val.Trim();
                bool result = val.Length > 0 && txtbx.Text.Split('.').Length <= 2;
                foreach (char C in val)
                {
                    if (C != '.')
                    {
                        if (!char.IsNumber(C))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// To Generate A Automatic Vouchar Serial Numberfor all Vouchar Order by Finncode.
        /// </summary>
        public long PointerID(string TabName, SqlConnection objcon, SqlTransaction sqltrans, SqlCommand sp_rp)
        {
            // Puts the MAX(Slno) query for the current FinCode into @Sqlqr and fills from the
            // caller's command as it is already set up. Unlike LastRecord, it returns the current
            // maximum rather than max + 1. The result is 0 when the FinCode has no rows and -1 on
            // any error.
            try
            {
                DataTable dt = new DataTable();
                SqlDataAdapter adp = new SqlDataAdapter();
                string sq;
                Int64 lno;
                sq = "Select ISNULL(MAX(Slno),0) AS RecordNo From " + TabName + " Where FinCode = '" + Glbvariables.FinCode + "'";
                sp_rp.Parameters.Clear();
                sp_rp.Parameters.AddWithValue("@Sqlqr", sq);
                dt.Clear();
                dt.Rows.Clear();
                adp.SelectCommand = sp_rp;
                adp.Fill(dt);
                adp.TableMappings.Clear();
                lno = 0;
                if (dt.Rows.Count > 0)
                    lno = Convert.ToInt64(dt.Rows[0].ItemArray[0].ToString());
                return lno;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// To Generate Last Record Number for all Vouchars By FinCode Order.
        /// </summary>
        public long LastRecord(string TabName)
        {
            // Next serial within the current FinCode: a maximum Slno of 41 gives 42. An empty
            // table gives 0 + 1 = 1 through ISNULL, and an error also gives 1.
            try
            {
                Int64 lno = 0;
                string sq;
                DataTable dt;
                sq = "Select ISNULL(MAX(Slno),0) AS RecordNo From " + TabName + " Where FinCode = '" + Glbvariables.FinCode + "'";
                dt = new DataTable();
                dt = GetData(sq);
                lno = Convert.ToInt64(dt.Rows[0].ItemArray[0].ToString());
                lno += 1;
                return lno;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Converts the named column to NUMERIC so that text codes compare as numbers, with '10'
        /// above '9'. It scans the whole table with no FinCode filter and returns max + 1, or 1
        /// when the table is empty or on error.
        /// </summary>
        public long LastRecordByField(string TabName, string fname)
        {
            try
            {
                Int64 lno = 0;
                string sq;
                DataTable dt;
                sq = "Select ISNULL(MAX(CONVERT(NUMERIC," + fname + ")),0) AS RecordNo From " + TabName + " ";
                dt = new DataTable();
                dt = GetData(sq);
                lno = Convert.ToInt64(dt.Rows[0].ItemArray[0].ToString());
                lno += 1;
                return lno;
            }
            catch (Exception)
            {
                return 1;
            }
        }
        /// <summary>
        /// Same as LastRecordByField but without the NUMERIC conversion, so MAX uses the column's
        /// own ordering. The maximum must parse as Int64, or the method returns 1.
        /// </summary>
        public long LastItemCode(string TabName, string fname)
        {
            try
            {
                Int64 lno = 0;
                string sq;
                DataTable dt;
                sq = "Select ISNULL(MAX(" + fname + "),0) AS RecordNo From " + TabName + " ";
                dt = new DataTable();
                dt = GetData(sq);
                lno = Convert.ToInt64(dt.Rows[0].ItemArray[0].ToString());
                lno += 1;
                return lno;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Numeric maximum of the named column limited to the current FinCode, so numbering starts
        /// again at 1 for each FinCode.
        /// </summary>
        public long LastKOTNO(string TabName, string fname)
        {
            try
            {
                Int64 lno = 0;
                string sq;
                DataTable dt;
                sq = "Select ISNULL(MAX(CONVERT(NUMERIC," + fname + ")),0) AS RecordNo From " + TabName + " Where FinCode = '" + Glbvariables.FinCode + "'";
                dt = new DataTable();
                dt = GetData(sq);
                lno = Convert.ToInt64(dt.Rows[0].ItemArray[0].ToString());
                lno += 1;
                return lno;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// This method has no ISNULL. When the FinCode has no bills, MAX yields DBNull, whose
        /// ToString is "". Convert.ToInt64("") then throws and the catch returns 1, the same first
        /// number the other methods reach through ISNULL.
        /// </summary>
        public long LastBillRecord(string TabName)
        {
            try
            {
                Int64 lno = 0;
                string sq;
                DataTable dt;
                sq = "Select max(CONVERT(numeric,billno)) AS RecordNo From " + TabName + " Where FinCode = '" + Glbvariables.FinCode + "'";
                dt = new DataTable();
                dt = GetData(sq);
                lno = Convert.ToInt64(dt.Rows[0].ItemArray[0].ToString());
                lno += 1;
                return lno;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the first column of the first row whose SeekFld equals cmpval within the current
        /// FinCode. When nothing matches, Rows[0] throws and "0" comes back.
        /// </summary>
        public string GetSerialNumber(string TabName, string PrimayId, string SeekFld, string cmpval)
        {
            try
            {
                string sq;
                DataTable dt;
                sq = "Select " + PrimayId + "  From " + TabName + " Where " + SeekFld + " = '" + SqlEsc(cmpval) + "' And FinCode = '" + Glbvariables.FinCode + "'";
                dt = new DataTable();
                dt = GetData(sq);
                return dt.Rows[0].ItemArray[0].ToString();
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Reads counter column FldKey from Tab_Interface_Config by FinCode, whereas
        /// MasterIncrement updates that table by BranchId. The result is "0" when there is no row
        /// or the value does not fit an int.
        /// </summary>
        public string MasterIDs(string FldKey)
        {
            try
            {
                int lno = 0;
                string sq;
                DataTable dt;
                sq = "Select ISNULL(" + FldKey + ",0) AS RecordNo From Tab_Interface_Config Where FinCode = '" + Glbvariables.FinCode + "'";
                dt = new DataTable();
                dt = GetData(sq);
                lno = Convert.ToInt32(dt.Rows[0].ItemArray[0].ToString());
                return lno.ToString();
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Increments the counter inside the caller's transaction through sp_statements. The return
        /// value mirrors Glbvariables.result as left by ProcedureExecute, so it is false when
        /// execution throws or reports zero rows. Commit and rollback remain the caller's job.
        /// </summary>
        public bool MasterIncrement(string FldKey, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans)
        {
            try
            {
                string sq;
                sq = "Update Tab_Interface_Config Set " + FldKey + "= " + FldKey + " + 1 Where BranchId = '" + Glbvariables.BrId + "'";
                sp_cmd.Parameters.Clear();
                sp_cmd.Parameters.AddWithValue("@Sqlqr", sq);
                ProcedureExecute(sp_cmd, "sp_statements", objcon, sqltrans);
                if (Glbvariables.result == false) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The branch is chosen by separator and length. A value with "-" of length 8, 9 or over 10
        /// is parsed with the current culture, length 10 must be exactly dd-MM-yyyy, and shorter
        /// than 8 is rejected. A value with "/" shorter than 10 is parsed with the culture. A
        /// 10-character value ending in " 0" drops that suffix. Everything else must be exactly
        /// dd/MM/yyyy. Callers read Glbvariables.IsDates, because a rejected value still returns a
        /// DateTime.
        /// </summary>
        public DateTime DateConversion(string DtStr)
        {
            try
            {
                DtStr = DtStr.Trim();
                DateTime dtoDateTime = DateTime.Now;
                if (DtStr.Contains("-"))
                {
                    if (DtStr.Length == 8 || DtStr.Length == 9 || DtStr.Length > 10)
                    {
                        dtoDateTime = Convert.ToDateTime(DtStr);
                    }
                    else if (DtStr.Length == 10)
                    {
                        // A 10-character dashed value in any other order, such as yyyy-MM-dd,
                        // throws here and ends in the catch.
                        dtoDateTime = DateTime.ParseExact(DtStr, "dd-MM-yyyy", DateTimeFormatInfo.InvariantInfo);
                    }
                    else if (DtStr.Length < 8)
                    {
                        // Returns the current time as a placeholder; only the false IsDates flag
                        // marks the input as invalid.
                        Glbvariables.IsDates = false;
                        return dtoDateTime;
                    }
                    Glbvariables.IsDates = true;
                    return dtoDateTime;
                }
                else if (DtStr.Contains("/") && DtStr.Length < 10)
                {
                    dtoDateTime = Convert.ToDateTime(DtStr);
                    Glbvariables.IsDates = true;
                }
                else if (DtStr.EndsWith(" 0") && DtStr.Length == 10)
                {
                    // For example, "dd/MM/yy 0" has length 10 and no dash, and is not under 10, so
                    // it arrives here and is parsed as the 8-character "dd/MM/yy".
                    DtStr = DtStr.Substring(0, 8);
                    dtoDateTime = Convert.ToDateTime(DtStr);
                    Glbvariables.IsDates = true;
                    return dtoDateTime;
                }
                else
                {
                    // Also catches slash values of length 10 or more, so a slash date followed by
                    // a time fails the exact match and lands in the catch.
                    dtoDateTime = DateTime.ParseExact(DtStr, "dd/MM/yyyy", DateTimeFormatInfo.InvariantInfo);
                    Glbvariables.IsDates = true;
                }
                return dtoDateTime;
            }
            catch (Exception)
            {
                // Any parse failure clears the flag and returns the current time.
                Glbvariables.IsDates = false;
                return DateTime.Now;
            }
        }

        public TimeSpan TimeConversion(string DtVal)
        {
            try
            {
                // Uses TimeSpan's standard parsing, so "14:30" gives 14 hours 30 minutes.
                // Unparseable input yields TimeSpan.Zero.
                TimeSpan TmSpn=TimeSpan.Parse(DtVal);
                return TmSpn;
            }
            catch (Exception)
            {
                TimeSpan dt = TimeSpan.Parse("00:00:00");
                return dt;
            }
        }

        /// <summary>
        /// Recurses depth-first, so the controls inside a container are reset before the
        /// container's own type is checked. Setting a TextBox to "0" first guarantees its text
        /// changes at least once, even when it is already empty, so TextChanged handlers run. Boxes
        /// are also switched to upper-case entry. Combos lose their selection, and grids only hide
        /// row headers while their rows stay. The method returns false if any control throws, and
        /// controls visited before that point stay cleared.
        /// </summary>
        public bool ScreenClear(Control frm)
        {
            try
            {
                foreach (Control ctrl in frm.Controls)
                {
                    ScreenClear(ctrl);
                    System.GC.Collect();
                    if (ctrl is TextBox)
                    {
                        ((TextBox)ctrl).Text = "0";
                        ((TextBox)ctrl).Text = string.Empty;
                        ((TextBox)ctrl).CharacterCasing = CharacterCasing.Upper;
                    }
                    if (ctrl is MaskedTextBox)
                    {
                        ((MaskedTextBox)ctrl).Clear();
                    }
                    if (ctrl is ComboBox)
                    {
                        ((ComboBox)ctrl).Text = "";
                        ((ComboBox)ctrl).SelectedIndex = -1;
                    }
                    if (ctrl is DataGridView)
                    {
                        ((DataGridView)ctrl).RowHeadersVisible = false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Recursive like ScreenClear. MaskedTextBox does not derive from TextBox, so it needs its
        /// own check to be coloured.
        /// </summary>
        public void ChangeTextBackGround(Control frm)
        {
            foreach (Control ctrl in frm.Controls)
            {
                ChangeTextBackGround(ctrl);
                if (ctrl is TextBox)
                {
                    ctrl.BackColor = Color.Pink;
                }
                if (ctrl is MaskedTextBox)
                {
                    ctrl.BackColor = Color.Pink;
                }
                if (ctrl is ComboBox)
                {
                    ctrl.BackColor = Color.Pink;
                }
            }
        }

        /// <summary>
        /// A value is valid only when it is not "12:00:00 AM", is at least 7 characters after
        /// trimming, is not exactly 9 characters untrimmed, and DateConversion sets IsDates. The
        /// length-9 rule rejects values such as a d-MM-yyyy date even though DateConversion accepts
        /// them. The DateConversion call is made only for that flag.
        /// </summary>
        public bool IsDateOk(string DateValue)
        {
            try
            {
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
                if (Glbvariables.IsDates == true)
                    return true;
                else
                    return false;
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
                string strRegex = @"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$";
                Match m = Regex.Match(mailid, strRegex);
                if (m.Success)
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

        public bool IsTimeOk(string TimeValue)
        {
            try
            {
                // Only length is checked: any 8-character string, such as "10:30 AM", passes.
                // Otherwise the value needs at least 8 characters after slashes are removed and
                // the ends are trimmed.
                if (TimeValue.Length == 8)
                {
                    return true;
                }
                string val = null;
                val = TimeValue.Replace("/", "");
                val = val.Trim();
                if (val.Length < 8)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public byte[] GetByteFromPicBox(PictureBox PBx)
        {
            try
            {
                // Encodes the picture as PNG bytes; an empty picture box throws on Image and
                // yields null.
                MemoryStream mStream = new MemoryStream();
                mStream.Flush();
                mStream.SetLength(0);
                PBx.Image.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
                byte[] data = mStream.ToArray();
                mStream.Flush();
                return data;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool SetByteToPicBox(Byte[] Byt, PictureBox PBox, MemoryStream ms)
        {
            try
            {
                // The picture is read from ms, and Byt is only length-checked. A one-byte array
                // means "no picture" and leaves the current image in place, so the caller must
                // supply the stream holding the real image bytes.
                if (Byt.Length != 1)
                {
                    PBox.Image = Image.FromStream(ms, true);
                }
                PBox.SizeMode = PictureBoxSizeMode.CenterImage;
                PBox.Refresh();
                ms.Flush();
                ms.SetLength(0);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to Execute any Query as Command 
        /// </summary>
        public bool ProcedureExecute(SqlCommand sp_cmd, string sp_name, SqlConnection cons, SqlTransaction trans)
        {
            // Overwrites the command's type and text and runs it on the caller's connection and
            // transaction, without committing or closing, so the caller owns both. Any non-zero
            // ExecuteNonQuery count, including -1, sets Glbvariables.result to true.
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
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to Execute any Sql Statement otherthen Select as Stored Procedure
        /// </summary>
        public bool QueryProcedure(string qry, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans)
        {
            try
            {
                // Parameters are cleared first so that values left on the caller's reused command
                // are not sent with @Sqlqr. The method returns Glbvariables.result, which
                // ProcedureExecute has just set.
                Glbvariables.result = false;
                sp_cmd.Parameters.Clear();
                sp_cmd.CommandText = "sp_statements";
                sp_cmd.Parameters.AddWithValue("@Sqlqr", qry);
                ProcedureExecute(sp_cmd, "sp_statements", objcon, sqltrans);
                return Glbvariables.result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to Execute a Statement through the UPDATE_VALUES Procedure
        /// </summary>
        public bool SetAttend(string qry, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans)
        {
            try
            {
                // Same pattern as QueryProcedure, but the statement text is passed to
                // UPDATE_VALUES.
                Glbvariables.result = false;
                sp_cmd.Parameters.Clear();
                sp_cmd.CommandText = "UPDATE_VALUES";
                sp_cmd.Parameters.AddWithValue("@Sqlqr", qry);
                ProcedureExecute(sp_cmd, "UPDATE_VALUES", objcon, sqltrans);
                return Glbvariables.result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// To Fetch Room Tariff when a Room Selected On a gridview By passing PaxNo,RoomCode,DataGridView
        /// </summary>
        public void SetTariffToGrid(int PxNo, string RoomCode, DataGridView gd, int rindx, string plcode, decimal isrent, string CmpCode, DataGridView TaxTb, string ScaleId)
        {
            // A blank room code returns at once. CmpCode null or "" is treated as "0", which
            // selects the room rate master; any other code uses the company rate table for that
            // scale. PxNo 0 becomes 2 pax, and pax 1–5 read row columns 3–7, so column index =
            // PxNo + 2. Pax above 5 leaves the tariff at 0. Exceptions are swallowed, so the grids
            // can be left partly filled.
            try
            {
                string pRule;
                string strq;
                DataTable dt;
                decimal tariff, txvl, totaltax;
                decimal ptrf;
                int aa;
                if (RoomCode == "") return;

                pRule = Glbvariables.PlanRule;
                TaxSettings(TaxTb);

                strq = "Select * FROM Tab_Roomrate_Master Where RCode='" + SqlEsc(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "'";

                if (string.IsNullOrEmpty(CmpCode)) CmpCode = "0";
                if (CmpCode != "0")
                {
                    strq = "Select * FROM Tab_Cmprate_Master Where RCode='" + SqlEsc(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "' AND ScaleId='" + SqlEsc(ScaleId) + "' AND CmpCode='" + SqlEsc(CmpCode) + "'";
                }

                dt = new DataTable();
                dt = GetData(strq);
                tariff = 0;
                txvl = 0;
                totaltax = 0;
                if (PxNo == 0) PxNo = 2;
                ptrf = ReturnPlanRate(plcode, PxNo);
                if (dt.Rows.Count > 0)
                {
                    switch (PxNo)
                    {
                        case 1:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());
                            break;
                        case 2:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[4].ToString());
                            break;
                        case 3:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[5].ToString());
                            break;
                        case 4:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[6].ToString());
                            break;
                        case 5:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[7].ToString());
                            break;
                    }
                    // PlanRule "+" adds the plan rate, and any other value subtracts it. For
                    // example, a 2-pax rate of 2000 with a plan rate of 300 gives 2300 under "+"
                    // and 1700 otherwise.
                    if (pRule == "+")
                    {
                        tariff = tariff + ptrf;
                    }
                    else
                    {
                        tariff = tariff - ptrf;
                    }

                    gd.Rows[rindx].Cells[3].Value = tariff;
                    // A non-zero Glbvariables.trf replaces the computed tariff outright, and taxes
                    // below are then computed on that override.
                    if (Glbvariables.trf != 0)
                    {
                        tariff = Glbvariables.trf;
                        gd.Rows[rindx].Cells[3].Value = tariff;
                    }

                    // Each entry in Glbvariables.Taxes fills TaxTb column aa + 1 of the same row
                    // index. The cell is tagged with the value Glbvariables.TAXLCODE holds after
                    // that tax's ReturnTaxPercent call.
                    for (aa = 0; aa <= Glbvariables.Taxes.Count - 1; aa++)
                    {
                        txvl = ReturnTaxPercent(Glbvariables.Taxes[aa].ToString(), tariff);
                        TaxTb.Rows[rindx].Cells[aa + 1].Value = txvl;
                        TaxTb.Rows[rindx].Cells[aa + 1].Tag = Glbvariables.TAXLCODE;
                        TaxTb.Rows[rindx].Cells[aa + 1].ToolTipText = Glbvariables.TAXLCODE;
                        totaltax = totaltax + txvl;
                        txvl = 0;
                    }
                    // Cell 4 holds the total tax, cell 7 holds tariff plus tax, and cell 8 adds
                    // the plan value in cell 6. For example, a tariff of 2300 with taxes of 138
                    // and 138 gives 276, then 2576, then 2576 + cell 6.
                    gd.Rows[rindx].Cells[4].Value = totaltax;
                    gd.Rows[rindx].Cells[6].Value = ReturnPlanPercent(plcode, PxNo);
                    totaltax = totaltax + tariff;
                    gd.Rows[rindx].Cells[7].Value = totaltax;
                    gd.Rows[rindx].Cells[8].Value = totaltax + Convert.ToDecimal(gd.Rows[rindx].Cells[6].Value);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Works like SetTariffToGrid, except that the passed trf replaces the rate read from the
        /// table. The table row is still required, because nothing is written when no rate row
        /// matches.
        /// </summary>
        public void SetTariffForPNR(int PxNo, string RoomCode, DataGridView gd, int rindx, string plcode, decimal isrent, string CmpCode, DataGridView TaxTb, string ScaleId, decimal trf)
        {
            try
            {
                string pRule;
                string strq;
                DataTable dt;
                decimal tariff, txvl, totaltax;
                decimal ptrf;
                int aa;
                if (RoomCode == "") return;

                pRule = Glbvariables.PlanRule;
                TaxSettings(TaxTb);

                strq = "Select * FROM Tab_Roomrate_Master Where RCode='" + SqlEsc(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "'";

                if (string.IsNullOrEmpty(CmpCode)) CmpCode = "0";
                if (CmpCode != "0")
                {
                    strq = "Select * FROM Tab_Cmprate_Master Where RCode='" + SqlEsc(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "' AND ScaleId='" + SqlEsc(ScaleId) + "' AND CmpCode='" + SqlEsc(CmpCode) + "'";
                }

                dt = new DataTable();
                dt = GetData(strq);
                tariff = 0;
                txvl = 0;
                totaltax = 0;
                if (PxNo == 0) PxNo = 2;
                ptrf = ReturnPlanRate(plcode, PxNo);
                if (dt.Rows.Count > 0)
                {
                    switch (PxNo)
                    {
                        case 1:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());
                            break;
                        case 2:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[4].ToString());
                            break;
                        case 3:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[5].ToString());
                            break;
                        case 4:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[6].ToString());
                            break;
                        case 5:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[7].ToString());
                            break;
                    }
                    // The pax-based rate chosen above is discarded here; the plan adjustment and
                    // taxes are applied to trf instead, unless Glbvariables.trf overrides it
                    // again.
                    tariff = trf;
                    if (pRule == "+")
                    {
                        tariff = tariff + ptrf;
                    }
                    else
                    {
                        tariff = tariff - ptrf;
                    }

                    gd.Rows[rindx].Cells[3].Value = tariff;
                    if (Glbvariables.trf != 0)
                    {
                        tariff = Glbvariables.trf;
                        gd.Rows[rindx].Cells[3].Value = tariff;
                    }

                    for (aa = 0; aa <= Glbvariables.Taxes.Count - 1; aa++)
                    {
                        txvl = ReturnTaxPercent(Glbvariables.Taxes[aa].ToString(), tariff);
                        TaxTb.Rows[rindx].Cells[aa + 1].Value = txvl;
                        TaxTb.Rows[rindx].Cells[aa + 1].Tag = Glbvariables.TAXLCODE;
                        TaxTb.Rows[rindx].Cells[aa + 1].ToolTipText = Glbvariables.TAXLCODE;
                        totaltax = totaltax + txvl;
                        txvl = 0;
                    }
                    gd.Rows[rindx].Cells[4].Value = totaltax;
                    gd.Rows[rindx].Cells[6].Value = ReturnPlanPercent(plcode, PxNo);
                    totaltax = totaltax + tariff;
                    gd.Rows[rindx].Cells[7].Value = totaltax;
                    gd.Rows[rindx].Cells[8].Value = totaltax + Convert.ToDecimal(gd.Rows[rindx].Cells[6].Value);
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Same rate lookup and plan adjustment as the grid methods, without taxes, grids or the
        /// Glbvariables.trf override. CmpCode is not normalised here, so null or "" takes the
        /// company-rate branch with an empty CmpCode.
        /// </summary>
        public decimal GetOnlyTariff(int PxNo, string RoomCode, string plcode, decimal isrent, string CmpCode, DataGridView TaxTb, string ScaleId)
        {
            try
            {
                string pRule;
                string strq;
                DataTable dt;
                decimal tariff;
                decimal ptrf;
                if (RoomCode == "") return 0;
                pRule = Glbvariables.PlanRule;

                strq = "Select * FROM Tab_Roomrate_Master Where RCode='" + SqlEsc(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "'";


                if (CmpCode != "0")
                {
                    strq = "Select * FROM Tab_Cmprate_Master Where RCode='" + SqlEsc(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "' AND ScaleId='" + SqlEsc(ScaleId) + "' AND CmpCode='" + SqlEsc(CmpCode) + "'";
                }

                dt = new DataTable();
                dt = GetData(strq);
                tariff = 0;
                if (PxNo == 0) PxNo = 2;
                ptrf = ReturnPlanRate(plcode, PxNo);
                if (dt.Rows.Count > 0)
                {
                    switch (PxNo)
                    {
                        case 1:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());
                            break;
                        case 2:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[4].ToString());
                            break;
                        case 3:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[5].ToString());
                            break;
                        case 4:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[6].ToString());
                            break;
                        case 5:
                            tariff = Convert.ToDecimal(dt.Rows[0].ItemArray[7].ToString());
                            break;
                    }
                    if (pRule == "+")
                    {
                        tariff = tariff + ptrf;
                    }
                    else
                    {
                        tariff = tariff - ptrf;
                    }
                    return tariff;
                }
                else
                {
                    // A missing rate row, a blank room code and any error all return 0, so a zero
                    // result does not tell these cases apart.
                    return 0;
                }

            }
            catch (Exception)
            {
                return 0;
            }

        }
    }
}
