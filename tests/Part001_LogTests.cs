/*
 * Checks two writers of one daily log file under the LogFile setting. Genfuntions.WriteLog creates
 * it with a line ending in " : message", and RPTSys.WriteLog starts a fresh file with a line
 * beginning with the bare message and then appends timestamped lines.
 */
using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace Services.Tests
{
    public class Part001_LogTests
    {
        [Fact]
        public void DailyLogFileIsCreatedByItsFirstMessageAndThenAppendedWithTimestamps()
        {
            // Deleting today's file first makes the next write the one that creates it.
            string file = ConfigurationManager.AppSettings["LogFile"] + "DataSync_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);

            new DATA_SYNC_ONLINE.Classes.Genfuntions().WriteLog("first of the day");
            Assert.EndsWith(" : first of the day", Assert.Single(File.ReadAllLines(file)));

            File.Delete(file);
            DATA_SYNC_ONLINE.RPTSys.WriteLog("first");
            DATA_SYNC_ONLINE.RPTSys.WriteLog("second");
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("first", lines[0].Substring(0, 5));
            Assert.EndsWith(" : second", lines[lines.Length - 1]);
        }
    }
}
