/*
 * Builds the data behind one report, chosen by the numeric `rptind`, by composing SQL text and
 * running it through `Prj`. `ProcessReports` first resets its shared fields. It reads the date
 * range and hour selections from the input controls and turns them into a BETWEEN clause (`fdt`)
 * and a check-in filter (`chckquery`). A switch on `rptind` then runs the statements for that
 * report. Most cases put one query result in `dt`. Others first rewrite staging or log tables and
 * then fill several result fields (`dt`, `adt`, `osbill`, `colsum`, `colsumnoncash`, `st`, `lt`).
 * Callers must set the controls before the call and read these fields after it, because nothing is
 * returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ServiceProcess ;
using System.Configuration;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using RPT_SYNC_FOM.Classes;

namespace RPT_SYNC_FOM
{
    public partial class RPT_SYNC_FOM:ServiceBase
    {
        
          /// <summary>
          /// Fills result fields rather than returning a value, so a caller must read them after
          /// the call. When `rptind` matches no case (for example 31, 38, 39 or anything above 60),
          /// nothing is queried and the result fields keep whatever an earlier call left there.
          /// </summary>
          public void ProcessReports(string rpttit, int rptind)
            {
            // Any exception thrown below, including a parse failure or a database error, ends the
            // method in the catch at the bottom. Statements already run stay applied and fields
            // already assigned keep their new values.
            try
            {
                pretitle = rpttitle;
                // These counters and the text fields below are reset on every call because they
                // are shared fields. The time-of-day branches later append to `fd1` and `td1`, so
                // without the reset a second call would append a second time part.
                colno = 0;
                reqcol = 0;
                extcol = 0;
                fd1 = txtfrmdt.Text;
                td1 = txttodt.Text;
                // `FD` and `TD` hold the range as dates here. Several time-aware branches below
                // overwrite them with date-and-time values, which only affects the rest of this
                // call.
                FD = Prj.DateConversion(txtfrmdt.Text);
                TD = Prj.DateConversion(txttodt.Text);
                // Both ends are written as MM/dd/yyyy text, so the range covers whole days unless
                // a branch rebuilds `fdt` with a time part.
                fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy") + "',103) ";
                // Limits rows to check-ins whose `FIND_CHECK_TYPE` entry matches the `FinCodes`
                // text, the current branch and the `cmbcat` value. Most report queries below put
                // this clause first in their WHERE.
                chckquery = " CheckInNo IN( SELECT CheckInNo FROM FIND_CHECK_TYPE WHERE FinCode IN ('" + FinCodes + "') AND BranchId='" + Glbvariables.BrId + "' AND TxAPP='" + cmbcat + "') ";
                // Empty hour pickers default to a window from 12 PM on the from date to 11 AM on
                // the to date. These defaults are written back into the controls, so later calls
                // see them as chosen values.
                if (string.IsNullOrEmpty(cmbfromhour.Text)) cmbfromhour.Text="12";
                if (string.IsNullOrEmpty(cmbfromampm.Text)) cmbfromampm.Text="PM";
                if (string.IsNullOrEmpty(cmbtohour.Text)) cmbtohour.Text="11";
                if (string.IsNullOrEmpty(cmbtoampm.Text)) cmbtoampm.Text="AM";
                ftime="";totime="";
                // Pads a one-digit hour to two digits, so "9" becomes "09" and "12" stays "12".
                // Hour text that is not a number throws here and the method stops in the catch.
                if(Convert.ToInt32(cmbfromhour.Text)<=9)
                {
                    ftime="0"+cmbfromhour.Text;
                }
                else if (Convert.ToInt32(cmbfromhour.Text) > 9)
                {
                    ftime = cmbfromhour.Text;
                }
                // With the defaults this gives "12:00:00 PM". The start of the window is the first
                // second of the chosen hour.
                ftime=ftime+":00:00 "+cmbfromampm.Text;
                
                if(Convert.ToInt32(cmbtohour.Text)<=9)
                {
                    totime="0"+cmbtohour.Text;
                }
                else if(Convert.ToInt32(cmbtohour.Text)>9)
                {
                    totime = cmbtohour.Text;
                }
                // The end of the window is the last second of the chosen hour, so the default "11"
                // and "AM" give "11:59:59 AM". A report of one day at a time then has no gap or
                // overlap when the next day starts at 12 PM.
                totime = totime + ":59:59 " + cmbtoampm.Text;
                // Decides, for the cases that check `Noon12`, whether the range is cut at the
                // chosen hours (value 1) or by whole dates. A missing "12NOON" setting throws on
                // `ToString` and the catch below logs it.
                Noon12 = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["12NOON"].ToString());
                switch (rptind)
                {
                    case 40:
                        // Clears the staging table so that each run starts from an empty sheet and
                        // rows from an earlier run are not mixed in.
                        sql = "DELETE FROM TMP_OB_SHEET";
                        Prj.StatementExecute(sql);
                        // Adds one row per day from `FD` to `TD`, both inclusive. `FD` itself is
                        // the loop cursor and is moved forward a day at the end of each pass.
                        while (FD.Date <= TD.Date)
                        {
                            ED = FD;
                            ED = FD.AddDays(-1);//previous date
                            // `flgs` becomes 1 only for the processing date held in
                            // `Glbvariables.PrcDate`. It is passed as the first argument of
                            // `OB_BOOK_PREE` for that day.
                            if (FD.Date == Glbvariables.PrcDate.Date)
                            {
                                flgs = 1;
                            }
                            else
                            {
                                flgs = 0;
                            }
                            // Runs at most once for each value of `ischk`, so only the first day
                            // of the range gets an opening balance from the database. `ischk` is
                            // not reset in this method, so a later call that finds it already true
                            // skips this query.
                            if (preclosing == 0 && ischk==false)
                            {
                                ischk = true;
                                // Looks back two days before the current day. For a first day `FD`
                                // on the 5th, the arguments are the 3rd and the 4th. ISNULL makes
                                // the sum 0 rather than NULL when nothing is found.
                                sql = "SELECT ISNULL(SUM(ISNULL(CB,0)),0) AS CLB FROM OB_BOOK_PREE(0,'" + ED.AddDays(-1).ToString("MM/dd/yyyy") + "','" + FD.AddDays(-1).ToString("MM/dd/yyyy") + "')";
                                precl = Prj.GetData(sql);
                                if (precl.Rows.Count > 0) preclosing = Convert.ToDecimal(precl.Rows[0].ItemArray[0].ToString());
                            }
                            // `preclosing` is written into the SQL as a literal and is reset to 0
                            // right after the insert. Every day after the first is therefore
                            // inserted with an opening balance of 0, which the update after the
                            // loop fills in.
                            sql = "INSERT INTO TMP_OB_SHEET SELECT MAX(PDate) AS PDATE," + preclosing + ",SUM(ADV) AS ADV,SUM(BILLS)AS BILLS,SUM(FOOD) AS FOOD,SUM(RB) AS RB,SUM(CMPBILL) AS CMPBILL,SUM(EXPENSE) AS EXPE,SUM(REFUND) AS REFS,SUM(CB) AS CLB FROM OB_BOOK_PREE(" + flgs + ",'" + ED.ToString("MM/dd/yyyy") + "','" + FD.ToString("MM/dd/yyyy") + "')";
                            Prj.StatementExecute(sql);
                            // Advancing `FD` here is what ends the loop. It also means `FD` equals
                            // `TD` plus one day when the loop finishes.
                            FD = FD.AddDays(1);
                            preclosing = 0;
                        }
                        // Copies each day's closing balance into the next day's opening balance
                        // where that opening is still 0. For example, the row for the 6th takes
                        // the closing balance of the row for the 5th. The first day keeps the
                        // balance read before the loop unless that balance was also 0.
                        sql = "UPDATE TMP_OB_SHEET SET OB=CMS.CLB FROM (SELECT CLB,PDATE FROM TMP_OB_SHEET)CMS WHERE CMS.PDATE+1=TMP_OB_SHEET.PDATE AND OB=0";
                        Prj.StatementExecute(sql);
                        // A day with no source rows is still inserted, with a NULL date from MAX
                        // over an empty set, so such rows are dropped before the result is read.
                        sql = "DELETE FROM TMP_OB_SHEET WHERE PDATE IS NULL ";
                        Prj.StatementExecute(sql);
                        sql = "SELECT * FROM TMP_OB_SHEET ORDER BY PDATE";
                        dt = Prj.GetData(sql); break;
                    case 41:
                        sql = "DELETE FROM TMP_OB_SHEET";
                        Prj.StatementExecute(sql);
                        // Copies stored sheet rows into the same staging layout, with zeros in the
                        // bill, food and expense columns, so only the advance, refund and balance
                        // columns carry data.
                        sql = "INSERT INTO TMP_OB_SHEET SELECT PDate,OB,AdvRcpt,0,0,0,0,0,AdvRef,CLB FROM Tab_OB_Sheet Where Pdate " + fdt + " ";
                        Prj.StatementExecute(sql);
                        sql = "SELECT  PDATE,OB,ADV,REFS,CLB FROM TMP_OB_SHEET ORDER BY PDATE";
                        dt = Prj.GetData(sql); break;
                    case 50:
                        sql = "SELECT  * FROM REV_2 Where " + chckquery + " AND Pdate " + fdt + " ";
                        dt = Prj.GetData(sql); break;
                    case 51:
                        // Reads only the single day `FD`. `TD` is not used in this case.
                        sql = "SELECT  * FROM MIS_1 Where Pdate = '" + FD.Date.ToString("MM/dd/yyyy") + "'";
                        dt = Prj.GetData(sql);
                        // Only the processing date is rebuilt from `VIEW_DAY_REVENU`. Deleting
                        // that date first keeps repeated runs from adding the same rows twice.
                        // Earlier dates are read as they were stored.
                        if (FD.Date == Glbvariables.PrcDate.Date)
                        {
                            sql = "Delete From Tab_Day_Revenu Where Pdate = '" + FD.Date.ToString("MM/dd/yyyy") + "'";
                            Prj.StatementExecute(sql);
                            sql = "INSERT INTO Tab_Day_Revenu SELECT '" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "',CheckInDt,RoomNo,BranchId,FinCode,SUM(Trf),SUM(Bed),SUM(RoomService),SUM(postchg),Dayss,CheckInNo FROM VIEW_DAY_REVENU  GROUP BY CheckInDt,RoomNo,BranchId,CheckInNo,Dayss,FinCode ";
                            Prj.StatementExecute(sql);
                        }
                        sql = "SELECT  * FROM Tab_Day_Revenu Where Pdate = '" + FD.Date.ToString("MM/dd/yyyy") + "'";
                        st = Prj.GetData(sql);
                        // The month is passed as its number in text, such as '3', and
                        // `Convert.ToInt32("1")` simply places the literal 1 in the quoted
                        // argument.
                        sql = "SELECT  * FROM MTD ('" +FinCodes+ "','" + FD.Date.Month + "','" + FD.Date.ToString("MM/dd/yyyy") + "','"+Convert.ToInt32("1")+"') where cr is not null";
                        lt = Prj.GetData(sql);

                        sql = "SELECT  * FROM MTD_CLPT_SUMRYS ('" + FinCodes + "','" + FD.Date.Month + "','" + FD.Date.ToString("MM/dd/yyyy") + "','" + Convert.ToInt32("1") + "')";
                        colsum = Prj.GetData(sql);
                        // `colsum` and `colsumnoncash` receive the cash and non-cash summaries for
                        // the same month-to-date arguments as `lt`.
                        sql = "SELECT  * FROM MTD_CLPT_SUMRYS_NON_CASH('" + FinCodes + "','" + FD.Date.Month + "','" + FD.Date.ToString("MM/dd/yyyy") + "','" + Convert.ToInt32("1") + "')";
                        colsumnoncash = Prj.GetData(sql);

                        break;
                    case 52:
                        sql = "SELECT * FROM VIEW_MIS_LEDGER WHERE PDate " + fdt + "  AND FinCode='" + FinCodes + "' AND LedgerId IN (SELECT SLNO FROM Tab_Mis_Ledgers)";
                        dt = Prj.GetData(sql); break;
                    case 53:
                        sql = "SELECT  * FROM VIEW_EBED Where " + chckquery + " AND PDate " + fdt + " AND FinCode='" + FinCodes + "' ORDER BY CONVERT(NUMERIC,BILLNO),PDATE";
                        dt = Prj.GetData(sql); break;
                    case 54:
                        sql = "SELECT * FROM VIEW_GUEST_HISTORY Where " + chckquery + " AND Pdate   " + fdt + " ORDER BY PDATE";
                        dt = Prj.GetData(sql); break;
                    case 55:
                        sql = "SELECT * FROM VIEW_CANCEL_BILL Where Pdate   " + fdt + " ORDER BY PDATE";
                        dt = Prj.GetData(sql); break;
                    case 56:
                        sql = "SELECT * FROM VIEW_FOOD_BED_INBILL Where " + chckquery + " AND Pdate   " + fdt + " ORDER BY PDATE";
                        dt = Prj.GetData(sql); break;
                    case 57:
                        sql = "SELECT * FROM MIS_COLLECTION Where  Pdate   " + fdt + " ORDER BY TAG,HEAD,CAT,PDate";
                        dt = Prj.GetData(sql); break;
                    case 58:
                        sql = "SELECT * FROM [VIEW_BALANCE_SHEET] Where Pdate " + fdt + " ORDER BY TAG,Ledger,PDate";
                        dt = Prj.GetData(sql); break;
                    case 59:
                        sql = "SELECT * FROM [VIEW_BNQ_SET] Where Pdate " + fdt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        dt = Prj.GetData(sql); break;
                    case 60:
                        sql = "SELECT * FROM BILL_SUMMARY WHERE " + chckquery + " AND Pdate " + fdt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        dt = Prj.GetData(sql); break;
                    case 1:
                        // Case 1 changes several tables before reading. Refund bills take the
                        // `RefNo` of their matching checkout only where the two values differ, so
                        // rows that already agree are left untouched.
                        sql = "UPDATE Tab_Refund_Bills SET RefNo=CMS.RefNo FROM (SELECT CheckInNo,BillNo,FinCode,BranchId,RefNo FROM Tab_Guest_CheckOuts)CMS WHERE CMS.BillNo=Tab_Refund_Bills.BillNo AND CMS.FinCode=Tab_Refund_Bills.FinCode AND Tab_Refund_Bills.BranchId=CMS.BranchId AND CMS.CheckInNo=Tab_Refund_Bills.CheckInNo AND CMS.RefNo!=Tab_Refund_Bills.RefNo";
                        Prj.StatementExecute(sql);
                        // Logs fully paid bills (amount above 0, no dues left) as cash
                        // settlements. The two NOT IN checks keep bills already logged or still
                        // outstanding from being inserted, so rerunning this step adds no
                        // duplicates.
                        sql = "INSERT INTO Tab_Settelment_RcptLog SELECT PDate,BillNo,RoomNo,CheckInNo,'Cash','Cash',PDate,'Cash',0,BranchId,IpAdd,0,'CAS',1,FinCode,BillAmt,BillAmt,0,GName,0,0,LogTime,UsrId FROM Tab_Guest_CheckOuts WHERE BillAmt > 0 AND NetBillDues=0 AND BillNo NOT IN(SELECT BillNo FROM Tab_Settelment_RcptLog) AND BillNo NOT IN(SELECT BillNo FROM Tab_Outstanding_Bills)";
                        Prj.StatementExecute(sql);
                        // Sets each log row's `RefNo` to the `TxAPP` value of its check-in, for
                        // the `FinCodes` rows only.
                        sql = "UPDATE Tab_Settelment_RcptLog SET RefNo=CMS.TxAPP FROM (SELECT FinCode,CheckInNo,TxAPP FROM FIND_CHECK_TYPE WHERE FINCODE='" + FinCodes + "')CMS WHERE CMS.FinCode=Tab_Settelment_RcptLog.FinCode AND CMS.CheckInNo=Tab_Settelment_RcptLog.CheckInNo AND Tab_Settelment_RcptLog.FINCODE='" + FinCodes + "'";
						Prj.StatementExecute(sql);
                        // The derived table always has exactly one row holding a count. Only when
                        // that count is 0, meaning no counter rows with `TxAPP` '0' for
                        // `FinCodes`, are log rows still marked '0' changed to '1'.
                        sql = "UPDATE Tab_Settelment_RcptLog SET RefNo='1' FROM (SELECT COUNT(*) AS RNO FROM Tab_Bill_Counter WHERE TxAPP='0' AND FINCODE='" + FinCodes + "')CMS WHERE CMS.RNO = 0 AND Tab_Settelment_RcptLog.RefNo='0' AND Tab_Settelment_RcptLog.FINCODE='" + FinCodes + "'";
                        Prj.StatementExecute(sql);
                        if (Noon12 == 1)
                        {
                            // Joins each date text with its hour text and parses the result, so
                            // the range becomes a window such as noon on the from date to 11:59:59
                            // in the morning of the to date. Parsing follows the current culture,
                            // and text it cannot read throws into the catch.
                            fd1 = fd1 + " " + ftime;
                            td1 = td1 + " " + totime;
                            FD = Convert.ToDateTime(fd1);
                            TD = Convert.ToDateTime(td1);
                            // HH is the 24-hour clock, so 12:00:00 PM is written as 12:00:00 and
                            // 11:59:59 AM as 11:59:59. The queries below compare `PDATE+LogTime`
                            // against this window instead of the bare date.
                            fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                            sql = "UPDATE Tab_Settelment_RcptLog SET Payment=0 WHERE BillAmt =0 AND Payment >0";
                            Prj.StatementExecute(sql);
                            // Zeroes payments on log rows whose check-in has no advance posting
                            // under `Glbvariables.FinCode`. It runs before the reads so those rows
                            // enter the summaries with a payment of 0.
                            sql = "update Tab_Settelment_RcptLog set Payment = 0  WHERE FinCode='" + Glbvariables.FinCode + "' AND CheckInNo NOT IN(SELECT CheckInNo FROM Tab_RoomAdvancePosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' ) AND Payment > 0 ";
                            Prj.StatementExecute(sql);
                            sql = "UPDATE Tab_Settelment_RcptLog SET Discounts=0 WHERE BillAmt =0 AND Discounts >0";
                            Prj.StatementExecute(sql);
                            sql = " SELECT * FROM NS_1 WHERE   FinCode='" + FinCodes + "' AND PDATE+LogTime " + fdt + " ORDER BY CONVERT(NUMERIC,BillNo),TAG,PDate ";
                            dt = Prj.GetData(sql);
                            sql = " SELECT * FROM NS_2 WHERE FinCode='" + FinCodes + "'  AND PDATE+LogTime " + fdt;
                            adt = Prj.GetData(sql);
                            sql = " SELECT * FROM NS_3 WHERE BillAmt > 0 AND FinCode='" + FinCodes + "'  AND PDATE+LogTime " + fdt;
                            osbill = Prj.GetData(sql);
                            // The summary functions get the same date-and-time bounds as `fdt`,
                            // while the views above are filtered through `fdt` itself.
                            sql = " SELECT * FROM NCLPT_SUMRYS(convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ,convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103),'" + Glbvariables.FinCode + "','" + Convert.ToInt32("1") + "')";
                            colsum = Prj.GetData(sql);
                            sql = " SELECT * FROM NCLPT_SUMRYS_NONCASH(convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ,convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103),'" + Glbvariables.FinCode + "','" + Convert.ToInt32("1") + "')";
                            colsumnoncash = Prj.GetData(sql);
                        }
                        else
                        {
                            sql = "UPDATE Tab_Settelment_RcptLog SET Payment=0 WHERE BillAmt =0 AND Payment >0";
                            Prj.StatementExecute(sql);
                            sql = "UPDATE Tab_Settelment_RcptLog SET Discounts=0 WHERE BillAmt =0 AND Discounts >0";
                            Prj.StatementExecute(sql);
							sql = "update Tab_Settelment_RcptLog set Payment = 0  WHERE FinCode='" + Glbvariables.FinCode + "' AND CheckInNo NOT IN(SELECT CheckInNo FROM Tab_RoomAdvancePosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' ) AND Payment > 0 ";
                            Prj.StatementExecute(sql);

                            // In the date-only path the payment summary keeps rows whose `RefNo`
                            // equals a `TxAPP` of '1' found for the current codes and branch. Room
                            // numbers starting with F are left out.
                            string refNoQuery = " ( SELECT DISTINCT TxAPP FROM FIND_CHECK_TYPE WHERE FinCode IN ('" + FinCodes + "') AND BranchId='" + Glbvariables.BrId + "' AND TxAPP='1') ";
                            sql = " SELECT * FROM VIEW_PAYMENT_SUMMARY WHERE  RefNo in " + refNoQuery + " AND PDATE " + fdt + "  AND RoomNo NOT LIKE 'F%'  ORDER BY CONVERT(NUMERIC,BillNo),TAG,PDate ";
                            dt = Prj.GetData(sql);
                            sql = " SELECT * FROM VIEW_ADV_RCPT WHERE " + chckquery + " AND  FinCode='" + FinCodes + "'  AND PDATE " + fdt;
                            adt = Prj.GetData(sql);
                            // Two sets of company bills are joined: bills settled under the
                            // selected check-ins, and bills whose number starts with '00'. UNION
                            // ALL keeps a bill twice if it falls in both sets.
                            sql = " SELECT * FROM VIEW_COMPANY_SET WHERE BillNo IN(SELECT DISTINCT BillNo FROM Tab_Settelment_RcptLog WHERE (" + chckquery + ") AND FinCode= '" + Glbvariables.FinCode + "' AND BranchId='" + Glbvariables.BrId + "')  AND BillAmt > 0 AND FinCode='" + FinCodes + "'  AND PDATE " + fdt;
                            sql += " UNION ALL ";
                            sql = sql + " SELECT * FROM VIEW_COMPANY_SET WHERE BillNo IN(SELECT DISTINCT BillNo FROM Tab_Settelment_RcptLog WHERE BillNo like '00%' AND FinCode= '" + Glbvariables.FinCode + "' AND BranchId='" + Glbvariables.BrId + "')  AND BillAmt > 0 AND FinCode='" + FinCodes + "'  AND PDATE " + fdt;
                            osbill = Prj.GetData(sql);
                            // The date-only summaries pass MM/dd/yyyy bounds without a time part,
                            // unlike the time-aware branch above.
                            sql = " SELECT * FROM CLPT_SUMRYS(convert(nvarchar,'" + FD.ToString("MM/dd/yyyy") + "',103) ,convert(nvarchar,'" + TD.ToString("MM/dd/yyyy") + "',103),'" + Glbvariables.FinCode + "','" + Convert.ToInt32("1") + "')";
                            colsum = Prj.GetData(sql);
                            sql = " SELECT * FROM CLPT_SUMRYS_NONCASH(convert(nvarchar,'" + FD.ToString("MM/dd/yyyy") + "',103) ,convert(nvarchar,'" + TD.ToString("MM/dd/yyyy") + "',103),'" + Glbvariables.FinCode + "','" + Convert.ToInt32("1") + "')";
                            colsumnoncash = Prj.GetData(sql);
                            
                        }
                        break;
                    case 2:
                        // When the "PTRMODE" setting is "H", advances are read from
                        // `VIEW_ADV_RCPT_NEW` by whole dates and the `Noon12` setting is ignored.
                        // A missing setting throws into the catch.
                        if (System.Configuration.ConfigurationManager.AppSettings["PTRMODE"].ToString().Trim() == "H")
                        {
                            sql = " SELECT * FROM VIEW_ADV_RCPT_NEW WHERE " + chckquery + " AND  FinCode='" + FinCodes + "'  AND PDATE " + fdt; dt = Prj.GetData(sql);
						}
                        else
                        {
                            if (Noon12 == 1)
                            {
                                fd1 = fd1 + " " + ftime;
                                td1 = td1 + " " + totime;
                                FD = Convert.ToDateTime(fd1);
                                TD = Convert.ToDateTime(td1);
                                fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                                // In the time-aware path, advances come from `NS_2` and are
                                // matched on `PDATE+Logtime` against the hour window.
                                sql = " SELECT * FROM NS_2 WHERE  " + chckquery + "  AND FinCode='" + FinCodes + "'  AND PDATE+Logtime " + fdt;
                            }
                            else
                            {
                                sql = " SELECT * FROM VIEW_ADV_RCPT WHERE  " + chckquery + " AND  FinCode='" + FinCodes + "'  AND PDATE " + fdt;
                            }
                            dt = Prj.GetData(sql);
                        }
                        break;
                    case 3:
                        if (Noon12 == 1)
                        {
                            fd1 = fd1 + " " + ftime;
                            td1 = td1 + " " + totime;
                            FD = Convert.ToDateTime(fd1);
                            TD = Convert.ToDateTime(td1);
                            fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                            // In the time-aware path, checkouts are matched on the `Dept` column
                            // rather than `PDATE`. The ordering is the same in both paths.
                            sql = " SELECT * FROM VIEW_Checkout_Day WHERE " + chckquery + " AND FinCode='" + FinCodes + "'  AND Dept " + fdt + " ORDER BY PDATE,CONVERT(NUMERIC,BILLNO)";
                        }
                        else
                        {
                            sql = " SELECT * FROM VIEW_Checkout_Day WHERE " + chckquery + " AND FinCode='" + FinCodes + "'  AND PDATE " + fdt + " ORDER BY PDATE,CONVERT(NUMERIC,BILLNO)";
                        }
                        dt = Prj.GetData(sql); break;
                    case 4:
                        if (Noon12 == 1)
                        {
                            fd1 = fd1 + " " + ftime;
                            td1 = td1 + " " + totime;
                            FD = Convert.ToDateTime(fd1);
                            TD = Convert.ToDateTime(td1);
                            fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                            
                            // In the time-aware path, arrivals are matched on check-in date plus
                            // check-in time, so a guest arriving before the start hour falls on
                            // the previous window.
                            sql = " SELECT * FROM VIEW_TODAY_ARRIVAL WHERE  " + chckquery + " AND FinCode='" + FinCodes + "'  AND CheckInDt+CheckInTime " + fdt + " ORDER BY CONVERT(NUMERIC,CheckInNo),PDate ";
                        }
                        else
                        {
                            
                            sql = " SELECT * FROM VIEW_TODAY_ARRIVAL WHERE   " + chckquery + " AND FinCode='" + FinCodes + "'  AND PDATE " + fdt + " ORDER BY CONVERT(NUMERIC,CheckInNo),PDate ";
                        }
                        dt = Prj.GetData(sql); break;
                    case 5:
                        // Lists only bills that still have a pending balance above 0.
                        sql = " SELECT * FROM VIEW_OS_BILLS WHERE FinCode='" + FinCodes + "' AND PendingBal > 0 AND PDATE " + fdt + "   ORDER BY PDATE,CONVERT(NUMERIC,BILLNO) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 6:
                        // Has no date filter. It uses `Glbvariables.FinCode` where most other
                        // cases use `FinCodes`.
                        sql = " SELECT * FROM VIEW_GUEST_INHOUSE WHERE " + chckquery + " AND  FinCode='" + Glbvariables.FinCode + "' ORDER BY RoomNo ";
                        dt = Prj.GetData(sql);
                        break;
                    case 7:
                        sql = " SELECT * FROM VIEW_HOUSE_GUEST where PDATE " + fdt + "   ORDER BY PDATE  ";
                        dt = Prj.GetData(sql);
                        break;
                    case 8:
                        sql = "SELECT * FROM VIEW_POST_SLAVE WHERE  " + chckquery + " AND PDate " + fdt + "  AND FinCode='" + FinCodes + "' AND RevenueCode IN (SELECT RevenueCode FROM Tab_Revenue_Master WHERE IsValid='1')";
                        dt = Prj.GetData(sql);
                        break;
                    case 9:
                        // Reads the whole view with no filter, so the date and hour inputs have no
                        // effect on this report.
                        sql = " SELECT * FROM view_occpany_list ";
                        dt = Prj.GetData(sql); break;
                    case 10:
                        sql = " SELECT * FROM VIEW_REFUND_RCPTS WHERE   FinCode='" + FinCodes + "' AND PDATE " + fdt + "   ORDER BY PDATE,CONVERT(NUMERIC,BILLNO) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 11:
                        sql = "";
                        if (Noon12 == 1)
                        {
                            fd1 = fd1 + " " + ftime;
                            td1 = td1 + " " + totime;
                            FD = Convert.ToDateTime(fd1);
                            TD = Convert.ToDateTime(td1);
                            fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                            // Both paths run the same SQL text. They differ only in `fdt`, which
                            // here carries the hour window instead of whole dates.
                            sql = " SELECT * FROM VIEW_POLICE_VERIFICATION WHERE " + chckquery + " AND  PDATE " + fdt;
                        }
                        else
                        {
                            sql = " SELECT * FROM VIEW_POLICE_VERIFICATION WHERE " + chckquery + " AND  PDATE " + fdt;
                        }
                        dt = Prj.GetData(sql);
                        break;
                    case 12:
                        sql = " SELECT * FROM VIEW_SHIFT_REPORT WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND  PDATE " + fdt;
                        dt = Prj.GetData(sql);
                        break;
                    case 13:
                        // Case 13 keeps bill types RT and BNQ. Case 14 below also adds CT, and
                        // neither filters on pending balance the way case 5 does.
                        sql = " SELECT * FROM VIEW_OS_BILLS WHERE FinCode='" + FinCodes + "' AND BillType IN('RT','BNQ') AND PDATE " + fdt + "   ORDER BY PDATE,CONVERT(NUMERIC,BILLNO) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 14:
                        sql = " SELECT * FROM VIEW_OS_BILLS WHERE FinCode='" + FinCodes + "' AND BillType IN('CT','RT','BNQ') AND PDATE " + fdt + "   ORDER BY PDATE,CONVERT(NUMERIC,BILLNO) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 15:
                        sql = " SELECT * FROM DBS WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND PDATE " + fdt + "  ORDER BY PDate,CONVERT(NUMERIC,ChecKInNo) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 16:
                        sql = " SELECT * FROM VIEW_BED WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND PDATE " + fdt + "   ORDER BY PDATE,CONVERT(NUMERIC,VocherNo) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 17:
                        sql = " SELECT * FROM VIEW_DISCOUNTS WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND PDATE " + fdt + "  ORDER BY PDate,CONVERT(NUMERIC,BillNo)";
                        dt = Prj.GetData(sql);
                        break;
                    case 18:
                        sql = " SELECT * FROM VIEW_ABOARD WHERE " + chckquery + " AND  PDATE " + fdt + " ";
                        dt = Prj.GetData(sql);
                        break;
                    case 19:
                        sql = " SELECT * FROM VIEW_PAX WHERE " + chckquery + " AND PDATE " + fdt + "  ORDER BY PDate,CONVERT(NUMERIC,VocherNo) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 20:
                        sql = " SELECT * FROM VIEW_DIFFTARIFF WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND  PDATE " + fdt + "  ORDER BY PDate,CONVERT(NUMERIC,CheckInNo) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 21:
                        sql = " SELECT * FROM VIEW_PLANS WHERE " + chckquery + "  AND FinCode='" + FinCodes + "' AND  PDATE " + fdt + " ";
                        dt = Prj.GetData(sql);
                        break;
                    case 22:
                        sql = " SELECT * FROM VIEW_POS WHERE " + chckquery + " AND PDATE " + fdt + " ORDER BY PDate,CONVERT(NUMERIC,VocherNo) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 23:
                        sql = " SELECT * FROM ROOM_SHIFT WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND PDATE " + fdt + " ORDER BY PDate ";
                        dt = Prj.GetData(sql);
                        break;
                    case 24:
                        sql = " SELECT * FROM VIEW_REASONS WHERE  " + chckquery + " AND PDATE " + fdt + "  ORDER BY PDate ";
                        dt = Prj.GetData(sql);
                        break;
                    case 25:
                        // Cases 25 and 42 hand the work to `PROCESSFORM2DATA`, the first with an
                        // empty argument and the second with the current `ttg` value.
                        PROCESSFORM2DATA("");
                        break;
                    case 26:
                        sql = " SELECT * FROM VIEW_PRE_OCC WHERE  " + chckquery + " AND CheckInDt " + fdt;
                        dt = Prj.GetData(sql);
                        break;
                    case 27:
                        // Keeps only checkouts whose arrival falls on the same calendar day as the
                        // checkout date.
                        sql = " SELECT * FROM VIEW_Checkout_Day WHERE  " + chckquery + " AND FinCode='" + FinCodes + "'  AND PDATE " + fdt + " AND CONVERT(DATE,Arrival)=CONVERT(DATE,PDATE) ORDER BY PDATE,CONVERT(NUMERIC,BILLNO) ";
                        dt = Prj.GetData(sql);
                        break;
                    case 28:
                        sql = " SELECT * FROM VIEW_PEETY_CASH WHERE (Credit > 0 or Debit > 0) AND FinCode='" + FinCodes + "'  AND PDATE " + fdt;
                        dt = Prj.GetData(sql);
                        break;
                    case 29:
                        // Casts `PDATE` to a date so that any time part does not push a row
                        // outside the MM/dd/yyyy bounds. Case 47 does the same on `ARVDT`.
                        sql = " SELECT * FROM VIEW_EXPECTED_ARRIVALS WHERE   FinCode='" + FinCodes + "'  AND CONVERT(DATE,PDATE,103) " + fdt;
                        dt = Prj.GetData(sql);
                        break;
                    case 30:
                        sql = " SELECT * FROM VIEW_PNR_CANCLE WHERE FinCode='" + FinCodes + "'  AND PDATE " + fdt;
                        dt = Prj.GetData(sql);
                        break;
                    case 32:
                        sql = " SELECT * FROM VIEW_INCOME WHERE FinCode='" + FinCodes + "' AND  PDATE " + fdt;
                        dt = Prj.GetData(sql);
                        break;
                    case 33:
                        sql = " SELECT * FROM VIEW_EXPENSE WHERE FinCode='" + FinCodes + "' AND  PDATE " + fdt + " ORDER BY PDATE";
                        dt = Prj.GetData(sql);
                        break;
                    case 34:
                        if (Noon12 == 1)
                        {
                            fd1 = fd1 + " " + ftime;
                            td1 = td1 + " " + totime;
                            FD = Convert.ToDateTime(fd1);
                            TD = Convert.ToDateTime(td1);
                            fdt = " Between convert(nvarchar,'" + FD.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + TD.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";
                            // In the time-aware path the cash book is matched on `PDATE+Logtime`.
                            // Both paths order by `slno` and then by date.
                            sql = " SELECT * FROM VIEW_CASH_BOOK WHERE " + chckquery + " AND FinCode='" + FinCodes + "'  AND PDATE+Logtime " + fdt + " order by slno,pdate ";
                        }
                        else
                        {
                            sql = " SELECT * FROM VIEW_CASH_BOOK WHERE " + chckquery + " AND FinCode='" + FinCodes + "' AND PDATE " + fdt + " order by slno,pdate ";
                        }
                        dt = Prj.GetData(sql);
                        break;
                    case 35:
                        // When the "FOMBILL" configuration value is "S", the daily book is limited
                        // to rows with `TXAPP` '1'.
                        if (Prj.GETCONFIGVALUE("FOMBILL") == "S")
                        {
                            sql = " SELECT * FROM VIEW_DAILY_BOOK  WHERE  TXAPP = '1' AND FinCode='" + FinCodes + "' AND PDATE " + fdt;
                        }
                        else
                        {
                            sql = " SELECT * FROM VIEW_DAILY_BOOK  WHERE FinCode='" + FinCodes + "' AND PDATE " + fdt;
                        }
                        dt = Prj.GetData(sql);
                        break;
                    case 36:
                        sql = " SELECT * FROM VIEW_BANQ_BILL WHERE  FinCode='" + FinCodes + "' AND   PDATE " + fdt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        dt = Prj.GetData(sql);
                        break;
                    case 37:
                        sql = " SELECT * FROM VIEW_INV_BILLS WHERE  FinCode='" + FinCodes + "' AND   PDATE " + fdt + " ORDER BY CONVERT(NUMERIC,BILLNO)";
                        dt = Prj.GetData(sql);
                        break;
                    case 42:
                        PROCESSFORM2DATA(ttg);
                        break;
                    case 45:
                        sql = " SELECT * FROM VIEW_OYO_GUEST where PDATE " + fdt + "   ORDER BY PDATE"; dt = Prj.GetData(sql);
                        break;
                    case 46:
                        sql = " SELECT * FROM VIEW_HAND_OVER where PDATE " + fdt + "   ORDER BY PDATE";
                        dt = Prj.GetData(sql);
                        break;
                    case 47:
                        sql = " SELECT * FROM VIEW_EXPECTED_ARRIVALS WHERE  FinCode='" + FinCodes + "'  AND CONVERT(DATE,ARVDT,103) " + fdt; dt = Prj.GetData(sql);
                        break;
                    case 48:
                        sql = " SELECT * FROM VIEW_TAX_BANQ  where PDATE " + fdt + "   ORDER BY PDATE,CONVERT(NUMERIC,BillNo) ";
                        dt = Prj.GetData(sql); break;
                    case 49:
                        sql = " SELECT * FROM view_adv_sum  where  PDATE " + fdt + "   ORDER BY PDATE";
                        dt = Prj.GetData(sql); break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and nothing is rethrown, so a caller cannot
                // tell from this method alone whether the result fields were refreshed.
                WriteLog(ex.Message);
            }
        }
    }
}
