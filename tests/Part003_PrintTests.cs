/*
 * Runs PtrJob.exe as a plain program with ptype, number, table and subtable arguments against
 * POSDb and checks the documents it writes under a per-test folder given as PrintFolder. The
 * constructor reads the open year and branch, clears old rows and inserts three items. Each test
 * then adds KOT lines through Kot, plus bill or tax rows as it needs, before Print starts the
 * program and expects exit code 0. Printed reads each printer's files as ASCII text, and Dispose
 * removes the rows and the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 003 PtrJob run as its users run it (PtrJob.exe ptype number table subtable) against the stand-ins: a KOT of three
    /// items for two printer groups (K: KITCHEN, B: BAR) and its bill with tax; each document lands in its printer's folder.
    /// </summary>
    public class Part003_PrintTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, so documents from other runs never show up;
        /// Printed treats a missing printer subfolder as nothing printed.
        /// </summary>
        readonly string printers = Path.Combine(Path.GetTempPath(), "BrisaNiaTest", "Printers_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A random six-digit number from 100000 to 999998, used as KOT number, bill number and tax
        /// voucher number, so that Clear deletes only this test's rows.
        /// </summary>
        readonly string no = new Random().Next(100000, 999999).ToString();
        /// <summary>
        /// Shared with Print, so a setting a test adds before printing, such as KOTType, reaches
        /// the program's config.
        /// </summary>
        readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        readonly int finCode;
        readonly string branch;

        public Part003_PrintTests()
        {
            // Takes the first row of the open year joined with the client master, and the KOT and
            // bill rows use its FinCode and BranchId. With no open year, Rows[0] throws and every
            // test fails in the constructor.
            DataTable year = Suite.Rows(Suite.LocalPort, "BrisaNiaCtrl", "SELECT FinCode, BranchId FROM Tab_Financial_Config, Tab_Client_Master WHERE YearClose = '0'");
            finCode = Convert.ToInt32(year.Rows[0][0]);
            branch = year.Rows[0][1].ToString();
            // Clearing before inserting keeps items left over from an interrupted run from
            // colliding with the new rows.
            Clear();
            // Two items of group K and one of group B, so that one KOT spans two printer groups.
            Exec("INSERT INTO Tab_Item_Bank (ItmCode, ItemShort, Inchrge, Rate) VALUES ('T3P', 'PANEER', 'K', 250), ('T3D', 'DAL', 'K', 180), ('T3S', 'SODA', 'B', 70)");
        }

        public void Dispose()
        {
            Clear();
            if (Directory.Exists(printers)) Directory.Delete(printers, true);
        }

        /// <summary>Removes this test's KOT, bills and items, so the other parts' reports of the day do not see them.</summary>
        void Clear()
        {
            // Each entry is a table and its number column; appending " = @p0" filters on this
            // test's number.
            foreach (string rows in new[] { "Tab_KOT_Masters WHERE KOTNo", "Tab_KOT_Bills WHERE BillNo", "Tab_NCKOT_Bills WHERE BillNo", "Tab_Olt_Posting_Taxes WHERE VoucherNo" })
                Exec("DELETE FROM " + rows + " = @p0", no);
            Exec("DELETE FROM Tab_Item_Bank WHERE ItmCode IN ('T3P', 'T3D', 'T3S')");
        }

        static int Exec(string sql, params object[] args)
        {
            return Suite.Exec(Suite.LocalPort, "POSDb", sql, args);
        }

        /// <summary>The KOT's lines: PANEER x1 and DAL x2 (kitchen), SODA x1 (bar); flag '1' makes it a no-charge KOT.</summary>
        void Kot(string billNo, string ncFlag)
        {
            // Amounts: PANEER 1 x 250, DAL 2 x 180 = 360 and SODA 1 x 70, which is 680 in all.
            // billNo is "0" for an unbilled KOT, or the test's number to tie the lines to a bill.
            foreach (object[] line in new[] { new object[] { "T3P", 1, 250 }, new object[] { "T3D", 2, 180 }, new object[] { "T3S", 1, 70 } })
                Exec("INSERT INTO Tab_KOT_Masters (FinCode, KOTNo, PDate, TabNo, TabSubNo, OltCode, ItemCode, Qty, Rate, StwCode, KOTFlg, BillNo, BranchId) " +
                     "VALUES (@p0, @p1, @p2, 'T3', 'A', '1', @p3, @p4, @p5, 'RAVI', @p6, @p7, @p8)",
                     finCode, no, DateTime.Today, line[0], line[1], line[2], ncFlag, billNo, branch);
        }

        int Print(params string[] args)
        {
            // Set on every call so the program writes into this test's folder.
            settings["PrintFolder"] = printers;
            using (PartRun run = new PartRun("003_PtrJobClasses", "PtrJob.exe", settings, false, args))
                return run.Wait();
        }

        /// <summary>The documents printed on a printer, as text.</summary>
        string[] Printed(string printer)
        {
            string dir = Path.Combine(printers, printer);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(f => Encoding.ASCII.GetString(File.ReadAllBytes(f))).ToArray() : new string[0];
        }

        [Fact]
        public void KotPrintsOneDocumentPerPrinterGroupWithThatGroupsItems()
        {
            Kot("0", "0");

            // Exit code 0 is required before any output is checked: ptype K, this number, table T3
            // and subtable A.
            Assert.Equal(0, Print("K", no, "T3", "A"));

            // Exactly one document per printer: PANEER and DAL go to KITCHEN and SODA goes to BAR.
            string kitchen = Assert.Single(Printed("KITCHEN")), bar = Assert.Single(Printed("BAR"));
            Assert.Contains("MOBILE - KOT", kitchen);
            Assert.Contains("PANEER", kitchen);
            Assert.Contains("DAL", kitchen);
            Assert.DoesNotContain("SODA", kitchen);
            Assert.Contains("SODA", bar);
            Assert.DoesNotContain("PANEER", bar);
        }

        [Fact]
        public void ReprintOfAConsolidatedKotIsTitledAsAReprint()
        {
            Kot("0", "0");
            // With KOTType C, the reprint (ptype S) is expected as a single document on BAR
            // holding items of both groups.
            settings["KOTType"] = "C";

            Assert.Equal(0, Print("S", no, "T3", "A"));

            string kot = Assert.Single(Printed("BAR"));
            Assert.Contains("txttitle: RE-PRINT KOT", kot);
            Assert.Contains("PANEER", kot);
            Assert.Contains("SODA", kot);
        }

        [Fact]
        public void BillPrintsItsItemsTaxesAndTotalsOnTheBillPrinter()
        {
            Kot(no, "0");
            // 714 is 680 of items plus 17 CGST and 17 SGST, each 2.5% of 680; the printed totals
            // must show it.
            Exec("INSERT INTO Tab_KOT_Bills (BillNo, PDate, TabNo, TabSubNo, OltCode, FinCode, BillAmt, BranchId, RefNo, Pax) VALUES (@p0, @p1, 'T3', 'A', '1', @p2, 714, @p3, '9876543210', 2)",
                 no, DateTime.Today, finCode, branch);
            Exec("INSERT INTO Tab_Olt_Posting_Taxes (FinCode, VoucherNo, TaxLedger, TaxPer, TaxAmt) VALUES (@p0, @p1, 'CGST', 2.5, 17), (@p0, @p1, 'SGST', 2.5, 17)", finCode, no);

            Assert.Equal(0, Print("B", no, "T3", "A"));

            string bill = Assert.Single(Printed("CASH"));
            // The RefNo is expected with a +91- prefix.
            foreach (string text in new[] { "PANEER", "DAL", "SODA", "CGST", "SGST", "txtnettot: 714", "txtgrand: 714", "+91- 9876543210" })
                Assert.Contains(text, bill);
        }

        [Fact]
        public void NumbersWithNoRowsPrintNothingAndSucceed()
        {
            // No KOT or bill rows carry this number, so both runs should succeed without creating
            // the printer folder at all.
            Assert.Equal(0, Print("K", no, "T3", "A"));
            Assert.Equal(0, Print("B", no, "T3", "A"));
            Assert.False(Directory.Exists(printers));
        }

        [Fact]
        public void NoChargeBillListsItsItemsAtTheirRatesAndChargesNothing()
        {
            // Flag '1' marks the lines as no-charge, while the NC bill still carries 680 as
            // BillAmt.
            Kot(no, "1");
            Exec("INSERT INTO Tab_NCKOT_Bills (BillNo, PDate, TabNo, TabSubNo, OltCode, FinCode, BillAmt, BranchId) VALUES (@p0, @p1, 'T3', 'A', '1', @p2, 680, @p3)",
                 no, DateTime.Today, finCode, branch);

            Assert.Equal(0, Print("NCB", no, "T3", "A"));

            string bill = Assert.Single(Printed("CASH"));
            // 360.00 is DAL's 2 x 180 line; the net and grand totals print as 0.
            foreach (string text in new[] { "[ NC-BILL ]", "PANEER", "360.00", "txtnettot: 0", "txtgrand: 0" })
                Assert.Contains(text, bill);
        }
    }
}
