/*
 * Checks Genfuntions date handling: a dashed date with time parses to the exact DateTime, while
 * day 32 and a five-digit year are both rejected.
 */
using System;
using Xunit;

namespace Services.Tests
{
    public class Part006_DateTests
    {
        [Fact]
        public void DashedDateOfNineOrMoreThanTenCharactersIsReadOrRejected()
        {
            WAPSync.Classes.Genfuntions prj = new WAPSync.Classes.Genfuntions();
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), prj.DateConversion("2024-01-15 10:30"));
            Assert.True(prj.IsDateOk("2024-01-15 10:30"));
            Assert.False(prj.IsDateOk("32-1-2024"));
            Assert.False(prj.IsDateOk("15-01-20245"));
        }
    }
}
