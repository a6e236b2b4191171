/*
 * Checks that Genfuntions.DateConversion parses a dashed date with a time into a DateTime and sets
 * Glbvariables.IsDates, and clears that flag for an unparseable day.
 */
using System;
using DATA_SYNC_ONLINE.Classes;
using Xunit;

namespace Services.Tests
{
    public class Part001_DateTests
    {
        [Fact]
        public void DashedDateWithATimePartIsParsedAndABadOneIsNotValid()
        {
            Genfuntions prj = new Genfuntions();
            Assert.Equal(new DateTime(2024, 5, 20, 10, 30, 0), prj.DateConversion("2024-05-20 10:30:00"));
            Assert.True(Glbvariables.IsDates);
            // The result is ignored; only the flag is checked.
            prj.DateConversion("2024-05-2x 10:30");
            Assert.False(Glbvariables.IsDates);
        }
    }
}
