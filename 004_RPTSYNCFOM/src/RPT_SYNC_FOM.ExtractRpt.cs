/*
 * Turns one requested report index into a filled Crystal Reports document and passes it, together
 * with dt, to GenerateExtract. It first copies the server, database and credentials from the
 * connection that Prj returns. It then logs and stops when dt has no rows, except for indexes 31,
 * 500 and 43, and builds two header titles from pretitle, the date boxes and the time fields. A
 * switch creates the report class, points every table and subreport table at the live connection,
 * writes the header and binds tables such as dt, adt, colsum or osbill, which the caller must fill
 * first. Any exception is caught and only logged.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using RPT_SYNC_FOM.FOMRpt;
using RPT_SYNC_FOM.Classes;

namespace RPT_SYNC_FOM
{
    public partial class RPT_SYNC_FOM : ServiceBase
    {
        /// <summary>
        /// Builds the report chosen by indx and hands it to GenerateExtract. Each case binds one
        /// report class to the hotel database and to data tables that were filled beforehand (dt,
        /// adt, colsum and others). Cases 31 and 43 query their own data instead. If dt is empty
        /// for any other report, the run is logged as NO-DATA-IN-REPORT and ends.
        /// </summary>
        public void ExtractRpt(int indx, int ispdf)
        {
            // Every step below runs inside this block. A failed query, a missing subreport
            // position or a header object that cannot be found all end in the catch at the bottom.
            // The caller gets no signal; the only trace is the line passed to WriteLog, and
            // GenerateExtract is not called for that run.
            try
            {
               // This one counter is reused by every subreport loop below. Each loop resets it to
               // 0, so no value carries from one report to the next.
               int i = 0;
                // rptindex is the field used by the empty-data check, the 27 remap below and the
                // switch.
                rptindex = indx;
                // Each logon loop below overwrites this variable with the table's own LogOnInfo
                // before changing it. Only the ConnectionInfo part is replaced, so the other logon
                // settings saved in the layout stay as they were.
                TableLogOnInfo tableLogOnInfo = new TableLogOnInfo();
                // One instance is shared by every table of every report built in this call. Its
                // four values are set once below and never changed afterwards, so all tables get
                // the same server, database and account.
                ConnectionInfo connectionInfo = new ConnectionInfo();
                // crTables holds the table collection of whichever report or subreport is being
                // pointed at the connection. It is reassigned for the main report and again for
                // each subreport, so it always refers to the collection currently being processed.
                Tables crTables;
                // crTable is assigned inside every loop before it is read, so the value left from
                // one loop never leaks into the next report.
                Table crTable;

                // These four strings are read from the connection once and used in two places: the
                // shared ConnectionInfo, and the extra SetDatabaseLogon call that only the PVR
                // case makes.
                string serverName, databaseName, userid, pass;
                // The Crystal logon details come from the same connection that Prj uses, so
                // reports always point at the database the service is running against.
                SqlConnection Sqlconn = new SqlConnection();
                // Only DataSource, Database and ConnectionString of this object are read below.
                // This method does not open it, and its own queries go through Prj.GetData and
                // Prj.StatementExecute, not through this object.
                Sqlconn = Prj.MyDbConnections();
                // DataSource and Database are trimmed because the values go into Crystal
                // ConnectionInfo as plain strings.
                serverName = Sqlconn.DataSource.ToString().Trim();
                // For a connection string holding Data Source=SRV1 and Initial Catalog=HOTEL,
                // serverName becomes "SRV1" and databaseName becomes "HOTEL". Crystal uses these
                // in place of the server and database saved in each layout.
                databaseName = Sqlconn.Database.ToString().Trim();
                // The user ID and password are not exposed on SqlConnection itself, so they are
                // parsed back out of its connection string. With integrated security both come
                // back empty, and the reports get empty credentials.
                SqlConnectionStringBuilder CS = new SqlConnectionStringBuilder(Sqlconn.ConnectionString);
                // For a key the connection string does not contain, SqlConnectionStringBuilder
                // returns an empty string rather than null. The ToString and Trim calls here
                // therefore still get a string when no user ID is given.
                userid = CS.UserID.ToString().Trim();
                // When the connection string holds no Password key, pass becomes an empty string
                // and Crystal receives that empty password.
                pass = CS.Password.ToString().Trim();               
                // This single ConnectionInfo object is applied to every table of the main report
                // and of each subreport below.
                connectionInfo.ServerName = serverName;
                // Tables whose saved logon named another database are moved to databaseName when
                // the loops below apply this object.
                connectionInfo.DatabaseName = databaseName;
                // User and password are set even when they are empty. A layout saved with its own
                // account therefore loses that account and uses whatever the connection string
                // supplied.
                connectionInfo.UserID = userid;
                connectionInfo.Password = pass;

                // crTable is only a holder for the table currently being re-pointed in each loop.
                // It is nulled here so it starts with no table.
                crTable = null;

                // Reports 31, 500 and 43 skip the empty-data check and go on even when dt has no
                // rows. Report 31 builds Tab_House_Keep itself, and report 43 reads its own views.
                // Every other index stops here when dt is null or has no rows.
                if (rptindex != 31 && rptindex != 500 && rptindex != 43)
                {
                    // The test reads only whether dt exists and how many rows it has. A table with
                    // rows whose columns are all null still passes and goes on to build a report.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        // The no-data log row holds the processing date as MM/dd/yyyy, the report
                        // name from the combo with single quotes doubled, a fixed marker and the
                        // current time as HH:mm:ss. For example: '03/15/2024','Cash
                        // Book','NO-DATA-IN-REPORT','23:05:10'.
                        sql = "Insert into Tab_Report_Log values('" + Glbvariables.PrcDate.Date.ToString("MM/dd/yyyy") + "','" + cmbreports.Text.Replace("'", "''") + "','NO-DATA-IN-REPORT','" + DateTime.Now.ToString("HH:mm:ss") + "')";
                        // The insert gives no column list, so its four values must match the
                        // column order of Tab_Report_Log. The date comes from
                        // Glbvariables.PrcDate, not from the date boxes, so the row is filed under
                        // the processing day even when the report covers a range.
                        Prj.StatementExecute(sql);
                        // This returns before any report object is created, so GenerateExtract is
                        // never reached for an empty report.
                        return;
                    }
                }

                // After this line rpttitle always equals pretitle. Whatever value it held from an
                // earlier run is discarded.
                if (rpttitle != pretitle)
                    rpttitle = pretitle;

                // rptnames gets the title with spaces replaced by underscores. For example, "Cash
                // Book" becomes "Cash_Book". A null title is set to "" so the concatenations below
                // have a string to start from.
                if (!string.IsNullOrEmpty(rpttitle))
                    rptnames = rpttitle.Replace(" ", "_");
                else
                    rpttitle = "";

                // timedtitle is the title that includes times. Reports 1, 2, 3, 4 and 55 to 58 use it when
                // Noon12 is 1.
                string timedtitle = rpttitle;

                // Example: with title "Cash Book", dates 01/03/2024 and 02/03/2024 and times 12:00
                // and 11:59, timedtitle becomes "Cash Book :  BETWEEN   01/03/2024  12:00  AND 02/03/2024
                // 11:59 ".
                timedtitle = rpttitle + " :  BETWEEN   " + txtfrmdt.Text + "  " + ftime + "  AND " + txttodt.Text + "  " + totime + " ";
               
                // rpttitle keeps the date range without times. From here on it is never empty,
                // because the " :  BETWEEN" text is always appended.
                rpttitle=rpttitle + " :  BETWEEN   " + txtfrmdt.Text + "  AND  "+ txttodt.Text+"      ";

                // Single Day Occupancy (27) is laid out as Checkout Of Day (3).
                if (rptindex == 27)
                {
                    // The empty-data check has already run with 27. From here on, the switch takes
                    // the case 3 path, including its Noon12 title rule. Because rptindex is a
                    // field, the value 3 stays visible after this call returns.
                    rptindex = 3;
                }

                // This empty document is what GenerateExtract receives when no branch replaces it.
                // That happens for cases 38, 39 and 44 and for any unmatched index, unless the
                // Flash Data block below has already set it.
                ReportDocument crystalReportDocument = new ReportDocument();

                // Flash Data is selected by the combo text, not by indx; FLASHDATA passes an index
                // that no case of the switch matches.
                if (cmbreports.Text == "Flash Data")
                {
                    // The text comparison is exact and case-sensitive, so the combo must read
                    // exactly "Flash Data". This block runs before the switch and does not bypass
                    // it. If the index also matched a case, that case's report would replace the
                    // flash document.
                    FOMRpt.flashrpt cs_rpt2 = new FOMRpt.flashrpt();
                    // The logon steps keep the same order as every case below: first the main
                    // report's tables, then each subreport's tables, and only after both the data
                    // binding.
                    crTables = cs_rpt2.Database.Tables;
                    // Crystal keeps the logon recorded at design time for each table. Each table
                    // must be given the live ConnectionInfo, or the report tries to reach the
                    // design-time server.
                    foreach (Table t in crTables)
                    {
                        crTable = t;
                        // The table's current LogOnInfo is read, only its ConnectionInfo is
                        // swapped, and the changed settings reach the table through ApplyLogOnInfo
                        // on the following line.
                        tableLogOnInfo = crTable.LogOnInfo;
                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                    }

                    // Subreport tables have their own logon and are not covered by the main
                    // report's tables. They are re-pointed one subreport at a time.
                    if (cs_rpt2.Subreports.Count > 0)
                    {
                        crTables = null;
                        // The loop runs from 0 to Count - 1 inclusive, so each subreport is
                        // visited once. With three subreports, i takes the values 0, 1 and 2.
                        for (i = 0; i <= cs_rpt2.Subreports.Count - 1; i++)
                        {
                            // Each subreport has its own Database.Tables collection, separate from
                            // the main report's. That is why the same apply steps are repeated for
                            // every subreport.
                            crTables = cs_rpt2.Subreports[i].Database.Tables;

                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }
                        }
                    }
                    // The main data source is set only after every table has been re-pointed, so
                    // the report does not open its design-time connection.
                    cs_rpt2.SetDataSource(rdt);

                    // The subreport is picked by position, so this depends on the order of
                    // subreports in the flashrpt layout. If the layout has fewer than four
                    // subreports, this throws.
                    cs_rpt2.Subreports[3].SetDataSource(std);
                    // crystalReportDocument now refers to the flash report, bound to rdt, with std
                    // at subreport position 3. If no switch case assigns another document, this is
                    // the object GenerateExtract receives.
                    crystalReportDocument = cs_rpt2;
                }

                // Each case follows the same steps: create the report class, apply the logon to
                // its tables and its subreport tables, set the header text, bind the data, and
                // keep the object as crystalReportDocument.
                switch (rptindex)
                {
                    // Case 1 has two layouts with the same binding steps. Noon12 only selects the
                    // class and whether the header shows times. For example, Noon12 = 1 builds
                    // BalanceSheet12N with timedtitle, and any other value builds BalanceSheet
                    // with the date-only title.
                    case 1:

                        // When Noon12 is 1, the balance sheet uses a separate 12N layout and the
                        // title that includes times.
                        if (Noon12 == 1)
                        {
                            // From this point rpttitle holds the timed text, so the header written
                            // further down shows times. Example: "Cash Book :  BETWEEN
                            // 01/03/2024  12:00  AND 02/03/2024  11:59 ".
                            rpttitle = timedtitle;
                            // The report object is created on every call, so no data or header
                            // text from an earlier run of this layout carries over.
                            FOMRpt.BalanceSheet12N cs_rpt = new FOMRpt.BalanceSheet12N();
                            crTables = cs_rpt.Database.Tables;
                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }

                            // A layout with no subreports skips the inner loop entirely. Only the
                            // main report's tables are then pointed at the live connection.
                            if (cs_rpt.Subreports.Count > 0)
                            {
                                crTables = null;
                                for (i = 0; i <= cs_rpt.Subreports.Count - 1; i++)
                                {
                                    crTables = cs_rpt.Subreports[i].Database.Tables;

                                    foreach (Table t in crTables)
                                    {
                                        crTable = t;
                                        tableLogOnInfo = crTable.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                            }
                            ((TextObject)cs_rpt.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                            // Only dt is checked for rows before this point. The caller must also
                            // have filled adt, colsum, colsumnoncash, roomstat and osbill, because
                            // the subreport bindings that follow read them as they are.
                            cs_rpt.SetDataSource(dt);
                            // Subreport data is bound by position in the layout: 0 advances, 1
                            // cash collection summary, 2 non-cash summary, 4 room status, 5
                            // outstanding bills. Position 3 gets no data source here.
                            cs_rpt.Subreports[0].SetDataSource(adt);
                            cs_rpt.Subreports[1].SetDataSource(colsum);
                            cs_rpt.Subreports[2].SetDataSource(colsumnoncash);
                            cs_rpt.Subreports[4].SetDataSource(roomstat);
                            cs_rpt.Subreports[5].SetDataSource(osbill);
                            // A generated report class derives from ReportDocument, so it can be
                            // stored in the shared variable. From here the switch hands one object
                            // on, whatever class was built.
                            crystalReportDocument = cs_rpt;
                        }
                        else
                        {
                            // This layout keeps the date-only rpttitle built before the switch,
                            // because the timed title is only used in the Noon12 branch above.
                            FOMRpt.BalanceSheet cs_rpt = new FOMRpt.BalanceSheet();
                            crTables = cs_rpt.Database.Tables;
                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }
                            if (cs_rpt.Subreports.Count > 0)
                            {
                                crTables = null;
                                for (i = 0; i <= cs_rpt.Subreports.Count - 1; i++)
                                {
                                    crTables = cs_rpt.Subreports[i].Database.Tables;
                                    foreach (Table t in crTables)
                                    {
                                        crTable = t;
                                        tableLogOnInfo = crTable.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                            }
                            ((TextObject)cs_rpt.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                            // The main section is bound to dt exactly as in the 12N branch, so
                            // both branches show the same rows under different layouts and titles.
                            cs_rpt.SetDataSource(dt);
                            // This uses the same subreport positions as the 12N layout, so both
                            // BalanceSheet layouts must keep their subreports in this order.
                            cs_rpt.Subreports[0].SetDataSource(adt);
                            cs_rpt.Subreports[1].SetDataSource(colsum);
                            cs_rpt.Subreports[2].SetDataSource(colsumnoncash);
                            cs_rpt.Subreports[4].SetDataSource(roomstat);
                            cs_rpt.Subreports[5].SetDataSource(osbill);
                            crystalReportDocument = cs_rpt;
                        }
                        break;
                    // Case 2 has three layouts, checked in this order: PTRMODE equal to H, then
                    // Noon12 equal to 1, then the default AdvanceCollection. None of the three
                    // binds any subreport data, only dt.
                    case 2:
                        // With PTRMODE set to H, adv_new is used whatever Noon12 holds, and the
                        // title stays without times.
                        if (Prj.GETCONFIGVALUE("PTRMODE") == "H")
                        {
                            // GETCONFIGVALUE is compared exactly with "H". Any other value,
                            // including a lower-case h or an empty string, falls through to the
                            // Noon12 test.
                            FOMRpt.adv_new cs_rpt = new FOMRpt.adv_new();
                            crTables = cs_rpt.Database.Tables;
                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }

                            if (cs_rpt.Subreports.Count > 0)
                            {
                                crTables = null;
                                for (i = 0; i <= cs_rpt.Subreports.Count - 1; i++)
                                {
                                    crTables = cs_rpt.Subreports[i].Database.Tables;

                                    foreach (Table t in crTables)
                                    {
                                        crTable = t;
                                        tableLogOnInfo = crTable.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                            }
                            ((TextObject)cs_rpt.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                            // adv_new binds only dt. Any subreports it has keep the logon set
                            // above and read their rows through that connection, since no table is
                            // handed to them here.
                            cs_rpt.SetDataSource(dt);
                            crystalReportDocument = cs_rpt;
                        }
                        else if (Noon12 == 1)
                        {
                            // Only this 12N variant switches to the title that includes times. The
                            // other two advance layouts keep the date-only title.
                            rpttitle = timedtitle;
                            // This is the only one of the three advance layouts that gets
                            // timedtitle, and it is reached only when PTRMODE is not H.
                            FOMRpt.AdvanceCollection12N cs_rpt = new FOMRpt.AdvanceCollection12N();
                            crTables = cs_rpt.Database.Tables;
                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }

                            if (cs_rpt.Subreports.Count > 0)
                            {
                                crTables = null;
                                for (i = 0; i <= cs_rpt.Subreports.Count - 1; i++)
                                {
                                    crTables = cs_rpt.Subreports[i].Database.Tables;

                                    foreach (Table t in crTables)
                                    {
                                        crTable = t;
                                        tableLogOnInfo = crTable.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                            }
                            ((TextObject)cs_rpt.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                            // The 12N advance layout takes the same dt as the other two, so only
                            // the layout and the header text differ between the branches.
                            cs_rpt.SetDataSource(dt);
                            crystalReportDocument = cs_rpt;
                        }
                        else
                        {

                            // This default branch runs when PTRMODE is not H and Noon12 is
                            // anything other than 1, including 0 or any negative value.
                            FOMRpt.AdvanceCollection cs_rpt = new FOMRpt.AdvanceCollection();
                            crTables = cs_rpt.Database.Tables;
                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }

                            if (cs_rpt.Subreports.Count > 0)
                            {
                                crTables = null;
                                for (i = 0; i <= cs_rpt.Subreports.Count - 1; i++)
                                {
                                    crTables = cs_rpt.Subreports[i].Database.Tables;

                                    foreach (Table t in crTables)
                                    {
                                        crTable = t;
                                        tableLogOnInfo = crTable.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                            }
                            ((TextObject)cs_rpt.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                            // dt already passed the row check, so this report always has at least
                            // one row in its main section.
                            cs_rpt.SetDataSource(dt);
                            crystalReportDocument = cs_rpt;
                        }
                        break;
                    // Index 27 also arrives here after the remap, so both indexes build the same
                    // COD layout, and their headers differ only by the pretitle the caller set.
                    case 3:

                        // For this report only the title changes with Noon12. The same COD layout
                        // is used either way.
                        if (Noon12 == 1)
                            rpttitle = timedtitle;
                        // Each case declares its report under its own name, such as cs_rpt3 here.
                        // All case sections of one switch share a single scope in C#, so reusing a
                        // name already declared in another case would not compile.
                        FOMRpt.COD cs_rpt3 = new FOMRpt.COD();
                        crTables = cs_rpt3.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt3.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt3.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt3.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt3.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // COD binds only dt. Any subreport tables it contains are read through the
                        // logon applied above.
                        cs_rpt3.SetDataSource(dt);
                        crystalReportDocument = cs_rpt3;
                        break;
                    case 55:

                        // This follows the COD pattern: the title includes times only when Noon12
                        // is 1.
                        if (Noon12 == 1)
                            rpttitle = timedtitle;

                        // CANBB uses the same pattern as COD: Noon12 decides whether the header
                        // shows times, and only dt is bound.
                        FOMRpt.CANBB cs_rpt4 = new FOMRpt.CANBB();
                        crTables = cs_rpt4.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt4.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt4.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt4.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt4.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Like the other dt-only cases, this binding comes after every table has
                        // been pointed at the live connection.
                        cs_rpt4.SetDataSource(dt);
                        crystalReportDocument = cs_rpt4;
                        break;
                    case 56:
                        // As in case 3, the timed title is chosen before the report is built.
                        // Noon12 = 1 puts the from and to times into the header, and any other
                        // value keeps dates only.
                        if (Noon12 == 1)
                            rpttitle = timedtitle;
                        // EBFB takes only dt for its main section. Any subreport tables it has are
                        // read through the shared logon.
                        FOMRpt.EBFB cs_rpt5 = new FOMRpt.EBFB();
                        crTables = cs_rpt5.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt5.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt5.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt5.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt5.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The data binding follows the header assignment. The two touch different
                        // parts of the report object, so neither step changes the other.
                        cs_rpt5.SetDataSource(dt);
                        crystalReportDocument = cs_rpt5;
                        break;
                    case 57:
                        // With Noon12 = 1 this header gets the timed text; otherwise it keeps the
                        // title with dates only.
                        if (Noon12 == 1)
                            rpttitle = timedtitle;

                        // rev_msi_collect is a separate class from rev_msi in case 51. It binds
                        // only dt and no summary tables.
                        FOMRpt.rev_msi_collect cs_rpt6 = new FOMRpt.rev_msi_collect();
                        crTables = cs_rpt6.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt6.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt6.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt6.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt6.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Only dt is handed over here, even though colsum and colsumnoncash may
                        // still hold rows from the caller.
                        cs_rpt6.SetDataSource(dt);
                        crystalReportDocument = cs_rpt6;
                        break;
                    case 58:
                        // Case 58 is the last one that checks Noon12. BSHEET receives the timed
                        // title only when Noon12 is exactly 1.
                        if (Noon12 == 1)
                            rpttitle = timedtitle;
                        // BSHEET is a different class from BalanceSheet and BalanceSheetnc. It
                        // binds only dt and sets no subreport data.
                        FOMRpt.BSHEET cs_rpt7 = new FOMRpt.BSHEET();
                        crTables = cs_rpt7.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt7.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt7.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt7.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt7.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        cs_rpt7.SetDataSource(dt);
                        crystalReportDocument = cs_rpt7;
                        break;
                    case 59:
                        // BNQ_SET, like the other cases from 59 onward, always uses the date-only
                        // title, whatever Noon12 holds.
                        FOMRpt.BNQ_SET cs_rpt8 = new FOMRpt.BNQ_SET();
                        // The logon loop applies the shared connection to BNQ_SET's own tables
                        // before dt is bound.
                        crTables = cs_rpt8.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt8.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt8.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt8.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt8.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is the only table handed to BNQ_SET. Any subreports keep reading
                        // through the connection applied above.
                        cs_rpt8.SetDataSource(dt);
                        crystalReportDocument = cs_rpt8;
                        break;
                    case 60:
                        // billsmry takes the date-only header. For example, with pretitle "Bills"
                        // and dates 01/03/2024 to 31/03/2024, the header reads "Bills :  BETWEEN
                        // 01/03/2024  AND  31/03/2024      ".
                        FOMRpt.billsmry cs_rpt9 = new FOMRpt.billsmry();
                        crTables = cs_rpt9.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt9.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt9.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt9.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt9.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is bound unchanged, so the rows are those the caller placed in dt
                        // before this method ran.
                        cs_rpt9.SetDataSource(dt);
                        crystalReportDocument = cs_rpt9;
                        break;
                    // The indx values do not follow report order. Case 40 is placed between 60 and
                    // 4, and the order of the cases has no effect.
                    case 40: //OBSHIFT
                        // obshift binds only dt and uses the date-only title. Case 41 builds the
                        // separate monthlyobshift layout.
                        FOMRpt.obshift cs_rpt40 = new FOMRpt.obshift();
                        crTables = cs_rpt40.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt40.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt40.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt40.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt40.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt passed the row check, so the main section of obshift has at least one
                        // row.
                        cs_rpt40.SetDataSource(dt);
                        crystalReportDocument = cs_rpt40;
                        break;
                    case 4:
                        // TOA follows the Noon12 title rule of cases 3 and 55 to 58, even though
                        // its case label comes after the cases without that rule.
                        if (Noon12 == 1)
                            rpttitle = timedtitle;
                        // TOA binds only dt. When Noon12 is 1, the header shows the from and to
                        // times next to the dates.
                        FOMRpt.TOA cs_rpt10 = new FOMRpt.TOA();
                        crTables = cs_rpt10.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt10.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt10.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt10.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt10.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        cs_rpt10.SetDataSource(dt);
                        crystalReportDocument = cs_rpt10;
                        break;
                    case 5:
                        // The OSB layout is also used for cases 13 and 14. What makes them differ
                        // is the title and the dt that was prepared before the call.
                        FOMRpt.OSB cs_rpt11 = new FOMRpt.OSB();
                        // The same OSB class is created afresh in cases 5, 13 and 14. Each
                        // instance is pointed at the connection and bound separately.
                        crTables = cs_rpt11.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt11.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt11.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt11.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt11.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Which rows OSB shows depends only on the dt the caller prepared for this
                        // index. The layout has no other input here.
                        cs_rpt11.SetDataSource(dt);
                        crystalReportDocument = cs_rpt11;
                        break;
                    case 6:
                        // GIH gets the date-only header and dt alone. Any subreport tables are
                        // read through the applied logon.
                        FOMRpt.GIH cs_rpt12 = new FOMRpt.GIH();
                        crTables = cs_rpt12.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt12.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt12.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt12.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt12.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Binding dt here replaces whatever data source the layout was saved with
                        // for its main tables.
                        cs_rpt12.SetDataSource(dt);
                        crystalReportDocument = cs_rpt12;
                        break;
                    case 7:

                        // HGR binds only dt. It uses the same logon loops as the other cases, so
                        // its subreports read through the live connection.
                        FOMRpt.HGR cs_rpt13 = new FOMRpt.HGR();
                        crTables = cs_rpt13.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt13.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt13.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt13.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt13.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // HGR gets no subreport tables from this method. Only the main section
                        // takes dt.
                        cs_rpt13.SetDataSource(dt);
                        crystalReportDocument = cs_rpt13;
                        break;
                    case 8:
                        // post_chg uses the date-only rpttitle and dt. No Noon12 rule applies to
                        // it.
                        FOMRpt.post_chg cs_rpt14 = new FOMRpt.post_chg();
                        crTables = cs_rpt14.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt14.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt14.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt14.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt14.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The bound rows come only from dt. Nothing in this case changes dt before
                        // it is bound.
                        cs_rpt14.SetDataSource(dt);
                        crystalReportDocument = cs_rpt14;
                        break;
                    case 9:
                        // Occupancylist binds only dt. It is a separate class from OCCMAIN, which
                        // case 43 fills from its own views.
                        FOMRpt.Occupancylist cs_rpt15 = new FOMRpt.Occupancylist();
                        crTables = cs_rpt15.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt15.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt15.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt15.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt15.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt reached this point with at least one row, because index 9 is not one
                        // of the indexes that skip the check.
                        cs_rpt15.SetDataSource(dt);
                        crystalReportDocument = cs_rpt15;
                        break;
                    case 10:
                        // CPO takes the date-only title and binds dt once. Any subreports read
                        // through the shared connection.
                        FOMRpt.CPO cs_rpt16 = new FOMRpt.CPO();
                        crTables = cs_rpt16.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt16.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt16.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt16.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt16.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // This is the only data binding for CPO. Its subreports get no table in
                        // this method.
                        cs_rpt16.SetDataSource(dt);
                        crystalReportDocument = cs_rpt16;
                        break;
                    case 11:
                        // PVR is the one case that adds SetDatabaseLogon after the data binding,
                        // on top of the per-table logon loops.
                        FOMRpt.PVR cs_rpt17 = new FOMRpt.PVR();
                        crTables = cs_rpt17.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt17.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt17.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt17.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt17.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is bound before the report-wide logon call, so the report already has
                        // its data when the credentials are set again.
                        cs_rpt17.SetDataSource(dt);
                        // PVR also gets report-wide credentials on top of the per-table logon.
                        // Both calls use the same values taken from Prj's connection string.
                        cs_rpt17.SetDatabaseLogon(userid, pass, serverName, databaseName);
                        // The stored document is the same object that received both the per-table
                        // logon and the report-wide logon.
                        crystalReportDocument = cs_rpt17;
                        break;
                    case 12:
                        // shift_book binds only dt and uses the date-only title whatever Noon12
                        // holds.
                        FOMRpt.shift_book cs_rpt18 = new FOMRpt.shift_book();
                        crTables = cs_rpt18.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt18.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt18.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt18.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt18.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The main section gets dt. Any subreports rely on the logon applied in
                        // the loops above.
                        cs_rpt18.SetDataSource(dt);
                        crystalReportDocument = cs_rpt18;
                        break;
                    case 13:
                        // This is a second OSB instance, built exactly like case 5. Only the
                        // caller's dt and pretitle tell the two apart.
                        FOMRpt.OSB cs_rpt19 = new FOMRpt.OSB();
                        crTables = cs_rpt19.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt19.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt19.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt19.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt19.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt here is whatever the caller filled for index 13, so the OSB output
                        // reflects that table and not the one built for case 5.
                        cs_rpt19.SetDataSource(dt);
                        crystalReportDocument = cs_rpt19;
                        break;
                    case 14:
                        // A third OSB instance, built with the same steps as cases 5 and 13.
                        FOMRpt.OSB cs_rpt20 = new FOMRpt.OSB();
                        crTables = cs_rpt20.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt20.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt20.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt20.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt20.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The binding is identical to cases 5 and 13, so any change to OSB's data
                        // shape affects all three indexes together.
                        cs_rpt20.SetDataSource(dt);
                        crystalReportDocument = cs_rpt20;
                        break;
                    case 15:
                        // DSales takes dt and the date-only header. Any subreport tables are read
                        // through the shared logon.
                        FOMRpt.DSales cs_rpt21 = new FOMRpt.DSales();
                        crTables = cs_rpt21.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt21.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt21.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt21.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt21.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is the only table bound. The report shows no data beyond what the
                        // caller put into it.
                        cs_rpt21.SetDataSource(dt);
                        crystalReportDocument = cs_rpt21;
                        break;
                    case 16:
                        // BED binds only dt. Its header uses the title without times.
                        FOMRpt.BED cs_rpt22 = new FOMRpt.BED();
                        crTables = cs_rpt22.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt22.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt22.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt22.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt22.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The binding happens only after every table has been pointed at the live
                        // database, as in the other cases.
                        cs_rpt22.SetDataSource(dt);
                        crystalReportDocument = cs_rpt22;
                        break;
                    case 17:
                        // BDR is built with the same steps as the other dt-only cases: create,
                        // apply logon, set header, bind dt.
                        FOMRpt.BDR cs_rpt23 = new FOMRpt.BDR();
                        crTables = cs_rpt23.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt23.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt23.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt23.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt23.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt had at least one row when it reached this point, so BDR's main
                        // section is not empty.
                        cs_rpt23.SetDataSource(dt);
                        crystalReportDocument = cs_rpt23;
                        break;
                    case 18:
                        // FGR binds only dt and shows the date-only title.
                        FOMRpt.FGR cs_rpt24 = new FOMRpt.FGR();
                        crTables = cs_rpt24.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt24.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt24.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt24.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt24.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Its subreports, if any, are given no tables here, so they read through
                        // the connection applied above.
                        cs_rpt24.SetDataSource(dt);
                        crystalReportDocument = cs_rpt24;
                        break;
                    case 19:
                        // PAX uses the date-only header and dt. It has no Noon12 variant.
                        FOMRpt.PAX cs_rpt25 = new FOMRpt.PAX();
                        crTables = cs_rpt25.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt25.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt25.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt25.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt25.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is bound without filtering, so every row the caller put in it appears
                        // in PAX.
                        cs_rpt25.SetDataSource(dt);
                        crystalReportDocument = cs_rpt25;
                        break;
                    case 20:
                        // TDR takes dt and the date-only title. Any subreport tables use the live
                        // connection.
                        FOMRpt.TDR cs_rpt26 = new FOMRpt.TDR();
                        crTables = cs_rpt26.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt26.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt26.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt26.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt26.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // This binding is the only data handed to TDR by this method.
                        cs_rpt26.SetDataSource(dt);
                        crystalReportDocument = cs_rpt26;
                        break;
                    case 21:
                        // PlanSales binds only dt. The header shows the dates from txtfrmdt and
                        // txttodt as typed in those boxes.
                        FOMRpt.PlanSales cs_rpt27 = new FOMRpt.PlanSales();
                        crTables = cs_rpt27.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt27.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt27.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt27.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt27.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt was checked for rows before the switch, so PlanSales always has
                        // main-section data here.
                        cs_rpt27.SetDataSource(dt);
                        crystalReportDocument = cs_rpt27;
                        break;
                    case 22:
                        // FPOS uses the same logon and binding steps as the other single-table
                        // cases.
                        FOMRpt.FPOS cs_rpt28 = new FOMRpt.FPOS();
                        crTables = cs_rpt28.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt28.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt28.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt28.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt28.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Only dt is bound. Any subreports keep reading through the applied logon.
                        cs_rpt28.SetDataSource(dt);
                        crystalReportDocument = cs_rpt28;
                        break;
                    case 23:
                        // RSR binds dt and the date-only header. It has no Noon12 branch.
                        FOMRpt.RSR cs_rpt29 = new FOMRpt.RSR();
                        crTables = cs_rpt29.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt29.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt29.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt29.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt29.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The bound table is dt as the caller left it. Nothing in this case
                        // filters or changes it.
                        cs_rpt29.SetDataSource(dt);
                        crystalReportDocument = cs_rpt29;
                        break;
                    case 24:
                        // REASONS is built with the shared connection and receives only dt.
                        FOMRpt.REASONS cs_rpt30 = new FOMRpt.REASONS();
                        crTables = cs_rpt30.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt30.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt30.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt30.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt30.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt passed the empty check, so the report has at least one main row.
                        cs_rpt30.SetDataSource(dt);
                        crystalReportDocument = cs_rpt30;
                        break;
                    case 25:

                        // Case 25 builds nothing here. F2RPTS builds the document by reference,
                        // and that document is then extracted below.
                        F2RPTS(ref crystalReportDocument);

                        // After F2RPTS returns, crystalReportDocument holds whatever it assigned,
                        // and that object goes to GenerateExtract with dt. The logon loops and
                        // header steps of the other cases are not run here.
                        break;
                    case 26:
                        // GINN binds only dt and uses the date-only title.
                        FOMRpt.GINN cs_rpt31 = new FOMRpt.GINN();
                        crTables = cs_rpt31.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt31.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt31.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt31.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt31.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Its subreports, if any, read through the connection applied above, since
                        // no table is given to them.
                        cs_rpt31.SetDataSource(dt);
                        crystalReportDocument = cs_rpt31;
                        break;
                    case 28:
                        // PeetyCash follows the single-table pattern: the shared logon, the
                        // date-only header and dt.
                        FOMRpt.PeetyCash cs_rpt32 = new FOMRpt.PeetyCash();
                        crTables = cs_rpt32.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt32.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt32.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt32.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt32.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is the only data source for the main section of PeetyCash.
                        cs_rpt32.SetDataSource(dt);
                        crystalReportDocument = cs_rpt32;
                        break;
                    case 29:
                        // The PNR class is also used by case 47. Both cases run the same steps, so
                        // they differ only in the dt the caller supplied.
                        FOMRpt.PNR cs_rpt33 = new FOMRpt.PNR();
                        crTables = cs_rpt33.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt33.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt33.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt33.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt33.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The same dt binding appears in case 47. A change to what PNR expects
                        // from dt affects both indexes.
                        cs_rpt33.SetDataSource(dt);
                        crystalReportDocument = cs_rpt33;
                        break;
                    case 30:
                        // pnrcan is a separate class from PNR. It also binds only dt.
                        FOMRpt.pnrcan cs_rpt34 = new FOMRpt.pnrcan();
                        crTables = cs_rpt34.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt34.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt34.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt34.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt34.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt reached this point with at least one row, because index 30 does not
                        // skip the check.
                        cs_rpt34.SetDataSource(dt);
                        crystalReportDocument = cs_rpt34;
                        break;
                    case 31:
                        // The status filter and the status label below use pretitle, the title
                        // before the date range was added to rpttitle above.
                        if (string.IsNullOrEmpty(pretitle))
                            pretitle = "V";
                        // Tab_House_Keep is emptied first so it holds only this run's rows. The
                        // report reads the whole table back at the end, so leftover rows would
                        // show up in it.
                        sql = "Delete From Tab_House_Keep";
                        // From this point Tab_House_Keep holds only rows written by this case. If
                        // a later step throws, the catch logs it and the table keeps only the rows
                        // inserted so far.
                        Prj.StatementExecute(sql);
                        // p counts the rooms already placed for the current code. Its only job is
                        // to decide whether the room being added is the first one of the block.
                        int p = 0;
                        // newPage counts rooms on the current line and returns to 0 on the 14th.
                        // It is a line counter, not a count of printed pages.
                        int newPage = 0;
                        // roomlist carries the finished block from the inner loop to the insert.
                        // It is declared outside both loops, so it keeps its value from one room
                        // code to the next.
                        string roomlist = "";
                        // This finds each room code once. The inner query then builds one text
                        // block of room numbers per code.
                        sql = "SELECT DISTINCT RoomCode FROM Tab_Room_Log WHERE Status IN('"+pretitle+"')";

                        // dtt first holds the distinct room codes and is later reused for the rows
                        // of Tab_House_Keep. dtc holds the rooms of one code at a time. Both new
                        // instances are replaced by what Prj.GetData returns.
                        DataTable dtt = new DataTable();
                        DataTable dtc = new DataTable();
                        // pretitle is placed inside IN('...') as one quoted value, so each run
                        // matches a single status. With pretitle "D" the filter reads Status
                        // IN('D').
                        dtt = Prj.GetData(sql);
                        // One Tab_House_Keep row is written per distinct code. The query has no
                        // ORDER BY, so the rows come in whatever order the server returns them.
                        foreach (DataRow dr in dtt.Rows)
                        {
                            // A new StringBuilder for each code keeps one code's rooms out of the
                            // next code's block.
                            StringBuilder sb = new StringBuilder();
                            // The layout counters restart for each room code, so each code's list
                            // starts on a fresh line.
                            p = 0;
                            // Because newPage restarts here, every code's block starts with a full
                            // line of rooms, counted from its own first room.
                            newPage = 0;

                            // Only rooms marked with Priority M are listed. Quotes in the room
                            // code are doubled before it goes into the query.
                            sql = "SELECT DISTINCT RoomNo FROM Tab_Room_Log WHERE Priority='M' AND RoomCode='" + dr.ItemArray[0].ToString().Replace("'", "''") + "' AND Status IN('" + pretitle + "')";
                            // This query adds Priority 'M' on top of the outer filter. A code can
                            // therefore be in the outer list with no rooms here, and its row is
                            // still inserted.
                            dtc = Prj.GetData(sql);
                            foreach (DataRow ddr in dtc.Rows)
                            {
                                // The count rises before the tests below, so the first room of a
                                // code makes newPage 1, and the tests see a count that includes
                                // the current room.
                                newPage = newPage + 1;
                                // The first room starts after a newline. Later rooms are appended
                                // with four spaces in front while the count stays below 14.
                                if (p == 0)
                                {
                                    // Every block starts with a newline. A code with exactly one
                                    // room stores a newline followed by that room number.
                                    sb.Append(Environment.NewLine);
                                    sb.Append(ddr.ItemArray[0].ToString());
                                }
                                else
                                {
                                    // When newPage has reached 14, this test is false and the room
                                    // is not appended here. The block below writes it instead, so
                                    // it appears only once.
                                    if(newPage<14)
                                    {
                                        sb.Append("    " + ddr.ItemArray[0].ToString());
                                    }
                                   
                                }
                                // On the 14th room the count resets and that room starts a new
                                // paragraph after two newlines. For example, with rooms R1 to R30
                                // the first line holds R1 to R13, the next holds R14 to R27, and
                                // R28 starts the third. Only the first line is one room short.
                                if (newPage == 14)
                                {                                    
                                    newPage = 0;
                                    // Two newlines leave one empty line between groups. For
                                    // example, the 14th room gives "...R13" followed by two
                                    // newlines and then "R14".
                                    sb.Append(Environment.NewLine);
                                    sb.Append(Environment.NewLine);
                                    sb.Append(ddr.ItemArray[0].ToString());
                                }
                                // roomlist is updated after every room, so after the loop it holds
                                // the full block for this code.
                                roomlist = sb.ToString();
                                // p only grows, so every room after the first takes the else
                                // branch, including rooms that follow a line break.
                                p = p + 1;
                            }
                            
                            // The label depends only on pretitle, which is the same for every code
                            // in this run, so all inserted rows carry the same label.
                            string STS = "";
                            // Only the codes V, D and O map to a label. Any other value leaves the
                            // label empty.
                            if (pretitle == "V") STS = "VACANT";
                            // The three tests do not exclude each other. Each compares pretitle
                            // with its own code, so at most one of them matches.
                            if (pretitle == "D") STS = "CLEANING";
                            if (pretitle == "O") STS = "OCCUPIED";
                            // Each row holds the room code, the formatted room list and the status
                            // label, with quotes doubled. When a code has no M rooms, roomlist still
                            // holds the two spaces set after the previous insert, or is empty for
                            // the first code.
                            sql = "INSERT INTO Tab_House_Keep VALUES('" + dr.ItemArray[0].ToString().Replace("'", "''") + "','"+roomlist.Replace("'", "''")+"','"+STS+"')";
                            // Each code costs one room query and one insert, so the number of
                            // database calls grows with the number of distinct codes.
                            Prj.StatementExecute(sql);
                            // roomlist and STS are reset so the values from one code are not reused
                            // for the next.
                            roomlist = "  ";
                            // STS is set again from pretitle before the next insert, so clearing
                            // it here keeps no label alive between iterations.
                            STS = "";

                        }
                        // The rows are read back from the table instead of being reused from the
                        // strings built above, so RHK sees exactly what was stored.
                        sql = "Select * From Tab_House_Keep";
                        // RHK is bound to the rebuilt Tab_House_Keep rows in dtt, not to dt.
                        dtt = Prj.GetData(sql);
                        // Index 31 skipped the empty-data check, so RHK is built even when no
                        // codes were found. dtt then has no rows, and the report comes out empty.
                        FOMRpt.RHK cs_rpt35 = new FOMRpt.RHK();
                        crTables = cs_rpt35.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt35.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt35.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt35.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt35.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dtt now holds Tab_House_Keep's columns in the table's own order: the
                        // room code, the room block and the label, as written by the inserts
                        // above.
                        cs_rpt35.SetDataSource(dtt);
                        crystalReportDocument = cs_rpt35;
                        break;
                    case 32:
                        // Income binds only dt and shows the date-only header.
                        FOMRpt.Income cs_rpt36 = new FOMRpt.Income();
                        crTables = cs_rpt36.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt36.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt36.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt36.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt36.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt passed the row check before the switch, so Income has main-section
                        // rows.
                        cs_rpt36.SetDataSource(dt);
                        crystalReportDocument = cs_rpt36;
                        break;
                    case 33:
                        // Expense is built the same way as Income: shared logon, date-only header,
                        // dt only.
                        FOMRpt.Expense cs_rpt37 = new FOMRpt.Expense();
                        crTables = cs_rpt37.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt37.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt37.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt37.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt37.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Only dt is bound. Any subreports read through the connection applied
                        // above.
                        cs_rpt37.SetDataSource(dt);
                        crystalReportDocument = cs_rpt37;
                        break;
                    case 34:
                        // cashbook is the only dt-based case that also runs two queries of its
                        // own, and it binds their results to subreports.
                        FOMRpt.cashbook cs_rpt38 = new FOMRpt.cashbook();
                        crTables = cs_rpt38.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt38.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt38.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt38.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt38.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The INOUTT call and its filter both send the date as dd/MM/yyyy with
                        // CONVERT style 103, which reads day first. The '/' in the format string
                        // is the current culture's date separator, so the server must see slashes
                        // for style 103 to parse it.
                        sql = "Select * From [INOUTT](CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)) WHERE PDATE=CONVERT(DATE,'" + Glbvariables.PrcDate.ToString("dd/MM/yyyy") + "',103)";
                        // ostd is a field. It is overwritten every time this case runs and still
                        // holds the INOUTT rows after the call returns.
                        ostd = Prj.GetData(sql);
                        // BETWEEN includes both ends, so rows on FD and on TD are both returned.
                        // The dates are sent as MM/dd/yyyy literals.
                        sql = "SELECT * FROM CB_SUMRY WHERE PDATE BETWEEN '" + FD.Date.ToString("MM/dd/yyyy") + "' AND '" + TD.Date.ToString("MM/dd/yyyy") + "'";
                        // Unlike the INOUTT query, these dates are plain MM/dd/yyyy literals
                        // without CONVERT, so the server reads them by its own date format
                        // setting. For example, FD on 1 March and TD on 31 March 2024 give BETWEEN
                        // '03/01/2024' AND '03/31/2024'.
                        cobsm = Prj.GetData(sql);
                        // The cashbook layout takes the INOUTT rows at subreport position 2 and
                        // the summary rows at position 0. Position 1 keeps its own table binding.
                        cs_rpt38.Subreports[2].SetDataSource(ostd);
                        cs_rpt38.Subreports[0].SetDataSource(cobsm);
                        cs_rpt38.SetDataSource(dt);
                        crystalReportDocument = cs_rpt38;
                        break;
                    case 35:
                        // DCB binds only dt and uses the date-only title.
                        FOMRpt.DCB cs_rpt39 = new FOMRpt.DCB();
                        crTables = cs_rpt39.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt39.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt39.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt39.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt39.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is the only data passed to DCB. Any subreports rely on the applied
                        // logon.
                        cs_rpt39.SetDataSource(dt);
                        crystalReportDocument = cs_rpt39;
                        break;
                    case 36:
                        // banqdata takes dt and the date-only header. It has no Noon12 variant.
                        FOMRpt.banqdata cs_rptbanq = new FOMRpt.banqdata();
                        crTables = cs_rptbanq.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rptbanq.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rptbanq.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rptbanq.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rptbanq.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt reached this point with at least one row, because index 36 is not
                        // exempt from the check.
                        cs_rptbanq.SetDataSource(dt);
                        crystalReportDocument = cs_rptbanq;
                        break;
                    case 37:
                        // invsdata follows the single-table pattern with the shared connection.
                        FOMRpt.invsdata cs_rpt41 = new FOMRpt.invsdata();
                        crTables = cs_rpt41.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt41.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt41.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt41.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt41.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Only dt is bound here. The report shows what the caller loaded into it.
                        cs_rpt41.SetDataSource(dt);
                        crystalReportDocument = cs_rpt41;
                        break;
                    case 500:
               
                            // This is a different layout from BalanceSheet. Room status is at
                            // subreport position 3 and outstanding bills at position 4, one
                            // position earlier than in case 1.
                            FOMRpt.BalanceSheetnc cs_rpt42 = new FOMRpt.BalanceSheetnc();
                            // Index 500 skipped the empty-data check, so this layout may be built
                            // with a dt that has no rows.
                            crTables = cs_rpt42.Database.Tables;
                            foreach (Table t in crTables)
                            {
                                crTable = t;
                                tableLogOnInfo = crTable.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = connectionInfo;
                                crTable.ApplyLogOnInfo(tableLogOnInfo);
                            }

                            if (cs_rpt42.Subreports.Count > 0)
                            {
                                crTables = null;
                                for (i = 0; i <= cs_rpt42.Subreports.Count - 1; i++)
                                {
                                    crTables = cs_rpt42.Subreports[i].Database.Tables;

                                    foreach (Table t in crTables)
                                    {
                                        crTable = t;
                                        tableLogOnInfo = crTable.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = connectionInfo;
                                        crTable.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                            }
                            ((TextObject)cs_rpt42.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                            // Even when dt is empty, the main report is bound to it. The five
                            // subreports then get the caller's summary tables at positions 0 to 4.
                            cs_rpt42.SetDataSource(dt);
                            cs_rpt42.Subreports[0].SetDataSource(adt);
                            cs_rpt42.Subreports[1].SetDataSource(colsum);
                            cs_rpt42.Subreports[2].SetDataSource(colsumnoncash);
                            cs_rpt42.Subreports[3].SetDataSource(roomstat);
                            cs_rpt42.Subreports[4].SetDataSource(osbill);
                          // Case 500 keeps the date-only rpttitle. It never switches to
                          // timedtitle, whatever Noon12 holds.
                          crystalReportDocument = cs_rpt42;
                      
                        break;
                    case 41:
                        // monthlyobshift binds only dt, with the same date-only header as obshift
                        // in case 40.
                        FOMRpt.monthlyobshift cs_rpt43 = new FOMRpt.monthlyobshift();
                        crTables = cs_rpt43.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt43.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt43.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt43.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt43.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt passed the row check, so the main section has at least one row.
                        cs_rpt43.SetDataSource(dt);
                        crystalReportDocument = cs_rpt43;
                        break;
                    case 42:
                        // Like case 25, this hands the document to F2RPTS by reference. Whatever
                        // F2RPTS assigns is what GenerateExtract receives.
                        F2RPTS(ref crystalReportDocument);
                        break;
                    case 43:
                        // OCCMAIN is created before its queries run, but its tables are only
                        // pointed at the connection after the header text is set further down.
                        FOMRpt.OCCMAIN cs_rpt44 = new FOMRpt.OCCMAIN();
                        crTables = cs_rpt44.Database.Tables;
                        // The occupancy report reads its date from the from-date box and loads its
                        // own tables. It does not use dt, which is why 43 skips the empty-data
                        // check.
                        DateTime dte = (Prj.DateConversion(txtfrmdt.Text));
                        // Both start at 0 and are set from dte before any query uses them.
                        int myMonth=0, myYear=0;
                        // This empty table is replaced by the OCCMONTH result further down.
                        DataTable dtb = new DataTable();
                        // VIEW_OCC_A is filtered by one exact day and by Glbvariables.FinCode. For
                        // example, dte of 15 March 2024 with FinCode F1 gives PDate='03/15/2024'
                        // AND FinCode='F1'.
                        sql = "SELECT * FROM VIEW_OCC_A WHERE PDate='" + dte.ToString("MM/dd/yyyy") + "' AND FinCode='" + Glbvariables.FinCode + "'";
                        DataTable vwocc= Prj.GetData(sql);
                        // Month runs from 1 to 12 and is written without padding, so March becomes
                        // '3' in the queries below.
                        myMonth = dte.Month;
                        myYear = dte.Year;
                        // OCCMONTH receives the month and year as quoted numbers. For example, a
                        // date of 15 March 2024 sends '3' and '2024', along with the date as
                        // 03/15/2024.
                        sql = "SELECT * FROM OCCMONTH('" + myMonth + "','" + Glbvariables.FinCode + "','" + myYear + "','" + dte.ToString("MM/dd/yyyy") + "')";
                        // OCCMONTH is called as a table-valued function in the FROM clause, with
                        // four quoted arguments in the order month, FinCode, year, date.
                        dtb = Prj.GetData(sql);
                        sql = "SELECT * FROM VIEW_HG WHERE PDate='" + dte.ToString("MM/dd/yyyy") + "' AND FinCode='" + Glbvariables.FinCode + "'";
                        // This reads the same single day and FinCode as the VIEW_OCC_A query, so
                        // the two subreports cover the same date.
                        DataTable vwhg = Prj.GetData(sql);
                        // This counts rows per RoomCode across the whole month of the chosen date,
                        // not only that day.
                        sql = "select RoomCode,COUNT(*) AS CNT from VIEW_HG WHERE MONTH(PDate)='" + myMonth + "' AND YEAR(PDate)='" + myYear + "' AND FinCode='" + Glbvariables.FinCode + "' GROUP BY RoomCode";
                        // The MONTH and YEAR results are compared with quoted numbers, which SQL
                        // Server converts to integers. dthk holds two columns: RoomCode and CNT.
                        DataTable dthk= Prj.GetData(sql);
                        
                        // This layout uses a header object named txttitle instead of txtrptheader,
                        // and the rpttitle built above is not shown on it.
                        CrystalDecisions.CrystalReports.Engine.TextObject txtname = (CrystalDecisions.CrystalReports.Engine.TextObject)(cs_rpt44.Section1.ReportObjects["txttitle"]);
                        // The date shown is txtfrmdt.Text as typed, not dte reformatted, and the
                        // month is the bare number. Example: " OCCUPANCY FORECAST REPORT FOR THE
                        // DATE '15/03/2024' OF MONTH '3'".
                        txtname.Text = " OCCUPANCY FORECAST REPORT FOR THE DATE '" + txtfrmdt.Text + "' OF MONTH '" + myMonth + "'";

                        // Here the logon loop comes after the queries and the header. As in every
                        // other case, it still runs before any SetDataSource call.
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt44.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt44.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt44.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }

                        // Data is bound by subreport position: 0 the day's VIEW_HG rows, 1 the
                        // monthly counts, 3 the day's VIEW_OCC_A rows, 4 the OCCMONTH rows.
                        // Position 2 and the main report get no data source.
                        cs_rpt44.Subreports[0].SetDataSource(vwhg);
                        cs_rpt44.Subreports[1].SetDataSource(dthk);
                        cs_rpt44.Subreports[3].SetDataSource(vwocc);
                        cs_rpt44.Subreports[4].SetDataSource(dtb);
                        // The main report of OCCMAIN is never given dt, so anything its main
                        // section shows comes through the applied logon.
                        crystalReportDocument = cs_rpt44;
                        break;
                    case 45:
                        // OYO binds only dt and uses the date-only header.
                        FOMRpt.OYO cs_rpt45 = new FOMRpt.OYO();
                        crTables = cs_rpt45.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt45.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt45.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt45.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt45.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt passed the row check, so OYO always has main-section data here.
                        cs_rpt45.SetDataSource(dt);
                        crystalReportDocument = cs_rpt45;
                        break;
                    case 46:
                        // handover follows the single-table pattern: shared logon, date-only
                        // header, dt.
                        FOMRpt.handover cs_rpt46 = new FOMRpt.handover();
                        crTables = cs_rpt46.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt46.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt46.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt46.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt46.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Only dt is bound. Any subreports read through the connection applied
                        // above.
                        cs_rpt46.SetDataSource(dt);
                        crystalReportDocument = cs_rpt46;
                        break;
                    case 47:
                        // This is the second use of the PNR class, built exactly as in case 29.
                        FOMRpt.PNR cs_rpt47 = new FOMRpt.PNR();
                        crTables = cs_rpt47.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt47.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt47.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt47.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt47.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt here is the table the caller prepared for index 47. It is what tells
                        // this output apart from case 29's.
                        cs_rpt47.SetDataSource(dt);
                        crystalReportDocument = cs_rpt47;
                        break;
                    case 48:
                        // BNQTAX binds only dt and shows the date-only title.
                        FOMRpt.BNQTAX cs_rpt48 = new FOMRpt.BNQTAX();
                        crTables = cs_rpt48.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt48.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt48.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt48.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt48.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // The binding follows the logon loops, so the report uses the live
                        // database for any subreport tables.
                        cs_rpt48.SetDataSource(dt);
                        crystalReportDocument = cs_rpt48;
                        break;
                    case 49:
                        // ay_adv_sum takes dt alone and has no Noon12 variant, unlike the advance
                        // layouts of case 2.
                        FOMRpt.ay_adv_sum cs_rpt49 = new FOMRpt.ay_adv_sum();
                        crTables = cs_rpt49.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt49.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt49.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt49.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt49.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt is the only table this method hands to ay_adv_sum.
                        cs_rpt49.SetDataSource(dt);
                        crystalReportDocument = cs_rpt49;
                        break;
                    case 50:
                        // rev_new binds only dt, with the date-only header.
                        FOMRpt.rev_new cs_rpt50 = new FOMRpt.rev_new();
                        crTables = cs_rpt50.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt50.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt50.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt50.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt50.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt passed the row check, so rev_new has main-section rows.
                        cs_rpt50.SetDataSource(dt);
                        crystalReportDocument = cs_rpt50;
                        break;
                    case 51:
                        // rev_msi is the one layout from case 51 onward that also receives summary
                        // tables, and it binds them before dt.
                        FOMRpt.rev_msi cs_rpt51 = new FOMRpt.rev_msi();
                        crTables = cs_rpt51.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt51.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt51.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt51.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt51.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // rev_msi binds its subreports by position: 0 non-cash summary, 1 cash
                        // summary, 3 st, 4 lt. These differ from the balance sheet positions for
                        // the same tables.
                        cs_rpt51.Subreports[0].SetDataSource(colsumnoncash);
                        cs_rpt51.Subreports[1].SetDataSource(colsum);
                        // lt and st go to positions 4 and 3, so rev_msi must keep at least five
                        // subreports in this order for these calls to succeed.
                        cs_rpt51.Subreports[4].SetDataSource(lt);
                        cs_rpt51.Subreports[3].SetDataSource(st);
                        // The main data source is set after the subreports here. The order has no
                        // effect on binding, because each SetDataSource targets its own report
                        // object.
                        cs_rpt51.SetDataSource(dt);
                        crystalReportDocument = cs_rpt51;
                        break;
                    case 52:
                        // msi_ledger binds only dt, with no summary tables, unlike rev_msi.
                        FOMRpt.msi_ledger cs_rpt52 = new FOMRpt.msi_ledger();
                        crTables = cs_rpt52.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt52.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt52.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt52.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt52.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // Only dt is bound. Any subreports read through the applied logon.
                        cs_rpt52.SetDataSource(dt);
                        crystalReportDocument = cs_rpt52;
                        break;
                    case 53:
                        // ebed_bill follows the single-table pattern with the shared connection.
                        FOMRpt.ebed_bill cs_rpt53 = new FOMRpt.ebed_bill();
                        crTables = cs_rpt53.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt53.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt53.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt53.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt53.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // dt reached this point with at least one row, because index 53 is not
                        // exempt from the check.
                        cs_rpt53.SetDataSource(dt);
                        crystalReportDocument = cs_rpt53;
                        break;
                    case 54:
                        // gst_his binds only dt and uses the date-only header.
                        FOMRpt.gst_his cs_rpt54 = new FOMRpt.gst_his();
                        crTables = cs_rpt54.Database.Tables;
                        foreach (Table t in crTables)
                        {
                            crTable = t;
                            tableLogOnInfo = crTable.LogOnInfo;
                            tableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(tableLogOnInfo);
                        }

                        if (cs_rpt54.Subreports.Count > 0)
                        {
                            crTables = null;
                            for (i = 0; i <= cs_rpt54.Subreports.Count - 1; i++)
                            {
                                crTables = cs_rpt54.Subreports[i].Database.Tables;

                                foreach (Table t in crTables)
                                {
                                    crTable = t;
                                    tableLogOnInfo = crTable.LogOnInfo;
                                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                                    crTable.ApplyLogOnInfo(tableLogOnInfo);
                                }
                            }
                        }
                        ((TextObject)cs_rpt54.Section1.ReportObjects["txtrptheader"]).Text = rpttitle;
                        // This is the last case that builds a report. The empty cases that follow
                        // leave crystalReportDocument as it was.
                        cs_rpt54.SetDataSource(dt);
                        crystalReportDocument = cs_rpt54;
                        break;
                    // Cases 38, 39 and 44 build no report of their own (27 became 3). GenerateExtract
                    // receives the empty document, or the Flash Data one if that block ran.
                    case 27:
                        break;
                    case 38:
                        break;
                    case 39:
                        break;
                    case 44:
                        break;
                }
                // Every path that does not return reaches here with dt, including 31 and 43, whose
                // reports were bound to other tables.
                GenerateExtract(crystalReportDocument, dt);
            }
            catch (Exception ex)
            {
                // The log line has no separator between the name and the message. With rptnames
                // "Cash_Book" it reads "Cash_Book" followed directly by the message and "
                // ExtractRpt Error ". rptnames is only set when rpttitle is not empty, so an
                // earlier report's name can appear here.
                WriteLog(rptnames + ex.Message + " ExtractRpt Error ");
            }
        }
    }
}
