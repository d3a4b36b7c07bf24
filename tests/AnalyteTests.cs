/*
 * Checks the limits and label an Analyte builds from its target and interval.
 */
using Xunit;

namespace QualeBex
{
    public class AnalyteTests
    {
        [Fact]
        public void RangeIsTargetPlusOrMinusIntervalAndLabelNamesControlAndAnalyte()
        {
            Analyte analyte = new Analyte("Level 1", "Glucose", 100, "mg/dL", .1);
            // The 9 rounds both values to nine decimals before comparing.
            Assert.Equal(90, analyte.lowerLimit, 9);
            Assert.Equal(110, analyte.upperLimit, 9);
            Assert.Equal("Level 1 Glucose", analyte.ToString());
        }
    }
}
