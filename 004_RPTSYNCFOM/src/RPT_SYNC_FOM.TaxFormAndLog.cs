/*
 * Rebuilds the tax register work tables for a Windows service and writes errors to a daily log
 * file. PROCESSFORM2DATA runs a fixed series of SQL statements through Prj. It normalises tax and
 * bank data, empties TMP_FORM_II, Tmp_Tx_Data and TmpTax, loads the bills of the date range and
 * drops rows by tag and configuration. It then fills one tax column per ledger listed in
 * RESET_F2_DATA and aggregates into TmpTax and Tmp_Tx_Data, each step relying on the rows and
 * columns earlier ones leave. Failures go to WriteLog, which appends to the day's file or has
 * CreateFile start it.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Collections;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using RPT_SYNC_FOM.Classes;
using RPT_SYNC_FOM.FOMRpt;
using System.Net.NetworkInformation;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace RPT_SYNC_FOM
{
    public partial class RPT_SYNC_FOM : ServiceBase
    {
        /// <summary>
        /// Windows reserves service control codes below 128, so the custom commands start there:
        /// Command1 is 128, and Command2 to Command5 follow as 129 to 132.
        /// </summary>
        public enum SimpleServiceCustomCommands { Command1 = 128, Command2, Command3, Command4, Command5 };
        public static bool prccommand = false;

        private static bool IsServiceStarted = false;
        /// <summary>
        /// Static, so one copy is shared by every instance and call; PROCESSFORM2DATA replaces it
        /// with the Tmp_Form_II rows sorted by bill number.
        /// </summary>
        private static DataTable dt = new DataTable();
        private static ArrayList Itm = new ArrayList();
        private static DataTable lt = new DataTable();
        private static DataTable st = new DataTable();
        private static DataTable sbc = new DataTable();
        private static DataTable adt = new DataTable();
        private static DataTable colsum = new DataTable();
        private static DataTable colsumnoncash = new DataTable();
        private static DataTable pcr = new DataTable();
        private static DataTable pdr = new DataTable();
        private static DataTable osbill = new DataTable();
        private static string chckquery = "";
        private static int cmbcat = 1;
        private static DataTable ostd = new DataTable();
        private static DataTable cobsm = new DataTable();

        /// <summary>
        /// Rebuilds the tax register work tables for one run: tags "B" keeps only bills whose GSTNo
        /// is 8 characters or shorter, "C" keeps only those 7 or longer, and any other tag keeps
        /// both. An exception is logged and ends the run, so a failed step leaves the tables partly
        /// filled.
        /// </summary>
        private void PROCESSFORM2DATA(string tags)
        {
            try
            {
                // Labels each rate from its whole-number part: a TaxPer of 18 gives 'GST18', and
                // 12.5 converted to INT gives 'GST12'.
                sql = "UPDATE Tab_Tax_Details SET IpAdd='GST' + CONVERT(NVARCHAR,CONVERT(INT,TaxPer))";
                Prj.StatementExecute(sql);

                Prj.ReportInvBillFormat("");

                // Fills DFUT3 from FUT6 first; the next statement only touches rows still at 0, so
                // when both FUT6 and FUT3 are set, FUT6 is the value kept.
                sql = "UPDATE Tab_Master_Data_Bank SET DFUT3=FUT6 WHERE DFUT3=0 AND LedgerCode='TRF' AND FUT6!='0' AND DFUT3=0";
                Prj.StatementExecute(sql);

                sql = "UPDATE Tab_Master_Data_Bank SET DFUT3=FUT3 WHERE DFUT3=0 AND LedgerCode='TRF' AND FUT3!='0' AND DFUT3=0";
                Prj.StatementExecute(sql);

                // The three work tables are emptied before refilling, so each run replaces the
                // previous run's rows instead of adding to them.
                sql = "DELETE FROM TMP_FORM_II";
                Prj.StatementExecute(sql);

                sql = " DELETE FROM Tmp_Tx_Data";
                Prj.StatementExecute(sql);

                sql = " DELETE FROM TmpTax";
                Prj.StatementExecute(sql);

                // The columns are read by position below: 0 is the ledger code, 1 the heading text
                // and 2 the Tmp_Form_II column to fill.
                sql = " SELECT LedgerCode,DisplayName,LedgerName FROM RESET_F2_DATA";

                DataTable dtF2 = Prj.GetData(sql);

                // Builds one placeholder zero per ledger row, appended after SELECT * to give a
                // value for each ledger column of Tmp_Form_II: two rows give ',0,0', because the
                // first pass sees the lone comma and adds no separator.
                string colmn = ",";

                foreach (DataRow Rw in dtF2.Rows)
                {
                    if (colmn != ",")
                        colmn += ",";

                    colmn += "0";

                }

                // Limits bills to check-ins of the current fin codes and branch that are flagged
                // TxAPP='1'; the trailing AND joins the PDATE range that follows.
                string str = " CHKNO IN( SELECT CheckInNo FROM FIND_CHECK_TYPE WHERE FinCode IN ('" + FinCodes + "') AND BranchId='" + Glbvariables.BrId + "' AND TxAPP='1') AND ";


                // With Noon12 set to 1, fd1 and td1 gain the configured times before parsing, so
                // the range runs from time to time; otherwise fdt is used as already built.
                if (Noon12 == 1)
                {
                    fd1 = fd1 + " " + ftime;
                    td1 = td1 + " " + totime;
                    FD = Convert.ToDateTime(fd1);
                    TD = Convert.ToDateTime(td1);
                    fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                    sql = "INSERT INTO Tmp_Form_II SELECT *  " + colmn + " FROM VIEW_MAIN_F2  WHERE  " + str + " PDATE " + fdt + " ORDER BY CONVERT(NUMERIC,BillNo) ";
                    Prj.StatementExecute(sql);
                }
                else
                {
                    sql = "INSERT INTO Tmp_Form_II SELECT *  " + colmn + " FROM VIEW_MAIN_F2  WHERE  " + str + " PDATE " + fdt + " ORDER BY CONVERT(NUMERIC,BillNo) ";
                    Prj.StatementExecute(sql);
                }

                // Convert.ToInt32 throws on a non-numeric setting, which ends the run through the
                // outer catch.
                if (Convert.ToInt32(Prj.GETCONFIGVALUE("V")) == 1)
                {
                    try
                    {
                        // GAdd is blanked first so bills without a settlement log row end up
                        // empty; an error anywhere in this block is ignored and the run continues.
                        sql = "UPDATE Tmp_Form_II SET GAdd=''";
                        Prj.StatementExecute(sql);

                        sql = "UPDATE Tmp_Form_II SET GAdd=CMS.RefMode FROM" +
                            "(SELECT BillNo,RefMode FROM Tab_Settelment_RcptLog Where FinCode='" + FinCodes + "')CMS " +
                            "WHERE CMS.BillNo=Tmp_Form_II.BillNo";
                        Prj.StatementExecute(sql);
                    }
                    catch (Exception EX)
                    {
                    }
                }

                if (tags == "B")
                {
                    sql = "DELETE FROM Tmp_Form_II WHERE LEN(GSTNo) > 8 ";
                    Prj.StatementExecute(sql);
                    sql = "DELETE FROM TmpTax WHERE LEN(GSTNo) > 8 ";
                    Prj.StatementExecute(sql);
                    // Tag B also removes food bills, whatever F2FOOD says.
                    sql = "DELETE FROM Tmp_Form_II WHERE GNAME='FOOD-BILL' ";
                    Prj.StatementExecute(sql);
                }

                if (tags == "C")
                {
                    sql = "DELETE FROM Tmp_Form_II WHERE LEN(GSTNo) < 7 ";
                    Prj.StatementExecute(sql);
                    sql = "DELETE FROM TmpTax WHERE LEN(GSTNo) < 7 ";
                    Prj.StatementExecute(sql);
                }

                if (Prj.GETCONFIGVALUE("F2FOOD") == "0")
                {
                    sql = "DELETE FROM Tmp_Form_II WHERE GNAME='FOOD-BILL' ";
                    Prj.StatementExecute(sql);
                }

                #region TX
                string srccols = "";
                string tgtcols = "";
                string PER = "";

                // dd starts at 4, so ledger headings go to TEMP_HEAD columns f4, f5 and on; cc
                // numbers the matching target columns C1, C2 and on.
                int dd = 4;
                int cc = 1;

                foreach (DataRow Rw in dtF2.Rows)
                {

                    if (PER == "")
                        PER = Rw.ItemArray[0].ToString();

                    // Resets the ledger's column so bills without a matching bank entry show 0
                    // rather than a leftover value.
                    sql = " Update Tmp_Form_II SET " + Rw.ItemArray[2].ToString() + " ='0' ";
                    Prj.StatementExecute(sql);

                    // Sums the uncancelled credits of this ledger per bill and check-in, matching
                    // the bill number against FUT6; the FUT3 match that follows overwrites any row
                    // it also reaches.
                    sql = "Update Tmp_Form_II SET " + Rw.ItemArray[2].ToString() + " = CMS.TX " +
                        "FROM (SELECT SUM(Credit_Amt) AS TX,FUT6,ChecKInNo " +
                        "FROM Tab_Master_Data_Bank WHERE FinCode='" + FinCodes + "' " +
                        "and IsCancle='0' and LedgerCode='" + Rw.ItemArray[0].ToString() + "' GROUP BY FUT6,ChecKInNo)CMS " +
                        "WHERE CMS.FUT6=Tmp_Form_II.BillNo AND CMS.ChecKInNo=Tmp_Form_II.CHKNO";
                    Prj.StatementExecute(sql);

                    sql = "Update Tmp_Form_II SET " + Rw.ItemArray[2].ToString() + " = CMS.TX " +
                        "FROM (SELECT SUM(Credit_Amt) AS TX,FUT3,ChecKInNo " +
                        "FROM Tab_Master_Data_Bank WHERE FinCode='" + FinCodes + "' " +
                        "and IsCancle='0' and LedgerCode='" + Rw.ItemArray[0].ToString() + "' GROUP BY FUT3,ChecKInNo)CMS " +
                        "WHERE CMS.FUT3=Tmp_Form_II.BillNo AND CMS.ChecKInNo=Tmp_Form_II.CHKNO";
                    Prj.StatementExecute(sql);

                    // Runs after both fills, so cancelled and split bills end at 0 whatever
                    // credits were matched.
                    sql = " Update Tmp_Form_II SET " + Rw.ItemArray[2].ToString() + " = '0' WHERE GNAME='CANCEL-BILL' ";
                    Prj.StatementExecute(sql);

                    sql = " Update Tmp_Form_II SET " + Rw.ItemArray[2].ToString() + " = '0' WHERE GAdd='SPLIT-BILL' ";
                    Prj.StatementExecute(sql);

                    sql = "UPDATE TEMP_HEAD SET f" + dd + " = '" + Rw.ItemArray[1].ToString() + "'";
                    Prj.StatementExecute(sql);

                    srccols += "SUM(" + Rw.ItemArray[2].ToString() + "),";
                    tgtcols += "C" + cc + ",";
                    dd++;
                    cc++;
                }
                #endregion

                // Trims the trailing comma from each list. With no ledger rows, Substring(0, -1)
                // throws and the catch logs it and ends the run.
                srccols = srccols.Substring(0, srccols.Length - 1);
                tgtcols = tgtcols.Substring(0, tgtcols.Length - 1);
                // C10 receives CHKNO, the last item of the SELECT below: with three ledgers the
                // insert lists BILL,C1,C2,C3,C10 against BillNo, three SUMs and CHKNO.
                tgtcols += ",C10";

                srccols = "BillNo," + srccols;
                tgtcols = "BILL," + tgtcols;

                #region 10_20_13
                sql = "SELECT * FROM TMP_FORM_II ORDER BY  CONVERT(NUMERIC,BILLNO) ";
                dt = Prj.GetData(sql);

                sql = "INSERT INTO TmpTax SELECT SL,PDate,RoomNo,GName,GAdd,GArrivalDate,GArrivalTime,GDepartDate,GDepartTime,BillNo,BillAmt,NDAYS,NETTRF,DIS,BALTRF,CHKNO,GSTNo,CompName,MAXAMT,MINAMT FROM VIEW_F2_AY ORDER BY CONVERT(NUMERIC,BillNo)";
                Prj.StatementExecute(sql);


                // Produces one row per bill and check-in pair, with each ledger's amount summed
                // over that pair's view rows.
                sql = " INSERT INTO Tmp_Tx_Data(" + tgtcols + " ) SELECT " + srccols + ",CHKNO FROM VIEW_F2_AY GROUP BY BILLNO,CHKNO ORDER BY CONVERT(NUMERIC,BillNo)";
                Prj.StatementExecute(sql);
                #endregion

            }
            catch (Exception ex)
            {
                WriteLog("PROCESSFORM2DATA Error : " + ex.Message);
            }
        }

        public static bool CreateFile(string msg)
        {
            try
            {
                // LogFile is joined to the file name without a separator, so the setting must end
                // with one; a missing key throws, and the method returns false.
                string path = ConfigurationManager.AppSettings["LogFile"].ToString().Trim(); ;
                path = path + "RPT_FOM_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";
                // Writes msg only when the day's file is absent, yet returns true in both cases;
                // an existing file is left unchanged.
                if (!File.Exists(path))
                    File.WriteAllText(path, msg);

                return true;
            }
            catch (Exception Exc)
            {
                return false;
            }
        }

        public void WriteLog(string Msg)
        {
            try
            {

                string path = ConfigurationManager.AppSettings["LogFile"].ToString().Trim(); ;


                path = path + "RPT_FOM_LOG_" + System.DateTime.Now.ToString("ddMMyyyy") + ".ini";

                if (File.Exists(path))
                {
                    // Appends a timestamped line; the using block closes the stream even if
                    // WriteLine throws.
                    using (StreamWriter mystrm = new StreamWriter(path, true))
                    {
                        mystrm.WriteLine(DateTime.Now.ToString() + " : " + Msg);
                        mystrm.Flush();
                        mystrm.Close();
                    }
                }
                else
                {
                    // The first message of each day goes in through CreateFile, without the
                    // timestamp that the append branch adds.
                    CreateFile(Msg);
                }

            }
            catch (Exception Exc)
            {

            }
        }
    }
}
