/*
 * Checks the daily log named from the LogFile setting plus RPT_WAP_LOG_ and ddMMyyyy, e.g.
 * RPT_WAP_LOG_15012024.ini. With the file deleted first, WAPSys.WriteLog begins it with the bare
 * message, while Genfuntions.WriteLog appends lines ending " : message".
 */
using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace Services.Tests
{
    public class Part006_LogTests
    {
        [Fact]
        public void DailyLogFileTakesTheFirstMessageOfTheDayFromEitherWriter()
        {
            string file = ConfigurationManager.AppSettings["LogFile"] + "RPT_WAP_LOG_" + DateTime.Now.ToString("ddMMyyyy") + ".ini";
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);

            WAPSync.Classes.Genfuntions.WriteLog("kept");
            Assert.EndsWith(" : kept" + Environment.NewLine, File.ReadAllText(file));

            File.Delete(file);
            WAPSync.WAPSys.WriteLog("first");
            WAPSync.Classes.Genfuntions.WriteLog("second");
            string text = File.ReadAllText(file);
            Assert.StartsWith("first", text);
            Assert.EndsWith(" : second" + Environment.NewLine, text);
        }
    }
}
