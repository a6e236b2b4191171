/*
 * Turns a KOT or bill number into printed or previewed Crystal Reports documents: KOT slips
 * grouped by printer, reprint and cancel slips, and several bill layouts. One method finds the
 * outlet for the number and loads the printer list. It then branches on the print type and on app
 * settings to choose a report class, points every table of that report and its subreports at the
 * application's SQL Server database, fills text objects with totals and header text, and prints to
 * a named printer or shows a topmost viewer. Bill paths stage rows in the shared Tmp_Bills and
 * Tmp_Tax tables first, and several Glbvariables fields carry values from one call to the next.
 */
namespace PtrJob.Classes
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using PtrJob.Rpts;

    /// <summary>
    /// The genfuntions.
    /// </summary>
    internal partial class Genfuntions
    {
        /// <summary>
        /// The handel printing job.
        /// </summary>
        /// <param name="ptype">
        /// The ptype.
        /// </param>
        /// <param name="BKNo">
        /// The b k no.
        /// </param>
        /// <param name="TabNo">
        /// The tab no.
        /// </param>
        /// <param name="subno">
        /// The subno.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool HandelPrintingJob(string ptype, string BKNo, string TabNo, string subno)
        {
            // Returns true when the job was handled or skipped on purpose, and false when a
            // required bill or item row is missing, the user declines the print prompt, or any
            // exception is thrown. ptype picks the branch: K, S, CANCLEKOT and NCK produce slips;
            // B, RB, BK and NCB produce bills. BKNo is the KOT or bill number. TabNo and subno
            // narrow some KOT item queries. Locals declared here are shared by every branch below.
            string query, server, database, userId, password;
            SqlConnection con;
            SqlConnectionStringBuilder myBuilder;
            CrystalDecisions.Shared.TableLogOnInfo myInfo;
            CrystalDecisions.Shared.ConnectionInfo myConnect;
            CrystalDecisions.CrystalReports.Engine.Tables tables;
            CrystalDecisions.CrystalReports.Engine.Table table;
            try
            {
                // Single quotes are doubled so each value can sit inside the single-quoted SQL
                // literals built below; for example, 12'A becomes 12''A. A null stays null, and
                // concatenating null into a string gives nothing, so a null TabNo produces
                // TABNO='' in the item queries.
                BKNo = BKNo == null ? null : BKNo.Replace("'", "''");
                TabNo = TabNo == null ? null : TabNo.Replace("'", "''");
                subno = subno == null ? null : subno.Replace("'", "''");

                // Server and database names are read from the connection that MyDbConnections
                // returns, so every report below logs on to that same server and database.
                con = new SqlConnection();
                con = this.MyDbConnections();
                server = con.DataSource.ToString().Trim();
                database = con.Database.ToString().Trim();
                // The user name and password are parsed out of the connection string itself. When
                // the string uses integrated security, the builder returns empty strings for both.
                myBuilder = new SqlConnectionStringBuilder(con.ConnectionString);

                // myConnect is built once and reused by every ApplyLogOnInfo loop in the method.
                // myInfo and table are scratch variables that those loops overwrite.
                myInfo = new CrystalDecisions.Shared.TableLogOnInfo();
                myConnect = new CrystalDecisions.Shared.ConnectionInfo();
                userId = myBuilder.UserID.ToString().Trim();
                password = myBuilder.Password.ToString().Trim();
                // All four values must be in place before any report table is logged on, because
                // each loop copies this one ConnectionInfo object into every table.
                myConnect.ServerName = server;
                myConnect.DatabaseName = database;
                myConnect.UserID = userId;
                myConnect.Password = password;
                table = null;
                // count and the string settings below are read once per call and steer every
                // branch.
                string type, kottype, pktype, pbtype;
                int count;
                // BillType ("S" or "C") chooses how bill rows are staged. KOTType ("S" or "C")
                // chooses one slip per printer group or one combined slip. PK and PB set to "D"
                // send KOT and bill reports straight to a printer. A missing key gives null, its
                // ToString call throws, and the outer catch returns false.
                type = ConfigurationManager.AppSettings["BillType"].ToString();
                kottype = ConfigurationManager.AppSettings["KOTType"].ToString();
                pktype = ConfigurationManager.AppSettings["PK"].ToString();
                pbtype = ConfigurationManager.AppSettings["PB"].ToString();
                // When PtrKot is anything other than "T", a K job counts as done and returns true
                // before any query runs. The other print types are not affected by this setting.
                if (ptype == "K" && ConfigurationManager.AppSettings["PtrKot"].ToString() != "T")
                {
                    return true;
                }

                // BillCount is the number of copies of each bill. With 2, the bill print loops run
                // for i = 1 and i = 2. A value that is not numeric throws here and the call
                // returns false.
                count = Convert.ToInt32(ConfigurationManager.AppSettings["BillCount"].ToString());
                query = "";
                // Each print type looks up its outlet code in the table that holds its number: KOT
                // masters for K, S, CANCLEKOT and C; bills for B; temporary bills for RB; NC bills
                // for NCB. BK, NCK and U match none of these, so the query stays empty.
                if (ptype == "K" || ptype == "S" || ptype == "CANCLEKOT")
                {
                    query = "SELECT OltCode From Tab_KOT_Masters WHERE KOTNO='" + BKNo + "'";
                }
                else if (ptype == "B")
                {
                    query = "SELECT OltCode From Tab_KOT_Bills WHERE BillNo='" + BKNo + "'";
                }
                else if (ptype == "RB")
                {
                    query = "SELECT OltCode From Tab_KOT_Bills_Tmp WHERE BillNo='" + BKNo + "'";
                }
                else if (ptype == "NCB")
                {
                    query = "SELECT OltCode From Tab_NCKOT_Bills WHERE BillNo='" + BKNo + "'";
                }
                else if (ptype == "C")
                {
                    // C fills the outlet query the same way as K, but no branch below handles C.
                    // After the lookups it goes straight to the end and returns true.
                    query = "SELECT OltCode From Tab_KOT_Masters WHERE KOTNO='" + BKNo + "'";
                }
                // An empty table stands in when no query was built, so the Rows.Count checks below
                // work without null tests.
                DataTable dtOltCode = new DataTable();
                if (!string.IsNullOrEmpty(query))
                {
                    dtOltCode = this.GetData(query);
                }
                DataTable dtPrinters = new DataTable();
                // The printer list is loaded only when an outlet row exists. Together with the
                // early return below, this means K, S and CANCLEKOT always have a loaded printer
                // list. NCK reloads its own list because it can reach its branch without an outlet
                // row.
                if (dtOltCode.Rows.Count > 0)
                {
                    // DISTINCT over the pair means a printer group with two printer names gives
                    // two rows. The per-printer loops then build one report for each row, so the
                    // same items are printed once per row.
                    query = "SELECT DISTINCT Inchrge,PtrName FROM Tab_Printer_Master  ORDER BY Inchrge";
                    dtPrinters = this.GetData(query);
                }

                // Unknown numbers end quietly. For example, ptype K with a KOT number that has no
                // master row returns true without printing anything. U, NCK and BK carry on even
                // with no outlet row, which is how BK and NCK reach their branches with an empty
                // query.
                if ((dtOltCode.Rows.Count == 0) && ptype != "U")
                {
                    if ((ptype != "NCK") && ptype != "BK")
                    {
                        return true;
                    }
                }
                int kc;
                kc = 0;
                // KOTCount is the number of station copies of each slip. The loops run i from 0 to
                // kc-1, so kc = 2 prints two copies and kc = 0 prints none to the station printer,
                // although the AKPTR copy is still sent.
                kc = Convert.ToInt32(ConfigurationManager.AppSettings["KOTCount"].ToString());

                // K branch. KOTSPLINST = "1" takes precedence over KOTType. Otherwise KOTType "S"
                // prints one slip per printer group and "C" prints one slip covering every item.
                if (ptype == "K")
                {
                    int k;
                    k = 0;
                    if (ConfigurationManager.AppSettings["KOTSPLINST"] == "1")
                    {
                        // Each printer row is handled on its own: the row's first column (Inchrge)
                        // is matched against Fut1 on the item rows, so each group's items land on
                        // a separate report.
                        foreach (DataRow dr in dtPrinters.Rows)
                        {
                            // A new viewer form is created for every printer row. In preview mode
                            // each slip opens in its own window, and in direct mode each form is
                            // disposed after its slip prints.
                            PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                            // The items are limited to this financial code, KOT, table and
                            // sub-table, and to the current printer row's group.
                            query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' AND Fut1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                            DataTable dtKotItems = new DataTable();
                            dtKotItems = this.GetData(query);
                            // Printer groups with no items on this KOT are skipped, so no empty
                            // slip is printed or shown.
                            if (dtKotItems.Rows.Count == 0)
                            {
                                continue;
                            }
                            RPT_SYNC_POS.POSRpt.kotsinn rpt = new RPT_SYNC_POS.POSRpt.kotsinn();
                            // Every table of the main report has its own LogOnInfo. Each one is
                            // fetched, its ConnectionInfo is replaced with myConnect, and it is
                            // reapplied, so the report queries the application's database and not
                            // the server saved in the report design.
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            // Subreports carry their own table collections, so the same log-on
                            // step is repeated for each of them. Without it, a subreport would
                            // still point at its design-time connection.
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            // SetLetterHead is given the report before Refresh and SetDataSource,
                            // so whatever it changes is in place when the data is bound.
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            // The item rows fetched above become the report's data, so the slip
                            // shows exactly the rows for this printer group.
                            rpt.SetDataSource(dtKotItems);

                            // KOTINFO is shared state. The title set here is reused by the later
                            // paths that read Glbvariables.KOTINFO without setting it.
                            Glbvariables.KOTINFO = "MOBILE - KOT";
                            try
                            {
                                // The printer name comes from index 10 (the eleventh column) of
                                // the first item row. Rows[0] always exists here because empty
                                // groups were skipped. Any exception while setting the name is
                                // swallowed, and the report keeps its current printer.
                                if (dr.ItemArray[0].ToString() != "B")
                                {
                                    rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                                }
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }

                            try
                            {
                                rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = Glbvariables.KOTINFO;

                            // SETW for this KOT is read from the running-tables view for the
                            // current financial code and branch, and is shown in the txtste
                            // object.
                            query = "SELECT SETW FROM VIEW_RUNNING_TABLES " +
                                    " Where " +
                                    " FinCode='" + Glbvariables.FinCode + "' AND " +
                                    "BranchId='" + Glbvariables.BrId + "' AND " +
                                    " KOTNo='" + BKNo + "'";
                            DataTable dtsetsw = new DataTable();
                            dtsetsw = this.GetData(query);

                            // When no running-table row matches, PlanRule keeps whatever value an
                            // earlier call or other code left in it, and that older value is
                            // printed.
                            if (dtsetsw.Rows.Count > 0)
                            {
                                Glbvariables.PlanRule = dtsetsw.Rows[0].ItemArray[0].ToString();
                            }

                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;

                            // The viewer gets the report in every case, but it is only shown in
                            // preview mode.
                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            // With PK = "D" the slip prints straight away, and the report and form
                            // are disposed after the last copy. With any other PK value the form
                            // is shown non-modally and stays open, so neither object is disposed
                            // here.
                            if (pktype == "D")
                            {
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    // The Crystal arguments are one copy, collated, pages 1 to 1,
                                    // so only the first page of each slip is printed.
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                // A non-empty AKPTR value sends one more copy to that printer
                                // after the station copies. The report's printer name stays
                                // switched to AKPTR until the report is disposed.
                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                        // K with KOTSPLINST returns true here even when every printer group was
                        // skipped. It returns before the RefreshScreen flag at the end of the
                        // method is set.
                        return true;
                    }
                    else if (kottype == "S")
                    {
                        // The OldBill loop repeats the per-printer steps with the kots_OLD layout
                        // and also returns before the RefreshScreen update at the end.
                        if (ConfigurationManager.AppSettings["OldBill"].ToString() == "1")
                        {
                            foreach (DataRow dr in dtPrinters.Rows)
                            {
                                PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                                // The filter is the same as in the KOTSPLINST path: the current
                                // KOT, table and sub-table, and this printer row's group.
                                query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' AND Fut1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                                DataTable dtKotItems = new DataTable();
                                dtKotItems = this.GetData(query);
                                if (dtKotItems.Rows.Count == 0)
                                {
                                    continue;
                                }
                                // kots_OLD exposes the same Section2 txttitle and txtste objects
                                // as kots, so the title and SETW text are set the same way.
                                RPT_SYNC_POS.POSRpt.kots_OLD rpt = new RPT_SYNC_POS.POSRpt.kots_OLD();
                                tables = rpt.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }
                                if (rpt.Subreports.Count > 0)
                                {
                                    tables = null;
                                    for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                    {
                                        tables = rpt.Subreports[k].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                    }
                                }
                                this.SetLetterHead(rpt);

                                rpt.Refresh();
                                rpt.SetDataSource(dtKotItems);

                                Glbvariables.KOTINFO = "MOBILE - KOT";
                                try
                                {
                                    if (dr.ItemArray[0].ToString() != "B")
                                    {
                                        rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    ex1.ToString();
                                }

                                try
                                {
                                    rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                                }
                                catch (Exception ex)
                                {
                                    ex.ToString();
                                }
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = Glbvariables.KOTINFO;

                                // SETW is fetched again for every printer row, so PlanRule is
                                // refreshed before each slip of this KOT.
                                query = "SELECT SETW FROM VIEW_RUNNING_TABLES " +
                                        " Where " +
                                        " FinCode='" + Glbvariables.FinCode + "' AND " +
                                        "BranchId='" + Glbvariables.BrId + "' AND " +
                                        " KOTNo='" + BKNo + "'";
                                DataTable dtsetsw = new DataTable();
                                dtsetsw = this.GetData(query);
                                if (dtsetsw.Rows.Count > 0)
                                {
                                    Glbvariables.PlanRule = dtsetsw.Rows[0].ItemArray[0].ToString();
                                }
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;

                                frm.crv.ReportSource = rpt;

                                frm.Refresh();
                                if (pktype == "D")
                                {
                                    for (int i = 0; i <= kc - 1; i++)
                                    {
                                        rpt.PrintToPrinter(1, true, 1, 1);
                                    }

                                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                    {
                                        rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                        rpt.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rpt.Dispose();
                                    frm.Dispose();
                                }
                                else
                                {
                                    frm.TopMost = true;
                                    frm.Show();
                                }
                            }
                            return true;
                        }
                        else
                        {
                        // The standard kots layout. Unlike the two paths above, this loop does not
                        // return; it falls through to the end, which sets RefreshScreen and
                        // returns true.
                        foreach (DataRow dr in dtPrinters.Rows)
                        {
                            PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                            // As above, each printer row selects only its own group's items for
                            // this KOT, table and sub-table.
                            query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' AND Fut1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                            DataTable dtKotItems = new DataTable();
                            dtKotItems = this.GetData(query);
                            if (dtKotItems.Rows.Count == 0)
                            {
                                continue;
                            }
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dtKotItems);

                            // The title is reset to the same fixed text for every printer row
                            // before it is written to txttitle.
                            Glbvariables.KOTINFO = "MOBILE - KOT";
                            try
                            {
                                if (dr.ItemArray[0].ToString() != "B")
                                {
                                    rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                                }
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }

                            try
                            {
                                rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = Glbvariables.KOTINFO;

                            // PlanRule is refreshed per slip from the running-tables view. When
                            // there is no row, the value from the last successful lookup is kept.
                            query = "SELECT SETW FROM VIEW_RUNNING_TABLES " +
                                    " Where " +
                                    " FinCode='" + Glbvariables.FinCode + "' AND " +
                                    "BranchId='" + Glbvariables.BrId + "' AND " +
                                    " KOTNo='" + BKNo + "'";
                            DataTable dtsetsw = new DataTable();
                            dtsetsw = this.GetData(query);

                            if (dtsetsw.Rows.Count > 0)
                            {
                                Glbvariables.PlanRule = dtsetsw.Rows[0].ItemArray[0].ToString();
                            }

                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;

                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            // Direct print sends KOTCount copies to the item-row printer, plus one
                            // AKPTR copy when that setting is filled.
                            if (pktype == "D")
                            {
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                        }
                    }
                    else if (kottype == "C")
                    {
                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        // If no item matches, the method returns false. This is the only K
                        // sub-path that reports a missing KOT as a failure.
                        query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' ORDER BY FUT1";
                        DataTable dt2 = new DataTable();
                        dt2 = this.GetData(query);
                        if (dt2.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            // With OldBill = "1", kots_OLD is used with SetPageMargins instead of
                            // SetLetterHead, and its title and SETW objects are left as they are
                            // in the report design.
                            if (ConfigurationManager.AppSettings["OldBill"].ToString() == "1")
                            {
                                RPT_SYNC_POS.POSRpt.kots_OLD rpt = new RPT_SYNC_POS.POSRpt.kots_OLD();
                                tables = rpt.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }
                                if (rpt.Subreports.Count > 0)
                                {
                                    tables = null;
                                    for (int i = 0; i <= rpt.Subreports.Count - 1; i++)
                                    {
                                        tables = rpt.Subreports[i].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                    }
                                }

                                this.SetPageMargins(rpt);

                                rpt.Refresh();
                                // The whole item set is bound at once, so every group's items
                                // appear on the one slip.
                                rpt.SetDataSource(dt2);
                                frm.crv.ReportSource = rpt;

                                frm.Refresh();
                                if (pktype == "D")
                                {
                                    // In direct mode the printer comes from index 10 of the first
                                    // item row, so the combined slip goes to the printer of
                                    // whichever group sorts first by FUT1.
                                    rpt.PrintOptions.PrinterName = dt2.Rows[0].ItemArray[10].ToString();
                                    for (int i = 0; i <= kc - 1; i++)
                                    {
                                        rpt.PrintToPrinter(1, true, 1, 1);
                                    }

                                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                    {
                                        rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                        rpt.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rpt.Dispose();
                                    frm.Dispose();
                                }
                                else
                                {
                                    frm.TopMost = true;
                                    frm.Show();
                                }
                                // The OldBill combined path returns true directly and skips the
                                // RefreshScreen update at the end.
                                return true;
                            }
                            else
                            {
                            // The standard combined slip writes the title and SETW text from
                            // Glbvariables.KOTINFO and PlanRule without querying them, so it shows
                            // whatever earlier calls left in those fields.
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (int i = 0; i <= rpt.Subreports.Count - 1; i++)
                                {
                                    tables = rpt.Subreports[i].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dt2);
                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = Glbvariables.KOTINFO;
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;
                            // Printer selection and copy counts follow the OldBill variant:
                            // KOTCount copies to the first item row's printer, then an optional
                            // AKPTR copy.
                            if (pktype == "D")
                            {
                                rpt.PrintOptions.PrinterName = dt2.Rows[0].ItemArray[10].ToString();
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                        }
                    }
                }
                else if (ptype == "S")
                {
                    int k = 0;
                    // This path reuses the kotsinn layout but does not set KOTINFO or look up
                    // SETW. The title and txtste text come from the current Glbvariables values.
                    if (ConfigurationManager.AppSettings["KOTSPLINST"] == "1")
                    {
                        foreach (DataRow dr in dtPrinters.Rows)
                        {
                            PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                            // The filter matches the K path, so only items for this KOT, table,
                            // sub-table and printer group are included.
                            query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' AND Fut1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                            DataTable dtKotItems = new DataTable();
                            dtKotItems = this.GetData(query);
                            if (dtKotItems.Rows.Count == 0)
                            {
                                continue;
                            }
                            RPT_SYNC_POS.POSRpt.kotsinn rpt = new RPT_SYNC_POS.POSRpt.kotsinn();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dtKotItems);
                            try
                            {
                                if (dr.ItemArray[0].ToString() != "B")
                                {
                                    rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                                }
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }

                            // This assignment is not wrapped in a try, so any exception here
                            // reaches the outer catch and the whole call returns false.
                            rpt.PrintOptions.PrinterName = dtKotItems.Rows[0].ItemArray[10].ToString();
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = Glbvariables.KOTINFO;
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;

                            // From here on the output steps match the K path: KOTCount copies and
                            // an optional AKPTR copy in direct mode, otherwise a topmost preview.
                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            if (pktype == "D")
                            {
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                        // Returns true after the loop and skips the RefreshScreen update at the
                        // end.
                        return true;
                    }
                    else if (kottype == "S")
                    {
                        foreach (DataRow dr in dtPrinters.Rows)
                        {
                            PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                            // This reprint query filters only by financial code, KOT and group. It
                            // ignores TabNo and subno, so every item of the KOT in that group is
                            // included.
                            query = "SELECT * FROM [PRINT_ITEMS] WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND FUT1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                            DataTable dtKotItems = new DataTable();
                            dtKotItems = this.GetData(query);
                            if (dtKotItems.Rows.Count == 0)
                            {
                                continue;
                            }
                            // The title and SETW objects are written before SetLetterHead, Refresh
                            // and SetDataSource run. The same order is used in the cancel-slip
                            // paths below.
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = "RE-PRINT KOT";
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dtKotItems);
                            try
                            {
                                    // The printer is taken from the printer master row (PtrName,
                                    // its second column), not from the item row. Each group's
                                    // reprint goes to the printer listed for it in the master.
                                    rpt.PrintOptions.PrinterName = dr.ItemArray[1].ToString();
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }

                            frm.crv.ReportSource = rpt;

                            frm.Refresh();

                            // Direct print sends KOTCount copies and an optional AKPTR copy.
                            // Preview leaves the form open on top.
                            if (pktype == "D")
                            {
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                    }
                    else if (kottype == "C")
                    {
                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' ORDER BY FUT1";
                        DataTable dt2 = new DataTable();
                        dt2 = this.GetData(query);
                        if (dt2.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            // The layout is always kots here, whatever OldBill says, with the
                            // reprint title and the current PlanRule text.
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (int i = 0; i <= rpt.Subreports.Count - 1; i++)
                                {
                                    tables = rpt.Subreports[i].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = "RE-PRINT KOT";
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dt2);
                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            if (pktype == "D")
                            {
                                // In direct mode the printer is again taken from index 10 of the
                                // first item row.
                                rpt.PrintOptions.PrinterName = dt2.Rows[0].ItemArray[10].ToString();
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                    }
                }
                else if (ptype == "CANCLEKOT")
                {
                    if (kottype == "S")
                    {
                        foreach (DataRow dr in dtPrinters.Rows)
                        {
                            PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                            // Cancelled items for this KOT are grouped by printer the same way as
                            // the reprint: financial code, KOT and Fut1 only.
                            query = "SELECT * FROM [PRINT_CAN_ITM] WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND FUT1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                            DataTable dtKotItems = new DataTable();
                            dtKotItems = this.GetData(query);
                            if (dtKotItems.Rows.Count == 0)
                            {
                                continue;
                            }
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            // k is declared inside the loop body here because this branch has no
                            // wider k in scope.
                            int k = 0;
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = "CANCLE KOT";
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dtKotItems);
                            try
                            {
                                // Each cancel slip goes to the printer named in the printer master
                                // row, so a cancellation reaches the same group printers as a
                                // reprint.
                                rpt.PrintOptions.PrinterName = dr.ItemArray[1].ToString();
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }

                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            if (pktype == "D")
                            {
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                    }
                    else if (kottype == "C")
                    {
                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        query = "SELECT * FROM PRINT_CAN_ITM WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' ORDER BY FUT1";
                        DataTable dt2 = new DataTable();
                        dt2 = this.GetData(query);
                        if (dt2.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            int k = 0;
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txttitle"]).Text = "CANCLE KOT";
                            ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section2.ReportObjects["txtste"]).Text = Glbvariables.PlanRule;
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dt2);
                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            // Direct mode sends the combined cancel slip to the first item row's
                            // printer, KOTCount times, plus an optional AKPTR copy.
                            if (pktype == "D")
                            {
                                rpt.PrintOptions.PrinterName = dt2.Rows[0].ItemArray[10].ToString();
                                for (int i = 0; i <= kc - 1; i++)
                                {
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                            else
                            {
                                frm.TopMost = true;
                                frm.Show();
                            }
                        }
                    }
                }
                else if (ptype == "BK")
                {
                    // This inner try turns any failure in the BK path into false without reaching
                    // the RefreshScreen update at the end.
                    try
                    {
                        // The item rows come from the KOT number held in Glbvariables.cashbill,
                        // not from BKNo. They are later bound only to a first subreport named
                        // Ckots.rpt.
                        query = "SELECT * FROM PRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + Glbvariables.cashbill + "'";
                        DataTable dtprtdata = new DataTable();
                        dtprtdata = this.GetData(query);
                        string WT;
                        // WT chooses the bill layout: "T" adds posted taxes to the total and "F"
                        // does not. Glbvariables.IsTaxBill can force "F" below.
                        WT = ConfigurationManager.AppSettings["WT"].ToString();
                        string oltname = "";
                        // The outlet name is found through the bill's outlet code. When no bill
                        // row matches, oltname stays empty and the header shows only BillHeader.
                        query = "SELECT OltName FROM Tab_Oulet_Master WHERE OltId In (Select OltCode From Tab_Kot_Bills Where BillNo='" + BKNo + "' and FinCode='" + Glbvariables.FinCode + "')";
                        DataTable dtOltName = new DataTable();
                        dtOltName = this.GetData(query);
                        if (dtOltName.Rows.Count > 0)
                          oltname = dtOltName.Rows[0].ItemArray[0].ToString();

                        double valu = 0;

                        // Tmp_Bills and Tmp_Tax are shared scratch tables. Every bill path clears
                        // them and refills them for the current bill only, so two bills printed at
                        // the same time would overwrite each other's rows.
                        this.StatementExecute("Delete From Tmp_Bills");
                        this.StatementExecute("Delete From Tmp_Tax");
                        // The insert relies on column position: the ten selected view columns must
                        // line up with Tmp_Bills' column order.
                        query = "INSERT INTO Tmp_Bills SELECT PDate,BillNo,LogTime,ITX,ItemShort,qty,Rate,Total,strw,TabNo FROM VIEW_S_BILL WHERE   BillNo='" + BKNo + "'";
                        this.StatementExecute(query);
                        query = "INSERT INTO Tmp_Tax SELECT VoucherNo,TaxLedger,TaxPer,FinCode,amt  FROM TAX_ON_BILL WHERE  VoucherNo='" + BKNo + "'";
                        this.StatementExecute(query);

                        DataTable dtBillAmt = new DataTable();
                        query = "SELECT ROUND(SUM(ItmTot),2) AS AMT FROM Tmp_Bills  WHERE BILLNO='" + BKNo + "'";
                        dtBillAmt = this.GetData(query);
                        if (dtBillAmt.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            valu = Convert.ToDouble(dtBillAmt.Rows[0].ItemArray[0].ToString());
                        }

                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        DataTable dt = new DataTable();
                        double grand = 0;
                        double dis = 0;
                        // When IsTaxBill is false the layout is forced to "F". When it is true the
                        // WT setting stands, and a value other than "T" or "F" matches no case, so
                        // nothing is printed.
                        if (!Glbvariables.IsTaxBill)
                            WT = "F";
                        switch (WT)
                        {
                            #region WT is T

                            case "T":
                                PtrJob.Rpts.Cprintbill Crptview;
                                Crptview = new PtrJob.Rpts.Cprintbill();
                                // The height of Section1 comes from KOTIMAGE and must be an
                                // integer, or the conversion throws.
                                Crptview.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                tables = Crptview.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }

                                // k is declared in this case section, and C# scopes it to the
                                // whole switch block. That is why the "F" section below can use k
                                // without declaring it.
                                int k = 0;
                                if (Crptview.Subreports.Count > 0)
                                {
                                    tables = null;
                                    for (k = 0; k <= Crptview.Subreports.Count - 1; k++)
                                    {
                                        tables = Crptview.Subreports[k].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                        // Subreports whose name contains "billhead" are passed to
                                        // SetHeaderStyle after their log-on is applied.
                                        if (Crptview.Subreports[k].Name.ToString().Contains("billhead"))
                                        {
                                            this.SetHeaderStyle(Crptview.Subreports[k]);
                                        }
                                    }
                                }

                                // Only when the first subreport is named Ckots.rpt does it receive
                                // the cashbill item rows. Any other first subreport keeps its own
                                // data.
                                if (Crptview.Subreports[0].Name.ToString() == "Ckots.rpt")
                                {
                                    Crptview.Subreports[0].SetDataSource(dtprtdata);
                                }

                                Crptview.Refresh();
                                this.SetPageMargins(Crptview);

                                frm.crv.ReportSource = Crptview;

                                // NETALLOWANCE is the discount for this bill. When no posting row
                                // exists, dis stays 0.
                                query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                dt = this.GetData(query);
                                if (dt.Rows.Count > 0)
                                    dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                // ISNULL makes the sum 0 when no taxes were posted, so this query
                                // always returns a number.
                                query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                                DataTable dttax = new DataTable();
                                dttax = this.GetData(query);
                                double tax = 0;
                                if (dttax.Rows.Count > 0)
                                    tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                                double value;
                                double nettot;
                                // Worked example: items 1234.56 and tax 61.73 give nettot 1296.29,
                                // which is printed unrounded. value is rounded to 1296 and, with
                                // dis 50, grand is 1246. Math.Round rounds halves to even, so
                                // 1296.5 becomes 1296.
                                value = tax + valu;
                                nettot = tax + valu;
                                value = Math.Round(value, 0);
                                valu = value;
                                grand = valu - dis;
                                grand = Math.Round(grand, 0);
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)Crptview.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)Crptview.Section5.ReportObjects["txtdis"]).Text = "-" + dis.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)Crptview.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();

                                ((CrystalDecisions.CrystalReports.Engine.TextObject)Crptview.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;

                                frm.Refresh();
                                // In direct mode the bill goes to the BPTR printer BillCount
                                // times, and the report and form are disposed afterwards.
                                if (pbtype == "D")
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        Crptview.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                        Crptview.PrintToPrinter(1, true, 1, 1);
                                    }
                                    Crptview.Dispose();
                                    frm.Dispose();
                                }
                                break;

                            #endregion

                            #region WT is F
                            case "F":
                                // Tmp_Tax is cleared again, so the no-tax layout finds no tax rows
                                // for this bill.
                                this.StatementExecute("Delete From Tmp_Tax");
                                PtrJob.Rpts.Cprintbillwt rptview;
                                rptview = new PtrJob.Rpts.Cprintbillwt();
                                rptview.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                tables = rptview.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }
                                if (rptview.Subreports.Count > 0)
                                {
                                    tables = null;
                                    // k is the variable declared in the "T" section. It is
                                    // assigned by the for statement, so it is usable here even
                                    // though that section did not run.
                                    for (k = 0; k <= rptview.Subreports.Count - 1; k++)
                                    {
                                        tables = rptview.Subreports[k].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                        if (rptview.Subreports[k].Name.ToString().Contains("billhead"))
                                        {
                                            this.SetHeaderStyle(rptview.Subreports[k]);
                                        }
                                    }
                                }

                                if (rptview.Subreports[0].Name.ToString() == "Ckots.rpt")
                                {
                                    rptview.Subreports[0].SetDataSource(dtprtdata);
                                }

                                rptview.Refresh();
                                this.SetPageMargins(rptview);

                                frm.crv.ReportSource = rptview;

                                // Worked example without tax: valu 1234.56 rounds to 1235, and dis
                                // 50 gives grand 1185. txtnettot shows the rounded 1235.
                                grand = 0;
                                dis = 0;
                                query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                dt = this.GetData(query);
                                if (dt.Rows.Count > 0)
                                    dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                valu = Math.Round(valu, 0);
                                grand = valu - dis;
                                grand = Math.Round(grand, 0);
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section4.ReportObjects["txtnettot"]).Text = valu.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["txtdis"]).Text = "-" + dis.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;

                                frm.Refresh();

                                if (pbtype == "D")
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        rptview.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                        rptview.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rptview.Dispose();
                                    frm.Dispose();
                                }
                                break;

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any BK failure, including a NULL total or a missing report object, ends
                        // here with false.
                        ex.ToString();
                        return false;
                    }
                }
                else if (ptype == "RB")
                {
                    // RB reads every source from the _Tmp versions of the bill, tax and discount
                    // tables.
                    query = "SELECT OltName FROM Tab_Oulet_Master WHERE OltId In (Select OltCode From Tab_Kot_Bills_Tmp Where BillNo='" + BKNo + "' and FinCode='" + Glbvariables.FinCode + "')";
                    DataTable dtOltName = new DataTable();
                    dtOltName = this.GetData(query);

                    // The mobile and pax text are filled only when replayno is empty. After they
                    // are set, the values stay in Glbvariables and are reused by later bills until
                    // other code clears them.
                    if (string.IsNullOrEmpty(Glbvariables.replayno))
                    {
                        DataTable da = new DataTable();
                        query = "select RefNo,pax from [pax_bill] Where FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                        da = this.GetData(query);
                        if (da.Rows.Count > 0)
                        {
                            // RefNo is appended to a fixed "M No." prefix, and pax is kept in
                            // SenderUser for the "PAX : " line.
                            Glbvariables.replayno = "M No. +91- " + da.Rows[0].ItemArray[0].ToString();
                            Glbvariables.SenderUser = da.Rows[0].ItemArray[1].ToString();
                        }
                    }

                    // k drives the subreport log-on loop below.
                    int k = 0;

                    string oltname = "";
                    if (dtOltName.Rows.Count > 0)
                        oltname = dtOltName.Rows[0].ItemArray[0].ToString();

                    double val = 0;

                    this.StatementExecute("Delete From Tmp_Bills");
                    this.StatementExecute("Delete From Tmp_Tax");

                    // The staged rows come from VIEW_S_BILL_T, and the staged taxes from
                    // TAX_ON_BILL_T.
                    query = "INSERT INTO Tmp_Bills SELECT PDate,BillNo,LogTime,ITX,ItemShort,qty,Rate,Total,strw,TabNo FROM [VIEW_S_BILL_T] WHERE  BillNo='" + BKNo + "'";
                    this.StatementExecute(query);
                    query = "INSERT INTO Tmp_Tax SELECT VoucherNo,TaxLedger,TaxPer,FinCode,amt  FROM TAX_ON_BILL_T WHERE  VoucherNo='" + BKNo + "'";
                    this.StatementExecute(query);

                    DataTable data = new DataTable();
                    // As in BK, the SUM always returns one row, so a missing bill fails at the
                    // conversion and not at the Rows.Count check.
                    query = "SELECT ROUND(SUM(ItmTot),2) AS AMT FROM Tmp_Bills  WHERE BILLNO='" + BKNo + "'";
                    data = this.GetData(query);
                    if (data.Rows.Count == 0)
                    {
                        return false;
                    }
                    else
                    {
                        val = Convert.ToDouble(data.Rows[0].ItemArray[0].ToString());
                    }

                    PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                    DataTable dt = new DataTable();
                    double grand = 0;
                    double dis = 0;

                    // printbill_room is used for every RB bill. WT, OldBill and IsTaxBill are not
                    // consulted.
                    PtrJob.Rpts.printbill_room rpt;
                    rpt = new PtrJob.Rpts.printbill_room();
                    rpt.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                    tables = rpt.Database.Tables;
                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                    {
                        table = tb;
                        myInfo = table.LogOnInfo;
                        myInfo.ConnectionInfo = myConnect;
                        table.ApplyLogOnInfo(myInfo);
                    }

                    if (rpt.Subreports.Count > 0)
                    {
                        tables = null;
                        for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                        {
                            tables = rpt.Subreports[k].Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports[k].Name.ToString().Contains("billhead"))
                            {
                                this.SetHeaderStyle(rpt.Subreports[k]);
                            }
                        }
                    }
                    this.SetLetterHead(rpt);

                    rpt.Refresh();

                    frm.crv.ReportSource = rpt;

                    // The discount and tax totals come from the _Tmp posting tables for this bill.
                    query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details_Tmp WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                    dt = this.GetData(query);
                    if (dt.Rows.Count > 0)
                        dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                    query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes_Tmp WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                    DataTable dttax = new DataTable();
                    dttax = this.GetData(query);
                    double tax = 0;
                    if (dttax.Rows.Count > 0)
                        tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                    double value;
                    double nettot;
                    // Unlike BK, nettot is the rounded value here. For example, 1234.56 plus 61.73
                    // prints 1296 as nettot, and dis 50 gives grand 1246.
                    value = tax + val;
                    value = Math.Round(value, 0);
                    nettot = value;
                    val = value;
                    grand = val - dis;
                    grand = Math.Round(grand, 0);
                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();

                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section1.ReportObjects["mobno"]).Text = Glbvariables.replayno;
                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.Section1.ReportObjects["txtpax"]).Text = "PAX : " + Glbvariables.SenderUser;

                    // A zero or negative discount hides TDIS1 and Text17, so no discount line
                    // appears on the bill.
                    if (dis <= 0)
                    {
                        rpt.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                        rpt.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                    }
                    frm.Refresh();
                    // Direct mode prints BillCount copies to BPTR. In any other mode this path
                    // neither shows the viewer nor disposes it.
                    if (pbtype == "D")
                    {
                        for (int i = 1; i <= count; i++)
                        {
                            rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                            rpt.PrintToPrinter(1, true, 1, 1);
                        }
                        rpt.Dispose();
                        frm.Dispose();
                    }
                    // RB ends with false at this point whether or not copies were printed, and it
                    // does not reach the RefreshScreen update at the end.
                    return false;
                }
                else if (ptype == "B")
                {
                    // AskPrint = 1 asks the user before printing, but only when BillHeader is
                    // exactly the empty string; a null BillHeader does not trigger the prompt.
                    // Answering No returns false.
                    int promptnowb = Convert.ToInt32(ConfigurationManager.AppSettings["AskPrint"].ToString());
                    if (promptnowb == 1 && Glbvariables.BillHeader == "")
                    {
                        // The dialog caption is the user id, or an empty caption when the user id
                        // is null.
                        DialogResult result1 = MessageBox.Show("Do You Want To Print Bill ?", Glbvariables.UserId ?? "", MessageBoxButtons.YesNo);
                        if (result1 == DialogResult.No)
                            return false;
                    }

                    string WT;

                    // For B, the WT setting applies as is when BillType is not "S". When BillType
                    // is "S", IsTaxBill overrides it below.
                    WT = ConfigurationManager.AppSettings["WT"].ToString();

                    string oltname = "";
                    query = "SELECT OltName FROM Tab_Oulet_Master WHERE OltId In (Select OltCode From Tab_Kot_Bills Where BillNo='" + BKNo + "' and FinCode='" + Glbvariables.FinCode + "')";
                    DataTable dtOltName = new DataTable();
                    dtOltName = this.GetData(query);

                    // The same one-time fill of the mobile and pax text as in RB, here read for
                    // the regular bill.
                    if (string.IsNullOrEmpty(Glbvariables.replayno))
                    {
                        DataTable da = new DataTable();
                        query = "select RefNo,pax from [pax_bill] Where FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                        da = this.GetData(query);
                        if (da.Rows.Count > 0)
                        {
                            Glbvariables.replayno = "M No. +91- " + da.Rows[0].ItemArray[0].ToString();
                            Glbvariables.SenderUser = da.Rows[0].ItemArray[1].ToString();
                        }
                    }

                    if (dtOltName.Rows.Count > 0)
                        oltname = dtOltName.Rows[0].ItemArray[0].ToString();

                    // BillType "S" stages rows from VIEW_S_BILL and computes the total from them.
                    // Any other BillType stages from GET_BILLS and reads the stored bill amount.
                    if (type == "S")
                    {
                        // The scratch tables are cleared before staging, so the report tables hold
                        // only this bill's rows.
                        this.StatementExecute("Delete From Tmp_Bills");
                        this.StatementExecute("Delete From Tmp_Tax");
                        query = "INSERT INTO Tmp_Bills SELECT PDate,BillNo,LogTime,ITX,ItemShort,qty,Rate,Total,strw,TabNo FROM VIEW_S_BILL WHERE   BillNo='" + BKNo + "'";
                        this.StatementExecute(query);
                        query = "INSERT INTO Tmp_Tax SELECT VoucherNo,TaxLedger,TaxPer,FinCode,amt  FROM TAX_ON_BILL WHERE  VoucherNo='" + BKNo + "'";
                        this.StatementExecute(query);

                        double valu = 0;
                        DataTable dt5 = new DataTable();
                        // The total of the staged item lines, rounded to two places. A bill with
                        // no lines makes the conversion throw, and the outer catch returns false.
                        query = "SELECT ROUND(SUM(ItmTot),2) AS AMT FROM Tmp_Bills  WHERE BILLNO='" + BKNo + "'";
                        dt5 = this.GetData(query);
                        if (dt5.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            valu = Convert.ToDouble(dt5.Rows[0].ItemArray[0].ToString());
                        }

                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        DataTable dt = new DataTable();
                        double grand = 0;
                        double dis = 0;
                        // IsTaxBill chooses "T" or "F", replacing the setting. A WT setting of
                        // "OM" then wins over both.
                        if (!Glbvariables.IsTaxBill)
                            WT = "F";
                        if (Glbvariables.IsTaxBill)
                            WT = "T";
                        if (ConfigurationManager.AppSettings["WT"].ToString() == "OM")
                        {
                            WT = "OM";
                        }
                        // Locals declared in the case sections below (k, value, dttax, nettot,
                        // tax) belong to the whole switch block, so the "OM" and "F" sections
                        // assign them without declaring them again.
                        switch (WT)
                        {
                            #region WT is T

                            case "T":
                                // Initial values for the shared totals, so the "OM" and "F"
                                // sections begin from known numbers if this section is skipped.
                                int k = 0;
                                double value = 0;
                                DataTable dttax = new DataTable();
                                double nettot = 0;
                                double tax = 0;
                                // OldBill = "1" uses printbill_normal with SetPageMargins and no
                                // mobile or pax lines, and returns false after printing.
                                if (ConfigurationManager.AppSettings["OldBill"].ToString() == "1")
                                {
                                    PtrJob.Rpts.printbill_normal rptview;
                                    rptview = new PtrJob.Rpts.printbill_normal();
                                    rptview.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                    tables = rptview.Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                    if (rptview.Subreports.Count > 0)
                                    {
                                        tables = null;
                                        for (k = 0; k <= rptview.Subreports.Count - 1; k++)
                                        {
                                            tables = rptview.Subreports[k].Database.Tables;
                                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                            {
                                                table = tb;
                                                myInfo = table.LogOnInfo;
                                                myInfo.ConnectionInfo = myConnect;
                                                table.ApplyLogOnInfo(myInfo);
                                            }
                                            if (rptview.Subreports[k].Name.ToString().Contains("billhead"))
                                            {
                                                this.SetHeaderStyle(rptview.Subreports[k]);
                                            }
                                        }
                                    }
                                    this.SetPageMargins(rptview);
                                    rptview.Refresh();
                                    frm.crv.ReportSource = rptview;

                                    // Discount, then posted tax, are fetched for this bill and
                                    // financial code.
                                    query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                    dt = this.GetData(query);
                                    if (dt.Rows.Count > 0)
                                        dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                    query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                                    dttax = this.GetData(query);
                                    if (dttax.Rows.Count > 0)
                                        tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                                    // Worked example: valu 850.40 plus tax 42.52 is 892.92,
                                    // rounded to 893 for both nettot and valu. A discount of 0
                                    // leaves grand at 893 and hides the discount objects.
                                    value = tax + valu;
                                    value = Math.Round(value, 0);
                                    nettot = value;
                                    valu = value;
                                    grand = valu - dis;
                                    grand = Math.Round(grand, 0);
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();

                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                    if (dis <= 0)
                                    {
                                        rptview.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                        rptview.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                    }

                                    frm.Refresh();
                                    if (pbtype == "D")
                                    {
                                        for (int i = 1; i <= count; i++)
                                        {
                                            rptview.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                            rptview.PrintToPrinter(1, true, 1, 1);
                                        }
                                        rptview.Dispose();
                                        frm.Dispose();
                                    }
                                    // This old-layout path returns false and skips the
                                    // RefreshScreen update at the end.
                                    return false;
                                }
                                else
                                {
                                    // The standard tax bill uses printbill with the letterhead,
                                    // and adds the mobile and pax lines taken from Glbvariables.
                                    PtrJob.Rpts.printbill rptview;
                                    rptview = new PtrJob.Rpts.printbill();
                                    rptview.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                    tables = rptview.Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                    if (rptview.Subreports.Count > 0)
                                    {
                                        tables = null;
                                        for (k = 0; k <= rptview.Subreports.Count - 1; k++)
                                        {
                                            tables = rptview.Subreports[k].Database.Tables;
                                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                            {
                                                table = tb;
                                                myInfo = table.LogOnInfo;
                                                myInfo.ConnectionInfo = myConnect;
                                                table.ApplyLogOnInfo(myInfo);
                                            }

                                            if (rptview.Subreports[k].Name.ToString().Contains("billhead"))
                                            {
                                                this.SetHeaderStyle(rptview.Subreports[k]);
                                            }
                                        }
                                    }

                                    this.SetLetterHead(rptview);

                                    rptview.Refresh();
                                    frm.crv.ReportSource = rptview;
                                    query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                    dt = this.GetData(query);
                                    if (dt.Rows.Count > 0)
                                        dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                    query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                                    dttax = this.GetData(query);
                                    if (dttax.Rows.Count > 0)
                                        tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                                    value = tax + valu;
                                    value = Math.Round(value, 0);
                                    nettot = value;
                                    valu = value;
                                    grand = valu - dis;
                                    grand = Math.Round(grand, 0);
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();

                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["mobno"]).Text = Glbvariables.replayno;
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["txtpax"]).Text = "PAX : " + Glbvariables.SenderUser;
                                    // The discount objects are hidden when the discount is not
                                    // positive, the same rule used in every bill layout here.
                                    if (dis <= 0)
                                    {
                                        rptview.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                        rptview.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                    }
                                    frm.Refresh();
                                    if (pbtype == "D")
                                    {
                                        for (int i = 1; i <= count; i++)
                                        {
                                            rptview.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                            rptview.PrintToPrinter(1, true, 1, 1);
                                        }
                                        rptview.Dispose();
                                        frm.Dispose();
                                    }
                                }
                                break;

                            #endregion

                            #region WT is OM

                            // The OM layout holds two copies of each figure. Text36, TDIS2, Text38
                            // and Text35 receive the same values as txtnettot, TDIS1, txtgrand and
                            // oltname.
                            case "OM":
                                PtrJob.Rpts.printbillOM rptview1;
                                rptview1 = new PtrJob.Rpts.printbillOM();

                                tables = rptview1.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }
                                // k is reset before the loop. It was declared in the "T" section
                                // and may hold any value left from before.
                                k = 0;
                                if (rptview1.Subreports.Count > 0)
                                {
                                    tables = null;
                                    for (k = 0; k <= rptview1.Subreports.Count - 1; k++)
                                    {
                                        tables = rptview1.Subreports[k].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                        if (rptview1.Subreports[k].Name.ToString().Contains("billhead"))
                                        {
                                            this.SetHeaderStyle(rptview1.Subreports[k]);
                                        }
                                    }
                                }

                                this.SetPageMargins(rptview1);
                                rptview1.Refresh();
                                frm.crv.ReportSource = rptview1;

                                query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                dt = this.GetData(query);
                                if (dt.Rows.Count > 0)
                                    dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                                dttax = this.GetData(query);
                                tax = 0;
                                if (dttax.Rows.Count > 0)
                                    tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                                value = 0;
                                nettot = 0;
                                // nettot is printed unrounded while grand is built from the
                                // rounded value, the same as in BK. For example, 1000.40 plus
                                // 50.02 shows 1050.42 and a grand total of 1050 with no discount.
                                value = tax + valu;
                                nettot = tax + valu;
                                value = Math.Round(value, 0);
                                valu = value;
                                grand = valu - dis;
                                grand = Math.Round(grand, 0);
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section4.ReportObjects["Text36"]).Text = nettot.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["TDIS2"]).Text = "-" + dis.ToString();
                                // With no positive discount, both discount values and both of
                                // their labels are hidden.
                                if (dis <= 0)
                                {
                                    rptview1.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                    rptview1.Section5.ReportObjects["TDIS2"].ObjectFormat.EnableSuppress = true;
                                    rptview1.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                    rptview1.Section5.ReportObjects["Text20"].ObjectFormat.EnableSuppress = true;
                                }
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["Text38"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section1.ReportObjects["Text35"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;

                                frm.Refresh();
                                // Direct mode prints BillCount copies to BPTR. Otherwise the
                                // viewer is brought up on top.
                                if (pbtype == "D")
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        rptview1.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                        rptview1.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rptview1.Dispose();
                                    frm.Dispose();
                                }
                                else
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        frm.TopMost = true;
                                        frm.Show();
                                    }
                                }
                                break;

                            #endregion

                            #region WT is F
                            // The no-tax bill clears the staged taxes and resets tax before either
                            // layout runs.
                            case "F":
                                this.StatementExecute("Delete From Tmp_Tax");
                                tax = 0;

                                // OldBill = "1" uses printbillwt_normal, which still adds the
                                // posted taxes to the total even though the staged tax rows were
                                // cleared, and returns false after printing.
                                if (ConfigurationManager.AppSettings["OldBill"].ToString() == "1")
                                {
                                    RPT_SYNC_POS.POSRpt.printbillwt_normal rptview;
                                    rptview = new RPT_SYNC_POS.POSRpt.printbillwt_normal();
                                    rptview.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                    tables = rptview.Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                    if (rptview.Subreports.Count > 0)
                                    {
                                        tables = null;
                                        for (k = 0; k <= rptview.Subreports.Count - 1; k++)
                                        {
                                            tables = rptview.Subreports[k].Database.Tables;
                                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                            {
                                                table = tb;
                                                myInfo = table.LogOnInfo;
                                                myInfo.ConnectionInfo = myConnect;
                                                table.ApplyLogOnInfo(myInfo);
                                            }
                                            if (rptview.Subreports[k].Name.ToString().Contains("billhead"))
                                            {
                                                this.SetHeaderStyle(rptview.Subreports[k]);
                                            }
                                        }
                                    }

                                    this.SetPageMargins(rptview);

                                    rptview.Refresh();
                                    frm.crv.ReportSource = rptview;

                                    query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                    dt = this.GetData(query);
                                    if (dt.Rows.Count > 0)
                                        dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());
                                    query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                                    dttax = this.GetData(query);
                                    if (dttax.Rows.Count > 0)
                                        tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                                    value = tax + valu;
                                    value = Math.Round(value, 0);
                                    nettot = value;
                                    valu = value;
                                    grand = valu - dis;
                                    grand = Math.Round(grand, 0);
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                    if (dis <= 0)
                                    {
                                        rptview.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                        rptview.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                    }

                                    frm.Refresh();
                                    if (pbtype == "D")
                                    {
                                        for (int i = 1; i <= count; i++)
                                        {
                                            rptview.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                            rptview.PrintToPrinter(1, true, 1, 1);
                                        }
                                        rptview.Dispose();
                                        frm.Dispose();
                                    }
                                    return false;
                                }
                                else
                                {
                                    // The standard no-tax bill uses printbillwt. No tax is added
                                    // and txtnettot is not set; only the discount, grand total,
                                    // header, mobile and pax objects are filled.
                                    PtrJob.Rpts.printbillwt rptviewd;
                                    rptviewd = new PtrJob.Rpts.printbillwt();
                                    rptviewd.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                    tables = rptviewd.Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                    if (rptviewd.Subreports.Count > 0)
                                    {
                                        tables = null;
                                        for (k = 0; k <= rptviewd.Subreports.Count - 1; k++)
                                        {
                                            tables = rptviewd.Subreports[k].Database.Tables;
                                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                            {
                                                table = tb;
                                                myInfo = table.LogOnInfo;
                                                myInfo.ConnectionInfo = myConnect;
                                                table.ApplyLogOnInfo(myInfo);
                                            }
                                            if (rptviewd.Subreports[k].Name.ToString().Contains("billhead"))
                                            {
                                                this.SetHeaderStyle(rptviewd.Subreports[k]);
                                            }
                                        }
                                    }

                                    this.SetPageMargins(rptviewd);
                                    rptviewd.Refresh();

                                    frm.crv.ReportSource = rptviewd;
                                    // The totals are reset here so values from earlier sections
                                    // cannot leak in.
                                    grand = 0;
                                    dis = 0;
                                    query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                    dt = this.GetData(query);
                                    if (dt.Rows.Count > 0)
                                        dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                    // Worked example: valu 1234.56 rounds to 1235, and a discount
                                    // of 35 gives grand 1200.
                                    valu = Math.Round(valu, 0);
                                    grand = valu - dis;
                                    // When pax_bill gave no reference, the bill row's RefNo is
                                    // used for the mobile line instead.
                                    if (string.IsNullOrEmpty(Glbvariables.replayno))
                                    {
                                        query = "select RefNo from tab_kot_bills Where\tFinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                        dt = this.GetData(query);
                                        if (dt.Rows.Count > 0)
                                            Glbvariables.replayno = "M No. +91- " + dt.Rows[0].ItemArray[0].ToString();
                                    }

                                    grand = Math.Round(grand, 0);
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["mobno"]).Text = Glbvariables.replayno;
                                    ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["txtpax"]).Text = "PAX : " + Glbvariables.SenderUser;
                                    if (dis <= 0)
                                    {
                                        rptviewd.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                        rptviewd.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                    }
                                    // BillByMob = "0" clears and hides the mobile and pax objects,
                                    // so those lines never print on this layout.
                                    if (ConfigurationManager.AppSettings["BillByMob"].ToString() == "0")
                                    {
                                        ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["mobno"]).Text = "";
                                        rptviewd.Section1.ReportObjects["mobno"].ObjectFormat.EnableSuppress = true;
                                        rptviewd.Section1.ReportObjects["txtpax"].ObjectFormat.EnableSuppress = true;
                                    }
                                    frm.Refresh();
                                    if (pbtype == "D")
                                    {
                                        for (int i = 1; i <= count; i++)
                                        {
                                            rptviewd.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                            rptviewd.PrintToPrinter(1, true, 1, 1);
                                        }
                                        rptviewd.Dispose();
                                        frm.Dispose();
                                    }
                                }
                                break;
                            #endregion
                        }
                    }
                    else
                    {
                        // When BillType is not "S", lines come from GET_BILLS for this financial
                        // code. The fourth column is the literal '1', and RM fills the last
                        // column.
                        this.StatementExecute("Delete From Tmp_Bills");
                        this.StatementExecute("Delete From Tmp_Tax");
                        query = "INSERT INTO Tmp_Bills SELECT PDate,BillNo,LogTime,'1',ItemShort,ItmQty,ItmRate,ItmTot,STW,RM FROM GET_BILLS WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                        this.StatementExecute(query);
                        // Unlike the "S" path, the staged taxes are also filtered by financial
                        // code.
                        query = "INSERT INTO Tmp_Tax SELECT VoucherNo,TaxLedger,TaxPer,FinCode,amt  FROM TAX_ON_BILL WHERE FinCode='" + Glbvariables.FinCode + "' AND VoucherNo='" + BKNo + "'";
                        this.StatementExecute(query);

                        // Staged lines whose short item name belongs to an item listed in
                        // Tab_Item_Tax_Exmp get UsrId set to 0, which marks exempt lines for
                        // whatever reads Tmp_Bills.
                        this.StatementExecute("UPDATE Tmp_Bills SET UsrId=0 FROM(SELECT ItemShort FROM Tab_Item_Bank WHERE ItmCode IN(SELECT ItemCode FROM Tab_Item_Tax_Exmp))CMS WHERE CMS.ItemShort=Tmp_Bills.ItemShort");
                        double valu = 0;
                        DataTable dt5 = new DataTable();
                        // The total is the stored bill amount already rounded to whole units in
                        // SQL, so the later Math.Round calls leave it unchanged. An unknown bill
                        // returns no row and ends with false.
                        query = "SELECT ROUND(BillAmt,0) AS AMT FROM Tab_KOT_Bills  WHERE FinCode='" + Glbvariables.FinCode + "' AND BILLNO='" + BKNo + "'";
                        dt5 = this.GetData(query);
                        if (dt5.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            valu = Convert.ToDouble(dt5.Rows[0].ItemArray[0].ToString());
                        }
                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        DataTable dt = new DataTable();
                        double grand = 0;
                        double dis = 0;
                        // IsTaxBill is not consulted in this path. The WT setting alone selects
                        // the case, and "OM" is written back explicitly.
                        if (ConfigurationManager.AppSettings["WT"].ToString() == "OM")
                        {
                            WT = "OM";
                        }
                        switch (WT)
                        {
                            #region WT is T

                            // This tax layout does not add posted taxes. txtnettot and the grand
                            // total both start from the stored bill amount.
                            case "T":
                                PtrJob.Rpts.printbill rptview;
                                rptview = new PtrJob.Rpts.printbill();
                                rptview.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                tables = rptview.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }

                                int k = 0;
                                if (rptview.Subreports.Count > 0)
                                {
                                    tables = null;
                                    for (k = 0; k <= rptview.Subreports.Count - 1; k++)
                                    {
                                        tables = rptview.Subreports[k].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                        if (rptview.Subreports[k].Name.ToString().Contains("billhead"))
                                        {
                                            this.SetHeaderStyle(rptview.Subreports[k]);
                                        }
                                    }
                                }

                                // Here Refresh runs before SetPageMargins, the reverse of the
                                // order used in the "OM" sections.
                                rptview.Refresh();
                                this.SetPageMargins(rptview);

                                frm.crv.ReportSource = rptview;

                                query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                dt = this.GetData(query);
                                if (dt.Rows.Count > 0)
                                    dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                // Worked example: a stored amount of 1500 with discount 100 prints
                                // 1500 as the net total and 1400 as the grand total.
                                valu = Math.Round(valu, 0);
                                grand = valu - dis;
                                // The mobile line falls back to the bill's RefNo when replayno is
                                // still empty.
                                if (string.IsNullOrEmpty(Glbvariables.replayno))
                                {
                                    query = "select RefNo from tab_kot_bills Where\tFinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                    dt = this.GetData(query);
                                    if (dt.Rows.Count > 0)
                                        Glbvariables.replayno = "M No. +91- " + dt.Rows[0].ItemArray[0].ToString();
                                }
                                // grand is rounded only after the mobile lookup; the order of
                                // these two steps does not affect the number.
                                grand = Math.Round(grand, 0);
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section4.ReportObjects["txtnettot"]).Text = valu.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["mobno"]).Text = Glbvariables.replayno;
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview.Section1.ReportObjects["txtpax"]).Text = "PAX : " + Glbvariables.SenderUser;
                                if (dis <= 0)
                                {
                                    rptview.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                    rptview.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                }
                                frm.Refresh();
                                if (pbtype == "D")
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        rptview.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                        rptview.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rptview.Dispose();
                                    frm.Dispose();
                                }
                                break;

                            #endregion

                            #region WT is F
                            // The no-tax bill clears the staged taxes and logs on only the main
                            // report's tables. This section has no subreport loop.
                            case "F":
                                this.StatementExecute("Delete From Tmp_Tax");
                                PtrJob.Rpts.printbillwt rptviewd;
                                rptviewd = new PtrJob.Rpts.printbillwt();
                                rptviewd.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                                tables = rptviewd.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }

                                rptviewd.Refresh();
                                this.SetPageMargins(rptviewd);

                                frm.crv.ReportSource = rptviewd;
                                grand = 0;
                                dis = 0;
                                query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                dt = this.GetData(query);
                                if (dt.Rows.Count > 0)
                                    dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                // Worked example: a stored amount of 980 with no discount row
                                // gives grand 980, and the discount objects are hidden below.
                                valu = Math.Round(valu, 0);
                                grand = valu - dis;
                                if (string.IsNullOrEmpty(Glbvariables.replayno))
                                {
                                    query = "select RefNo from tab_kot_bills where\tFinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                    dt = this.GetData(query);
                                    if (dt.Rows.Count > 0)
                                        Glbvariables.replayno = "M No. +91- " + dt.Rows[0].ItemArray[0].ToString();
                                }
                                grand = Math.Round(grand, 0);
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["mobno"]).Text = Glbvariables.replayno;
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptviewd.Section1.ReportObjects["txtpax"]).Text = "PAX : " + Glbvariables.SenderUser;
                                if (dis <= 0)
                                {
                                    rptviewd.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                    rptviewd.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                }

                                frm.Refresh();
                                if (pbtype == "D")
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        rptviewd.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                        rptviewd.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rptviewd.Dispose();
                                    frm.Dispose();
                                }
                                break;
                            #endregion

                            #region WT is OM

                            // The OM layout for this path declares its own tax locals here,
                            // because the "T" section of this switch does not declare them.
                            case "OM":
                                PtrJob.Rpts.printbillOM rptview1;
                                rptview1 = new PtrJob.Rpts.printbillOM();
                                // dttax, tax, value and nettot are given starting values before
                                // the discount and tax queries fill them.
                                DataTable dttax = new DataTable();
                                double tax = 0;
                                double value = 0;
                                double nettot = 0;

                                tables = rptview1.Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }
                                k = 0;
                                if (rptview1.Subreports.Count > 0)
                                {
                                    tables = null;
                                    for (k = 0; k <= rptview1.Subreports.Count - 1; k++)
                                    {
                                        tables = rptview1.Subreports[k].Database.Tables;
                                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                        {
                                            table = tb;
                                            myInfo = table.LogOnInfo;
                                            myInfo.ConnectionInfo = myConnect;
                                            table.ApplyLogOnInfo(myInfo);
                                        }
                                    }
                                }

                                // SetPageMargins runs before Refresh here. No SetHeaderStyle call
                                // is made for billhead subreports in this section.
                                this.SetPageMargins(rptview1);
                                rptview1.Refresh();

                                frm.crv.ReportSource = rptview1;

                                query = "SELECT NETALLOWANCE FROM Tab_DiscountPosting_Details WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                                dt = this.GetData(query);
                                if (dt.Rows.Count > 0)
                                    dis = Convert.ToDouble(dt.Rows[0].ItemArray[0].ToString());

                                query = "SELECT ISNULL(SUM(TAXAMT),0) FROM Tab_Olt_Posting_Taxes WHERE FinCode='" + Glbvariables.FinCode + "' AND  VoucherNo='" + BKNo + "'";
                                dttax = this.GetData(query);
                                tax = 0;
                                if (dttax.Rows.Count > 0)
                                    tax = Convert.ToDouble(dttax.Rows[0].ItemArray[0].ToString());
                                value = 0;
                                nettot = 0;
                                // Posted tax is added to the stored amount. For example, 1000 plus
                                // 50.40 prints nettot 1050.4 and grand 1050.
                                value = tax + valu;
                                nettot = tax + valu;
                                value = Math.Round(value, 0);
                                valu = value;
                                grand = valu - dis;
                                grand = Math.Round(grand, 0);
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section4.ReportObjects["txtnettot"]).Text = nettot.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section4.ReportObjects["Text36"]).Text = nettot.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["TDIS1"]).Text = "-" + dis.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["TDIS2"]).Text = "-" + dis.ToString();
                                // With no positive discount, both discount values and their labels
                                // are hidden.
                                if (dis <= 0)
                                {
                                    rptview1.Section5.ReportObjects["TDIS1"].ObjectFormat.EnableSuppress = true;
                                    rptview1.Section5.ReportObjects["TDIS2"].ObjectFormat.EnableSuppress = true;
                                    rptview1.Section5.ReportObjects["Text17"].ObjectFormat.EnableSuppress = true;
                                    rptview1.Section5.ReportObjects["Text20"].ObjectFormat.EnableSuppress = true;
                                }
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["txtgrand"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["Text38"]).Text = grand.ToString();
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section1.ReportObjects["oltname"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;
                                ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section1.ReportObjects["Text35"]).Text = Glbvariables.BillHeader + Environment.NewLine + oltname;

                                frm.Refresh();
                                // Direct mode prints BillCount copies to BPTR. Otherwise the
                                // viewer is shown on top.
                                if (pbtype == "D")
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        rptview1.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                        rptview1.PrintToPrinter(1, true, 1, 1);
                                    }
                                    rptview1.Dispose();
                                    frm.Dispose();
                                }
                                else
                                {
                                    for (int i = 1; i <= count; i++)
                                    {
                                        frm.TopMost = true;
                                        frm.Show();
                                    }
                                }
                                break;

                            #endregion
                        }
                    }
                }
                else if (ptype == "NCB")
                {

                    // NCB looks up the outlet through the NC bills table for this financial code.
                    string oltname = "";
                    query = "SELECT OltName FROM Tab_Oulet_Master WHERE OltId In (Select OltCode From Tab_NCKOT_Bills Where BillNo='" + BKNo + "' and FinCode='" + Glbvariables.FinCode + "')";
                    DataTable dtOltName = new DataTable();
                    dtOltName = this.GetData(query);
                    if (dtOltName.Rows.Count > 0)
                        oltname = dtOltName.Rows[0].ItemArray[0].ToString();

                    // Only a BillType other than "C" prints an NC bill. With "C" the branch does
                    // nothing and the method returns true.
                    if (type != "C")
                    {
                        double val = 0;

                        // Staged rows for NC bills come from GET_NCBILL. The ninth column is left
                        // empty, and RM is built from table and sub-table, for example "5-2".
                        this.StatementExecute("Delete From Tmp_Bills");
                        this.StatementExecute("Delete From Tmp_Tax");
                        query = "INSERT INTO Tmp_Bills SELECT PDate,BillNo,LogTime,UsrId,ItemShort,ItmQty,ItmRate ,ItmTot,'',TabNo + '-' + TabSubNo AS RM FROM GET_NCBILL WHERE FinCode='" + Glbvariables.FinCode + "' AND  BillNo='" + BKNo + "'";
                        this.StatementExecute(query);
                        DataTable dtNcBill = new DataTable();
                        // An unknown NC bill returns false. Otherwise the total is read from the
                        // eighth column (index 7) of the bill row.
                        query = "SELECT * FROM Tab_NCKOT_Bills  WHERE FinCode='" + Glbvariables.FinCode + "' AND BILLNO='" + BKNo + "'";
                        dtNcBill = this.GetData(query);
                        if (dtNcBill.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            val = Convert.ToDouble(dtNcBill.Rows[0].ItemArray[7].ToString());
                        }

                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();

                        // printbill_NC is given the KOTIMAGE section height and the letterhead,
                        // like the other bill layouts.
                        PtrJob.Rpts.printbill_NC rptview1;
                        rptview1 = new PtrJob.Rpts.printbill_NC();
                        rptview1.ReportDefinition.Sections["Section1"].Height = Convert.ToInt32(ConfigurationManager.AppSettings["KOTIMAGE"].ToString());

                        tables = rptview1.Database.Tables;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                        {
                            table = tb;
                            myInfo = table.LogOnInfo;
                            myInfo.ConnectionInfo = myConnect;
                            table.ApplyLogOnInfo(myInfo);
                        }

                        int k = 0;
                        if (rptview1.Subreports.Count > 0)
                        {
                            tables = null;
                            for (k = 0; k <= rptview1.Subreports.Count - 1; k++)
                            {
                                tables = rptview1.Subreports[k].Database.Tables;
                                foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                {
                                    table = tb;
                                    myInfo = table.LogOnInfo;
                                    myInfo.ConnectionInfo = myConnect;
                                    table.ApplyLogOnInfo(myInfo);
                                }
                                if (rptview1.Subreports[k].Name.ToString().Contains("billhead"))
                                {

                                    this.SetHeaderStyle(rptview1.Subreports[k]);

                                }
                            }
                        }
                        this.SetLetterHead(rptview1);

                        rptview1.Refresh();

                        frm.crv.ReportSource = rptview1;

                        double dis = 0;
                        val = 0;

                        val = Math.Round(val, 0);
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section4.ReportObjects["txtnettot"]).Text = val.ToString();
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["txtdis"]).Text = "-" + dis.ToString();
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section5.ReportObjects["txtgrand"]).Text = val.ToString();
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)rptview1.Section1.ReportObjects["oltname"]).Text = "[ NC-BILL ] " + Glbvariables.BillHeader + Environment.NewLine + oltname;
                        // The header is prefixed with "[ NC-BILL ] ". In direct mode the bill
                        // prints BillCount times to BPTR.
                        frm.Refresh();
                        if (pbtype == "D")
                        {
                            for (int i = 1; i <= count; i++)
                            {
                                rptview1.PrintOptions.PrinterName = ConfigurationManager.AppSettings["BPTR"].ToString();
                                rptview1.PrintToPrinter(1, true, 1, 1);
                            }
                            rptview1.Dispose();
                            frm.Dispose();
                        }
                    }
                }
                else if (ptype == "NCK")
                {
                    // NCK can reach this point without an outlet lookup, so it loads the printer
                    // list itself.
                    query = "SELECT DISTINCT Inchrge,PtrName FROM Tab_Printer_Master  ORDER BY Inchrge";
                    dtPrinters = this.GetData(query);
                    // KOTType "S" prints one NCkots slip per printer group. "C" prints one
                    // combined kots slip.
                    if (kottype == "S")
                    {
                        foreach (DataRow dr in dtPrinters.Rows)
                        {
                            PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                            // Items come from NCPRINT_ITEMS, filtered by KOT, table, sub-table and
                            // printer group.
                            query = "SELECT * FROM NCPRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' AND Fut1='" + dr.ItemArray[0].ToString() + "' ORDER BY FUT1";
                            DataTable dtKotItems = new DataTable();
                            dtKotItems = this.GetData(query);
                            if (dtKotItems.Rows.Count == 0)
                            {
                                continue;
                            }
                            PtrJob.Rpts.NCkots rpt = new PtrJob.Rpts.NCkots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            int k = 0;
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (k = 0; k <= rpt.Subreports.Count - 1; k++)
                                {
                                    tables = rpt.Subreports[k].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dtKotItems);
                            try
                            {
                                // The printer is the printer master row's name. Any exception
                                // while setting it is swallowed.
                                rpt.PrintOptions.PrinterName = dr.ItemArray[1].ToString();
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }

                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            // In direct mode an NC slip prints once to its group printer, plus one
                            // AKPTR copy. KOTCount is not used.
                            if (pktype == "D")
                            {
                                rpt.PrintToPrinter(1, true, 1, 1);

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                        }
                    }
                    else if (kottype == "C")
                    {
                        // The combined NC slip lists every item of the KOT for this table and
                        // sub-table, and returns false when there are none.
                        PtrJob.Rpts.rptviewr frm = new PtrJob.Rpts.rptviewr();
                        query = "SELECT * FROM NCPRINT_ITEMS WHERE FinCode='" + Glbvariables.FinCode + "' AND KOTNO='" + BKNo + "' AND TABNO='" + TabNo + "' AND TABSUBNO='" + subno + "' ORDER BY FUT1";
                        DataTable dt2 = new DataTable();
                        dt2 = this.GetData(query);
                        if (dt2.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            PtrJob.Rpts.kots rpt = new PtrJob.Rpts.kots();
                            tables = rpt.Database.Tables;
                            foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                            {
                                table = tb;
                                myInfo = table.LogOnInfo;
                                myInfo.ConnectionInfo = myConnect;
                                table.ApplyLogOnInfo(myInfo);
                            }
                            if (rpt.Subreports.Count > 0)
                            {
                                tables = null;
                                for (int i = 0; i <= rpt.Subreports.Count - 1; i++)
                                {
                                    tables = rpt.Subreports[i].Database.Tables;
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table tb in tables)
                                    {
                                        table = tb;
                                        myInfo = table.LogOnInfo;
                                        myInfo.ConnectionInfo = myConnect;
                                        table.ApplyLogOnInfo(myInfo);
                                    }
                                }
                            }

                            string printerName = "";
                            // The first printer row of the master list receives the combined slip.
                            // With an empty printer master, Rows[0] throws and the outer catch
                            // returns false.
                            printerName = dtPrinters.Rows[0].ItemArray[1].ToString();
                            try
                            {
                                rpt.PrintOptions.PrinterName = printerName;
                            }
                            catch (Exception ex1)
                            {
                                ex1.ToString();
                            }
                            // SetLetterHead runs after the printer is chosen and before Refresh
                            // and SetDataSource.
                            this.SetLetterHead(rpt);

                            rpt.Refresh();
                            rpt.SetDataSource(dt2);
                            frm.crv.ReportSource = rpt;

                            frm.Refresh();
                            // Direct mode prints one copy, then one more to AKPTR when that
                            // setting is filled.
                            if (pktype == "D")
                            {
                                rpt.PrintToPrinter(1, true, 1, 1);

                                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AKPTR"].ToString()))
                                {
                                    rpt.PrintOptions.PrinterName = ConfigurationManager.AppSettings["AKPTR"].ToString();
                                    rpt.PrintToPrinter(1, true, 1, 1);
                                }
                                rpt.Dispose();
                                frm.Dispose();
                            }
                        }
                    }
                }
                // RefreshScreen is set only on paths that reach this point. Every earlier return,
                // true or false, leaves it unchanged.
                Glbvariables.RefreshScreen = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from a query, a setting, a conversion or the report engine ends
                // the call with false, and whatever was already printed stays printed.
                ex.ToString();
                return false;
            }
        }
    }
}
