/*
 * Runs a power amplifier measurement demo by driving a signal generator/analyzer (vsag), an
 * arbitrary waveform generator (etArb), DC source/measure units (dcSmu), a digital I/O unit (dio)
 * and a shared DataLog. The expected order is: construct, fill the UI lists with configLists, pick
 * the analyzer model with createVsag, then call initializeInstruments. That call loads waveform
 * names from Waveforms.csv and ET settings from ET Settings.csv. Frequencies default to fixed
 * values and can be replaced by readFreqData. runSelectedTests then turns selected measurement
 * names into private flags and calls one test method per selected standard. Each test method
 * configures vsag, steps through the cell or WLAN frequency list, servos output power, measures
 * what the flags allow and moves dataLog to the next row.
 */
using System;
using NSM9393A;
using NSM9391A;
using VSG_SFP;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Linq;
namespace PowerAmpDemoNS
{
    /// <summary>
    /// Holds all run state as fields shared by every test method: instrument objects, frequency
    /// lists, targets, waveform names and measurement flags. Values set by one call, such as
    /// arbAmplitude in cwTest or iqDelay in lteTest, stay in place for the calls that follow.
    /// </summary>
    public class PowerAmpDemoProgram
    {
        #region Public members

        //Test Switches
        //Most test switches are in the ListBoxes

        //Object defenitions
        public DataLog dataLog;
        /// <summary>
        /// Stays null until createVsag runs, and nearly every other public method dereferences it,
        /// so createVsag has to come first.
        /// </summary>
        public IVsag vsag;
        public DcSmu dcSmu;
        public Dio dio;
        public Arb etArb;

        //Frequency parameters that are defined at runtime
        public double[] cellFreqs;
        /// <summary>
        /// Frequencies are in Hz. initTestFreqs and readFreqData replace the whole array rather
        /// than editing it in place. The cell list drives the GSM, EDGE, WCDMA, CDMA, TD-SCDMA, LTE
        /// and CW tests, and the WLAN list drives the 802.11 tests.
        /// </summary>
        public double[] wlanFreqs;

        //Number of harmonics to measure for each band, default of 6
        public int numCellHarms = 6;
        /// <summary>
        /// Set from a NUMHARMS row inside the WLAN block of the frequency file. The cell
        /// counterpart, numCellHarms, sets the length of the harmonic selection arrays built in
        /// lteTest, lteTddTest and wcdmaTest.
        /// </summary>
        public int numWlanHarms = 1;

        //Test parameters
        public double targetPout = 6; //Target output power
        /// <summary>
        /// The constructor overwrites these initializer values with -5 and 16, so the values
        /// written here never reach a test. Change the constructor to change the starting targets.
        /// </summary>
        public double targetGain = 38; //Target Gain, only used in open loop test configurations. Can be excluded from main test
        //if closed loop is used for all test scenarios included in the specified test file
        public double poutMargin = 0.05; //Output power measurement margin for power error.

        //These beginning values for IQ Delay and range are arbitrary.  
        //Recommendation to measure the IQ delay using the procedure in the Step Attenuator Demo and update these values
        //prior to running the bias point demo.
        public double iqDelay = 2E-7; //Default beginning IQ Delay

        //The default label names may be different than what is actually used, make sure to override those
        //values in the setup parameters as necessary when not using default values.
        public double iqDelay5MHz = 2.23E-7;  //try making long for short ramp,  short for long ramp
        public double iqDelay10MHz = 1.93E-7;
        public double iqDelay20MHz = 1.82E-7;

        /// <summary>
        /// Added to the per-bandwidth iqDelay only in lteTest when enableEt is set. lteEtTest sets
        /// the VSG delay and centers its sweep on iqDelay without this offset.
        /// </summary>
        public double iqDelayOffset;


        /// <summary>
        /// lteEtTest sweeps from iqDelay - iqRange to iqDelay + iqRange in iqStep increments,
        /// clamped to ±250 ns. With these defaults and iqDelay = 2.13e-7, the sweep runs from 203
        /// ns to 223 ns, which is up to 21 points.
        /// </summary>
        public double iqRange = 10e-9; //10ns is the default range
        public double iqStep = 1e-9; //1ns is the default step

        /// <summary>
        /// Replaced by ET Settings.csv rows. cwTest also overwrites both fields with 0.6 and 0.44
        /// when etArb.use33522B is set, and later LTE ET runs in the same session then use those
        /// values.
        /// </summary>
        public double arbAmplitude = 0.5; //ARB Peak to Peak Voltage
        public double arbOffset = 0.2; //ARB Offset Voltage
        /// <summary>
        /// vRef, etpsGain and etWaveformLength must all appear in ET Settings.csv before any ET
        /// waveform row, because loadEtSettings passes them into every loadAwgWaveform call.
        /// </summary>
        public double vRef = 2.75; //ET Supply Voltage
        public double etpsGain = 4; //CTLE1010 on board gain for the ET PS path
        public double etWaveformLength = 10e-3; //ET Waveform Length

        /// <summary>
        /// Used as an index into cellFreqs by lteEtTest and into wlanFreqs by wlanTest, so it must
        /// be a valid index for both arrays when both tests are selected.
        /// </summary>
        public int frequencyIndex; //specifies what frequency to run iq delay sweep test

        //Measurement Switches
        private bool testCurr = true;
        /// <summary>
        /// These initial true values are overwritten at the start of every runSelectedTests call.
        /// Only names chosen in the measurement list turn the flags back on.
        /// </summary>
        private bool testAcpr = true;
        private bool testEvm= true;
        private bool testHarms = true;
        private bool testSem = true;
        /// <summary>
        /// Public so callers can read or set it, but runSelectedTests resets it from the "ET ACPR
        /// Sweep" entry before any test runs.
        /// </summary>
        public bool testEtSweep = true;
        public bool testCompression = true;


        /// <summary>
        /// When true, lteTest starts the ET waveform on the AWG and passes etWaveformLength to
        /// setupVsgVsa. lteEtTest ignores this flag and always starts the AWG.
        /// </summary>
        public bool enableEt = false;
        /// <summary>
        /// Selects the pulsed WLAN path in wlanTest. In that path the AWG plays a pulse around each
        /// burst, and the VSA trigger is delayed by dcLeadTime plus etArb.arbTrigDelay.
        /// </summary>
        public bool useDynamicEvm;
        public bool dcOffAfterTests;

        /// <summary>
        /// Passed to generatePulseArbSequence and playPulseMode in wlanTest. The lead time is also
        /// part of the VSA trigger delay when dynamic EVM is on, for example 10e-6 plus
        /// etArb.arbTrigDelay.
        /// </summary>
        public double dutyCycle = 0.5; //50% Duty Cycle
        public double dcLeadTime = 10E-6; //10 us lead time before 50% DC begins.
        public double dcLagTime = 10E-6; //10 us time between when 50% DC path turns on, and the TX waveform begins playing
        public double pulseVoltage = 2.5; //Power gain state voltage

        /// <summary>
        /// wlanTest is called with these field values and passes them to configWlanMeas. Changing
        /// them before runSelectedTests changes the averaging for every WLAN test in that run.
        /// </summary>
        public int evmAvgCount = 1; //1 trace averaging by default
        public int semAvgCount = 5; //5 trace averaging by default
        /// <summary>
        /// Shared by all test methods. Each test resets and restarts it after writing its results
        /// header, and passes the elapsed milliseconds to addResultsFooter.
        /// </summary>
        Stopwatch sw = new Stopwatch();
        #endregion

        #region Private members
        /// <summary>
        /// Passed to DataLog and to the vsag constructors as the number of result rows. Each
        /// frequency step and each IQ delay step uses one row.
        /// </summary>
        int numTests = 500;
        int maxAcprMeas = 8;
        int numCurrMeas = 10;

        /// <summary>
        /// Waveform names taken from the third column of matching Waveforms.csv rows. A name stays
        /// null if its row is missing or failed, and the related test then passes null as the
        /// waveform name.
        /// </summary>
        string gsmArb;
        string edgeArb;
        string evDoArb;
        string wcdmaArb;
        string tdscdmaArb;
        string cdma2000Arb;
        string lte1_4MhzArb;
        string lte5MhzArb;
        string lte10MhzArb;
        string lte20MhzArb;
        string lteTdd5MhzArb;
        string lteTdd10MhzArb;
        string lteTdd20MhzArb;
        string WlanN20MhzArb;
        string WlanN40MhzArb;
        string WlanAC40MhzArb;
        string WlanAC80MhzArb;
        string WlanAC160MhzArb;
        /// <summary>
        /// Not read from the file. initializeInstruments assigns fixed names to these two and
        /// generates both ramp waveforms under those names.
        /// </summary>
        string cwArb;
        string powerRampArb;

        /// <summary>
        /// Names of the AWG waveforms loaded by loadEtSettings and played by the LTE ET paths.
        /// lte5MhzEtArb falls back to a name derived from lte5MhzArb when the file lacks its row.
        /// </summary>
        public string lte1_4MhzEtArb;
        public string lte5MhzEtArb;
        public string lte10MhzEtArb;
        public string lte20MhzEtArb;

        /// <summary>
        /// One flag per LTE bandwidth, with index 0, 1 and 2 for B5M, B10M and B20M. The full EVM
        /// configuration runs only while a slot is false, and setLteSetupDirty or
        /// setLteTddSetupDirty clears all three.
        /// </summary>
        bool[] lteEvmSetup = new bool[3];
        bool[] lteTddEvmSetup = new bool[3];

        /// <summary>
        /// Cleared after the first WLAN test, so the DC offset calibration runs once for each
        /// instance of this class.
        /// </summary>
        bool runDcOffsetCal = true;


        #endregion

        #region constructor

        /// <summary>
        /// Builds the log first, because DcSmu takes it as a constructor argument and writes into
        /// the same log. vsag is not created here.
        /// </summary>
        public PowerAmpDemoProgram()
        {
            dataLog = new DataLog(numTests, maxAcprMeas, numCurrMeas);
            dio = new Dio();
            etArb = new Arb();
            dcSmu = new DcSmu(dataLog);

            //Initial conditions for the output power and gain
            targetPout = -5;
            targetGain = 16;
            poutMargin = 0.05;

            //Default Initialization of test frequencies.
            //Will be overwritten if ini file is loaded.
            initTestFreqs();
        }

        #endregion

        #region  public functions
        /// <summary>
        /// The strings added here must stay identical to the ones runSelectedTests compares
        /// against, because a list entry whose text matches nothing there is silently skipped.
        /// </summary>
        public void configLists(ListBox testListBox, ListBox measListBox, ListBox xAppListBox)
        {

            //Parent Function to all setup calls
            string[] testNames = { "CW", "GSM", "EDGE", "WCDMA", "CDMA2000", "EVDO", "TD-SCDMA",
                                   "LTE 5 MHz", "LTE 10 MHz", "LTE 20 MHz",
                                   "LTE-TDD 5 MHz", "LTE-TDD 10 MHz", "LTE-TDD 20 MHz",
                                   "802.11N 20 MHz", "802.11N 40 MHz", "802.11AC 40 MHz", "802.11AC 80 MHz" };
            foreach (string test in testNames)
            {
                testListBox.Items.Add(test);
            }

            //Post Processing Items
            string[] measNames = { "Power Servo Only",
                                 "DC Current", "ACPR" ,
                                 "EVM", "Harmonics" , "SEM" , "ET ACPR Sweep", "Compression"};
            for (int i = 0; i < measNames.Count(); i++)
            {
                measListBox.Items.Add(measNames[i]);
            }
            
            //Xapp Items
            string[] xAppNames = { "EDGEGSM", "CDMA2K", "CDMA1XEV", "WCDMA", "TDSCDMA", "LTE", "LTETDD", "WLAN" };
            for (int i = 0; i < xAppNames.Count(); i++)
            {
                xAppListBox.Items.Add(xAppNames[i]);
            }


        }
        /// <summary>
        /// Must run before initializeInstruments. An unknown model string throws before vsag is
        /// assigned, which leaves any earlier vsag in place.
        /// </summary>
        public void createVsag(string vsaType)
        {
            switch (vsaType)
            {
                case "M9393A":
                    vsag = new Vsag_M9393A(numTests, dataLog);
                    break;
                case "M9391A":
                    vsag = new Vsag_M9391A(numTests, dataLog);
                    break;
                default:
                    throw new Exception("Unsupported VSA Type:  " + vsaType);
            }
            vsag.initCalData(1, 6);
        }

        /// <summary>
        /// Instrument init, xApp loading and trigger setup run before the waveform files are read,
        /// because loading waveforms needs a live vsag and etArb.
        /// </summary>
        public void initializeInstruments(string[] xAppsToLoad)
        {
            vsag.initVsgVsa();
            vsag.loadXapps(xAppsToLoad);
            vsag.configureTriggers();
            etArb.initEtArb();
            dcSmu.initDcSmus();
            dio.initRffeDio();

            //Load the test waveform names from the file
            FileStream fileChecker = new FileStream(Application.StartupPath + "\\Waveforms.csv", FileMode.Open);
            TextReader tr = new StreamReader(fileChecker);

            //Define the setup parameters by locating the appropriate
            //heading and making changes to the next few lines 
            //in the csv file
            while (tr.Peek() > 0)
            {
                // A failing row, such as one with fewer than three columns or a path that cannot
                // be loaded, shows a message box and the loop moves on to the next row. Rows whose
                // key matches no case are ignored.
                try
                {
                    string tmpstr = tr.ReadLine();
                    string[] tmpstr2 = tmpstr.Split(',');
                    switch (tmpstr2[0])
                    {
                        case "gsmArb":
                            gsmArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), gsmArb);
                            break;
                        case "edgeArb":
                            edgeArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), edgeArb);
                            break;
                        case "evDoArb":
                            evDoArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), evDoArb);
                            break;
                        case "wcdmaArb":
                            wcdmaArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), wcdmaArb);
                            break;
                        case "tdscdmaArb":
                            tdscdmaArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), tdscdmaArb);
                            break;
                        case "cdma2000Arb":
                            cdma2000Arb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), cdma2000Arb);
                            break;
                        case "lte1_4MhzArb":                         
                            lte1_4MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lte1_4MhzArb);
                            break;
                        case "lte5MhzArb":
                            lte5MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lte5MhzArb);
                            break;
                        case "lte10MhzArb":
                            lte10MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lte10MhzArb);
                            break;
                        case "lte20MhzArb":
                            lte20MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lte20MhzArb);
                            break;
                        case "lteTdd5MhzArb":
                            lteTdd5MhzArb = tmpstr2[2];
                            // The check is case-sensitive and looks at the name column. For such
                            // names the loader gets extra arguments and the stored name gains a
                            // "Short" suffix, so lteTddTest plays, for example, "X.WAVEFORMShort"
                            // instead of "X.WAVEFORM".
                            if (lteTdd5MhzArb.Contains(".WAVEFORM"))
                            {
                                vsag.loadShortVsgWaveform(Path.GetFullPath(tmpstr2[1]), lteTdd5MhzArb, 0.002, 0.005);
                                lteTdd5MhzArb += "Short";
                                break;
                            }
                            
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lteTdd5MhzArb);
                            break;
                        case "lteTdd10MhzArb":
                            lteTdd10MhzArb = tmpstr2[2];
                            if (lteTdd10MhzArb.Contains(".WAVEFORM"))
                            {
                                vsag.loadShortVsgWaveform(Path.GetFullPath(tmpstr2[1]), lteTdd10MhzArb, 0.002, 0.005);
                                lteTdd10MhzArb += "Short";
                                break;
                            }
                            
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lteTdd10MhzArb);
                            break;
                        case "lteTdd20MhzArb":
                            lteTdd20MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), lteTdd20MhzArb);
                            break;
                        case "WlanN20MhzArb":
                            WlanN20MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), WlanN20MhzArb);
                            break;
                        case "WlanN40MhzArb":
                            WlanN40MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), WlanN40MhzArb);
                            break;
                        case "WlanAC40MhzArb":
                            WlanAC40MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), WlanAC40MhzArb);
                            break;
                        case "WlanAC80MhzArb":
                            WlanAC80MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), WlanAC80MhzArb);
                            break;
                        case "WlanAC160MhzArb":
                            WlanAC160MhzArb = tmpstr2[2];
                            vsag.loadVsgWaveform(Path.GetFullPath(tmpstr2[1]), WlanAC160MhzArb);
                            break;

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            tr.Close();
            fileChecker.Close();
            cwArb = "CW ARB";
            powerRampArb = "Power Ramp Arb";
            // The CW waveform is generated with equal start and end levels (0 and 0), and the ramp
            // with -30 to 0. cwTest's measGainComp(100e-6, -30) uses the same time and start
            // values as the ramp, so change them together.
            vsag.generatePowerRampArb(cwArb, 0, 0, 100e-6, 4e6);
            vsag.generatePowerRampArb(powerRampArb, -30, 0, 100e-6, 4e6);
            loadEtSettings();
            // The AWG's full-scale ramp that cwTest plays with the power ramp, loaded after
            // loadEtSettings has cleared the AWG memory.
            etArb.generateDcRampArb(powerRampArb + ".csv", -1, 1, 100e-6, 4e6);
        }

        /// <summary>
        /// The ?. operator skips any instrument object that was never created, for example when
        /// createVsag was not called or threw.
        /// </summary>
        public void closeInstruments()
        {
            vsag?.closeVsgVsa();
            etArb?.closeEtArb();
            dcSmu?.closeDcSmus();
        }
        /// <summary>
        /// Reads ET Settings.csv, stores the IQ delays, AWG levels and ET supply values, and loads
        /// each LTE ET waveform into the AWG using those values.
        /// </summary>
        public void loadEtSettings()
        {
            // Runs first so ET waveforms go into empty memory. It also removes anything loaded
            // into the AWG earlier.
            etArb.clearAwgMemory();

            //Load the settings from the ET Settings.csv file into the program.
            bool isGainLoaded = false;
            bool isRefLoaded = false;
            bool isLengthLoaded = false;

            FileStream fileChecker = new FileStream(Application.StartupPath + "\\ET Settings.csv", FileMode.Open);
            TextReader tr = new StreamReader(fileChecker);

            //Define the setup parameters by locating the appropriate
            //heading and making changes to the next few lines
            //in the csv file
            while (tr.Peek() > 0)
            {
                try
                {
                    string tmpstr = tr.ReadLine();
                    string[] tmpstr2 = tmpstr.Split(',');
                    switch (tmpstr2[0])
                    {
                        case "lte5MhzEtArb":
                            // The name is stored before the order check. A row that arrives too
                            // early still sets lte5MhzEtArb even though no waveform is loaded,
                            // which also stops the fallback at the end from applying.
                            lte5MhzEtArb = tmpstr2[2];
                            if (isGainLoaded && isRefLoaded && isLengthLoaded)
                            {
                                etArb.loadAwgWaveform(Path.GetFullPath(tmpstr2[1]), lte5MhzEtArb,
                                        "LTE_5MHz", vRef, etpsGain, true, etWaveformLength);
                            } else
                            {
                                // This throw is caught by the per-row handler below. The user sees
                                // the message and the remaining rows are still read.
                                throw new Exception("etWaveformLength, etpsGain and vRef must be read before loading ET waveforms");
                            }
                            break;
                        case "lte10MhzEtArb":
                            lte10MhzEtArb = tmpstr2[2];
                            if (isGainLoaded && isRefLoaded && isLengthLoaded)
                            {
                                etArb.loadAwgWaveform(Path.GetFullPath(tmpstr2[1]), lte10MhzEtArb,
                                        "LTE_10MHz", vRef, etpsGain, true, etWaveformLength);
                            } else
                            {
                                throw new Exception("etWaveformLength, etpsGain and vRef must be read before loading ET waveforms");
                            }
                            break;
                        case "lte20MhzEtArb":
                            lte20MhzEtArb = tmpstr2[2];
                            if (isGainLoaded && isRefLoaded && isLengthLoaded)
                            {
                                etArb.loadAwgWaveform(Path.GetFullPath(tmpstr2[1]), lte20MhzEtArb,
                                        "LTE_20MHz", vRef, etpsGain, true, etWaveformLength);
                            } else
                            {
                                throw new Exception("etWaveformLength, etpsGain and vRef must be read before loading ET waveforms");
                            }
                            break;
                        // Numeric rows take their value from the second column. A value that does
                        // not parse throws, is reported by the catch below, and the field keeps
                        // its previous value.
                        case "iqDelay5MHz":
                            iqDelay5MHz = Convert.ToDouble(tmpstr2[1]);
                            break;
                        case "iqDelay10MHz":
                            iqDelay10MHz = Convert.ToDouble(tmpstr2[1]);
                            break;
                        case "iqDelay20MHz":
                            iqDelay20MHz = Convert.ToDouble(tmpstr2[1]);
                            break;
                        case "arbAmplitude":
                            arbAmplitude = Convert.ToDouble(tmpstr2[1]);
                            break;
                        case "arbOffset":
                            arbOffset = Convert.ToDouble(tmpstr2[1]);
                            break;
                        case "vRef":
                            vRef = Convert.ToDouble(tmpstr2[1]);
                            isRefLoaded = true;
                            break;
                        case "etpsGain":
                            etpsGain = Convert.ToDouble(tmpstr2[1]);
                            isGainLoaded = true;
                            break;
                        case "etWaveformLength":
                            etWaveformLength = Convert.ToDouble(tmpstr2[1]);
                            isLengthLoaded = true;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // The streams are closed only here. An exception thrown outside the per-row try, such
            // as from Peek, would leave the file open.
            tr.Close();
            fileChecker.Close();
            // If the file names no LTE 5 MHz ET waveform, lte5MhzEtArb falls back to the LTE 5 MHz
            // VSG name, with ".wfm" changed to ".csv".
            lte5MhzEtArb = lte5MhzEtArb ?? lte5MhzArb?.Replace(".wfm", ".csv");
        }

        /// <summary>
        /// Turns the selected measurement names into flags, then runs each selected test in the
        /// order the names are given. A name that appears twice runs twice.
        /// </summary>
        public int runSelectedTests(string[] testNames, string[] measNames)
        {
            //Function that runs the selected tests
            try
            {
                // All flags are cleared first so a previous run's selection never carries over.
                // For example, selecting only "ACPR" and "EVM" leaves testCurr, testHarms and the
                // others false.
                testCurr = testAcpr = testEvm = testHarms = testSem = testEtSweep = testCompression = false;
                foreach (string meas in measNames)
                {
                    if (meas == "DC Current")
                    {
                        testCurr = true;
                    }
                    if (meas == "ACPR")
                    {
                        testAcpr = true;
                    }
                    if (meas == "EVM")
                    {
                        testEvm = true;
                    }
                    if (meas == "Harmonics")
                    {
                        testHarms = true;
                    }
                    if (meas == "SEM")
                    {
                        testSem = true;
                    }
                    if (meas == "ET ACPR Sweep")
                    {
                        testEtSweep = true;
                    }
                    if (meas == "Compression")
                    {
                        testCompression = true;
                    }
                }
                // Restarts logging at row 0, so a new run overwrites the rows of the previous one.
                dataLog.testIndex = 0;

                foreach (string test in testNames)
                {
                    if (test == "CW")
                    {
                        cwTest();
                    }
                    if (test == "GSM")
                    {
                        gsmTest();
                    }
                    if (test == "EDGE")
                    {
                        edgeTest();
                    }
                    if (test == "WCDMA")
                    {
                        wcdmaTest();
                    }
                    if (test == "CDMA2000")
                    {
                        cdma2000Test();
                    }
                    if (test == "EVDO")
                    {
                        evDoTest();
                    }
                    if (test == "TD-SCDMA")
                    {
                        tdscdmaTest();
                    }
                    if (test == "LTE 5 MHz")
                    {
                        // When "ET ACPR Sweep" is also selected, the IQ delay sweep follows right
                        // after the normal LTE run for the same bandwidth.
                        lteTest("B5M");
                        if (testEtSweep) lteEtTest("B5M");
                    }
                    if (test == "LTE 10 MHz")
                    {
                        lteTest("B10M");
                        if (testEtSweep) lteEtTest("B10M");
                    }
                    if (test == "LTE 20 MHz")
                    {
                        lteTest("B20M");
                        if (testEtSweep) lteEtTest("B20M");
                    }
                    if (test == "LTE-TDD 5 MHz")
                    {
                        lteTddTest("B5M");
                    }
                    if (test == "LTE-TDD 10 MHz")
                    {
                        lteTddTest("B10M");
                    }
                    if (test == "LTE-TDD 20 MHz")
                    {
                        lteTddTest("B20M");
                    }
                    if (test == "802.11N 20 MHz")
                    {
                        // WLAN tests pass in the waveform name and the averaging counts, while the
                        // other standards read their waveform fields directly.
                        wlanTest("N20", WlanN20MhzArb, evmAvgCount, semAvgCount);
                    }
                    if (test == "802.11N 40 MHz")
                    {
                        wlanTest("N40", WlanN40MhzArb, evmAvgCount, semAvgCount);
                    }
                    if (test == "802.11AC 40 MHz")
                    {
                        wlanTest("AC40", WlanAC40MhzArb, evmAvgCount, semAvgCount);
                    }
                    if (test == "802.11AC 80 MHz")
                    {
                        wlanTest("AC80", WlanAC80MhzArb, evmAvgCount, semAvgCount);
                    }
                }
            }
            finally
            {
                // endDutLog runs even when a test throws. The exception still propagates, so the 0
                // below is returned only when every selected test finished.
                dataLog.endDutLog();
            }
            return 0;
        }
        /// <summary>
        /// Calibrates at every test frequency by joining cellFreqs then wlanFreqs. With the
        /// defaults that gives six points: 1.7, 1.8 and 1.9 GHz, then 5.2, 5.55 and 5.8 GHz.
        /// </summary>
        public void runPowerCalibration(string pmResource, string filePath)
        {
            double[] calFreqs = new double[cellFreqs.Length + wlanFreqs.Length];
            int j = 0;
            for (int i = 0; i < cellFreqs.Length; i++)
            {
                calFreqs[j] = cellFreqs[i];
                j++;
            }
            for (int i = 0; i < wlanFreqs.Length; i++)
            {
                calFreqs[j] = wlanFreqs[i];
                j++;
            }
            string arbname = cwArb;
            vsag.setupParameters("CW");            
            double calPowerLevel = 0.0;
            double nominalInLoss = 0;
            // calPowerLevel, nominalInLoss and nominalOutLoss are in the same units runPowerCal expects.
            // The calibration is run with the CW setup.
            double nominalOutLoss = 10;
            vsag.runPowerCal(pmResource, arbname, calFreqs, calPowerLevel, filePath, true, nominalInLoss, nominalOutLoss);
        }

        /// <summary>
        /// Restores the built-in frequency lists. Both arrays are replaced outright, so earlier
        /// readFreqData results are discarded.
        /// </summary>
        public void initTestFreqs()
        {
            //Clear out any values that were read in by another 
            //function

            if (cellFreqs != null)
            {
                cellFreqs = null;
            }
            if (wlanFreqs != null)
            {
                wlanFreqs = null;
            }
            //Frequencies are now entered in Hz because we are using the double
            //for frequency instead of the lower resolution float.
            cellFreqs = new double[] { 1.7e9, 1.8e9, 1.9e9 };
            wlanFreqs = new double[] { 5.2e9, 5.55e9, 5.8e9 };
        }
        /// <summary>
        /// Reads the file in two passes over one reader. First it finds the CELL FREQS and WLAN
        /// FREQS count rows, then the CELL DATA and WLAN DATA blocks, each holding one frequency
        /// per row in the first column.
        /// </summary>
        public void readFreqData(string filePath, string fileName)
        {
            //Read Frequencies in from the setup parameters
            int cellFreqCountParam = 0;
            int wlanFreqCountParam = 0;

            //Clear out any values that were read in by another 
            //function
            if (cellFreqs != null)
            {
                cellFreqs = new double[0];
            }
            if (wlanFreqs != null)
            {
                wlanFreqs = new double[0];
            }

            //Locate the location to load the parameters from 


            FileStream fileChecker = new FileStream(filePath + fileName, FileMode.Open);
            TextReader tr = new StreamReader(fileChecker);
            try
            {
                //Find the specific lines that have the number of frequecnies
                while (cellFreqCountParam == 0 || wlanFreqCountParam == 0)
                {
                    string tmpstr = tr.ReadLine() ?? throw new Exception("Cell Freqs and WLAN Freqs counts not both found in " + fileName);
                    tmpstr = tmpstr.ToUpper();
                    string[] tmpstr2 = tmpstr.Split(',');

                    if (tmpstr2[0].Contains("CELL FREQS"))
                    {
                        cellFreqCountParam = Convert.ToInt32(tmpstr2[1]);
                    }
                    if (tmpstr2[0].Contains("WLAN FREQS"))
                    {
                        wlanFreqCountParam = Convert.ToInt32(tmpstr2[1]);
                    }
                }

                // Arrays are sized from the counts. The count rows must come before the data
                // blocks, because the first loop consumes every line up to the later of the two
                // count rows.
                cellFreqs = new double[cellFreqCountParam];
                wlanFreqs = new double[wlanFreqCountParam];

                bool cellFreqLabelFound = false;
                bool wlanFreqLabelFound = false;

                while (!cellFreqLabelFound || !wlanFreqLabelFound)
                {
                    string tmpstr = tr.ReadLine() ?? throw new Exception("Cell Data and WLAN Data labels not both found in " + fileName);
                    tmpstr = tmpstr.ToUpper();
                    if (tmpstr.Contains("CELL DATA"))
                    {
                        // Only real frequency rows fill a slot. NUMHARMS, header (FREQUENCY) and
                        // // comment rows undo the increment with i--. For example, with a count
                        // of 3, the rows "Frequency", "NumHarms,5", "1.7e9", "1.8e9", "1.9e9" read
                        // five lines, set numCellHarms to 5 and store three frequencies.
                        for (int i = 0; i < cellFreqCountParam; i++)
                        {
                            tmpstr = tr.ReadLine() ?? throw new Exception("Fewer Cell Data rows than Cell Freqs in " + fileName);
                            tmpstr = tmpstr.ToUpper();

                            if (tmpstr.Contains("NUMHARMS"))
                            {
                                string[] numHarmStr = tmpstr.Split(',');
                                numCellHarms = Convert.ToInt32(numHarmStr[1]);
                                i--;
                            }
                            else if (!tmpstr.Contains("FREQUENCY") && !tmpstr.Contains("//"))
                            {
                                string[] tmpstr2 = tmpstr.Split(',');
                                cellFreqs[i] = Convert.ToDouble(tmpstr2[0]);
                            }
                            else
                            {
                                i--;
                            }

                        }
                        cellFreqLabelFound = true;
                    }
                    // After a CELL DATA block, tmpstr holds the last row that block read rather
                    // than a label. The WLAN DATA label is therefore normally matched on a later
                    // pass of the outer loop.
                    if (tmpstr.Contains("WLAN DATA"))
                    {
                        for (int i = 0; i < wlanFreqCountParam; i++)
                        {
                            tmpstr = tr.ReadLine() ?? throw new Exception("Fewer WLAN Data rows than WLAN Freqs in " + fileName);
                            tmpstr = tmpstr.ToUpper();

                            if (tmpstr.Contains("NUMHARMS"))
                            {
                                string[] numHarmStr = tmpstr.Split(',');
                                numWlanHarms = Convert.ToInt32(numHarmStr[1]);
                                i--;
                            }
                            else if (!tmpstr.Contains("FREQUENCY") && !tmpstr.Contains("//"))
                            {

                                string[] tmpstr2 = tmpstr.Split(',');
                                wlanFreqs[i] = Convert.ToDouble(tmpstr2[0]);
                            }
                            else
                            {
                                i--;
                            }

                        }
                        wlanFreqLabelFound = true;

                    }
                }
            }
            finally
            {
                // The reader and stream are closed whether the read succeeds or throws, and any
                // exception then passes to the caller.
                tr.Close();
                fileChecker.Close();
            }
        }

        /// <summary>
        /// Clears the per-bandwidth flags so the next lteTest for each bandwidth runs the full
        /// configLteEvmMeas again instead of only resending the bandwidth command.
        /// </summary>
        public void setLteSetupDirty()
        {
            lteEvmSetup = new bool[3] { false, false, false };
        }
        /// <summary>
        /// Runs one LTE FDD bandwidth. It loads the waveform at the first cell frequency, then
        /// servos and measures at every cell frequency, logging one row per frequency.
        /// </summary>
        public int lteTest(string standard)
        {
            //Load the waveform and setup the vsag for LTE
            string arbname = "";
            string arbname_et = "";
            string resultName = "";
            int bandwidthIndex = 0;
            // Each bandwidth code picks the VSG and ET waveform names, a fixed IQ delay, the setup
            // profile, the log name and the EVM cache slot. Any other string leaves empty names
            // and slot 0.
            switch (standard)
            {
                case "B5M":
                    arbname = lte5MhzArb;
                    arbname_et = lte5MhzEtArb;
                    iqDelay = 2.13E-7;
                    resultName = "LTE FDD 5 MHz Test";
                    vsag.setupParameters("LTE_FDD_5MHZ");
                    dataLog.tstName = "LTE 5";
                    break;
                case "B10M":
                    arbname = lte10MhzArb;
                    arbname_et = lte10MhzEtArb;
                    iqDelay = 1.83E-7;
                    resultName = "LTE FDD 10 MHz Test";
                    vsag.setupParameters("LTE_FDD_10MHZ");
                    dataLog.tstName = "LTE 10";
                    bandwidthIndex = 1;
                    break;
                case "B20M":
                    arbname = lte20MhzArb;
                    arbname_et = lte20MhzEtArb;
                    iqDelay = 1.72E-7;
                    resultName = "LTE FDD 20 MHz Test";
                    vsag.setupParameters("LTE_FDD_20MHZ");
                    dataLog.tstName = "LTE 20";
                    bandwidthIndex = 2;
                    break;
            }
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            // Modulation is stopped before the AWG starts in triggered mode, and the VSG IQ delay
            // is set afterwards, with iqDelayOffset added to the per-bandwidth value.
            if (enableEt == true)
            {
                vsag.stopModulation();
                etArb.startAwgWaveformTriggered(arbname_et, arbAmplitude, arbOffset, 0, true);
                vsag.setVsgIqDelay(iqDelay + iqDelayOffset, false);
            }

            bool firstSelected = true;
            vsag.configVsaTrigger("EXTERNAL", 50e-6);

            // Only the sixth argument changes between the three calls: etWaveformLength with ET,
            // 2.5e-3 when EVM is requested without ET, and 0 otherwise.
            if (enableEt)
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, etWaveformLength, false);
            }
            else if (!(enableEt) && testEvm)
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, 2.5E-3, false);
            }
            else
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, 0, false);
            }

            if (testEvm)
            {

                // The full EVM setup runs once per bandwidth. Later runs only select the LTE
                // application and send the bandwidth code, for example
                // "SENSe:RADio:STANdard:BANDwidth B10M".
                if (!lteEvmSetup[bandwidthIndex])
                {
                    vsag.configLteEvmMeas("ULIN", standard, cellFreqs[0], targetPout);
                    lteEvmSetup[bandwidthIndex] = true;

                }
                else
                {
                    vsag.sendXappScpi("INST:SEL LTE\n");
                    string command = string.Format("SENSe:RADio:STANdard:BANDwidth {0}\n", standard);

                    vsag.sendXappScpi(command);
                }
            }

            // Each frequency gets the same sequence: log header, tune, servo input power to
            // targetPout within poutMargin, then current, ACPR, EVM and harmonics as flagged, then
            // nextTest.
            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                            targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                // vsag.fftServo decides which servo routine runs. Both take the same target and
                // margin.
                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measLteFftAcpr();
                    }
                    else
                    {
                        vsag.measLteAcpr();
                    }
                }
                // EVM hands the analyzer to the measurement application: unlock, tune it, measure,
                // lock back. The trigger and setupVsa calls then restore the VSA state so the next
                // frequency's servo and ACPR run against the VSA again.
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measLteEvm();
                    vsag.lockVsa();
                    if (firstSelected)
                    {
                        vsag.configVsaTrigger("EXTERNAL", 50e-6);
                    }
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                }
                if (testHarms)
                {
                    // Selects every harmonic up to numCellHarms. With the default of 6, a
                    // six-element all-true array is passed to measSpecHarms2.
                    bool[] selectHarms = new bool[numCellHarms];
                    for (int k = 0; k < numCellHarms; k++)
                    {
                        selectHarms[k] = true;
                    }

                    vsag.measSpecHarms2(selectHarms);
                }
                // Advances the log row after each frequency. With three frequencies, one LTE test
                // uses three rows.
                dataLog.nextTest();

            }
            // The external trigger set up for this test is replaced by an immediate trigger before
            // returning.
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Same as setLteSetupDirty but for the TDD cache, so the next lteTddTest for each
        /// bandwidth reconfigures EVM in full.
        /// </summary>
        public void setLteTddSetupDirty()
        {
            lteTddEvmSetup = new bool[3] { false, false, false };
        }
        /// <summary>
        /// Runs one LTE TDD bandwidth across the cell frequencies. Trigger delay, waveform length
        /// and EVM cache differ from lteTest, and harmonics are measured before EVM rather than
        /// after.
        /// </summary>
        public int lteTddTest(string standard)
        {
            //Load the waveform and setup the vsag
            string arbname = "";
            string resultName = "";
            int bandwidthIndex = 0;
            switch (standard)
            {
                case "B5M":
                    arbname = lteTdd5MhzArb;
                    resultName = "LTE TDD 5 MHz Test";
                    vsag.setupParameters("LTE_TDD_5MHZ");
                    dataLog.tstName = "LTETDD 5";
                    break;
                case "B10M":
                    arbname = lteTdd10MhzArb;
                    resultName = "LTE TDD 10 MHz Test";
                    vsag.setupParameters("LTE_TDD_10MHZ");
                    dataLog.tstName = "LTETDD 10";
                    bandwidthIndex = 1;
                    break;
                case "B20M":
                    arbname = lteTdd20MhzArb;
                    resultName = "LTE TDD 20 MHz Test";
                    vsag.setupParameters("LTE_TDD_20MHZ");
                    dataLog.tstName = "LTETDD 20";
                    bandwidthIndex = 2;
                    break;
            }
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            bool firstSelected = true;
            // The TDD path uses a 2e-3 trigger delay and passes 5E-3 to setupVsgVsa in place of
            // the FDD values. The same delay is restored after each EVM measurement.
            vsag.configVsaTrigger("EXTERNAL", 2e-3);
            vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, 5E-3, false);

            if (testEvm)
            {

                // The first run for a bandwidth configures TDD EVM in full. Later runs select the
                // TDD application and resend only the bandwidth code.
                if (!lteTddEvmSetup[bandwidthIndex]) 
                {
                    vsag.configLteTddEvmMeas("ULIN", standard, cellFreqs[0], targetPout);
                    lteTddEvmSetup[bandwidthIndex] = true;
                    
                } else
                {
                    vsag.sendXappScpi("INST:SEL LTETDD\n");
                    string command = string.Format("SENSe:RADio:STANdard:BANDwidth {0}\n", standard);

                    vsag.sendXappScpi(command);
                }
            }




            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                            targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measLteFftAcpr();
                    }
                    else
                    {
                        vsag.measLteAcpr();
                    }
                }
          
                if (testHarms)
                {
                    bool[] selectHarms = new bool[numCellHarms];
                    for (int k = 0; k < numCellHarms; k++)
                    {
                        selectHarms[k] = true;
                    }

                    vsag.measSpecHarms2(selectHarms);
                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measLteTddEvm();
                    vsag.lockVsa();
                    if (firstSelected)
                    {
                        vsag.configVsaTrigger("EXTERNAL", 2e-3);
                    }
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                }
                dataLog.nextTest();
            }
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Runs GSM across the cell frequencies. It uses its own EVM setup, measGsmAcpr or its FFT
        /// form, and power-based harmonics.
        /// </summary>
        public int gsmTest()
        {
            //Load the waveform and setup the vsag.
            string arbname = gsmArb;
            string resultName = "GSM Test";
            vsag.setupParameters("GSM");
            dataLog.tstName = "GSM";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            vsag.configVsaTrigger("EXTERNAL", 50e-6);
            vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, false, 0, false);

            if (testEvm)
            {
                vsag.configGsmEvmMeas("MS", cellFreqs[0], targetPout);
            }




            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                       targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);
                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measGsmFftAcpr(1);
                    }
                    else
                    {
                        vsag.measGsmAcpr(1);
                    }
                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measGsmEvm();
                    vsag.lockVsa();
                    // Unlike the LTE paths, setupVsa runs before the trigger is set again here.
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                    vsag.configVsaTrigger("EXTERNAL", 50e-6);
                }
                if (testHarms)
                {
                    // GSM and EDGE measure harmonics with measPwrHarms, while EVDO, CDMA2000 and
                    // TD-SCDMA use measSpecHarms, and LTE and WCDMA use measSpecHarms2 with a
                    // selection array.
                    vsag.measPwrHarms(true, true);
                }
                dataLog.nextTest();

            }
            vsag.configVsaTrigger("EXTERNAL", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Runs EVDO across the cell frequencies with a rho measurement in place of EVM.
        /// configVsaTrigger is not called here, so the trigger setting is whatever an earlier call
        /// left.
        /// </summary>
        public int evDoTest()
        {
            //Load the waveform and setup the VSAG.
            string arbname = evDoArb;
            string resultName = "EVDO Test";
            vsag.setupParameters("EVDO");
            dataLog.tstName = "EVDO";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, false, 0, false);
            if (testEvm)
            {
                vsag.configEvDoRhoMeas("MS", cellFreqs[0], targetPout);
            }




            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                        targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measFftAcpr();
                    }
                    else
                    {
                        vsag.measStdAcpr();
                    }

                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measEvDoRho();
                    vsag.lockVsa();
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                }
                if (testHarms)
                {
                    vsag.measSpecHarms(true, true);
                }
                dataLog.nextTest();

            }

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }
        /// <summary>
        /// Runs CDMA2000 using the same rho configuration and measurement calls as evDoTest. Only
        /// the waveform, setup profile and log names differ.
        /// </summary>
        public int cdma2000Test()
        {
            //Load the waveform and setup the vsag
            string arbname = cdma2000Arb;
            string resultName = "cdma2000 Test";
            vsag.setupParameters("CDMA2000");
            dataLog.tstName = "CDMA2K";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, false, 0, false);

            if (testEvm)
            {
                vsag.configEvDoRhoMeas("MS", cellFreqs[0], targetPout);
            }





            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                       targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }
                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measFftAcpr();
                    }
                    else
                    {
                        vsag.measStdAcpr();
                    }
                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measEvDoRho();
                    vsag.lockVsa();
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                }
                if (testHarms)
                {
                    vsag.measSpecHarms(true, true);
                }
                dataLog.nextTest();
            }

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Runs EDGE with the same sequence as gsmTest, but configures and measures EDGE EVM and
        /// resets the trigger to immediate at the end.
        /// </summary>
        public int edgeTest()
        {
            //Load the waveform and setup the vsag
            string arbname = edgeArb;
            string resultName = "EDGE Test";
            vsag.setupParameters("EDGE");
            dataLog.tstName = "EDGE";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();
            vsag.configVsaTrigger("EXTERNAL", 50e-6);
            vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, false, 0, false);

            if (testEvm)
            {
                vsag.configEdgeEvmMeas("MS", cellFreqs[0], targetPout);
            }





            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                       targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }


                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measGsmFftAcpr(1);
                    }
                    else
                    {
                        vsag.measGsmAcpr(1);
                    }
                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measEdgeEvm();
                    vsag.lockVsa();
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                    vsag.configVsaTrigger("EXTERNAL", 50e-6);
                }
                if (testHarms)
                {
                    vsag.measPwrHarms(true, true);
                }
                dataLog.nextTest();
            }

            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Runs WCDMA across the cell frequencies. It sets the VSG IQ scale to 0.5 right after the
        /// waveform is set up.
        /// </summary>
        public int wcdmaTest()
        {
            //Load the waveform and setup the vsag
            string arbname = wcdmaArb;
            string resultName = "WCDMA Test";
            vsag.setupParameters("WCDMA");
            dataLog.tstName = "WCDMA";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            bool firstSelected = true;
            vsag.configVsaTrigger("EXTERNAL", 50e-6);
            // The fifth setupVsgVsa argument is false when EVM is selected and true otherwise. The
            // other arguments are the same in both branches.
            if (testEvm)
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, false, 0, false);
            }
            else
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, 0, false);
            }
            vsag.setVsgIqScale(0.5, true);

            if (testEvm)
            {
                vsag.configWcdmaEvmMeas("MS", cellFreqs[0], targetPout);
            }




            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                       targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measFftAcpr();
                    }
                    else
                    {
                        vsag.measStdAcpr();
                    }
                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measWcdmaEvm();
                    vsag.lockVsa();
                    if (firstSelected)
                    {
                        vsag.configVsaTrigger("EXTERNAL", 50e-6);
                    }
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                }
                if (testHarms)
                {
                    bool[] selectHarms = new bool[numCellHarms];
                    for (int k = 0; k < numCellHarms; k++)
                    {
                        selectHarms[k] = true;
                    }

                    vsag.measSpecHarms2(selectHarms);
                }
                dataLog.nextTest();
            }
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Sweeps the VSG IQ delay around the per-bandwidth value at one cell frequency while the
        /// ET waveform plays, logging ACPR at each delay step.
        /// </summary>
        public int lteEtTest(string standard)
        {
            //Load the waveform and setup the vsag
            string arbname = "";
            string arbname_et = "";
            string resultName = "";
            switch (standard)
            {
                case "B5M":
                    arbname = lte5MhzArb;
                    arbname_et = lte5MhzEtArb;
                    iqDelay = 2.13E-7;
                    resultName = "LTE FDD 5 MHz Test";
                    vsag.setupParameters("LTE_FDD_5MHZ");
                    dataLog.tstName = "LTE 5";
                    break;
                case "B10M":
                    arbname = lte10MhzArb;
                    arbname_et = lte10MhzEtArb;
                    iqDelay = 1.83E-7;
                    resultName = "LTE FDD 10 MHz Test";
                    vsag.setupParameters("LTE_FDD_10MHZ");
                    dataLog.tstName = "LTE 10";
                    break;
                case "B20M":
                    arbname = lte20MhzArb;
                    arbname_et = lte20MhzEtArb;
                    iqDelay = 1.72E-7;
                    resultName = "LTE FDD 20 MHz Test";
                    vsag.setupParameters("LTE_FDD_20MHZ");
                    dataLog.tstName = "LTE 20";
                    break;
            }
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            vsag.configVsaTrigger("EXTERNAL", 50e-6);
            vsag.stopModulation();
            // Modulation stops before the AWG starts, as in lteTest. Here the initial VSG delay is
            // the plain per-bandwidth value with no offset.
            etArb.startAwgWaveformTriggered(arbname_et, arbAmplitude, arbOffset, 0, true);
            vsag.setVsgIqDelay(iqDelay, false);
            // Only cellFreqs[frequencyIndex] is used. Power is servoed once at the starting delay,
            // and the drive level stays fixed for the whole sweep.
            vsag.setupVsgVsa(arbname, cellFreqs[frequencyIndex], targetPout, targetGain, false, 0, false);
            vsag.setTestFreq(cellFreqs[frequencyIndex]);
            if (vsag.fftServo)
            {
                vsag.servoInputPowerFft(targetPout, poutMargin);
            }
            else
            {
                vsag.servoInputPower(targetPout, poutMargin);
            }

            // The bounds are clamped to ±250 ns. For example, iqDelay 2.13e-7 with a 10e-9 range
            // gives 203 ns to 223 ns, and neither clamp applies.
            double iqDelayLower = Math.Max(iqDelay - iqRange, -250e-9);
            double iqDelayUpper = Math.Min(iqDelay + iqRange, 250e-9);

            // The delay is a double that grows by iqStep each pass, so rounding can stop the loop
            // one step short of iqDelayUpper.
            for (double i = iqDelayLower; i <= iqDelayUpper; i += iqStep)
            {
                vsag.setVsgIqDelay(i, true);
                if (dataLog.updateResultWindow)
                {
                    // The header shows the delay rounded to whole nanoseconds, for example "IQ
                    // Delay = 213ns", and is written only when the log's updateResultWindow is
                    // set.
                    dataLog.addResultsHeader("IQ Delay = " + Math.Round(i * 1e9).ToString() + "ns");
                }
                // The FFT path measures output power before ACPR. The swept path measures ACPR
                // only.
                if (vsag.fftAcpr)
                {
                    vsag.measPoutFft();
                    vsag.measLteFftAcpr();
                }
                else
                {
                    vsag.measLteAcpr();
                }
                dataLog.nextTest();
                // nextTest has already moved testIndex forward, so this copies the finished row's
                // channel power into the new row before the next step. This requires testIndex to
                // be at least 1 here, which holds after nextTest.
                dataLog.chanPower[dataLog.testIndex] = dataLog.chanPower[dataLog.testIndex - 1];
            }
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }
        /// <summary>
        /// Runs a CW test that plays the power ramp on the AWG, servos at each cell frequency and
        /// optionally measures gain compression.
        /// </summary>
        public int cwTest()
        {
            //Load the waveform and setup the vsag.
            string arbname = cwArb;
            string resultName = "CW Test";
            vsag.setupParameters("CW");
            dataLog.tstName = "CW";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            vsag.configVsaTrigger("EXTERNAL", 50e-6);
            vsag.stopModulation();
            if (etArb.use33522B == true)
            {
                arbAmplitude = 0.6;
                arbOffset = 0.44;
            }
            // Plays the ramp file generated at the end of initializeInstruments. The last argument
            // is false here, while the LTE ET calls pass true.
            etArb.startAwgWaveformTriggered(powerRampArb + ".csv", arbAmplitude, arbOffset, 0, false);
            vsag.setVsgIqDelay(iqDelay, false);
            vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, false, 0, false);
            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                    targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }
                if (testCompression)
                {
                    vsag.measGainComp(100e-6, -30);
                }
                dataLog.nextTest();

            }
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }

        /// <summary>
        /// Runs one WLAN standard across wlanFreqs using the given waveform name, with optional
        /// pulsed drive from the AWG, current, EVM and SEM measurements.
        /// </summary>
        public int wlanTest(string standard, string waveformName, int evmAvgCount, int semAvgCount)
        {
            //Load the waveform and setup the vsag
            string arbname = "";
            string resultName = "";
            // waveformName comes from the caller. runSelectedTests passes a field that stays null
            // when Waveforms.csv lacked that row.
            arbname = waveformName;
            switch (standard)
            {
                case "N20":
                    resultName = "802.11N 20 MHz Test";
                    vsag.setupParameters("WLAN_N_20MHZ");
                    dataLog.tstName = "WLAN N20";
                    break;
                case "AC40":
                    resultName = "802.11AC 40 MHz Test";
                    vsag.setupParameters("WLAN_AC_40MHZ");
                    dataLog.tstName = "WLAN AC40";
                    break;
                case "N40":
                    resultName = "802.11N 40 MHz Test";
                    vsag.setupParameters("WLAN_N_40MHZ");
                    dataLog.tstName = "WLAN N40";
                    break;
                case "AC80":
                    resultName = "802.11AC 80 MHz Test";
                    vsag.setupParameters("WLAN_AC_80MHZ");
                    dataLog.tstName = "WLAN AC80";
                    break;
            }
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            // The DC offset calibration covers every WLAN frequency but runs only once, using the
            // waveform of whichever WLAN test runs first.
            if (runDcOffsetCal == true)
            {
                vsag.runDcOffsetCal(wlanFreqs, arbname);
                runDcOffsetCal = false;
            } 
            double dcTriggerDelay = 0;
            // With dynamic EVM, the VSA trigger is delayed to match the pulse's lead time plus the
            // AWG's own trigger delay. Otherwise the trigger delay stays 0.
            if (useDynamicEvm)
            {
                dcTriggerDelay = dcLeadTime + etArb.arbTrigDelay;
            }

            vsag.stopModulation();

            if (useDynamicEvm)
            {
                
                // The burst length returned by the pulse sequence generator is stored on etArb
                // before playPulseMode runs, and the VSG IQ delay is then set to 0.
                etArb.pulseBurstLength = vsag.generatePulseArbSequence(arbname, dcLeadTime + etArb.arbTrigDelay, dutyCycle);
                etArb.playPulseMode(arbname, dcLeadTime, dcLagTime, dutyCycle, pulseVoltage, 0);
                vsag.setVsgIqDelay(0, false);
            } else
            {
                vsag.generatePulseArbSequence(arbname, 0, dutyCycle);
            }


            vsag.configVsaTrigger("EXTERNAL", dcTriggerDelay);
            // The VSG is set up at wlanFreqs[frequencyIndex] while the measurement application is
            // configured at wlanFreqs[0]. The loop below retunes both at each frequency.
            vsag.setupVsgVsa(arbname, wlanFreqs[frequencyIndex], targetPout, targetGain, false, 0, true);

            if (testEvm || testSem)
            {
                vsag.configWlanMeas(standard, wlanFreqs[0], targetPout, evmAvgCount, semAvgCount);
            }

            for (int i = 0; i < wlanFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (wlanFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                   targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(wlanFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                // EVM and SEM share one unlock and tune step and one lock and restore step, so
                // selecting both costs a single handover per frequency.
                if (testEvm || testSem)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(wlanFreqs[i]);
                }
                if (testEvm)
                {
                    vsag.measWlanEvm();
                }
                if (testSem)
                {
                    // SEM is measured with an argument of 4 at every frequency and standard.
                    vsag.measWlanSem(4);
                }
                if (testEvm || testSem)
                {
                    vsag.lockVsa();
                    vsag.configVsaTrigger("EXTERNAL", dcTriggerDelay);
                    vsag.setupVsa(wlanFreqs[i], targetPout, true);
                }

                dataLog.nextTest();

            }
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }
        /// <summary>
        /// Runs TD-SCDMA across the cell frequencies. It uses a 1e-3 trigger delay, and 5e-3 is
        /// passed to setupVsgVsa whether or not EVM is selected.
        /// </summary>
        public int tdscdmaTest()
        {
            //Load the waveform and setup the vsag
            string arbname = tdscdmaArb;
            string resultName = "TD-SCDMA Test";
            vsag.setupParameters("TD-SCDMA");
            dataLog.tstName = "TD-SCDMA";
            dataLog.addResultsHeader(resultName);
            sw.Reset(); sw.Start();

            bool firstSelected = true;
            vsag.configVsaTrigger("EXTERNAL", 1e-3);
            if (testEvm)
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, 5e-3, false);
            }
            else
            {
                vsag.setupVsgVsa(arbname, cellFreqs[0], targetPout, targetGain, true, 5e-3, false);
            }
            if (testEvm)
            {
                vsag.configTdscdmaEvmMeas("MS", cellFreqs[0], targetPout);
            }




            for (int i = 0; i < cellFreqs.Length; i++)
            {
                dataLog.addResultsHeader("Frequency = " + (cellFreqs[i] / 1e6).ToString("0.0") + " MHz, Output Power = " +
                                        targetPout.ToString("0.00") + " dBm");
                vsag.setTestFreq(cellFreqs[i]);

                if (vsag.fftServo)
                {
                    vsag.servoInputPowerFft(targetPout, poutMargin);
                }
                else
                {
                    vsag.servoInputPower(targetPout, poutMargin);
                }

                if (testCurr)
                {
                    dcSmu.measCurrent();
                }
                if (testAcpr)
                {
                    if (vsag.fftAcpr)
                    {
                        vsag.measFftAcpr();
                    }
                    else
                    {
                        vsag.measStdAcpr();
                    }
                }
                if (testEvm)
                {
                    vsag.unlockVsa();
                    vsag.setXappFreq(cellFreqs[i]);
                    vsag.measTdscdmaEvm();
                    vsag.lockVsa();
                    if (firstSelected)
                    {
                        // The 1e-3 trigger delay is restored after each EVM measurement, before
                        // the VSA is set up again for the next frequency.
                        vsag.configVsaTrigger("EXTERNAL", 1e-3);
                    }
                    vsag.setupVsa(cellFreqs[i], targetPout, true);
                }
                if (testHarms)
                {
                    vsag.measSpecHarms(true, true);
                }
                dataLog.nextTest();
            }
            vsag.configVsaTrigger("IMMEDIATE", 50e-6);

            dataLog.addResultsFooter(resultName, sw.ElapsedMilliseconds);
            return 0;
        }
        #endregion
    }
}
