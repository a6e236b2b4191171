/*
 * Runs DATA_SYNC_ONLINE as a service against seeded local and online databases and checks what its
 * first timer tick leaves online: POS tables in POSDbb, front-office tables in HotelDb, the logo
 * clearing at start and the stop message. Each test seeds rows with Local and Online, then starts
 * the part through Tick, which waits until the cycle's FOM pass is followed by a blank spacer
 * line, and afterwards counts online rows. The expected counts hold when the part syncs branch
 * '01' and, for banquet logs, when FinCode 1 is the open year.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace Services.Tests
{
    /// <summary>001 DATA_SYNC_ONLINE started under mono-service: one tick (milisec far off) against seeded rows.</summary>
    public class Part001_SyncTests
    {
        /// <summary>
        /// Midnight of today and of yesterday, so seeded rows fall on today's date or just before
        /// it.
        /// </summary>
        static readonly DateTime Today = DateTime.Now.Date;
        static readonly DateTime Yesterday = Today.AddDays(-1);

        /// <summary>
        /// LPOS and LFOM are passed as given, '1' by default, and milisec is 600000, which is ten
        /// minutes, so no second tick can come within the 60-second wait.
        /// </summary>
        static PartRun Tick(string lpos = "1", string lfom = "1")
        {
            PartRun run = new PartRun("001_DATASYNCONLINE", "DATA_SYNC_ONLINE.exe",
                new Dictionary<string, string> { { "milisec", "600000" }, { "LPOS", lpos }, { "LFOM", lfom } });
            // The tick ends with a spacer line after the front-office pass.
            Assert.True(Suite.WaitFor(() =>
            {
                string log = run.Log;
                // The spacer is only searched for after the FOM header, so an earlier blank line
                // cannot end the wait before the front-office pass is done.
                int fom = log.IndexOf("FOM Synchronization");
                return fom >= 0 && log.IndexOf("\n \n", fom) >= 0;
            }), run.Log);
            return run;
        }

        /// <summary>
        /// Both helpers run a statement on the named catalog, one at the local port and one at the
        /// online port; POSDb and POSDbb are the local and online POS catalogs, while HotelDb has
        /// the same name on both.
        /// </summary>
        static void Local(string db, string sql, params object[] args) { Suite.Exec(Suite.LocalPort, db, sql, args); }
        static void Online(string db, string sql, params object[] args) { Suite.Exec(Suite.OnlinePort, db, sql, args); }
        static int OnlineCount(string db, string sql, params object[] args)
        {
            // The argument is appended to SELECT COUNT(*) FROM, so callers pass a table with an
            // optional WHERE clause whose @p0… values come from args.
            return Convert.ToInt32(Suite.Rows(Suite.OnlinePort, db, "SELECT COUNT(*) FROM " + sql, args).Rows[0][0]);
        }

        /// <summary>
        /// Locally, 9001 and 9002 are today's bills for branch 01, 9003 is today's for 02 and 9004
        /// is yesterday's for 01; online, 9000 is today's for 01, 9005 is yesterday's for 01 and
        /// 9006 is today's for 02. A pass for branch 01 should copy two rows, remove 9000 and keep
        /// 9005 and 9006. The POSDbb sync log is emptied so its stamp count starts at zero.
        /// </summary>
        static void SeedKotBills()
        {
            Local("POSDb", "DELETE FROM Tab_KOT_Bills");
            Online("POSDbb", "DELETE FROM Tab_KOT_Bills");
            Online("POSDbb", "DELETE FROM Tab_Sync_Log");
            Local("POSDb", "INSERT INTO Tab_KOT_Bills (fincode, billno, pdate, branchid) VALUES (1, '9001', @p0, '01'), (1, '9002', @p0, '01'), (1, '9003', @p0, '02'), (1, '9004', @p1, '01')", Today, Yesterday);
            Online("POSDbb", "INSERT INTO Tab_KOT_Bills (fincode, billno, pdate, branchid) VALUES (1, '9000', @p0, '01'), (1, '9005', @p1, '01'), (1, '9006', @p0, '02')", Today, Yesterday);
        }

        [Fact]
        public void StartClearsTheOnlineLogosAndStopLogsTheStop()
        {
            // A two-byte value goes into every client row of both online catalogs; after start,
            // none may be non-null.
            Online("POSDbb", "UPDATE Tab_Client_Master SET LogoId = @p0", new byte[] { 1, 2 });
            Online("HotelDb", "UPDATE Tab_Client_Master SET LogoId = @p0", new byte[] { 1, 2 });
            // Declared outside the using so that the stop message can still be awaited after
            // Dispose has sent SIGTERM; Dispose leaves the log folder in place.
            PartRun run = Tick();
            using (run)
            {
                Assert.Contains("DataSync Initiallazing Process Started..", run.Log);
                // The init line names the local and online POS catalogs of this run.
                Assert.Contains("Initiallazing DataSync Timer Code..  KOT-DB Connection: POSDb AND POSDbb", run.Log);
                Assert.Equal(0, OnlineCount("POSDbb", "Tab_Client_Master WHERE LogoId IS NOT NULL"));
                Assert.Equal(0, OnlineCount("HotelDb", "Tab_Client_Master WHERE LogoId IS NOT NULL"));
            }
            // OnStop runs on SIGTERM, so its message can land after Dispose returns; it gets 20
            // seconds.
            Assert.True(run.WaitForLog("DataSync Has Been Stoped...", 20));
        }

        [Fact]
        public void PosSyncReplacesTodaysBranchRowsOnlineAndStampsTheSyncLog()
        {
            SeedKotBills();
            Local("POSDb", "DELETE FROM Tab_KOT_Masters");
            Online("POSDbb", "DELETE FROM Tab_KOT_Masters");
            // A table with no local rows today: its online rows of today are deleted all the same.
            Online("POSDbb", "INSERT INTO Tab_KOT_Masters (kotno, pdate, branchid) VALUES ('K9', @p0, '01')", Today);
            using (PartRun run = Tick())
            {
                // A count of 2 means 9001 and 9002; 9003 belongs to branch 02 and 9004 is dated
                // yesterday.
                Assert.Contains("Records Copied To Tab_KOT_Bills Are :- 2", run.Log);
                // A table with nothing to copy writes no copy line, yet its online rows for today
                // are expected gone.
                Assert.DoesNotContain("Records Copied To Tab_KOT_Masters", run.Log);
            }
            Assert.Equal(2, OnlineCount("POSDbb", "Tab_KOT_Bills WHERE pdate = @p0 AND branchid = '01' AND billno IN ('9001', '9002')", Today));
            // With 9000 gone, today's online rows of branch 01 were replaced, not merged.
            Assert.Equal(0, OnlineCount("POSDbb", "Tab_KOT_Bills WHERE billno IN ('9000', '9003', '9004')"));
            // Yesterday's 9005 and branch 02's 9006 stay online untouched.
            Assert.Equal(2, OnlineCount("POSDbb", "Tab_KOT_Bills WHERE billno IN ('9005', '9006')"));
            Assert.Equal(0, OnlineCount("POSDbb", "Tab_KOT_Masters"));
            // One stamp for the synced branch in the POS catalog's sync log.
            Assert.Equal(1, OnlineCount("POSDbb", "Tab_Sync_Log WHERE BranchId = '01'"));
        }

        [Fact]
        public void FrontOfficeSyncCopiesByBranchAndDateAndTheSpecialTablesByTheirOwnFilters()
        {
            // Local tables are emptied so that only the seeded rows can be copied; the online sync
            // log is also cleared so its stamp count starts at zero.
            Local("HotelDb", "DELETE FROM Tab_Day_Revenu; DELETE FROM Tab_Guest_Data_Info; DELETE FROM Tab_BNQ_Date_Logs");
            Online("HotelDb", "DELETE FROM Tab_Day_Revenu; DELETE FROM Tab_Guest_Data_Info; DELETE FROM Tab_BNQ_Date_Logs; DELETE FROM Tab_Sync_Log");
            // Only today's two branch 01 rows (ROOM and FOOD) qualify; the branch 02 row and
            // yesterday's row do not.
            Local("HotelDb", "INSERT INTO Tab_Day_Revenu (pdate, branchid, roomno) VALUES (@p0, '01', 'ROOM'), (@p0, '01', 'FOOD'), (@p0, '02', 'ROOM'), (@p1, '01', 'ROOM')", Today, Yesterday);
            // STALE is today's branch 01 row and should go; OLD is yesterday's and should stay.
            Online("HotelDb", "INSERT INTO Tab_Day_Revenu (pdate, branchid, roomno) VALUES (@p0, '01', 'STALE'), (@p1, '01', 'OLD')", Today, Yesterday);
            // Guest data goes by branch whatever its date; banquet logs from the business date on, in the open year.
            Local("HotelDb", "INSERT INTO Tab_Guest_Data_Info (guestid, branchid) VALUES ('G1', '01'), ('G2', '01'), ('G3', '02')");
            // GOLD, a branch 01 row, should give way to G1 and G2; G7 of branch 07 should stay,
            // and G3 of branch 02 is not copied.
            Online("HotelDb", "INSERT INTO Tab_Guest_Data_Info (guestid, branchid) VALUES ('GOLD', '01'), ('G7', '07')");
            // N1 (three days ahead, FinCode 1) qualifies; N2 is dated before today and N3 has
            // FinCode 2, so neither is copied. NOLD online is left as it is.
            Local("HotelDb", "INSERT INTO Tab_BNQ_Date_Logs (sdate, fincode, bookingno) VALUES (@p0, 1, 'N1'), (@p1, 1, 'N2'), (@p0, 2, 'N3')", Today.AddDays(3), Yesterday);
            Online("HotelDb", "INSERT INTO Tab_BNQ_Date_Logs (sdate, fincode, bookingno) VALUES (@p0, 1, 'NOLD')", Yesterday);
            using (PartRun run = Tick())
                Assert.Contains("Records Copied To Tab_Day_Revenu Are :- 2", run.Log);
            Assert.Equal(2, OnlineCount("HotelDb", "Tab_Day_Revenu WHERE pdate = @p0 AND roomno IN ('ROOM', 'FOOD') AND branchid = '01'", Today));
            Assert.Equal(1, OnlineCount("HotelDb", "Tab_Day_Revenu WHERE roomno = 'OLD'"));
            // Three in all: ROOM, FOOD and OLD, with STALE gone.
            Assert.Equal(3, OnlineCount("HotelDb", "Tab_Day_Revenu"));
            Assert.Equal(2, OnlineCount("HotelDb", "Tab_Guest_Data_Info WHERE guestid IN ('G1', 'G2')"));
            Assert.Equal(1, OnlineCount("HotelDb", "Tab_Guest_Data_Info WHERE guestid = 'G7'"));
            // G1, G2 and G7: branch 01's online rows were swapped, not added to.
            Assert.Equal(3, OnlineCount("HotelDb", "Tab_Guest_Data_Info"));
            Assert.Equal(1, OnlineCount("HotelDb", "Tab_BNQ_Date_Logs WHERE bookingno = 'N1'"));
            Assert.Equal(1, OnlineCount("HotelDb", "Tab_BNQ_Date_Logs WHERE bookingno = 'NOLD'"));
            // N1 and NOLD.
            Assert.Equal(2, OnlineCount("HotelDb", "Tab_BNQ_Date_Logs"));
            Assert.Equal(1, OnlineCount("HotelDb", "Tab_Sync_Log WHERE BranchId = '01'"));
        }

        [Fact]
        public void RoomLogAndBillCounterAreCopiedForThisBranchOnly()
        {
            // The local tables hold other rows, so only rows marked by room numbers starting with
            // 95 and bill type SYNC are removed, here and in the finally block; the online tables
            // are emptied.
            Local("HotelDb", "DELETE FROM Tab_Room_Log WHERE RoomNo LIKE '95%'; DELETE FROM Tab_Bill_Counter WHERE BillType = 'SYNC'");
            Online("HotelDb", "DELETE FROM Tab_Room_Log; DELETE FROM Tab_Bill_Counter");
            // Branch 01's room 9501 is vacant today and its counter stands at 10; branch 02's rows
            // are the ones already online.
            Local("HotelDb", "INSERT INTO Tab_Room_Log (roomno, branchid, pdate, status) VALUES ('9501', '01', @p0, 'V'), ('9502', '02', @p0, 'O')", Today);
            Local("HotelDb", "INSERT INTO Tab_Bill_Counter (branchid, fincode, billtype, lastno) VALUES ('01', 1, 'SYNC', 10), ('02', 1, 'SYNC', 20)");
            // Branch 02's own sync has put its rows online already.
            Online("HotelDb", "INSERT INTO Tab_Room_Log (roomno, branchid, pdate, status) VALUES ('9502', '02', @p0, 'O'), ('9501', '01', @p1, 'STALE')", Today, Yesterday);
            // Branch 01 has an older online state: room 9501 marked STALE from yesterday and a
            // counter at lastno 9.
            Online("HotelDb", "INSERT INTO Tab_Bill_Counter (branchid, fincode, billtype, lastno) VALUES ('02', 1, 'SYNC', 20), ('01', 1, 'SYNC', 9)");
            try
            {
                // The part is stopped right after its first tick; only the database effects are
                // checked.
                using (Tick()) { }
                // Exactly one 9502 row, so branch 02's local row was not copied on top of the one
                // already online.
                Assert.Equal(1, OnlineCount("HotelDb", "Tab_Room_Log WHERE branchid = '02' AND roomno = '9502'"));
                Assert.Equal(1, OnlineCount("HotelDb", "Tab_Room_Log WHERE branchid = '01' AND roomno = '9501' AND status = 'V'"));
                // Branch 01's old room and counter rows are replaced, not kept beside the new
                // ones.
                Assert.Equal(0, OnlineCount("HotelDb", "Tab_Room_Log WHERE status = 'STALE'"));
                Assert.Equal(1, OnlineCount("HotelDb", "Tab_Bill_Counter WHERE branchid = '02' AND billtype = 'SYNC'"));
                Assert.Equal(1, OnlineCount("HotelDb", "Tab_Bill_Counter WHERE branchid = '01' AND billtype = 'SYNC' AND lastno = 10"));
                Assert.Equal(0, OnlineCount("HotelDb", "Tab_Bill_Counter WHERE lastno = 9"));
            }
            finally
            {
                Local("HotelDb", "DELETE FROM Tab_Room_Log WHERE RoomNo LIKE '95%'; DELETE FROM Tab_Bill_Counter WHERE BillType = 'SYNC'");
            }
        }

        [Fact]
        public void WithNoOpenYearStartPointsTheControlConnectionAtThisMachineWithItsLoginOnceAndGoesOn()
        {
            // A logo is set so that the clearing at start can be observed, since no sync tick is
            // awaited here.
            Online("POSDbb", "UPDATE Tab_Client_Master SET LogoId = @p0", new byte[] { 1, 2 });
            // Marking the open year 'T' instead of deleting it lets the finally block restore
            // exactly the rows this test changed.
            Local("BrisaNiaCtrl", "UPDATE Tab_Financial_Config SET YearClose = 'T' WHERE YearClose = '0'");
            try
            {
                // Only milisec is set, so LPOS and LFOM keep the values in the part's own config.
                using (PartRun run = new PartRun("001_DATASYNCONLINE", "DATA_SYNC_ONLINE.exe", new Dictionary<string, string> { { "milisec", "600000" } }))
                {
                    // The control instance on this machine has no open year either: start clears the logos all the same.
                    Assert.True(Suite.WaitFor(() => OnlineCount("POSDbb", "Tab_Client_Master WHERE LogoId IS NOT NULL") == 0));
                    // Configure never writes these values, so they can only come from the part:
                    // the data source as this machine's name in upper case, catalog BrisaNiaCtrl
                    // and login sa/sa in the copied config.
                    XmlDocument config = new XmlDocument();
                    config.Load(Path.Combine(run.Folder, "DATA_SYNC_ONLINE.exe.config"));
                    SqlConnectionStringBuilder ctrl = new SqlConnectionStringBuilder(((XmlElement)config.SelectSingleNode("/configuration/connectionStrings/add[@name='CTRL']")).GetAttribute("connectionString"));
                    Assert.Equal(Environment.MachineName.ToUpper(), ctrl.DataSource);
                    Assert.Equal("BrisaNiaCtrl", ctrl.InitialCatalog);
                    Assert.Equal("sa", ctrl.UserID);
                    Assert.Equal("sa", ctrl.Password);
                }
            }
            finally
            {
                // Restores only the rows marked 'T' above, so the open year is back for the tests
                // that follow.
                Local("BrisaNiaCtrl", "UPDATE Tab_Financial_Config SET YearClose = '0' WHERE YearClose = 'T'");
            }
        }

        [Fact]
        public void ATickThatComesWhileACycleRunsIsSkipped()
        {
            // Seeded so that each cycle has rows to copy.
            SeedKotBills();
            // With milisec at 10, the timer fires far more often than a cycle can finish, so ticks
            // keep arriving while a cycle runs; the log is read after Dispose.
            PartRun run = new PartRun("001_DATASYNCONLINE", "DATA_SYNC_ONLINE.exe", new Dictionary<string, string> { { "milisec", "10" } });
            using (run)
                Assert.True(Suite.WaitFor(() => run.Log.Split('\n').Count(l => l.Contains("FOM Synchronization")) >= 4), run.Log);
            // Each cycle logs its POS pass and then its FOM pass; cycles that overlap interleave them.
            string[] passes = run.Log.Split('\n').Where(l => l.Contains("Synchronization")).Select(l => l.Contains("POS") ? "POS" : "FOM").ToArray();
            // Even positions must read POS and odd ones FOM. For example, POS, FOM, POS, FOM
            // passes, while a second cycle starting mid-way would give POS, POS or FOM, FOM and
            // fail.
            for (int i = 0; i < passes.Length; i++)
                Assert.True(passes[i] == (i % 2 == 0 ? "POS" : "FOM"), run.Log);
        }

        [Fact]
        public void LposAndLfomOtherThanOneSkipTheirSync()
        {
            SeedKotBills();
            // SeedKotBills clears only POSDbb's sync log, so HotelDb's is cleared here before
            // checking that it stays empty.
            Online("HotelDb", "DELETE FROM Tab_Sync_Log");
            // Neither '0' nor '2' is '1'. Tick still waits for the FOM header and spacer, so those
            // lines are expected even when nothing is copied.
            using (PartRun run = Tick("0", "2"))
                Assert.DoesNotContain("Records Copied To", run.Log);
            // With 9000 still there, today's online rows were not replaced either.
            Assert.Equal(1, OnlineCount("POSDbb", "Tab_KOT_Bills WHERE billno = '9000'"));
            Assert.Equal(0, OnlineCount("POSDbb", "Tab_Sync_Log"));
            Assert.Equal(0, OnlineCount("HotelDb", "Tab_Sync_Log"));
        }
    }
}
