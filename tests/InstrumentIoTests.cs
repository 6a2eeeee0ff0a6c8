/*
 * Exercises the data log, DC supply, RFFE digital I/O and ET arbitrary waveform classes against
 * the simulated bench. Each test writes its setup or waveform text into a fresh temporary folder
 * and drives the class in the order the program uses: read setup, init, set up, act, close. It
 * then checks what the class logged or what the simulated instrument recorded. Instrument.open on
 * the same resource string gives the test the settings and data blocks the code under test wrote.
 * Two tests switch the thread to a comma-decimal culture to check that instrument commands and
 * file values keep point decimals.
 */
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Threading;
using PowerAmpDemoNS;
using SimBench;
using Xunit;

namespace PowerAmpDemo.Tests
{
    public class InstrumentIoTests
    {
        /// <summary>
        /// Makes a new GUID-named folder under the temp path on every call, so one test's files
        /// never collide with another's. The trailing separator lets callers append a file name
        /// directly.
        /// </summary>
        private static string folder()
        {
            string path = Path.Combine(Path.GetTempPath(), "PowerAmpDemoTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Returns only the name, because the readers take the folder and the file name as separate
        /// arguments.
        /// </summary>
        private static string writeFile(string path, string name, string text)
        {
            File.WriteAllText(path + name, text);
            return name;
        }

        [Fact]
        public void dataLogWritesHeaderFootersAndRow()
        {
            string path = folder();
            DataLog log = new DataLog(1, 6, 10);
            log.openDataLog(path, "log.csv");
            log.loggingData = true;
            log.createHeader(1);
            log.tstName = "CW";
            log.freqString = "1700.000";
            log.logDataItems(new[] { "Pin", "Pout" }, new[] { "dBm", "dBm" }, new[] { "0.00", "0.00" }, new[] { -9.0, 6.0 });
            log.addResultsFooter("CW", 40);
            log.endDutLog();
            log.closeDataLog();

            // There are nine lines. The test-name row comes first, the column names are at index 2
            // and the MAX formula row is at index 3. The single data row is at index 8, which is
            // spreadsheet row 9, the first row the =MAX(B9:B10) formulas cover.
            string[] lines = File.ReadAllLines(path + "log.csv");
            Assert.Equal(9, lines.Length);
            Assert.Equal("Test,CW,CW,CW,,", lines[0]);
            Assert.Equal("Step,Pin,Pout,Time,,", lines[2]);
            Assert.StartsWith("MAX,=MAX(B9:B10),=MAX(C9:C10)", lines[3]);
            // The Step column is blank, and Pin and Pout follow the "0.00" formats given. The 40
            // is the time passed to addResultsFooter.
            Assert.Equal(",-9.00,6.00,40,,", lines[8]);
            Assert.Contains("Pout     6.00 dBm", log.resultsString);
        }

        /// <summary>
        /// Builds a DcSmu on the N6700 path from setup text written to its own temporary dc.csv.
        /// </summary>
        private static DcSmu dcSmu(string resource, string setup, DataLog log)
        {
            string path = folder();
            DcSmu smu = new DcSmu(log);
            smu.useDc = true;
            smu.useN6700 = true;
            smu.dcResource = resource;
            smu.readDcSetupData(path, writeFile(path, "dc.csv", setup));
            return smu;
        }

        [Fact]
        public void dcSmuLogsCurrentsThatFollowTheSetVoltage()
        {
            DataLog log = new DataLog(2, 6, 10);
            // The "// PA" line and the column-heading row sit among the data rows, yet dcVoltage
            // holds exactly the three channel voltages, so both are skipped. Channel 2 has Measure
            // set to FALSE.
            DcSmu smu = dcSmu("GPIB0::5::INSTR", "Channels,3\nSetup Data\nEnable,Voltage,Current Limit,Measure\n// PA\nTRUE,3.4,1.0,TRUE\nTRUE,1.8,0.1,FALSE\nTRUE,5,0.5,TRUE\n", log);
            Assert.Equal(new[] { 3.4, 1.8, 5 }, smu.dcVoltage);
            Instrument supply = Instrument.open("GPIB0::5::INSTR");
            // Records the session count before init and compares it after close, showing that the
            // repeated init and the close leave no extra sessions open.
            int sessions = supply.sessions;
            smu.initDcSmus();
            smu.initDcSmus();
            smu.setupSmus();
            // Only channels whose Measure column is TRUE appear in the list, numbered from 1.
            Assert.Equal("1,3", smu.n6700MeasList);
            smu.closeSmuOutputRelays();
            smu.measCurrent();
            // With the output relays closed, each measured channel draws its set voltage over
            // Instrument.loadOhms. Channel 2 is not measured and logs 0.
            Assert.Equal(3.4 / Instrument.loadOhms, log.measCurr[0, 0], 9);
            Assert.Equal(0, log.measCurr[0, 1]);
            Assert.Equal(5 / Instrument.loadOhms, log.measCurr[0, 2], 9);
            // 5 V over the load shows in the results text as 50.0000 mA for channel 3.
            Assert.Contains("DC Chan 3     50.0000 mAmps", log.resultsString);

            smu.openSmuOutputRelays();
            // Moves logging to the second test row, so the open-relay reading lands in its own
            // cell.
            log.testIndex = 1;
            smu.measCurrent();
            // The relays are open, so no current is measured.
            Assert.Equal(0, log.measCurr[1, 0]);
            smu.closeDcSmus();
            Assert.Equal(sessions, supply.sessions);
        }

        [Fact]
        public void dcSmuRaisesTheSupplyError()
        {
            // 80 V is more than the simulated supply accepts, so setupSmus raises the supply's
            // error as an exception.
            DcSmu smu = dcSmu("GPIB0::6::INSTR", "Channels,1\nSetup Data\nTRUE,80,1.0,TRUE\n", new DataLog(1, 6, 10));
            smu.initDcSmus();
            Exception ex = Assert.Throws<Exception>(() => smu.setupSmus());
            Assert.Contains("N6700 Error", ex.Message);
            Assert.Contains("out of range", ex.Message);
        }

        [Fact]
        public void dcSmuSetsAndReadsPointDecimalsUnderACommaLocale()
        {
            // Saves the culture so the finally block restores it for later tests, even when an
            // assertion fails.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 3.4 as "3,4", so a point in the recorded VOLT command shows the value
            // is formatted independently of the culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                DataLog log = new DataLog(1, 6, 10);
                DcSmu smu = dcSmu("GPIB0::7::INSTR", "Channels,1\nSetup Data\nTRUE,3.4,1.0,TRUE\n", log);
                smu.initDcSmus();
                smu.setupSmus();
                Assert.Equal("3.4,(@1)", Instrument.open("GPIB0::7::INSTR").settings["VOLT"]);
                smu.closeSmuOutputRelays();
                smu.measCurrent();
                Assert.Equal(3.4 / Instrument.loadOhms, log.measCurr[0, 0], 9);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void setupFilesWithoutTheirCountLineAreRejected()
        {
            string path = folder();
            // Without the Channels or Commands count line the reader throws, and the message names
            // the missing key in capitals.
            Assert.Contains("CHANNELS", Assert.Throws<Exception>(() => new DcSmu(new DataLog(1, 6, 10)).readDcSetupData(path, writeFile(path, "dc.csv", "Setup Data\nTRUE,3.4,1.0,TRUE\n"))).Message);
            Assert.Contains("COMMANDS", Assert.Throws<Exception>(() => new Dio().readRffeCommandData(path, writeFile(path, "rffe.csv", "Command Data\n15,28,56,TRUE\n"))).Message);
        }

        [Fact]
        public void setupFilesWithABadRowCanBeCorrectedAndReadAgain()
        {
            string path = folder();
            DcSmu smu = new DcSmu(new DataLog(1, 6, 10));
            // "1" is not a boolean, so the row fails to parse. The same path is then rewritten and
            // read at once, which works only if the failed read released the file.
            Assert.ThrowsAny<Exception>(() => smu.readDcSetupData(path, writeFile(path, "dc.csv", "Channels,1\nSetup Data\n1,3.4,1.0,1\n")));
            smu.readDcSetupData(path, writeFile(path, "dc.csv", "Channels,1\nSetup Data\nTRUE,3.4,1.0,TRUE\n"));
            Assert.Equal(new[] { 3.4 }, smu.dcVoltage);

            Dio dio = new Dio();
            Assert.ThrowsAny<Exception>(() => dio.readRffeCommandData(path, writeFile(path, "rffe.csv", "Commands,1\nCommand Data\n15,28,56,1\n")));
            dio.readRffeCommandData(path, writeFile(path, "rffe.csv", "Commands,1\nCommand Data\n15,28,56,TRUE\n"));
            Assert.Equal(new[] { 56 }, dio.rffeData);
        }

        [Fact]
        public void dioSendsCommandsAndReadsBackTheDataWritten()
        {
            string path = folder();
            Dio dio = new Dio();
            // Rows with Readback TRUE read back the data they wrote. The FALSE row leaves 0 in
            // rffeReadData.
            dio.readRffeCommandData(path, writeFile(path, "rffe.csv", "Commands,3\nCommand Data\nAddress,Register,Data,Readback\n15,28,56,TRUE\n15,0,1,FALSE\n14,2,200,TRUE\n"));
            dio.enableRffe = true;
            dio.rffeResource = "ASRL7::INSTR";
            dio.initRffeDio();
            dio.sendRffeCommands();
            Assert.Equal(new[] { 56, 0, 200 }, dio.rffeReadData);
        }

        /// <summary>
        /// Initialises a 33522B ET arb on the given resource. Callers then open the same simulated
        /// instrument to inspect what it stored.
        /// </summary>
        private static Arb arb(string resource)
        {
            Arb arb = new Arb();
            arb.useEtArb = true;
            arb.use33522B = true;
            arb.arbResource = resource;
            arb.initEtArb();
            return arb;
        }

        [Fact]
        public void arbLoadsTheEtWaveformScaledByTheCallersReference()
        {
            string path = folder();
            // The samples are 1e-06 s apart, which gives the 1e6 sample rate checked below.
            string name = writeFile(path, "LTE5.csv", "XDelta,1e-06\nUnit,V\nY,\n2.90\n3.10\n3.30\n2.80\n");
            Arb etArb = arb("PXI19::15::0::INSTR");
            Instrument instrument = Instrument.open("PXI19::15::0::INSTR");

            etArb.loadAwgWaveform(path, name, "LTE_5MHz", 2.75, 4, false, 0);
            // Appending to the waveform file right after loading succeeds only if the loader has
            // closed it.
            File.AppendAllText(path + name, "");
            short[] dac = (short[])instrument.blocks["LTE_5MHz"];
            // The codes match (v − 2.75) / (3.30 − 2.75) × 32767, truncated. So 2.90 gives 8936,
            // 3.10 gives 20851, 3.30 gives the full 32767 and 2.80 gives 2978.
            Assert.Equal(new short[] { 8936, 20851, 32767, 2978 }, dac);
            Assert.Equal(1e6, etArb.etArbFiles.Last().sampleRate);

            // Reloading under the same name with 3e-6 keeps only the first three samples at 1e-6
            // spacing. They are scaled around 3.0, so 2.90, 3.10 and 3.30 become −10922, 10922 and
            // 32767. A second entry is added to etArbFiles rather than replacing the first.
            etArb.loadAwgWaveform(path, name, "LTE_5MHz", 3.0, 4, true, 3e-6);
            Assert.Equal(new short[] { -10922, 10922, 32767 }, (short[])instrument.blocks["LTE_5MHz"]);
            Assert.Equal(2, etArb.etArbFiles.Length);

            // The waveform is selected by its file name, which maps back to the LTE_5MHz block on
            // the instrument.
            etArb.startAwgWaveformTriggered("LTE5.csv", 1.5, 2.0, 0);
            Assert.Equal("LTE_5MHz", instrument.settings["SOURCE1:FUNCTION:ARBITRARY"]);
            Assert.Equal("1", instrument.settings["OUTP1"]);
            etArb.closeEtArb();
            Assert.Equal("0", instrument.settings["OUTP1"]);

            // Clearing empties both the class's file list and the instrument's stored blocks.
            etArb.clearAwgMemory();
            Assert.Empty(etArb.etArbFiles);
            Assert.Empty(instrument.blocks);
        }

        [Fact]
        public void arbSelectsAGeneratedRampByItsName()
        {
            Arb etArb = arb("PXI19::16::0::INSTR");
            // A generated ramp has no file, so startAwgWaveformTriggered finds it by the name
            // passed to generateDcRampArb.
            etArb.generateDcRampArb("Ramp", -1, 1, 1e-6, 4e6);
            etArb.startAwgWaveformTriggered("Ramp", 1, 0, 0);
            Assert.Equal("Ramp", Instrument.open("PXI19::16::0::INSTR").settings["SOURCE1:FUNCTION:ARBITRARY"]);
        }

        [Fact]
        public void arbReadsAndSetsPointDecimalsUnderACommaLocale()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string path = folder();
                Arb etArb = arb("PXI19::17::0::INSTR");
                Instrument instrument = Instrument.open("PXI19::17::0::INSTR");
                etArb.loadAwgWaveform(path, writeFile(path, "LTE5.csv", "XDelta,1e-06\nUnit,V\nY,\n2.90\n3.10\n3.30\n2.80\n"), "LTE_5MHz", 2.75, 4, false, 0);
                Assert.Equal(new short[] { 8936, 20851, 32767, 2978 }, (short[])instrument.blocks["LTE_5MHz"]);
                etArb.startAwgWaveformTriggered("LTE5.csv", 1.5, 0.25, 0);
                // Under de-DE the amplitude and offset still reach the instrument as "1.5" and
                // "0.25", not "1,5" and "0,25".
                Assert.Equal("1.5", instrument.settings["SOUR1:VOLT"]);
                Assert.Equal("0.25", instrument.settings["SOUR1:VOLT:OFFS"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
