using NSM9391A;
using NSM9393A;
using PowerAmpDemoNS;
using Xunit;

namespace PowerAmpDemo.Tests
{
    public class MeasurementTests
    {
        // A servo right after harmonics or ACPR reads the carrier, so it is on target at once
        [Theory]
        [InlineData("M9393A", "GSM", "Harmonics", true)]
        [InlineData("M9391A", "GSM", "Harmonics", true)]
        [InlineData("M9393A", "LTE 5 MHz", "ACPR", true)]
        [InlineData("M9391A", "LTE 5 MHz", "ACPR", true)]
        [InlineData("M9393A", "WCDMA", "ACPR", false)]
        [InlineData("M9391A", "WCDMA", "ACPR", false)]
        public void servoAfterHarmonicsOrAcprReadsTheCarrier(string model, string standard, string meas, bool useVsaOffsetFreq)
        {
            PowerAmpDemoProgram program = ProgramTests.initialized(model);
            try
            {
                if (program.vsag is Vsag_M9393A m9393a) m9393a.useVsaOffsetFreq = useVsaOffsetFreq;
                else ((Vsag_M9391A)program.vsag).useVsaOffsetFreq = useVsaOffsetFreq;
                ProgramTests.run(program, new[] { standard }, new[] { meas }, 6, false);
                program.vsag.servoInputPower(6, 0.1);
                Assert.Equal(1, program.dataLog.servoCount[program.dataLog.testIndex]);
                Assert.InRange(program.dataLog.chanPower[program.dataLog.testIndex], 5.9, 6.1);
            }
            finally
            {
                program.closeInstruments();
            }
        }

        // The Gaussian channel weight is 0.5 (-3 dB) at the band edge
        [Fact]
        public void gaussianWeightIsHalfAtTheBandEdge()
        {
            Assert.Equal(0.5, new Vsag_M9393A(1, new DataLog(1, 8, 10)).getGausFilterWeight(135.5e3, 271e3), 6);
            Assert.Equal(0.5, new Vsag_M9391A(1, new DataLog(1, 8, 10)).getGausFilterWeight(-135.5e3, 271e3), 6);
        }

        // The combined EDGE read logs its EVM in percent, as the EDGE EVM read does (the
        // simulated X-App gives no combined result, so the EVM is the 999 of an empty reply)
        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void edgeCombinedReadLogsEvmInPercent(string model)
        {
            PowerAmpDemoProgram program = ProgramTests.initialized(model);
            try
            {
                if (program.vsag is Vsag_M9393A m9393a) m9393a.measEdgeCgsm(1.7e9);
                else ((Vsag_M9391A)program.vsag).measEdgeCgsm(1.7e9);
                Assert.Contains("EVM (RMS)     999.00 Percent", program.dataLog.resultsString);
            }
            finally
            {
                program.closeInstruments();
            }
        }
    }
}
