/*
 * Runs the service's scheduled report jobs: ProcessFOM scans the schedule table once per call, and
 * for each row whose time matches the current hour and minute on an enabled weekday, CheckLog
 * looks for a Tab_Report_Log row for that report and processing date. If there is none, CheckLog
 * dispatches to OCC, FLASHDATA or LOADREPORT plus ExtractRpt. The report builders point Crystal
 * Reports tables at the server, database and credentials parsed from Prj.MyDbConnections, attach a
 * DataTable, and GenerateExtract exports a PDF to the temp folder, mails it and logs the outcome.
 * Methods pass data through shared fields such as sql, dt, rptnames, sendmail and cmbreports.Text,
 * so the order of calls matters. For example, cmbreports.Text must be set before a report is
 * built, because GenerateExtract writes it into the log, and rptnames must be set before
 * GenerateExtract runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Timers;
using RPT_SYNC_FOM.Classes;
using System.IO;
using System.Data.SqlClient;
using CrystalDecisions.Shared;

namespace RPT_SYNC_FOM
{
    public partial class RPT_SYNC_FOM : ServiceBase
    {
        /// <summary>
        /// Returns without logging anything when the table is null or empty or sendmail is 0.
        /// Otherwise it exports, mails and inserts a log row. Both SENT and SENT-FAIL rows count
        /// for CheckLog, whose lookup ignores the status column, so a failed send is not picked up
        /// again by the scheduler for the same processing date.
        /// </summary>
        public void GenerateExtract(CrystalDecisions.CrystalReports.Engine.ReportDocument rptdoc, DataTable dts)
        {
            try
            {
                if (dts == null)
                    return;
                else if (dts.Rows.Count == 0)
                    return;
                else if (sendmail == 0)
                    return;
                else
                {
                    int cnt = 0;
                    string path = "";
                    // The row count is taken only to report it in the success log line.
                    cnt = dts.Rows.Count;
                    // The timestamp in the file name has second precision in day_month_year_HHmmss
                    // form, so runs of the same report in different seconds write different files.
                    path = Path.GetTempPath() + rptnames + "_" + DateTime.Now.ToString("dd_MM_yyyy_HHmmss") + ".pdf";
                    // PDF
                    rptdoc.ExportToDisk(ExportFormatType.PortableDocFormat, path);
                    // al and Itm are shared lists, cleared so recipients and attachments from an
                    // earlier send do not carry over. Each send has exactly one recipient
                    // (Glbvariables.ClientMail) and one attachment.
                    al.Clear();
                    al.Add(Glbvariables.ClientMail);
                    Itm.Clear();
                    Itm.Add(path);
                    bool snd = Prj.EmailPush(al, Itm, rptnames, "Auto Generated Notification: Please find the attached Report");
                    if (snd == true)
                    {
                        // Single quotes in the report name are doubled so the text stays one SQL
                        // string literal. The date is written as MM/dd/yyyy, the same format
                        // CheckLog uses for its Pdate filter.
                        sql = "Insert into Tab_Report_Log values('" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "','" + cmbreports.Text.Replace("'", "''") + "','SENT','" + DateTime.Now.ToString("HH:mm:ss") + "')";
                        Prj.StatementExecute(sql);
                        WriteLog(rptnames + " Report Has Been Send. Total Records:  " + cnt.ToString());
                    }
                    else
                    {
                        sql = "Insert into Tab_Report_Log values('" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "','" + cmbreports.Text.Replace("'", "''") + "','SENT-FAIL','" + DateTime.Now.ToString("HH:mm:ss") + "')";
                        Prj.StatementExecute(sql);
                        WriteLog(rptnames + " GenerateExtract Push Mail Error ");
                        // Both the failed-send path and the catch below call InstAll after
                        // logging.
                        InstAll();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(rptnames + ex.Message + " Generate Extract Push Mail Error ");
                InstAll();
            }
        }
        /// <summary>
        /// Builds a DYN_F2AY_NEW report from the dt field, which callers fill beforehand, and uses
        /// rpttitle as its header. rptdocobj is assigned only as the last step, so if anything
        /// throws, the caller's reference is left as it was and only the error is logged.
        /// </summary>
        private void F2RPTS(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptdocobj)
        {
            try
            {
                CrystalDecisions.Shared.TableLogOnInfo tlCurrent = new CrystalDecisions.Shared.TableLogOnInfo();
                CrystalDecisions.Shared.ConnectionInfo ci = new CrystalDecisions.Shared.ConnectionInfo();
                CrystalDecisions.CrystalReports.Engine.Tables Tabs;
                CrystalDecisions.CrystalReports.Engine.Table Tab = null;
                string mssvr, mssDB, mssuid, msspwd;
                SqlConnection cn = new SqlConnection();
                cn = Prj.MyDbConnections();
                mssvr = cn.DataSource.ToString().Trim();
                mssDB = cn.Database.ToString().Trim();
                // The builder parses the connection string to read UserID and Password, which
                // SqlConnection does not expose; when they are not present in the string, the
                // builder returns empty strings.
                SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(cn.ConnectionString);
                mssuid = sqlBuilder.UserID.ToString().Trim();
                msspwd = sqlBuilder.Password.ToString().Trim();
                CrystalDecisions.Shared.ConnectionInfo crConnectionInfo;
                // crConnectionInfo and ci are the same object, so these assignments fill the ci
                // that is applied to every table below.
                crConnectionInfo = ci;
                crConnectionInfo.ServerName = mssvr;
                crConnectionInfo.DatabaseName = mssDB;
                crConnectionInfo.UserID = mssuid;
                crConnectionInfo.Password = msspwd;


                Tab = null;
                Prj.ReportInvBillFormat("00000");
                int i = 0;
                 FOMRpt.DYN_F2AY_NEW rptobj = new FOMRpt.DYN_F2AY_NEW();
                 Tabs = rptobj.Database.Tables;
                foreach (CrystalDecisions.CrystalReports.Engine.Table tables in Tabs)
                {
                    Tab = tables;
                    // Each table's own LogOnInfo is read, given the new connection and applied
                    // back; the change does not affect the table until ApplyLogOnInfo is called.
                    tlCurrent = Tab.LogOnInfo;
                    tlCurrent.ConnectionInfo = ci;
                    Tab.ApplyLogOnInfo(tlCurrent);
                }
                // Subreports keep their own Database.Tables, so their tables are rebound the same
                // way, or they would still use the connection stored in the report file.
                if (rptobj.Subreports.Count > 0)
                {
                    Tabs = null;
                    for (i = 0; i <= rptobj.Subreports.Count - 1; i++)
                    {
                        Tabs = rptobj.Subreports[i].Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table tables in Tabs)
                        {
                            Tab = tables;
                            tlCurrent = Tab.LogOnInfo;
                            tlCurrent.ConnectionInfo = ci;
                            Tab.ApplyLogOnInfo(tlCurrent);
                        }
                    }
                }
                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptobj.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                rptobj.SetDataSource(dt);
                // The parameter is by reference, so the caller extracts this report.
                rptdocobj = rptobj;
            }
            catch (Exception ex)
            {
                WriteLog("F2RPTS Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Matching is to the minute only, so calling this several times within one minute would
        /// pick the same rows each time. A repeat send is stopped only once a Tab_Report_Log row
        /// exists, and GenerateExtract writes none when there is no data or sendmail is 0.
        /// </summary>
        private void ProcessFOM()
        {
            try
            {
                // Every pass resets the processing date and both date boxes to today; SETTELMENT
                // later reads its range from these boxes.
                Glbvariables.PrcDate = DateTime.Now.Date;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                foreach (DataRow dr in rptlist.Rows)
                {
                    // Column layout as used here: 1 is the report id, 2 to 8 are Monday to Sunday
                    // flags, and 9 is the send time. For example, a row with column 9 "09:30:00"
                    // and column 4 set to 1 fires on a Wednesday when the clock reads 09:30.
                    logtm = dr.ItemArray[9].ToString();
                    ts = Prj.TimeConversion(logtm);
                    systime = Prj.TimeConversion(DateTime.Now.ToString("HH:mm:ss"));
                    if (ts.Hours == systime.Hours && ts.Minutes == systime.Minutes)
                    {
                        // DayOfWeek.ToString gives the enum name, which does not depend on
                        // culture. Only one of the seven day tests can be true, so CheckLog runs
                        // at most once per row per pass, and each flag is converted only on its
                        // matching day because of the && short-circuit.
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Monday" && Convert.ToInt32(dr.ItemArray[2].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Tuesday" && Convert.ToInt32(dr.ItemArray[3].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Wednesday" && Convert.ToInt32(dr.ItemArray[4].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Thursday" && Convert.ToInt32(dr.ItemArray[5].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Friday" && Convert.ToInt32(dr.ItemArray[6].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Saturday" && Convert.ToInt32(dr.ItemArray[7].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                        if (DateTime.Now.Date.DayOfWeek.ToString() == "Sunday" && Convert.ToInt32(dr.ItemArray[8].ToString()) == 1)
                        {
                            CheckLog(dr.ItemArray[1].ToString(), logtm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, such as a non-numeric day flag, skips the rest of the rows for this
                // pass. The date fields are reset, the message is logged and flg is set to 1.
                Glbvariables.PrcDate = DateTime.Now.Date;
                txtfrmdt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                txttodt.Text = Glbvariables.PrcDate.ToString("dd/MM/yyyy");
                WriteLog(ex.Message + " @ Timer Error  ");
                flg = 1;
            }

        }

        /// <summary>
        /// Runs a report only when Tab_Report_Log has no row for this id on the processing date.
        /// The id is copied into cmbreports.Text because GenerateExtract logs that text and
        /// SETTELMENT tests it.
        /// </summary>
        private void CheckLog(string rptid,string timpestamp)
        {
            try
            {
                // A null id becomes an empty string, and quotes are doubled before the id is
                // placed in the literal.
                sql = "Select * From Tab_Report_Log Where RptId='" + (rptid ?? "").Replace("'", "''") + "' AND Pdate='" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "'";
                ppdt = Prj.GetData(sql);
                if (ppdt.Rows.Count == 0)
                {
                    cmbreports.Text = "";
                    cmbreports.Text = rptid;
                    // "OCC Report" and "Flash Data" have dedicated builders; any other name goes
                    // through LOADREPORT, then ExtractRpt with the current rptindex and sendmail
                    // fields.
                    if (cmbreports.Text== "OCC Report")
                    {
                       
                        OCC();
                    }
                    else if (cmbreports.Text == "Flash Data")
                    {
                        FLASHDATA();
                    }
                    else
                    {
                        LOADREPORT();
                        ExtractRpt(rptindex, sendmail);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("CheckLog Function Error while Processing Reprot : " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds the GINN occupancy report from VIEW_GUEST_IN_HOUSE for FinCodes and mails it
        /// through GenerateExtract. The log row is written under the name CheckLog put in
        /// cmbreports.Text.
        /// </summary>
        private void OCC()
        {
            try
            {
                CrystalDecisions.CrystalReports.Engine.ReportDocument objRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                rpttitle = " CURRENT OCCUPANCY REPORT ";
                sql = "Select * From VIEW_GUEST_IN_HOUSE Where FinCode='" + FinCodes + "'  ORDER BY CONVERT(NUMERIC,NEXT2)  ";
                DataTable ds = new DataTable();
                ds = Prj.GetData(sql);
                // The text-ordered query runs only when the numeric-ordered one returns zero rows.
                if (ds.Rows.Count == 0)
                {
                    sql = "Select * From VIEW_GUEST_IN_HOUSE Where FinCode='" + FinCodes + "'  ORDER BY CONVERT(nvarchar,NEXT2)  ";
                    ds = Prj.GetData(sql);
                }
                CrystalDecisions.Shared.TableLogOnInfo tlCurrent = new TableLogOnInfo();
                CrystalDecisions.Shared.ConnectionInfo ci = new ConnectionInfo();
                string mssvr, mssDB, mssuid, msspwd;
                SqlConnection cn = new SqlConnection();
                cn = Prj.MyDbConnections();
                mssvr = cn.DataSource.ToString().Trim();
                mssDB = cn.Database.ToString().Trim();
                SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(cn.ConnectionString);
                mssuid = sqlBuilder.UserID.ToString().Trim();
                msspwd = sqlBuilder.Password.ToString().Trim();
                CrystalDecisions.Shared.ConnectionInfo crConnectionInfo;
                crConnectionInfo = ci;
                crConnectionInfo.ServerName = mssvr;
                crConnectionInfo.DatabaseName = mssDB;
                crConnectionInfo.UserID = mssuid;
                crConnectionInfo.Password = msspwd;
                CrystalDecisions.CrystalReports.Engine.Table Tab = null;
                CrystalDecisions.CrystalReports.Engine.Tables Tabs;
                FOMRpt.GINN rptobj = new FOMRpt.GINN();
                Tabs = rptobj.Database.Tables;
                // Only the main report's tables are rebound here; the subreport loop used in
                // F2RPTS does not appear in this method.
                foreach (CrystalDecisions.CrystalReports.Engine.Table tables in Tabs)
                {
                    Tab = tables;
                    tlCurrent = Tab.LogOnInfo;
                    tlCurrent.ConnectionInfo = ci;
                    Tab.ApplyLogOnInfo(tlCurrent);
                }
                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptobj.Section1.ReportObjects["txtrptheader"]).Text = "Daily Occupany Report";
                rptobj.SetDataSource(ds);
                objRpt = rptobj;
                pretitle = "Occupancy Data";
                // Spaces become underscores, giving "Occupancy_Data", which GenerateExtract uses
                // both in the temp file name and as the mail subject argument.
                rptnames = pretitle.Replace(" ", "_");
                GenerateExtract(objRpt, ds);
            }
            catch (Exception ex)
            {
                WriteLog("OCC Report Error : " + ex.Message);
            }
        }
       

        /// <summary>
        /// Does nothing unless cmbreports.Text is "Settelment Summary". It reads the range from the
        /// date boxes, fills the shared fields dt, adt, osbill, colsum and colsumnoncash, and in
        /// the Noon12 branch also runs corrective updates first. Only the other branch calls
        /// ExtractRpt.
        /// </summary>
        private void SETTELMENT()
        {
            try
            {
                if (cmbreports.Text == "Settelment Summary")
                {
                    DateTime FromDate = Prj.DateConversion(txtfrmdt.Text);
                    DateTime ToDate = Prj.DateConversion(txttodt.Text);
                    rptindex = 500;
                    // This BETWEEN clause is spliced after the compared column in each query
                    // below; the Noon12 branch replaces it with a version that includes the time
                    // of day.
                    string SQLCondition = " Between convert(nvarchar,'" + FromDate.ToString("MM/dd/yyyy") + "',103)  AND convert(nvarchar,'" + ToDate.ToString("MM/dd/yyyy") + "',103) ";
                    if (Noon12 == 1)
                    {
                        // fd1 and td1 get ftime and totime appended, and the combined text is
                        // parsed with Convert.ToDateTime under the current culture. A string that
                        // does not parse throws into the catch.
                        fd1 = fd1 + " " + ftime;
                        td1 = td1 + " " + totime;
                        FromDate = Convert.ToDateTime(fd1);
                        ToDate = Convert.ToDateTime(td1);
                        SQLCondition = " Between convert(nvarchar,'" + FromDate.ToString("MM/dd/yyyy HH:mm:ss") + "',103)  AND convert(nvarchar,'" + ToDate.ToString("MM/dd/yyyy HH:mm:ss") + "',103) ";


                        // The three updates run before the selects below, so any of those sources
                        // that read Tab_Settelment_RcptLog see the zeroed Payment and Discounts
                        // values.
                        sql = "UPDATE Tab_Settelment_RcptLog SET Payment=0 WHERE BillAmt =0 AND Payment >0";
                        Prj.StatementExecute(sql);

                        // Zeroes positive Payment for this FinCode's rows whose CheckInNo has no
                        // row in Tab_RoomAdvancePosting_Details.
                        sql = "update Tab_Settelment_RcptLog set Payment = 0  WHERE FinCode='" + Glbvariables.FinCode + "' " +
                        "AND CheckInNo NOT IN(SELECT CheckInNo FROM Tab_RoomAdvancePosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' " +
                        ") AND Payment > 0 ";
                        Prj.StatementExecute(sql);

                        sql = "UPDATE Tab_Settelment_RcptLog SET Discounts=0 WHERE BillAmt =0 AND Discounts >0";
                        Prj.StatementExecute(sql);

                        // Here the filter compares PDATE+LogTime, so entries are cut at the exact
                        // start and end times rather than at whole days.
                        sql = " SELECT * FROM NS_1 WHERE   FinCode='" + FinCodes + "' " +
                        "AND PDATE+LogTime " + SQLCondition +
                        " ORDER BY CONVERT(NUMERIC,BillNo),TAG,PDate ";
                        dt = Prj.GetData(sql);

                        sql = " SELECT * FROM NS_2 WHERE FinCode='" + FinCodes + "'  " +
                        "AND PDATE+LogTime " + SQLCondition;
                        adt = Prj.GetData(sql);

                        sql = " SELECT * FROM NS_3 WHERE BillAmt > 0 AND FinCode='" + FinCodes + "'  " +
                        "AND PDATE+LogTime " + SQLCondition;
                        osbill = Prj.GetData(sql);

                        // cmbcat is converted with Convert.ToInt32, so it must be convertible to
                        // an integer, or the outer catch logs the error.
                        sql = " SELECT * FROM NCLPT_SUMRYS(convert(nvarchar,'" + FromDate.ToString("MM/dd/yyyy HH:mm:ss") + "',103) " +
                                ",convert(nvarchar,'" + ToDate.ToString("MM/dd/yyyy HH:mm:ss") + "',103),'" + Glbvariables.FinCode + "','" + System.Convert.ToInt32(cmbcat) + "')";
                        colsum = Prj.GetData(sql);

                        sql = " SELECT * FROM NCLPT_SUMRYS_NONCASH(convert(nvarchar,'" + FromDate.ToString("MM/dd/yyyy HH:mm:ss") + "',103) " +
                               ",convert(nvarchar,'" + ToDate.ToString("MM/dd/yyyy HH:mm:ss") + "',103),'" + Glbvariables.FinCode + "','" + System.Convert.ToInt32(cmbcat) + "')";
                        colsumnoncash = Prj.GetData(sql);


                    }
                    else
                    {



                        // The two views are combined with UNION ALL, which needs them to return
                        // matching columns. The ORDER BY added afterwards sorts the combined
                        // result, casting BillNo to a number.
                        sql = " SELECT * FROM VIEW_PAYMENT_SUMMARY WHERE FinCode='" + FinCodes + "' AND PDATE " + SQLCondition + "  ";


                        sql = sql + "  UNION ALL  ";
                        sql = sql + " SELECT * FROM VIEW_NC_BILL WHERE FinCode='" + FinCodes + "' AND PDATE " + SQLCondition + "  ";
                        sql = sql + " ORDER BY CONVERT(NUMERIC,BillNo),TAG,PDate ";
                        dt = Prj.GetData(sql);

                        sql = " SELECT * FROM VIEW_ADV_RCPT WHERE FinCode='" + FinCodes + "'  AND PDATE " + SQLCondition;
                        adt = Prj.GetData(sql);

                        sql = " SELECT * FROM VIEW_COMPANY_SET WHERE BillAmt > 0 AND FinCode='" + FinCodes + "'  AND PDATE " + SQLCondition;
                        osbill = Prj.GetData(sql);

                        // Convert.ToInt32("1") always yields 1, so this branch always passes
                        // category '1' to both summary functions.
                        sql = " SELECT * FROM NCLPT_SUMRYS(convert(nvarchar,'" + FromDate.ToString("MM/dd/yyyy") + "',103) " +
                                               ",convert(nvarchar,'" + ToDate.ToString("MM/dd/yyyy") + "',103),'" + Glbvariables.FinCode + "','" + System.Convert.ToInt32("1") + "')";
                        colsum = Prj.GetData(sql);

                        sql = " SELECT * FROM CLPT_SUMRYS_NONCASH(convert(nvarchar,'" + FromDate.ToString("MM/dd/yyyy") + "',103) " +
                               ",convert(nvarchar,'" + ToDate.ToString("MM/dd/yyyy") + "',103),'" + Glbvariables.FinCode + "','" + System.Convert.ToInt32("1") + "')";
                        colsumnoncash = Prj.GetData(sql);

                        // Unlike the other callers, this passes fixed arguments, with 0 in the
                        // position where other calls pass sendmail.
                        ExtractRpt(2, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("SETTELMENT Error : " + ex.Message);
            }
        }

       

        /// <summary>
        /// Rebuilds Tab_House_Keep from scratch. It writes one row per distinct room status,
        /// holding the code, a block of room numbers and a description, then adds room-shift rows
        /// for the processing date. Finally it loads the flash and in-house data into rdt and std
        /// and calls ExtractRpt. rdt is reused: it first holds the status list, then it is
        /// overwritten with VIEW_FLASH11 results after the loop.
        /// </summary>
        private void FLASHDATA()
        {
            try
            {
                string status = "V";
                DataTable dtb = new DataTable();
                if (string.IsNullOrEmpty(status)) status = "V";
                sql = "Delete From Tab_House_Keep";
                Prj.StatementExecute(sql);
                int RmsCount = 0;
                int fildCount = 0;
                string rmnos1 = "";
                string desstat = "";
                sql = "SELECT DISTINCT Status FROM Tab_Room_Log ";
                rdt = Prj.GetData(sql);

                foreach (DataRow drd in rdt.Rows)
                {
                    StringBuilder sb = new StringBuilder();
                    RmsCount = 0;
                    fildCount = 0;
                    status = drd.ItemArray[0].ToString();
                    // A status code not listed here leaves desstat empty, because it is reset to
                    // "" at the end of every pass.
                    switch (status)
                    {
                        case "V":
                            desstat = "VACANT";
                            break;
                        case "O":
                            desstat = "OCCUPIED";
                            break;
                        case "D":
                            desstat = "DIRTY";
                            break;
                        case "B":
                            desstat = "BLOCK";
                            break;
                        case "M":
                            desstat = "MANAGEMENT";
                            break;
                        case "U":
                            desstat = "UNSETTEL";
                            break;

                    }
                    // Only rooms with Priority 'M' are listed under each status.
                    sql = "SELECT DISTINCT RoomNo FROM Tab_Room_Log WHERE Priority='M' AND Status IN('" + status.Replace("'", "''") + "')";
                    dtb = Prj.GetData(sql);
                    // Layout trace: room 1 starts on a new line, and rooms 2 to 13 follow with
                    // four spaces between them. When fildCount reaches 14, it resets and two
                    // newlines start a new line with room 14. Rooms 15 to 27 then follow on that
                    // line. So the first line holds 13 rooms, each later line holds 14, and lines
                    // are separated by a blank line.
                    foreach (DataRow drb in dtb.Rows)
                    {
                        fildCount = fildCount + 1;
                        if (RmsCount == 0)
                        {
                            sb.Append(Environment.NewLine);
                            sb.Append(drb.ItemArray[0].ToString());
                        }
                        else
                        {
                            if (fildCount < 14)
                            {
                                sb.Append("    " + drb.ItemArray[0].ToString());
                            }
                        }
                        if (fildCount == 14)
                        {
                            fildCount = 0;
                            sb.Append(Environment.NewLine);
                            sb.Append(Environment.NewLine);
                            sb.Append(drb.ItemArray[0].ToString());
                        }
                        // rmnos1 is refreshed after every room, so after the loop it holds the
                        // full block for this status.
                        rmnos1 = sb.ToString();
                        RmsCount = RmsCount + 1;
                    }
                    // A status with no matching rooms inserts whatever rmnos1 last held: "" on the
                    // first pass and two spaces on any later pass.
                    sql = "INSERT INTO Tab_House_Keep VALUES('" + drd.ItemArray[0].ToString().Replace("'", "''") + "','" + rmnos1.Replace("'", "''") + "','" + desstat + "')";
                    Prj.StatementExecute(sql);
                    rmnos1 = "  ";
                    desstat = "";
                }
                // SHIFTED ROOMS
                sql = "INSERT INTO Tab_House_Keep SELECT 'S',CRoomNo + '->' + SRoomNo,'ROOM-SHIFT ' FROM Tab_RoomShiftPosting_Details WHERE PDate=CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)";
                Prj.StatementExecute(sql);
                //Room Status
                sql = "Select * From VIEW_FLASH11(CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)) WHERE PDATE=CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)";
                rdt = Prj.GetData(sql);
                //In House
                sql = "Select * From [INOUTT](CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)) WHERE PDATE=CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)";
                std = Prj.GetData(sql);
                pretitle = "Flash Data";
                // dt and rdt now refer to the same table, and std holds the in-house rows; both
                // are left in fields before ExtractRpt is called.
                dt = rdt;
                ExtractRpt(0, sendmail);
            }
            catch (Exception ex)
            {
                WriteLog("FLASHDATA Error : " + ex.Message);
            }
        }
    }
}
