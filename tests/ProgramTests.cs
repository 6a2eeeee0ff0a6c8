/*
 * Runs PowerAmpDemoProgram on the simulated bench the way the main window does. initialized builds
 * and initialises it with the DC supply, the VSA/VSG for the chosen model and, optionally, the ET
 * arb. run performs one logged pass over the chosen standards and measurements and parses the log
 * into a Log. Tests check that the servo lands Pout within its margin, that each measurement logs
 * the expected number of columns, and that calibration, frequency and ET settings files change
 * what is run. Parallel execution is disabled for the assembly because the tests share the Bench's
 * static state, the current directory and the instrument resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NSM9393A;
using PowerAmpDemoNS;
using SimBench;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerAmpDemo.Tests
{
    // One logged pass: the value of every column, by its header name
    public class Log
    {
        /// <summary>
        /// A list rather than a dictionary, because one name repeats for every standard and
        /// frequency. Entries keep the column order.
        /// </summary>
        public readonly List<KeyValuePair<string, double>> values = new List<KeyValuePair<string, double>>();

        public Log(string[] lines)
        {
            // Row index 2 holds the column names and row index 8 holds the first logged pass.
            // Column 0 (Step) and unnamed columns are skipped.
            string[] names = lines[2].Split(',');
            string[] row = lines[8].Split(',');
            for (int i = 1; i < names.Length; i++)
                if (names[i] != "") values.Add(new KeyValuePair<string, double>(names[i], Convert.ToDouble(row[i])));
        }

        public double[] this[string name]
        {
            // Returns every value logged under the name, in column order. The array is empty when
            // the name never appears, which is why tests check NotEmpty or a length as well as
            // using Assert.All.
            get { return values.Where(v => v.Key == name).Select(v => v.Value).ToArray(); }
        }
    }

    public class ProgramTests
    {
        /// <summary>
        /// There are 17 names, and the column counts asserted below are multiples of them.
        /// </summary>
        public static readonly string[] standards = { "CW", "GSM", "EDGE", "WCDMA", "CDMA2000", "EVDO", "TD-SCDMA",
            "LTE 5 MHz", "LTE 10 MHz", "LTE 20 MHz", "LTE-TDD 5 MHz", "LTE-TDD 10 MHz", "LTE-TDD 20 MHz",
            "802.11N 20 MHz", "802.11N 40 MHz", "802.11AC 40 MHz", "802.11AC 80 MHz" };
        public static readonly string[] measurements = { "Power Servo Only", "DC Current", "ACPR", "EVM", "Harmonics", "SEM", "Compression" };

        /// <summary>
        /// The same fresh-temp-folder helper as in the instrument tests, made public so the window
        /// tests can use it too.
        /// </summary>
        public static string folder()
        {
            string path = Path.Combine(Path.GetTempPath(), "PowerAmpDemoTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }

        // The program as the window sets it up at Init, with the DC supply, on the simulated bench
        public static PowerAmpDemoProgram initialized(string model, bool xApps = true, bool etArb = false)
        {
            // The ET Settings.csv beside the test binaries refers to its waveforms through the
            // relative folder Waveforms/, so the working directory is moved there first.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string path = folder();
            // Two measured channels, at 3.4 V and 1.8 V, supply the DC Chan 1 and DC Chan 2
            // columns in the log.
            File.WriteAllText(path + "dc.csv", "Channels,2\nSetup Data\nEnable,Voltage,Current Limit,Measure\nTRUE,3.4,1.0,TRUE\nTRUE,1.8,0.1,TRUE\n");
            PowerAmpDemoProgram program = new PowerAmpDemoProgram();
            program.dcSmu.readDcSetupData(path, "dc.csv");
            program.createVsag(model);
            program.vsag.initCalData(1, 6);
            program.vsag.VsgResource = "PXI0::27-0.0::INSTR";
            program.vsag.VsaResource = model;
            program.vsag.M9018resource = "PXI0::1-0.0::INSTR";
            program.vsag.simulateHardware = false;
            // Passing xApps as false turns useM9300 off; runsWithoutXApps shows that EVM is then
            // not logged.
            program.vsag.useM9300 = xApps;
            program.vsag.showM90xaDisplay = false;
            program.dcSmu.useDc = true;
            program.dcSmu.useN6700 = true;
            program.dcSmu.dcResource = "GPIB0::5::INSTR";
            program.etArb.useEtArb = etArb;
            program.etArb.use33522B = true;
            program.etArb.arbResource = "PXI19::15::0::INSTR";
            program.initializeInstruments(new[] { "EDGEGSM", "CDMA2K", "WCDMA", "TDSCDMA", "LTE", "LTETDD", "WLAN" });
            return program;
        }

        // One pass of Run Selected Tests, logged, as the window runs it
        public static Log run(PowerAmpDemoProgram program, string[] tests, string[] meas, double targetPout = 6, bool fft = true, double targetGain = 16)
        {
            // Each pass logs into its own folder, so the returned Log sees only this pass.
            string path = folder();
            // The servo and ACPR switch together between the FFT method and the other method.
            program.vsag.fftServo = fft;
            program.vsag.fftAcpr = fft;
            program.targetPout = targetPout;
            program.targetGain = targetGain;
            // Pout must settle within ±0.1 dB of the target, which is the same window
            // assertOnTarget checks.
            program.poutMargin = 0.1;
            program.dataLog.loggingData = true;
            program.dataLog.openDataLog(path, "log.csv");
            program.dataLog.createHeader(1);
            // Alignments, supply setup and closing the output relays come before the run, in the
            // window's order. With the relays left open, the supply channels read no current (see
            // InstrumentIoTests).
            program.vsag.initVsagAlignments();
            program.dcSmu.setupSmus();
            program.dcSmu.closeSmuOutputRelays();
            program.runSelectedTests(tests, meas);
            // Closes the log before reading it, so the file holds every row written.
            program.dataLog.closeDataLog();
            return new Log(File.ReadAllLines(path + "log.csv"));
        }

        private static void assertOnTarget(Log log, double target)
        {
            // Every logged value must be finite, not only Pout. The key passed as the message
            // names the failing column.
            Assert.All(log.values, v => Assert.False(double.IsNaN(v.Value) || double.IsInfinity(v.Value), v.Key));
            Assert.NotEmpty(log["Pout"]);
            // target ± 0.1 matches the poutMargin that run sets.
            Assert.All(log["Pout"], p => Assert.InRange(p, target - 0.1, target + 0.1));
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void everyStandardRunsEveryMeasurementOnTarget(string model)
        {
            // Operator records the messages the program shows to the user; the test expects none.
            using (Operator op = new Operator())
            {
                PowerAmpDemoProgram program = initialized(model);
                try
                {
                    Log log = run(program, standards, measurements);
                    assertOnTarget(log, 6);
                    // 17 standards, with three Pout columns each.
                    Assert.Equal(17 * 3, log["Pout"].Length);
                    Assert.All(log["Gain"], g => Assert.InRange(g, 15.9, 16.1));
                    // SS Gain appears only three times across all the standards.
                    Assert.Equal(3, log["SS Gain"].Length);
                    Assert.All(log["ACPR1L"], a => Assert.InRange(a, -80, -30));
                    // Some standards log "Second Harmonic" and others log "Harmonic 2". Both must
                    // sit 40 dB below the 6 dBm Pout.
                    Assert.All(log["Second Harmonic"].Concat(log["Harmonic 2"]), h => Assert.Equal(6 - 40, h, 1));
                    // Of the 17 standards, 15 log EVM, 4 log a SEM margin and 16 log the supply
                    // currents, each three times.
                    Assert.Equal(15 * 3, log["EVM (RMS)"].Length);
                    Assert.Equal(4 * 3, log["SEM Margin 0"].Length);
                    Assert.Equal(16 * 3, log["DC Chan 1"].Length);
                    Assert.Empty(op.messages);

                    // A second pass on the same program, at 8 dBm.
                    Log higher = run(program, new[] { "WCDMA" }, new[] { "DC Current" }, 8);
                    assertOnTarget(higher, 8);
                    // Raising Pout by 2 dB raises channel 1's current, while channel 2's current
                    // stays equal to six decimals.
                    Assert.True(higher["DC Chan 1"][0] > log["DC Chan 1"][0]);
                    Assert.Equal(log["DC Chan 2"][0], higher["DC Chan 2"][0], 6);
                }
                finally
                {
                    // Runs even when an assertion fails, so the next test can open the same
                    // resources.
                    program.closeInstruments();
                }
            }
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void powerServoAndPowerAcprLandOnTarget(string model)
        {
            PowerAmpDemoProgram program = initialized(model);
            try
            {
                // Passing fft as false exercises the non-FFT servo and ACPR path.
                Log log = run(program, standards, new[] { "ACPR" }, 6, false);
                assertOnTarget(log, 6);
                Assert.All(log["ACPR1L"], a => Assert.InRange(a, -80, -30));
            }
            finally
            {
                program.closeInstruments();
            }
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void etAcprSweepRunsForEachSelectedLteBandwidth(string model)
        {
            PowerAmpDemoProgram program = initialized(model, true, true);
            try
            {
                program.iqRange = 2e-9;
                // With iqRange at 2e-9, the ET ACPR sweep over these three standards logs ten
                // ACPR1L columns.
                Log log = run(program, new[] { "LTE 5 MHz", "WCDMA", "LTE 20 MHz" }, new[] { "ET ACPR Sweep" });
                assertOnTarget(log, 6);
                // Each swept LTE bandwidth reports its own delay. LTE 20 MHz runs last, so its 174
                // ns is left on the bench and its waveform on the arb.
                Assert.Contains("IQ Delay = 211ns", program.dataLog.resultsString);
                Assert.Contains("IQ Delay = 174ns", program.dataLog.resultsString);
                Assert.Equal(10, log["ACPR1L"].Length);
                Assert.Equal("LTE_20MH", Instrument.open("PXI19::15::0::INSTR").settings["SOURCE1:FUNCTION:ARBITRARY"]);
                Assert.Equal(174e-9, Bench.basebandDelay, 12);
            }
            finally
            {
                program.closeInstruments();
            }
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void envelopeTrackingPlaysEachLteEtWaveformAndTheCwRamp(string model)
        {
            PowerAmpDemoProgram program = initialized(model, true, true);
            Instrument awg = Instrument.open("PXI19::15::0::INSTR");
            try
            {
                // Init loads every LTE ET waveform and the power ramp onto the arb before any run.
                // All the expected block names are at most eight characters long.
                Assert.Equal(new[] { "LTE_10MH", "LTE_20MH", "LTE_5MHz", "Power_Ra" }, awg.blocks.Keys.OrderBy(k => k));
                program.enableEt = true;
                program.arbAmplitude = 0.7;
                program.arbOffset = 0.3;
                program.iqDelayOffset = 5e-9;
                // Each tuple holds the standard, the arb block it should play, and the bench delay
                // before the 5 ns iqDelayOffset is added.
                foreach (var lte in new[] { ("LTE 5 MHz", "LTE_5MHz", 2.13e-7), ("LTE 10 MHz", "LTE_10MH", 1.83e-7), ("LTE 20 MHz", "LTE_20MH", 1.72e-7) })
                {
                    assertOnTarget(run(program, new[] { lte.Item1 }, new[] { "ACPR" }), 6);
                    Assert.Equal(lte.Item2, awg.settings["SOURCE1:FUNCTION:ARBITRARY"]);
                    Assert.Equal(lte.Item3 + 5e-9, Bench.basebandDelay, 12);
                }
                Assert.Equal("0.7", awg.settings["SOUR1:VOLT"]);
                Assert.Equal("0.3", awg.settings["SOUR1:VOLT:OFFS"]);
                Assert.Equal("1", awg.settings["OUTP2"]);

                // CW with Compression switches the arb to the power ramp at 0.6 V, not the 0.7
                // arbAmplitude set above.
                Log cw = run(program, new[] { "CW" }, new[] { "Compression" });
                assertOnTarget(cw, 6);
                Assert.Equal(16, cw["SS Gain"][0], 1);
                Assert.Equal("Power_Ra", awg.settings["SOURCE1:FUNCTION:ARBITRARY"]);
                Assert.Equal("0.6", awg.settings["SOUR1:VOLT"]);
            }
            finally
            {
                program.closeInstruments();
            }
            // After closeInstruments, output 1 of the arb is off. This sits outside the finally
            // block, so it is checked only when the body passed.
            Assert.Equal("0", awg.settings["OUTP1"]);
        }

        [Fact]
        public void theLte5MhzEtWaveformIsTheOneEtSettingsName()
        {
            // The ET settings file beside the test binaries is edited in place, so its text is
            // saved first and written back in finally.
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ET Settings.csv");
            string original = File.ReadAllText(settings);
            string path = folder();
            // The copy gets a different file name, so the program can find it only through the
            // edited settings line.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Waveforms", "LTE_5MHz.csv"), path + "ET_5MHz.csv");
            // Swaps the Waveforms/ folder and LTE_5MHz.csv pair for the temp folder and
            // ET_5MHz.csv.
            File.WriteAllText(settings, original.Replace("Waveforms/,LTE_5MHz.csv", path + ",ET_5MHz.csv"));
            // Stays null until initialisation succeeds, so the ?. in finally skips closing when
            // initialized throws.
            PowerAmpDemoProgram program = null;
            try
            {
                program = initialized("M9393A", true, true);
                program.enableEt = true;
                assertOnTarget(run(program, new[] { "LTE 5 MHz" }, new[] { "ACPR" }), 6);
                Assert.Equal("ET_5MHz.csv", program.lte5MhzEtArb);
            }
            finally
            {
                File.WriteAllText(settings, original);
                program?.closeInstruments();
            }
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void dynamicEvmPlaysThePaEnablePulseAroundEachBurst(string model)
        {
            PowerAmpDemoProgram program = initialized(model, true, true);
            Instrument awg = Instrument.open("PXI19::15::0::INSTR");
            try
            {
                program.useDynamicEvm = true;
                program.pulseVoltage = 3;
                // dcLagTime is the 20 µs the pulse stays high after each burst.
                program.dcLagTime = 20e-6;
                assertOnTarget(run(program, new[] { "802.11N 20 MHz" }, new[] { "EVM" }), 6);
                // The 1 ms burst every 2 ms at 50 % duty, at 4 MS/s: high from 10 us before it to
                // 20 us after it
                float[] pulse = (float[])awg.blocks["WLAN_N20"];
                // 2 ms at 4 MS/s is 8000 samples. The 1 ms burst plus 10 µs before it and 20 µs
                // after it is 1.03 ms, or 4120 high samples.
                Assert.Equal(8000, pulse.Length);
                Assert.Equal(4120, pulse.Count(p => p == 1));
                // Sample 0 is already high.
                Assert.Equal(1, pulse[0]);
                Assert.Equal("WLAN_N20", awg.settings["SOURCE1:FUNCTION:ARBITRARY"]);
                Assert.Equal("6", awg.settings["SOUR1:VOLT"]);
                Assert.Equal("0", awg.settings["SOUR1:VOLT:OFFS"]);
            }
            finally
            {
                program.closeInstruments();
            }
        }

        [Fact]
        public void runsWithoutXApps()
        {
            PowerAmpDemoProgram program = initialized("M9393A", false);
            try
            {
                Log log = run(program, new[] { "LTE 5 MHz", "WCDMA" }, new[] { "ACPR", "EVM" });
                assertOnTarget(log, 6);
                // Without the measurement applications EVM is not logged, while ACPR still lands
                // on target.
                Assert.Empty(log["EVM (RMS)"]);
            }
            finally
            {
                program.closeInstruments();
            }
        }

        [Fact]
        public void servoConvergesFromAWrongGainAndStopsAtFullBasebandPower()
        {
            PowerAmpDemoProgram program = initialized("M9393A");
            try
            {
                foreach (bool fft in new[] { true, false })
                {
                    // A target gain of 13 against a DUT that logs 16 dB gain makes the first step
                    // miss. The servo therefore needs at least two iterations, so Count is at
                    // least 2.
                    Log log = run(program, new[] { "CW" }, new string[0], 6, fft, 13);
                    assertOnTarget(log, 6);
                    Assert.True(log["Count"][0] >= 2);

                    // 20 dBm cannot be reached. Count −1 marks the failed servo, and Pout stops
                    // between 13 and 17.1 dBm, where the baseband power runs out.
                    Log unreachable = run(program, new[] { "CW" }, new string[0], 20, fft, 22);
                    Assert.All(unreachable["Count"], c => Assert.Equal(-1, c));
                    Assert.All(unreachable["Pout"], p => Assert.InRange(p, 13, 17.1));
                }
            }
            finally
            {
                program.closeInstruments();
            }
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void powerCalibrationWritesAFileThatLoadsAndMovesTheLoggedGain(string model)
        {
            string path = folder();
            PowerAmpDemoProgram program = initialized(model);
            using (Operator op = new Operator())
            {
                // When the operator is told to join the DUT cables, the simulated bench takes the
                // DUT out of the path. The flag is reset after the call and in finally, so later
                // tests find the DUT in place.
                op.onMessage = text => { if (text.StartsWith("Connect DUT input cable to DUT output cable")) Bench.dutInPath = false; };
                try
                {
                    program.runPowerCalibration("GPIB0::13::INSTR", path + "cal.csv");
                    Bench.dutInPath = true;
                    Assert.Equal(new[] { "Zero Power Sensor?", "Connect Power Sensor to end of DUT input cable", "Connect DUT input cable to DUT output cable." }, op.messages);
                    string[] cal = File.ReadAllLines(path + "cal.csv");
                    Assert.Equal("Input Freqs, 6", cal[0]);
                    Assert.Equal(new[] { "1700000000", "1" }, cal[7].Split(','));
                    Assert.Equal(new[] { "5800000000", "6" }, cal[21].Split(','));

                    // Loading the measured file brings the logged gain to the DUT's 16 dB.
                    program.vsag.readCalData(path, "cal.csv");
                    Log log = run(program, new[] { "CW" }, new string[0]);
                    assertOnTarget(log, 6);
                    Assert.All(log["Gain"], g => Assert.Equal(16, g, 1));

                    // Replacing the losses of 6 with 7 moves the logged gain up by 1 dB, to 17.
                    File.WriteAllText(path + "cal7.csv", string.Join("\n", cal).Replace(",6\n", ",7\n"));
                    program.vsag.readCalData(path, "cal7.csv");
                    Log moved = run(program, new[] { "CW" }, new string[0]);
                    assertOnTarget(moved, 6);
                    Assert.All(moved["Gain"], g => Assert.Equal(17, g, 1));
                }
                finally
                {
                    Bench.dutInPath = true;
                    program.closeInstruments();
                }
            }
        }

        [Fact]
        public void calibrationLossesInterpolateBetweenPointsAndClampOutside()
        {
            string path = folder();
            // Calibration points at 1 GHz and 3 GHz on one path each. The "// bench" line in the
            // output section is skipped.
            File.WriteAllText(path + "cal.csv", "Input Freqs, 2\nInput Paths, 1\nOutput Freqs, 2\nOutput Paths, 1\n\nInput Data\nFrequency, Path 1\n1000000000,1.0\n3000000000,3.0\n\nOutput Data\nFrequency, Path 1\n// bench\n1000000000,6.0\n3000000000,8.0\n");
            Vsag_M9393A vsag = new Vsag_M9393A(1, new DataLog(1, 8, 10));
            vsag.readCalData(path, "cal.csv");
            // Values between points are linear. 1.5 GHz is a quarter of the way from 1 to 3 GHz,
            // so 1.0 + 0.25 × 2.0 = 1.5. The 2 GHz output is halfway between 6.0 and 8.0, giving
            // 7.0.
            Assert.Equal(1.5, vsag.getInputAtten(1.5e9, 0), 9);
            Assert.Equal(7.0, vsag.getOutputAtten(2e9, 0), 9);
            // Outside the points the nearest point's loss is used: 0.5 GHz gives 1.0 and 6 GHz
            // gives 8.0.
            Assert.Equal(1.0, vsag.getInputAtten(0.5e9, 0), 9);
            Assert.Equal(8.0, vsag.getOutputAtten(6e9, 0), 9);

            // A file with only the first two count lines and no data fails to read.
            File.WriteAllText(path + "bad.csv", "Input Freqs, 2\nInput Paths, 1\n");
            Assert.ThrowsAny<Exception>(() => vsag.readCalData(path, "bad.csv"));
        }

        [Fact]
        public void frequencyFileSetsTheFrequenciesAndHarmonicsOrIsRejected()
        {
            string path = folder();
            PowerAmpDemoProgram program = new PowerAmpDemoProgram();
            // The sections may come in either order. A heading row, a NumHarms line inside Cell
            // Data and a comment line are all accepted.
            File.WriteAllText(path + "freqs.csv", "Cell Freqs,3\nWLAN Freqs,2\nWLAN Data\nFrequency (Hz)\n5.2e9\n5.8e9\nCell Data\nFrequency (Hz)\nNumHarms,2\n// low band\n7.0e8\n8.0e8\n9.0e8\n");
            program.readFreqData(path, "freqs.csv");
            Assert.Equal(new[] { 7e8, 8e8, 9e8 }, program.cellFreqs);
            Assert.Equal(new[] { 5.2e9, 5.8e9 }, program.wlanFreqs);
            Assert.Equal(2, program.numCellHarms);

            File.WriteAllText(path + "nocount.csv", "Cell Freqs,3\nCell Data\n7.0e8\n8.0e8\n9.0e8\n");
            // A missing WLAN count is rejected with this exact message. It leaves cellFreqs empty
            // rather than holding the three values loaded before.
            Assert.Equal("Cell Freqs and WLAN Freqs counts not both found in nocount.csv", Assert.ThrowsAny<Exception>(() => program.readFreqData(path, "nocount.csv")).Message);
            Assert.Empty(program.cellFreqs);
            File.WriteAllText(path + "short.csv", "Cell Freqs,3\nWLAN Freqs,1\nCell Data\n7.0e8\n8.0e8\nWLAN Data\n5.2e9\n");
            // The WLAN Data header arrives before the third cell row, so there are fewer cell rows
            // than counted.
            Assert.ThrowsAny<Exception>(() => program.readFreqData(path, "short.csv"));
            File.WriteAllText(path + "end.csv", "Cell Freqs,3\nWLAN Freqs,1\nWLAN Data\n5.2e9\nCell Data\n7.0e8\n8.0e8\n");
            // The file ends before the third cell row.
            Assert.Equal("Fewer Cell Data rows than Cell Freqs in end.csv", Assert.ThrowsAny<Exception>(() => program.readFreqData(path, "end.csv")).Message);

            // A rejected file is closed, so it can be corrected and loaded again
            File.WriteAllText(path + "bad.csv", "Cell Freqs,three\nWLAN Freqs,1\nCell Data\n7.0e8\nWLAN Data\n5.2e9\n");
            // "three" is not a number, so reading the count throws a FormatException.
            Assert.ThrowsAny<FormatException>(() => program.readFreqData(path, "bad.csv"));
            File.WriteAllText(path + "bad.csv", "Cell Freqs,1\nWLAN Freqs,1\nCell Data\n7.0e8\nWLAN Data\n5.2e9\n");
            program.readFreqData(path, "bad.csv");
            Assert.Equal(new[] { 7e8 }, program.cellFreqs);
        }
    }
}
