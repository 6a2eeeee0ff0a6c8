/*
 * Checks, for both analyzer models, how short and full waveform loads treat requested lengths and
 * marker files, and how a calibration file missing a data row is read. Waveform tests open the
 * model's generator and analyzer, copy the TDD waveform into the folder from
 * ProgramTests.folder(), check the operator's messages and the Bench record of the load, then
 * close the instruments.
 */
using System;
using System.IO;
using NSM9391A;
using NSM9393A;
using PowerAmpDemoNS;
using SimBench;
using Xunit;

namespace PowerAmpDemo.Tests
{
    public class AnalyzerTests
    {
        // The generator and analyzer of one model, opened without the X-Apps
        private static IVsag opened(string model)
        {
            PowerAmpDemoProgram program = new PowerAmpDemoProgram();
            program.createVsag(model);
            program.vsag.VsgResource = "PXI0::27-0.0::INSTR";
            program.vsag.VsaResource = model;
            program.vsag.simulateHardware = false;
            program.vsag.useM9300 = false;
            program.vsag.initVsgVsa();
            return program.vsag;
        }

        // The 7 ms LTE-TDD waveform at 1 MS/s and its header, with the given marker bytes
        private static string tddWaveform(string path, string name, int markers)
        {
            // The folder and file name are joined by plain concatenation, so path must end with a
            // separator; File.Copy without overwrite throws if a Tdd copy already exists there.
            string waveforms = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Waveforms") + Path.DirectorySeparatorChar;
            File.Copy(waveforms + "LTE_TDD_5MHz.WAVEFORM", path + name + ".WAVEFORM");
            File.Copy(waveforms + "LTE_TDD_5MHz.HEADER", path + name + ".HEADER");
            File.WriteAllBytes(path + name + ".MARKERS", new byte[markers]);
            // Drops Bench entries left under these names by an earlier test, so the assertions
            // read this test's load.
            Bench.waveforms.Remove(name + ".WAVEFORM");
            Bench.waveforms.Remove(name + ".WAVEFORMShort");
            return name + ".WAVEFORM";
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void shortLoadSkipsOneMarkerBytePerSample(string model)
        {
            string path = ProgramTests.folder();
            IVsag vsag = opened(model);
            using (Operator op = new Operator())
            {
                // Starting at 0.002 s and lasting 0.005 s ends exactly at the 7 ms end: 5000
                // samples at 1 MS/s, with no operator message.
                vsag.loadShortVsgWaveform(path, tddWaveform(path, "Tdd", 7000), 0.002, 0.005);
                Assert.Empty(op.messages);
                Assert.Equal(5000, Bench.waveforms["Tdd.WAVEFORMShort"].samples);
            }
            vsag.closeVsgVsa();
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void shortLoadPastTheEndOfTheWaveformIsRefused(string model)
        {
            string path = ProgramTests.folder();
            IVsag vsag = opened(model);
            using (Operator op = new Operator())
            {
                // 0.002 + 0.006 = 0.008 s runs past the 7 ms end, so the refusal is the only
                // message expected.
                vsag.loadShortVsgWaveform(path, tddWaveform(path, "Tdd", 7000), 0.002, 0.006);
                Assert.Equal(new[] { "Waveform shorter than requested time" }, op.messages);
            }
            vsag.closeVsgVsa();
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void waveformWithShortMarkersLoadsOnceTheMarkersAreWritten(string model)
        {
            string path = ProgramTests.folder();
            IVsag vsag = opened(model);
            using (Operator op = new Operator())
            {
                string name = tddWaveform(path, "Tdd", 3000);
                // With 3000 marker bytes for 7000 samples the first load posts one message; after
                // the markers are rewritten to full length the second load adds none and stores
                // all 7000 samples.
                vsag.loadVsgWaveform(path, name);
                Assert.Single(op.messages);
                File.WriteAllBytes(path + "Tdd.MARKERS", new byte[7000]);
                vsag.loadVsgWaveform(path, name);
                Assert.Single(op.messages);
                Assert.Equal(7000, Bench.waveforms[name].samples);
            }
            vsag.closeVsgVsa();
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void calFileWithAShortDataSectionLoadsOnceCompleted(string model)
        {
            string path = ProgramTests.folder();
            PowerAmpDemoProgram program = new PowerAmpDemoProgram();
            program.createVsag(model);
            // The header declares two output frequencies but Output Data has one row, so reading
            // must throw; appending the 3 GHz row completes it.
            string header = "Input Freqs, 2\nInput Paths, 1\nOutput Freqs, 2\nOutput Paths, 1\n\nInput Data\n1000000000,1.0\n3000000000,3.0\n\nOutput Data\n1000000000,6.0\n";
            File.WriteAllText(path + "cal.csv", header);
            Assert.ThrowsAny<Exception>(() => program.vsag.readCalData(path, "cal.csv"));
            File.WriteAllText(path + "cal.csv", header + "3000000000,8.0\n");
            program.vsag.readCalData(path, "cal.csv");
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void testCaldataReadsTheSinglePathCalData(string model)
        {
            // Runs each model's testCaldata on a directly constructed instance, with no program or
            // opened instrument.
            DataLog log = new DataLog(1, 8, 10);
            if (model == "M9393A")
                new Vsag_M9393A(1, log).testCaldata();
            else
                new Vsag_M9391A(1, log).testCaldata();
        }
    }
}
