/*
 * Part of the Genfuntions class, holding three unrelated helpers. One writes a DataGridView's
 * column names and cell values as an HTML table into a user-chosen folder under an .xls name, then
 * opens the file. One posts an automatic bed charge for a room through a stored procedure and then
 * a ledger entry, both on the connection and transaction the caller supplies. The posting helper
 * reads global state (process date, branch, IP, user) and checks Glbvariables.result after the
 * procedure runs. The last helper queries outlet details for a running table, filtered by the
 * global financial code.
 */
#region Namespace

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using PtrJob;
using PtrJob.Classes;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;

#endregion

namespace PtrJob.Classes
{
    partial class Genfuntions
    {
        #region Export DataGridView To Excel
        /// <summary>
        /// Export DataGridview To Excel
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="Title"></param>
        /// <param name="fname"></param>
        public void ExprotToExcel(DataGridView dgv, string Title,string fname)
        {

            // Create new Instance of StreamWriter class.
            System.IO.StreamWriter excelDoc = null;
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            String filename = "";
            String fullpath = "";
            try
            {
                // An empty grid shows no dialog, creates no file and returns silently.
                if (dgv.Rows.Count > 0)
                {
                    filename = fname;
                    // For example, fname "Sales" becomes "Sales.xls". The content is HTML markup,
                    // and Process.Start opens it with whatever program the shell links to .xls.
                    filename += ".xls";
                    var folderBrowserDialog1 = new FolderBrowserDialog();
                    // Cancelling the folder dialog returns before any file is created.
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                        fullpath = folderBrowserDialog1.SelectedPath;
                    else
                    {
                        return;
                    }
                    /* set the path of the excel file to save */

                    fullpath += "\\" + filename;

                    // Start HTML Table. 
                    int borderwidth = 2;
                    // open file.
                    excelDoc = System.IO.File.CreateText(fullpath);
                    // File.CreateText has already created or overwritten the target file. All
                    // markup is buffered in str and written in one call near the end.
                    str.Append("<Table border=" + borderwidth + "  width=100%>");

                    // Add Bold Text. 
                    str.Append("<tr>");
                    //Loop through 
                    // each column in the grid.
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        // and populate   
                        // horizontal table header.. 
                        // Insert the columns name.
                            str.Append("<th valign=middle>" + dgv.Columns[j].Name + "</th>");
                    }
                  
                    // End Bold Text.
                    str.Append("</tr>"); str.Append("<tr>");

                    // Loop  through each row and column. 
                    for (int i = 0; i < dgv.Rows.Count; ++i)
                    {
                        str.Append("<tr>");// Append Row start tag. 
                      // Cell values are HTML-encoded, so a value containing < or & does not break
                      // the markup. The header row uses each column's Name, not its HeaderText.
                      for (int j = 0; j < dgv.Columns.Count; j++)
                        {
                            // Insert value of each 
                            // cell into horizontal table 
                            // rows. Append <th> content. 
                            str.Append("<th valign=center>" + System.Net.WebUtility.HtmlEncode(Convert.ToString(dgv.Rows[i].Cells[j].Value)) + "</th>");
                        }
                    }
                    // Close Table. 
                    str.Append("</Table>");
                    // Write all contents of StringBuilder 
                    // into excelDoc and close the object. 
                    excelDoc.Write(str.ToString());
                    // The writer is closed before the file is opened, so the viewer can read the
                    // finished content.
                    excelDoc.Close();
                    // Nulling the writer tells the catch block that the file is already complete.
                    // A failure in Process.Start then reaches the message box instead of writing
                    // again to a closed writer.
                    excelDoc = null;
                    System.Diagnostics.Process.Start(fullpath);
                }

            }
            catch (Exception ex)
            {
                //Automatically generate  the Excel File.
                if (excelDoc != null)
                {
                    // If an exception occurs while the writer is still open, the partial table is
                    // closed off, written and opened anyway. The user gets the rows built so far,
                    // and the exception message is not shown.
                    str.Append("</Table>");
                    excelDoc.Write(str.ToString());
                    excelDoc.Close();
                    System.Diagnostics.Process.Start(fullpath);
                }
                else
                {
                    // This covers failures before the file was created or after it was closed.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion

        #region BedPosting
        /// <summary>
        /// 29/04/2019 For Bed Posting
        /// </summary>
        /// <param name="BedAmt"></param>
        /// <param name="AdvLedger"></param>
        /// <param name="sp_cmd"></param>
        /// <param name="objcon"></param>
        /// <param name="sqltrans"></param>
        /// <param name="roomno"></param>
        /// <param name="bedrcptno"></param>
        /// <param name="chkno"></param>
        /// <param name="bedqty"></param>
        /// <param name="bedrate"></param>
        /// <param name="txtbedled"></param>
        /// <param name="txtroomcod"></param>
        /// <returns></returns>
        protected bool AutoBedPosting(decimal BedAmt, string AdvLedger, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans,
            string roomno, string bedrcptno, string chkno, int bedqty, decimal bedrate, string txtbedled, string txtroomcod)
        {
            // Returns true only when both the bed posting procedure and the ledger insertion
            // succeed. Any exception yields false, and no commit or rollback happens here, so
            // sqltrans is left for the caller to handle.
            try
            {
                // sp_cmd comes from the caller and is passed on to GeneralLedgerInsertion, so
                // parameters left over from earlier use are cleared first.
                sp_cmd.Parameters.Clear();
                sp_cmd.Parameters.AddWithValue("@opr", 1);
                // The process date is formatted as dd/MM/yyyy text before DateConversion turns it
                // into the value sent.
                sp_cmd.Parameters.AddWithValue("@PDate", DateConversion(Glbvariables.PrcDate.ToString("dd/MM/yyyy")));
                sp_cmd.Parameters.AddWithValue("@VocherNo", bedrcptno);
                sp_cmd.Parameters.AddWithValue("@RoomNo", roomno);
                sp_cmd.Parameters.AddWithValue("@CheckInNo", chkno);
                sp_cmd.Parameters.AddWithValue("@LedgerCode", "0");
                sp_cmd.Parameters.AddWithValue("@BedQty", bedqty);
                sp_cmd.Parameters.AddWithValue("@BedRate", bedrate);
                // BedAmt is sent as both total and voucher amount and is not recomputed from
                // quantity and rate. For example, with 2 beds at 500 the caller must pass 1000.
                sp_cmd.Parameters.AddWithValue("@TotalAmt", BedAmt);
                sp_cmd.Parameters.AddWithValue("@VouchAmount", BedAmt);
                sp_cmd.Parameters.AddWithValue("IsVouchSettel", 0);
                sp_cmd.Parameters.AddWithValue("@IsVouchCan", 0);
                sp_cmd.Parameters.AddWithValue("@IsSplitBill", 0);
                sp_cmd.Parameters.AddWithValue("@SplitNo", 0);
                sp_cmd.Parameters.AddWithValue("@BranchId", Glbvariables.BrId);
                sp_cmd.Parameters.AddWithValue("@IpAdd", Glbvariables.IpAdd);
                sp_cmd.Parameters.AddWithValue("@UsrId", Glbvariables.UserId);
                sp_cmd.Parameters.AddWithValue("@IsUploaded", 0);
                sp_cmd.Parameters.AddWithValue("@LogTime", TimeConversion(DateTime.Now.TimeOfDay.ToString()));
                sp_cmd.Parameters.AddWithValue("@BedMode", "AUTO");
                sp_cmd.Parameters.AddWithValue("@RefNo ", "1");


                // Glbvariables.result is checked right after this call. If it is false, no ledger
                // entry is made.
                ProcedureExecute(sp_cmd, "sp_room_posting_bed", objcon, sqltrans);
                if (!Glbvariables.result)
                {
                    return false;
                }

                // The ledger entry uses the same voucher number, the bed ledger code and room
                // code, the "PBED" type and the global process date.
                var bo = GeneralLedgerInsertion(sp_cmd, objcon, sqltrans, roomno, txtroomcod, chkno, BedAmt, "PBED", txtbedled, "0", bedrcptno, string.Empty, "0",
                                "0", "0", "0", "0", "PBED", "0", 0, 0, 0, 0, Glbvariables.PrcDate);
                if (!bo) return false;
                return true;

            }
            catch (Exception ex)
            {
                // The exception detail is discarded, so callers only see false.
                return false;
            }
        }
        #endregion

        #region Get Tab Olt Info
        public DataTable GetTabOltInfo(string tabno, string subtb)
        {
            try
            {
                // Single quotes in tabno and subtb are doubled so they stay inside the SQL string
                // literal, and null is treated as empty. GROUP BY collapses the duplicate rows the
                // join produces into one row per distinct outlet combination.
                string qur = "SELECT OltId,TR.OltName,TR.STECODE,TR.SETW FROM VIEW_TAB_INFO TF INNER JOIN VIEW_RUNNING_TABLES TR ON TF.TabNo=TR.TabNo AND TR.TabNo='" + (tabno ?? "").Replace("'", "''") +
                             "' AND TR.TabSubNo='" + (subtb ?? "").Replace("'", "''") + "' AND TR.FinCode='" + Glbvariables.FinCode + "'  GROUP BY OltId,TR.OltName,TR.STECODE,TR.SETW";
                DataTable tbla = new DataTable();
                // The empty DataTable created above is replaced by whatever GetData returns.
                tbla = GetData(qur);
                return tbla;
            }
            catch (Exception ex)
            {
                // On any exception the method returns null rather than an empty table, so callers
                // must check for null.
                return null;
            }

        }
        #endregion
    }
}
