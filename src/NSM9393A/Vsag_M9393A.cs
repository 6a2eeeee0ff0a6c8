/*
 * Drives a PXI vector signal generator and analyzer pair for power-amplifier tests. It loads or
 * builds waveforms on the generator, tunes both instruments, and servos the generator's baseband
 * power until the measured output power hits a target. It then measures channel power, ACPR,
 * harmonics, gain compression and X-app modulation results, logging each into the shared DataLog
 * at dataLog.testIndex. Later calls read shared fields written by earlier ones: per-standard
 * settings from setupParameters, the waveform's sample rate and peak-to-average value, the FFT
 * spectrum and its bin grid, and the interpolated cable-loss tables. With useM9300 the analyzer is
 * a shared resource that is checked out of, and back into, an M9000 session, so X-app software
 * driven by raw SCPI can take turns with the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PowerAmpDemoNS;
using System.Diagnostics;
using Agilent.AgM938x.Interop;
using Agilent.AgM9393.Interop;
using Agilent.M9000;
using Agilent.M9000.Interfaces;
using Agilent.AgM9018.Interop;
using Agilent.AgM90XA.Interop;
using Ivi.Visa.Interop;

namespace NSM9393A
{
    /// <summary>
    /// Holds every instrument handle and all measurement state for one generator/analyzer pair. Its
    /// methods are not independent: a typical order is initVsgVsa, configureTriggers, loadXapps
    /// when a shared session is used, setupParameters, setupVsgVsa and setTestFreq. A servo method
    /// and measurements follow, with closeVsgVsa at the end. Most measurements read values that an
    /// earlier call stored in fields or in dataLog.
    /// </summary>
    public class Vsag_M9393A : IVsag
    {
        #region Properties
        /// <summary>
        /// Passed as Simulate= in the option strings of the generator, analyzer and chassis
        /// drivers. The servo loops also behave differently when it is set: they command a fixed
        /// -10 dB baseband power and leave after one pass, because their loop condition requires it
        /// to be false.
        /// </summary>
        public bool simulateHardware { get; set; }
        /// <summary>
        /// With useM9300 this must name an IVI configuration-store driver session whose software
        /// module is AgM9393, or initVsgVsa throws. Without it, the string is passed straight to
        /// the analyzer driver's Initialize.
        /// </summary>
        public string VsaResource { get; set; }
        /// <summary>
        /// Resource string given to the generator driver's Initialize, which runs on the background
        /// task started in initVsgVsa.
        /// </summary>
        public string VsgResource { get; set; }
        /// <summary>
        /// Chassis resource that configureTriggers opens only long enough to join PXI trigger bus
        /// segments, then closes.
        /// </summary>
        public string M9018resource { get; set; }
        /// <summary>
        /// Selects the shared-session path. initVsgVsa opens a sharable resource instead of
        /// initializing the analyzer, loadXapps checks it out, and lockVsa, unlockVsa and every
        /// X-app configure and measure method return at once when this is false.
        /// </summary>
        public bool useM9300 { get; set; }
        /// <summary>
        /// Drives both the DISP:ENAB command and the X-app window's Visible flag in loadXapps,
        /// setXAppMode and setXAppVisible.
        /// </summary>
        public bool showM90xaDisplay { get; set; }
        /// <summary>
        /// When true, setupVsa puts the analyzer into FFT acquisition and sets windowEnbw. The FFT
        /// ACPR methods then reuse the spectrum, bin grid and channel power that servoInputPowerFft
        /// leaves behind instead of capturing their own.
        /// </summary>
        public bool fftServo { get; set; }
        public bool fftAcpr { get; set; }
        /// <summary>
        /// Enables the generator power search in setTestFreq, and the re-use of its stored result
        /// in the servo loops before every Apply.
        /// </summary>
        public bool alignVsg { get; set; }
        /// <summary>
        /// Enables one analyzer amplitude alignment per test index in setTestFreq, controlled by
        /// doVsaAlign.
        /// </summary>
        public bool alignVsa { get; set; }
        #endregion

        #region Variables/Definitions
        //IVI Plugin driver name
        private const string ResourcePluginType = "AgM9393.Ivi";        
        /// <summary>
        /// loadXapps overwrites this with the X-app driver's HiSLIP address before opening it with
        /// viOpen.
        /// </summary>
        private string M90XAresource = "TCPIP0::127.0.0.1::hislip0::INSTR";
        /// <summary>
        /// Waveform sample rate in samples per second. The .HEADER readers and every ArbInformation
        /// call set it. measGainComp and iqDataTo89600File capture IQ at this rate, so it has to
        /// belong to the waveform that is actually playing.
        /// </summary>
        private double arbSampleRate;
        /// <summary>
        /// Peak scale passed on waveform upload. The header stores it as a percentage, which is
        /// divided by 100, so 70 becomes 0.7.
        /// </summary>
        private double arbScale = 0.5;
        /// <summary>
        /// Waveform RMS level kept in dB of backoff. From a header it is -20·log10 of the stored
        /// RMS voltage, so 0.5 gives 6.02 dB. setupVsa feeds it to the analyzer as the
        /// peak-to-average ratio, and the X-app setups add it to RefLevel for the input range.
        /// </summary>
        private double arbRmsValue;
        /// <summary>
        /// Starting values for the local copies that ArbInformation fills by reference. Because
        /// only the copies receive the markers, these two fields keep their values.
        /// </summary>
        private AgM938xMarkerEnum rfMarker;
        private AgM938xMarkerEnum alcMarker;
        /// <summary>
        /// Analyzer external trigger source, chosen in configureTriggers. configVsaTrigger
        /// re-applies it for external mode, and configWlanMeas maps it to the X-app's EXT2, EXT1 or
        /// RF-burst trigger input.
        /// </summary>
        private AgM9393TriggerEnum vsaTriggerSource;

        /// <summary>
        /// Loss tables. Row i holds the dB loss at inputCalFreqs[i] (or outputCalFreqs[i]), with
        /// one column per path. The frequencies must ascend in Hz, because the interpolating
        /// lookups search forward for the first point at or above the request.
        /// </summary>
        private double[,] inputCalValues;
        private double[,] outputCalValues;
        private double[] inputCalFreqs;
        private double[] outputCalFreqs;

        /// <summary>
        /// Analyzer driver. Without useM9300, initVsgVsa creates and initializes it; with useM9300,
        /// it is the item of the resource that loadXapps checks out. It stays null until one of
        /// those has run.
        /// </summary>
        private IAgM9393 Vsa;

        /// <summary>
        /// Generator driver, created in initVsgVsa. setupVsgVsa, setTestFreq and initVsgVsa drive
        /// it from a Task while the calling thread works on the analyzer.
        /// </summary>
        private IAgM938xEx Vsg;
        private DataLog dataLog;
        /// <summary>
        /// Last FFT magnitude spectrum read by ReadMagnitudeData, one linear value per bin. The
        /// servo and FFT ACPR methods read it together with fStart and fDelta, so those three
        /// always need to describe the same acquisition.
        /// </summary>
        private double[] fftData;
        /// <summary>
        /// Per-test generator power-search results, indexed by dataLog.testIndex (and by frequency
        /// index in runPowerCal). They are handed back through UsePowerSearchResult so the
        /// correction survives later Apply calls.
        /// </summary>
        private double[] rfOffset;
        private double[] scaleOffset;
        /// <summary>
        /// Per-test flags. True means the analyzer alignment, or the generator power search, still
        /// has to run for that index. setTestFreq clears each flag after running it once, and
        /// initVsagAlignments sets them all again.
        /// </summary>
        private bool[] doVsaAlign;
        private bool[] doPowerSearch;

        /// <summary>
        /// Shared-session objects, used only with useM9300: the session, the checked-out analyzer
        /// resource and the X-app driver. _key is filled by OpenSharableResource and then passed to
        /// Checkout and to the X-app driver's Initialize.
        /// </summary>
        private M9000Session M9000;
        private M9000Resource m9000Resource;
        private AgM90XA M90XA;
        private string _key;

        /// <summary>
        /// VISA handles for the default resource manager and the X-app session. loadXapps opens
        /// them and closeVsgVsa closes them, and every raw SCPI string in this class goes through
        /// xApp.
        /// </summary>
        private int rm;
        private int xApp;

        /// <summary>
        /// Frequency of bin 0 and bin width of the last FFT integration. servoInputPowerFft and
        /// measPoutFft put bin fftSize/2 exactly on the carrier. The own-capture paths of the FFT
        /// ACPR methods place bin 0 half a bin lower.
        /// </summary>
        private double fStart;
        private double fDelta;

        /// <summary>
        /// Signed offsets from the carrier in Hz for up to six adjacent-channel bands, filled by
        /// setupParameters. The generic ACPR loops read only the first numAcprMeas entries; the LTE
        /// ACPR methods read all six.
        /// </summary>
        private double[] acprOffsetFreq = new double[6];
        /// <summary>
        /// These defaults match the WCDMA case of setupParameters. Each case overwrites only the
        /// fields it names, so any field a case omits keeps the value from the constructor or from
        /// the previous standard.
        /// </summary>
        private double ifBandwidth = 40e6;
        private double sampleRate = 5e6;
        private double pwrDuration = 100e-6;
        private double acprDuration = 500e-6;
        private AgM9393ChannelFilterShapeEnum FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
        private double FilterAlpha = 0.22;
        private double FilterBw = 3.84E6;
        private AgM9393ChannelFilterShapeEnum acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
        private double acprFilterBw = 3.84E6;
        private double acprFilterAlpha = 0.22;
        /// <summary>
        /// Span for ACPR work; FFT acquisitions use 1.25 times it. The bin width is therefore
        /// acprSpan·1.25/fftSize: 24.576 MHz gives 30.72 MHz over 256 bins, or 120 kHz per bin.
        /// </summary>
        private double acprSpan = 25E6;
        /// <summary>
        /// How many acprOffsetFreq entries the generic ACPR loops measure, and which log layout
        /// they write (2, 4 or 6 items). Any other count still measures, but logs nothing.
        /// </summary>
        private int numAcprMeas = 4;
        /// <summary>
        /// dB added to the target output power to set the analyzer reference level, in setupVsa and
        /// runPowerCal. The TD-SCDMA and LTE X-app setups also add it to their input range.
        /// </summary>
        private double refLevelMargin = 5.0;
        /// <summary>
        /// Attenuator offset. setupVsa clamps it with Math.Min(0, ...), so any positive value acts
        /// as 0.
        /// </summary>
        private double digLevelOffset = -5;
        /// <summary>
        /// dB by which setupVsgVsa raises the RF level and lowers the baseband power. This leaves
        /// the servo that much room to raise the output before baseband power reaches its 0 dB
        /// ceiling.
        /// </summary>
        private double servoHeadRoom = 3.0;
        /// <summary>
        /// Added to acprDuration to give the default length of short playback, e.g. 500 µs + 600 µs
        /// = 1.1 ms for WCDMA.
        /// </summary>
        private double servoOverheadTime = 600e-6;
        /// <summary>
        /// Its integer value is used as the FFT bin count in every bin-grid, bin-width and
        /// averaging-count calculation.
        /// </summary>
        private AgM9393FFTAcquisitionLengthEnum fftSize = AgM9393FFTAcquisitionLengthEnum.AgM9393FFTAcquisitionLength_256;
        private AgM9393FFTWindowShapeEnum fftWindow = AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann;
        /// <summary>
        /// Equivalent noise bandwidth of fftWindow, in bins. FFT channel sums are lowered by
        /// 10·log10 of it, which is 1.76 dB for Hann. It is only updated when FFT mode is
        /// configured (setupVsa with fftServo, or the FFT ACPR methods).
        /// </summary>
        private double windowEnbw = 1;
        
        /// <summary>
        /// Working buffers. The spectrum and IQ methods resize them to the bin or sample count
        /// before each read, so their starting sizes do not matter.
        /// </summary>
        private double[] spectrumData = new double[53];
        private double[] iqData = new double[100];
        private double[] inPower = new double[100];
        private double[] outPower = new double[100];
        private double[] gainArray = new double[100];

        /// <summary>
        /// VISA COM objects for the power meter in runPowerCal. Each is created once, when still
        /// null, and reused on later calls.
        /// </summary>
        private ResourceManager oRm = null;
        private FormattedIO488 pm = null;

        private VSG_SFP.vsgMonitor myVsgMonitor;
        private VSG_SFP.vsaMonitor_M9393A myVsaMonitor;
        /// <summary>
        /// Shared stopwatch for the logged timings. Every timed method resets and restarts it.
        /// </summary>
        private Stopwatch sw1 = new Stopwatch();

        /// <summary>
        /// When true, measGsmAcpr takes its carrier reference from dataLog.chanPower; when false,
        /// it measures the carrier itself through the ACPR filter.
        /// </summary>
        public bool useChanPwrForRef = true;
        /// <summary>
        /// True: ACPR bands are reached through the analyzer's digital offset frequency. False: the
        /// analyzer RF frequency is retuned for each band and set back to the signal frequency
        /// afterwards.
        /// </summary>
        public bool useVsaOffsetFreq = true;
        /// <summary>
        /// Cleared after the first combined-measurement read primes the X-app. measGsmCgsm and
        /// measEdgeCgsm share it, so the priming read happens once per object, whichever runs
        /// first.
        /// </summary>
        private bool firstCgsm = true;
        #endregion

        #region Initialization Routines
        /// <summary>
        /// numTests sizes the per-test arrays. They start false and zero, so no alignment runs, and
        /// scaleOffset stays 0, until initVsagAlignments is called. initCalData is called with zero
        /// losses, so every loss lookup returns 0 until readCalData or initCalData loads real
        /// values.
        /// </summary>
        public Vsag_M9393A(int numTests, DataLog parentDataLog)
        {
            dataLog = parentDataLog;
            doVsaAlign = new bool[numTests];
            doPowerSearch = new bool[numTests];
            rfOffset = new double[numTests];
            scaleOffset = new double[numTests];
            initCalData(); 
        }
        
        /// <summary>
        /// Requests a fresh analyzer alignment and generator power search for every test index. It
        /// also resets the stored offsets to neutral: 0 for rfOffset and 1 for the scale.
        /// </summary>
        public void initVsagAlignments()
        {
            for (int i = 0; i < doPowerSearch.Length; i++)
            {
                doVsaAlign[i] = true;
                doPowerSearch[i] = true;
                rfOffset[i] = 0.0;
                scaleOffset[i] = 1.0;
            }
        }
        #endregion
        
        #region VSG/VSA Display Routines
        /// <summary>
        /// Disposes the analyzer monitor window. It throws a NullReferenceException if
        /// showVsaMonitor has not run since the last stop.
        /// </summary>
        public void stopVsaMonitor()
        {
            myVsaMonitor.Dispose();
            myVsaMonitor = null;
        }

        public void stopVsgMonitor()
        {
            myVsgMonitor.Dispose();
            myVsgMonitor = null;
        }

        /// <summary>
        /// Opens a monitor window on the current analyzer driver object. It must therefore come
        /// after initVsgVsa, or after loadXapps when useM9300 is set.
        /// </summary>
        public void showVsaMonitor()
        {
            myVsaMonitor = new VSG_SFP.vsaMonitor_M9393A(Vsa);
            myVsaMonitor.Show();
        }

        /// <summary>
        /// Opens a monitor window on the generator driver; initVsgVsa must have run first.
        /// </summary>
        public void showVsgMonitor()
        {
            myVsgMonitor = new VSG_SFP.vsgMonitor(Vsg);
            myVsgMonitor.Show();
        }

        #endregion

        #region Instrument Control
        /// <summary>
        /// Uploads a waveform under the name fileName. Names containing .wfm or .SECUREWAVE are
        /// passed to the driver as files. A .WAVEFORM file is decoded together with its .MARKERS
        /// and .HEADER companions from the same folder, then uploaded as doubles. The checks are
        /// case-sensitive substring tests, so other names do nothing. Every exception is shown in a
        /// message box instead of reaching the caller.
        /// </summary>
        public void loadVsgWaveform(string filePath, string fileName)
        {
            try
            {
                if (fileName.Contains(".wfm") || fileName.Contains(".SECUREWAVE"))
                {
                    Vsg.Modulation.IQ.UploadArbAgilentFile(fileName, filePath + fileName);
                }
                else if (fileName.Contains(".WAVEFORM"))
                {
                    //Read the Waveform File
                    FileInfo fileInfo = new FileInfo(filePath + fileName);
                    long numSamples = fileInfo.Length / 2; //2 bytes per sample
                    FileStream iFile;
                    BinaryReader iReader;
                    double[] iqSamples = new double[numSamples];
                    iFile = new FileStream(filePath + fileName, FileMode.Open);
                    iReader = new BinaryReader(iFile);
                    byte[] tempBuff = new byte[2];
                    for (int q = 0; q < numSamples; q++)
                    {
                        tempBuff = iReader.ReadBytes(2);
                        // BitConverter reads in machine order, so each big-endian pair is swapped
                        // first. Bytes 0x40 0x00 become 16384, which gives 0.5 after dividing by
                        // 32768.
                        Array.Reverse(tempBuff);
                        iqSamples[q] = BitConverter.ToInt16(tempBuff, 0) / 32768.0;//signed int 16 number, normalize to +/- 1
                    }
                    iReader.Close();
                    iFile.Close();
                    //Read the Marker File
                    string markerName = fileName.Replace(".WAVEFORM", ".MARKERS");
                    FileStream mFile;
                    BinaryReader mReader;
                    mFile = new FileStream(filePath + markerName, FileMode.Open);
                    mReader = new BinaryReader(mFile);
                    // One marker byte per I/Q pair, so half as many bytes as values.
                    byte[] marker = new byte[numSamples / 2];
                    try
                    {
                        for (int q = 0; q < numSamples / 2; q++)
                        {
                            marker[q] = mReader.ReadByte();
                        }
                    }
                    finally
                    {
                        mReader.Close();
                        mFile.Close();
                    }
                    //Read the Header File
                    string headerName = fileName.Replace(".WAVEFORM", ".HEADER");
                    FileStream hFile;
                    BinaryReader hReader;
                    hFile = new FileStream(filePath + headerName, FileMode.Open);
                    hReader = new BinaryReader(hFile);
                    AgM938xMarkerEnum rfMarkerEnum;
                    AgM938xMarkerEnum alcMarkerEnum;
                    try
                    {
                        //skip waveform type for now
                        for (int q = 0; q < 50; q++)
                        {
                            hReader.ReadByte();
                        }
                        //Read the sample rate
                        Byte[] doubleBytes = new byte[8];
                        // Header layout read here, by byte offset: 0-49 skipped; 50-57 sample rate
                        // as a big-endian double; 58-61 skipped; 62 RF marker; 63 skipped; 64 ALC
                        // marker; 65-72 skipped; 73-80 RMS voltage as a double; 81-84 peak scale
                        // as a big-endian float.
                        doubleBytes = hReader.ReadBytes(8);//reads in 8 bytes
                        Array.Reverse(doubleBytes);//AgilentSoftware writesin BigEndian order
                        arbSampleRate = BitConverter.ToDouble(doubleBytes, 0);  //create double from to bytes
                        //Read Marker info
                        //Marker -1 is reserved for Markers = None as px waveforms dont have markers..
                        for (int q = 0; q < 4; q++)
                        {
                            hReader.ReadByte();
                        }
                        // Marker bytes 1 to 4 select that marker number. Any other value,
                        // including 0, maps to no marker.
                        byte markerByte = hReader.ReadByte();
                        switch (markerByte)
                        {
                            case 1:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        hReader.ReadByte();
                        markerByte = hReader.ReadByte();
                        switch (markerByte)
                        {
                            case 1:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        //Rms Voltage
                        for (int q = 0; q < 8; q++)
                        {
                            hReader.ReadByte();
                        }
                        doubleBytes = hReader.ReadBytes(8);//reads in 8 bytes
                        Array.Reverse(doubleBytes);//AgilentSoftware writesin BigEndian order
                        // The stored RMS voltage is linear and is kept as dB of backoff: 0.5 gives
                        // 6.02 dB, 1.0 gives 0 dB.
                        arbRmsValue = -20.0 * Math.Log10(BitConverter.ToDouble(doubleBytes, 0));  //create double from to bytes
                        //Arb Peak Scale Value
                        byte[] tmpFltBuf = new byte[4];
                        tmpFltBuf = hReader.ReadBytes(4);//reads in 4 bytes
                        Array.Reverse(tmpFltBuf);//AgilentSoftware writesin BigEndian order
                        // Percent to fraction: a stored 70 becomes 0.7.
                        arbScale = (BitConverter.ToSingle(tmpFltBuf, 0)) / 100.0f;//create float from 4 bytes
                    }
                    finally
                    {
                        hReader.Close();
                        hFile.Close();
                    }
                    //write ARB to file
                    Vsg.Modulation.IQ.UploadArbDoublesWithMarkers(fileName, ref iqSamples, ref marker, arbSampleRate, arbRmsValue, arbScale, rfMarkerEnum, alcMarkerEnum);
                }
            }
            catch (Exception ex)
            {
                // Errors are only displayed and then swallowed. The caller receives no exception
                // and cannot tell from the return that the upload failed.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Uploads a slice of a .WAVEFORM file, starting at startTime and lasting timeToLoad
        /// seconds, under the name fileName + "Short". The header is read first because turning
        /// times into sample counts needs the sample rate. Signal Studio files throw, and as in
        /// loadVsgWaveform every exception ends in a message box.
        /// </summary>
        public void loadShortVsgWaveform(string filePath, string fileName, double startTime, double timeToLoad)
        {
            try
            {
                if (fileName.Contains(".wfm") || fileName.Contains(".SECUREWAVE"))
                {
                    throw new Exception("Can not load short version of Signal Studio Waveform");
                }
                else if (fileName.Contains(".WAVEFORM"))
                {
                    string headerName = fileName.Replace(".WAVEFORM", ".HEADER");
                    FileStream hFile = new FileStream(filePath + headerName, FileMode.Open);
                    BinaryReader hReader = new BinaryReader(hFile);
                    AgM938xMarkerEnum rfMarkerEnum;
                    AgM938xMarkerEnum alcMarkerEnum;
                    try
                    {
                        //skip waveform type for now
                        for (int q = 0; q < 50; q++)
                        {
                            hReader.ReadByte();
                        }
                        //Read the sample rate
                        Byte[] doubleBytes = new byte[8];
                        doubleBytes = hReader.ReadBytes(8);//reads in 8 bytes
                        Array.Reverse(doubleBytes);//AgilentSoftware writesin BigEndian order
                        arbSampleRate = BitConverter.ToDouble(doubleBytes, 0);  //create double from to bytes
                        //Read Marker info
                        //Marker -1 is reserved for Markers = None as px waveforms dont have markers..
                        for (int q = 0; q < 4; q++)
                        {
                            hReader.ReadByte();
                        }
                        byte markerByte = hReader.ReadByte();
                        switch (markerByte)
                        {
                            case 1:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                rfMarkerEnum = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        hReader.ReadByte();
                        markerByte = hReader.ReadByte();
                        switch (markerByte)
                        {
                            case 1:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                alcMarkerEnum = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        //Rms Voltage
                        for (int q = 0; q < 8; q++)
                        {
                            hReader.ReadByte();
                        }
                        doubleBytes = hReader.ReadBytes(8);//reads in 8 bytes
                        Array.Reverse(doubleBytes);//AgilentSoftware writesin BigEndian order
                        arbRmsValue = -20.0 * Math.Log10(BitConverter.ToDouble(doubleBytes, 0));  //create double from bytes
                        //Arb Peak Scale Value
                        byte[] tmpFltBuf = new byte[4];
                        tmpFltBuf = hReader.ReadBytes(4);//reads in 4 bytes
                        Array.Reverse(tmpFltBuf);//AgilentSoftware writesin BigEndian order
                        arbScale = (BitConverter.ToSingle(tmpFltBuf, 0)) / 100.0f;//create float from 4 bytes
                    }
                    finally
                    {
                        hReader.Close();
                        hFile.Close();
                    }

                    //Read the Waveform File
                    FileInfo fileInfo = new FileInfo(filePath + fileName);
                    long numSamples = fileInfo.Length / 2; //2 bytes per sample
                    // Length in seconds is values/2 pairs divided by the rate: 4,000,000 values at
                    // 10 MHz is 0.2 s. A slice that would run past that end throws before any
                    // samples are read.
                    double waveformTime = ((double)numSamples / 2 / arbSampleRate);
                    if (waveformTime < timeToLoad + startTime)
                    {
                        throw new Exception("Waveform shorter than requested time");
                    }
                    // Both counts are in values, two per pair. At 10 MHz, 1 ms loads 20,000
                    // values, and a 2 ms start skips 40,000 values, i.e. 80,000 bytes.
                    numSamples = (int)(timeToLoad * arbSampleRate * 2);
                    int startSample = (int)(startTime * arbSampleRate * 2);
                    FileStream iFile = new FileStream(filePath + fileName, FileMode.Open);
                    BinaryReader iReader = new BinaryReader(iFile);
                    double[] iqSamples = new double[numSamples];

                    // Skipping reads and discards two bytes per value, so large start times cost
                    // proportionally more reads.
                    for (int q = 0; q < startSample; q++)
                    {
                        iReader.ReadBytes(2);
                    }
                    byte[] tempBuff = new byte[2];
                    for (int q = 0; q < numSamples; q++)
                    {
                        tempBuff = iReader.ReadBytes(2);
                        Array.Reverse(tempBuff);
                        iqSamples[q] = BitConverter.ToInt16(tempBuff, 0) / 32768.0;//signed int 16 number, normalize to +/- 1
                    }
                    iReader.Close();
                    iFile.Close();
                    //Read the Marker File
                    string markerName = fileName.Replace(".WAVEFORM", ".MARKERS");
                    FileStream mFile = new FileStream(filePath + markerName, FileMode.Open);
                    BinaryReader mReader = new BinaryReader(mFile);
                    byte[] marker = new byte[numSamples / 2];
                    try
                    {
                        // One marker byte per I/Q pair, so half the start offset in values.
                        for (int q = 0; q < startSample / 2; q++)
                        {
                            mReader.ReadByte();
                        }
                        for (int q = 0; q < numSamples / 2; q++)
                        {
                            marker[q] = mReader.ReadByte();
                        }
                    }
                    finally
                    {
                        mReader.Close();
                        mFile.Close();
                    }
                    // The cut waveform is uploaded under a separate name, so the full-length one
                    // stays loaded.
                    //write ARB to file
                    Vsg.Modulation.IQ.UploadArbDoublesWithMarkers(fileName + "Short", ref iqSamples, ref marker, arbSampleRate, arbRmsValue, arbScale, rfMarkerEnum, alcMarkerEnum);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds and uploads a triangular power ramp. duration·sampleRate I/Q pairs rise linearly
        /// in dB from minPower to maxPower, then as many fall back, so playback lasts twice
        /// duration. Each pair has I = Q = (√2/2)·10^(dB/20), which makes its magnitude 10^(dB/20),
        /// so 0 dB is full scale. The upload passes 0.0 for RMS and 0.9 for scale.
        /// </summary>
        public void generatePowerRampArb(string refName, double minPower, double maxPower,
            double duration, double sampleRate)
        {
            int numSamples = (int)(duration * sampleRate);
            double sqrtTwoOverTwo = Math.Sqrt(2.0) / 2.0;

            // dB per pair. Going from -20 to 0 over 1000 pairs gives 0.02 dB per step, so the
            // first pair has magnitude 0.1 and the last rising pair sits 0.02 dB below maxPower.
            double powerStep = (maxPower - minPower) / numSamples;
            // Four doubles per ramp step: two for the rising pair in the first half, and two for
            // the matching falling pair in the second half.
            double[] iqSamples = new double[numSamples * 4];
            for (int p = 0; p < iqSamples.Length / 4; p++)
            {
                iqSamples[2*p] = sqrtTwoOverTwo * Math.Pow(10.0, (minPower + (p * powerStep)) / 20.0);
                iqSamples[2*p + 1] = iqSamples[2*p];
            }
            for (int p = 0; p < iqSamples.Length / 4; p++)
            {
                // The second half starts at maxPower and steps back down toward minPower,
                // mirroring the first half.
                iqSamples[iqSamples.Length / 2 + 2 * p] = sqrtTwoOverTwo * Math.Pow(10.0, (maxPower - (p * powerStep)) / 20.0);
                iqSamples[iqSamples.Length / 2 + 2 * p + 1] = iqSamples[iqSamples.Length / 2 + 2 * p];
            }
            //write ARB to file
            
            Vsg.Modulation.IQ.UploadArbDoubles(refName, ref iqSamples, sampleRate, 0.0, 0.9);
        }

        /// <summary>
        /// Builds the play sequence "Sequence": optional leading zeros, one pass of refName, then
        /// trailing zeros sized so the burst fills dutyCycle of the period. It returns the burst
        /// length in seconds. ArbInformation updates arbSampleRate and arbRmsValue from refName,
        /// while arbScale and the marker fields stay as they were thanks to the local copies.
        /// </summary>
        public double generatePulseArbSequence(string refName, double leadTime, double dutyCycle) 
        {
            int numSamples;
            double[] iqSamples;

            //Determine ARB Information
            double arbScaleStore = arbScale; //temporary measure to capture peak value and markers
            AgM938xMarkerEnum rfMkr = rfMarker;
            AgM938xMarkerEnum alcMkr = alcMarker;
            Vsg.Modulation.IQ.ArbInformation(refName, ref arbSampleRate, ref arbRmsValue, ref arbScaleStore, ref rfMkr, ref alcMkr);

            // The old sequence and both zero segments are removed before rebuilding, so calling
            // again replaces the previous sequence.
            Vsg.Modulation.Sequence.Remove("Sequence");

            //create leadingZero arb
            numSamples = (int)(leadTime * arbSampleRate);
            iqSamples = new double[numSamples * 2];
            Array.Clear(iqSamples, 0, iqSamples.Length);

            Vsg.Modulation.IQ.RemoveArb("LeadingZeros");
            // When leadTime is 0 or less, no leading segment is uploaded and none is added to the
            // sequence.
            if (leadTime > 0.0)
            {
                Vsg.Modulation.IQ.UploadArbDoubles("LeadingZeros", ref iqSamples, arbSampleRate, 0.0, 1.0);
            }

            //Caclulate timing required for trailing zeros
            double burstDuration = getNumberSamples(refName) / arbSampleRate;
            // Period minus burst minus lead. A burst of 10,000 catalog samples at 10 MHz lasts 1
            // ms; at 0.25 duty with 0.5 ms lead this gives 4 - 1 - 0.5 = 2.5 ms, i.e. 25,000 zero
            // pairs. The zero segments use arbSampleRate, so they play at the burst's own rate.
            double trailingZeroDuration = (burstDuration / dutyCycle) - burstDuration - leadTime;
            
            //create trailingZeros arb
            iqSamples = null;
            numSamples = (int)(trailingZeroDuration * arbSampleRate);
            iqSamples = new double[numSamples * 2];
            Array.Clear(iqSamples, 0, iqSamples.Length);

            Vsg.Modulation.IQ.RemoveArb("TrailingZeros");
            Vsg.Modulation.IQ.UploadArbDoubles("TrailingZeros", ref iqSamples, arbSampleRate, 0.0, 1.0);

            //Create Sequence
            Vsg.Modulation.Sequence.Create("Sequence");

            if (leadTime > 0.0)
            {
                Vsg.Modulation.Sequence.AddStep("LeadingZeros");
                Vsg.Modulation.Sequence.AddSegment("LeadingZeros");
                Vsg.Modulation.Sequence.StepRepetitions = 1;
            }
            // Each step holds one segment that plays once, in the order leading zeros, burst,
            // trailing zeros.
            Vsg.Modulation.Sequence.AddStep(refName);
            Vsg.Modulation.Sequence.AddSegment(refName);
            Vsg.Modulation.Sequence.StepRepetitions = 1;

            Vsg.Modulation.Sequence.AddStep("TrailingZeros");
            Vsg.Modulation.Sequence.AddSegment("TrailingZeros");
            Vsg.Modulation.Sequence.StepRepetitions = 1;

            // Closes the definition. setupVsgVsa with isSequence plays it by the fixed name
            // "Sequence".
            Vsg.Modulation.Sequence.End();
            return burstDuration;
        }

        /// <summary>
        /// Reads the sample count of refName from the generator's catalog text. Everything before
        /// the first occurrence of refName is dropped, the rest is split on commas, and the second
        /// field is parsed. It relies on the catalog listing name,count pairs. A name missing from
        /// the catalog makes IndexOf return -1, and Remove then throws.
        /// </summary>
        public int getNumberSamples(string refName)
        {
            int numSamples = 0;
            string catalog = Vsg.Modulation.CatalogContents();
            catalog = catalog.Remove(0, catalog.IndexOf(refName, 0));
            string[] words = catalog.Split(',');
            numSamples = Convert.ToInt32(words[1]);

            return numSamples;
        }

        /// <summary>
        /// Initializes the generator on a background task while the calling thread handles the
        /// analyzer, then waits for the task. Without useM9300 the analyzer driver is initialized
        /// here. With it, only a sharable resource is opened and _key filled, and Vsa stays null
        /// until loadXapps checks the resource out. Both drivers are reset and ID-queried, and the
        /// simulate flag follows simulateHardware.
        /// </summary>
        public void initVsgVsa()
        {
            int errorcode = (-1);
            string message = string.Empty;
            bool idquery = true;
            bool reset = true;
            //For M9300 setup, driver must be initialized with a Resource Mananger as "M9393Setup"  this does not infulience M9393 driver.
            string M9393options = string.Format("QueryInstrStatus=true, Simulate={0}, M9393Setup= Model=, Trace=false, ShareAllVisaSessions=true",
                (simulateHardware ? "true" : "false"));
            string M9381options = string.Format("QueryInstrStatus=true, Simulate={0},  ShareAllVisaSessions=true, UsePlayArbThreadPool=true",
                (simulateHardware ? "true" : "false"));
            try
            {
                //Initialize VSG
                Vsg = new AgM938x();
                // An exception thrown inside this task reaches the caller from t.Wait, wrapped in
                // an AggregateException.
                Task t = Task.Factory.StartNew(() =>
                {
                    // The task has its own error code and message, apart from the analyzer loop's.
                    int vsgErrorcode = (-1);
                    string vsgMessage = string.Empty;
                    Vsg.Initialize(VsgResource, idquery, reset, M9381options);

                    // check for any initial driver errors
                    do
                    {
                        // Drains the driver's error queue until it reports code 0, printing each
                        // message to the console. These messages are not treated as failures.
                        Vsg.Utility.ErrorQuery(ref vsgErrorcode, ref vsgMessage);
                        if (vsgErrorcode != 0)
                        {
                            Console.WriteLine(vsgMessage);
                        }
                    } while (vsgErrorcode != 0);

                    // there may have been errors during driver initialization, and if
                    // present, an error message should be displayed but not considered      
                    Vsg.Modules.Synthesizer.PLLMode = AgM938xSynthesizerPLLModeEnum.AgM938xSynthesizerPLLModeBestWideOffset;
                    // ALC off, RF output and modulation on, so the generator can play a waveform
                    // as soon as setupVsgVsa selects one.
                    Vsg.ALC.Enabled = false;
                    Vsg.RF.OutputEnabled = true;
                    Vsg.Modulation.Enabled = true;
                    Vsg.System.GcTimingOptimizationEnabled = false;
                });

                if (useM9300)
                {
                    //M9300 Check for existance of Resource Manager Alias Name
                    Ivi.ConfigServer.Interop.IviConfigStore MyStore = new Ivi.ConfigServer.Interop.IviConfigStore();
                    // Loads the machine's IVI configuration store to check that VsaResource names
                    // a session of the AgM9393 driver. Both comparisons ignore case.
                    MyStore.Deserialize(MyStore.MasterLocation);
                    bool FoundAliasName = false;
                    // "AgM9393.Ivi" becomes "AgM9393", the software module name compared against
                    // the store's sessions.
                    string PluginTypename = ResourcePluginType.Replace(".Ivi", "");
                    foreach (Ivi.ConfigServer.Interop.IviDriverSession driversession in MyStore.DriverSessions)
                    {
                        if ((driversession.SoftwareModuleName.Equals(PluginTypename, StringComparison.CurrentCultureIgnoreCase))
                            && (driversession.Name.Equals(VsaResource, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            FoundAliasName = true;
                            break;
                        }
                    }
                    if (FoundAliasName == false)
                    {
                        throw new Exception("M9393A Resource must be IVI Configuration Store Alias\nUse M9393A SFP to create Saved Connection named " + VsaResource);
                    }

                    //Create and open plugin resource
                    M9000 = SessionFactory.OpenM9000Session();

                    //Create sharable resource, and check it out with a hardware target
                    ResourceManagerResult result;
                    
                    // Fills _key, which loadXapps later passes both to the X-app driver's
                    // Initialize and to Checkout.
                    result = M9000.OpenSharableResource(ResourcePluginType, VsaResource, ref _key, simulateHardware, null, null);
                    if (result != ResourceManagerResult.OK)
                    {
                        throw new Exception("Could not create sharable IVI driver session.");
                    }
                }
                else
                {
                    //Initialize VSA
                    Vsa = new AgM9393();
                    Vsa.Initialize(VsaResource, idquery, reset, M9393options);
                    // check for any initial driver errors
                    do
                    {
                        // Same error-queue drain as for the generator, here on the calling thread.
                        Vsa.Utility.ErrorQuery(ref errorcode, ref message);
                        if (errorcode != 0)
                        {
                            Console.WriteLine(message);
                        }
                    } while (errorcode != 0);
                }

                // wait for Vsg initialization to complete
                t.Wait();
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }        

        /// <summary>
        /// Releases in order: generator, then the X-app VISA handle and its resource manager,
        /// check-in and close, then the shared session, and the analyzer driver last. Objects not
        /// marked Initialized are left referenced.
        /// </summary>
        public void closeVsgVsa()
        {
            try
            {
                //Close VSG
                if (Vsg != null)
                {
                    if (Vsg.Initialized)
                    {
                        Vsg.Close();
                        Vsg = null;
                    }
                }
                //Close M9000 Apps
                if (M90XA != null)
                {
                    AgVisa32.viClose(xApp);
                    AgVisa32.viClose(rm);
                    unlockVsa();
                    M90XA.Close();
                    M90XA = null;
                }
                //close M9000 Session
                if (M9000 != null)
                {
                    M9000.CloseM9000Session();
                    M9000 = null;
                }
                //Close VSA
                if (Vsa != null)
                {
                    if (Vsa.Initialized)
                    {
                        Vsa.Close();
                        Vsa = null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void configureTriggers()
        {
            bool IdQuery = true;
            bool Reset = true;
            string M9018options;

            M9018options = string.Format("QueryInstrStatus=true, Simulate={0}, M9391Setup= Model=, Trace=false",
                (simulateHardware ? "true" : "false"));
            try
            {
                //Setup Synchronization Trigger on M9381
                IAgM9018 M9018 = new AgM9018();
                // Opened with reset, used for a single bus connection, then closed and released
                // straight away.
                M9018.Initialize(M9018resource, IdQuery, Reset, M9018options);
                M9018.TriggerBus.Connect(2, AgM9018TrigBusEnum.AgM9018TrigBus1To2To3);
                M9018.Close();
                M9018 = null;

                AgM938xTriggerEnum[] syncOutputDestinations = new AgM938xTriggerEnum[2] {
                    AgM938xTriggerEnum.AgM938xTriggerFrontPanelTrigger2,
                    AgM938xTriggerEnum.AgM938xTriggerPXITrigger2
                    };

                Vsg.Triggers.ExternalTrigger.Enabled = false;
                Vsg.Triggers2.SynchronizationOutputTrigger2.SetDestinationList(ref syncOutputDestinations);
                Vsg.Triggers.SynchronizationOutputTrigger.Enabled = true;
                Vsg.Triggers.SynchronizationOutputTrigger.PulseWidth = 50e-6;

                //Setup Acquistion Trigger on M9391
                Vsa.Triggers.ExternalTrigger.Holdoff = 16e-9;//defualt is 200ns
                vsaTriggerSource = AgM9393TriggerEnum.AgM9393TriggerPXITrigger2;
                Vsa.Triggers.ExternalTrigger.Source = vsaTriggerSource;
                configVsaTrigger("IMMEDIATE");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts IMM/IMMEDIATE or EXT/EXTERNAL in any letter case and throws for anything else.
        /// External mode sets the delay (50 µs unless given), a positive slope, the source stored
        /// by configureTriggers, and auto-trigger on timeout. With auto-trigger, a missing pulse
        /// ends in a capture after the timeout rather than waiting forever.
        /// </summary>
        public void configVsaTrigger(string triggerType, double delay = 50e-6)
        {
            switch (triggerType.ToUpper())
            {
                case "IMM":
                case "IMMEDIATE":
                    Vsa.Triggers.AcquisitionTrigger.Mode = AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeImmediate;
                    break;
                case "EXT":
                case "EXTERNAL":
                    Vsa.Triggers.AcquisitionTrigger.Mode = AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeExternal;
                    Vsa.Triggers.AcquisitionTrigger.Delay = delay;
                    Vsa.Triggers.AcquisitionTrigger.TimeoutMode = AgM9393TriggerTimeoutModeEnum.AgM9393TriggerTimeoutModeAutoTriggerOnTimeout;
                    Vsa.Triggers.AcquisitionTrigger.Timeout = 100;
                    Vsa.Triggers.ExternalTrigger.Slope = AgM9393TriggerSlopeEnum.AgM9393TriggerSlopePositive;
                    Vsa.Triggers.ExternalTrigger.Source = vsaTriggerSource;
                    break;
                default:
                    throw new Exception("Invalid Trigger Mode:  " + triggerType);
            }
        }

        /// <summary>
        /// With a shared session, it starts the X-app driver on _key and opens a raw VISA session
        /// to its HiSLIP address with a 10 s timeout. It then selects each named mode, waits for
        /// the last one to become active, and stops continuous measurement. Finally it checks out
        /// the analyzer resource and takes its driver as Vsa. Without a session it returns at once,
        /// and Vsa keeps the instance from initVsgVsa.
        /// </summary>
        public void loadXapps(string[] xAppsNames)
        {
            if (M9000 == null)
            {
                return;
            }
            M90XA = new AgM90XA();
            // The option string fixes Simulate=True for the X-app driver itself, whatever
            // simulateHardware says.
            M90XA.Initialize(_key, false, false, "QueryInstrStatus=True, Simulate=True, DriverSetup= ");
            //visa32.dll low-level commands
            M90XAresource = M90XA.HiSLIPVisaAddress;

            AgVisa32.viOpenDefaultRM(out rm);
            AgVisa32.viOpen(rm, M90XAresource, 0, 0, out xApp);
            // 10000 ms VISA timeout for every later read on xApp, including the long ORFS and SEM
            // fetches.
            AgVisa32.viSetAttribute(xApp, AgVisa32.VI_ATTR_TMO_VALUE, 10000);

            //turn on error verbose
            AgVisa32.viPrintf(xApp, ":SYST:ERR:VERB ON;\n");

            foreach (string xAppsName in xAppsNames)
            {
                M90XA.ActiveMode = xAppsName;
            }
            // Polls once a second, at most 30 times (about 30 s), until ActiveMode contains the
            // last name. On timeout it carries on without error. An empty name array throws
            // IndexOutOfRangeException here.
            int numTries = 0;
            do
            {
                Thread.Sleep(1000);
                numTries++;
            } while ((!M90XA.ActiveMode.Contains(xAppsNames[xAppsNames.Length - 1])) && (numTries < 30));
            
            AgVisa32.viPrintf(xApp, (showM90xaDisplay ? "DISP:ENAB ON\n" : "DISP:ENAB OFF\n"));
            M90XA.Visible = showM90xaDisplay;

            // Locks the X-app keyboard, stops continuous measurement and aborts. The read returns
            // only once the instrument has answered *OPC?, i.e. after the abort completes, so the
            // checkout below follows a finished abort.
            AgVisa32.viPrintf(xApp, ":SYSTem:KLOCk 1;\n");
            AgVisa32.viPrintf(xApp, "INIT:CONT 0;:ABORT;*OPC?\n");
            string rxBuffer;
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            // Waits up to 5000 for the lock and throws if it is not granted; without it Vsa would
            // have no driver.
            ResourceManagerResult result = M9000.Checkout(_key, ref m9000Resource, 5000, null);
            if (result != ResourceManagerResult.OK)
            {
                throw new Exception("Could not lock resource plugin");
            }

            Vsa = (IAgM9393)(m9000Resource.Item);
            // With useM9300, Vsa is null until this point, so configureTriggers, setupVsa and
            // every driver-based measurement must run after loadXapps.
            Vsa.Utility.ResetWithDefaults();
        }

        /// <summary>
        /// Hands the hardware between the X-app and this driver. Local mode checks the analyzer
        /// back in, shows and unlocks the X-app, and starts continuous measurement. Remote mode
        /// stops measurement, checks the analyzer out through lockVsa, and resets its acquisition
        /// trigger to immediate with auto-trigger on timeout. It does nothing without a shared
        /// session.
        /// </summary>
        public void setXAppMode(bool isLocalMode)
        {
            if (M9000 == null)
            {
                return;
            }

            if (isLocalMode)
            {
                unlockVsa();
                M90XA.Visible = true;
                AgVisa32.viPrintf(xApp, ":SYSTem:KLOCk 0;\n");
                AgVisa32.viPrintf(xApp, "DISP:ENAB ON\n");
                AgVisa32.viPrintf(xApp, "INIT:CONT 1\n");
            }
            else
            {
                AgVisa32.viPrintf(xApp, (showM90xaDisplay ? "DISP:ENAB ON\n" : "DISP:ENAB OFF\n"));
                M90XA.Visible = showM90xaDisplay;
                AgVisa32.viPrintf(xApp, "INIT:CONT 0\n");
                lockVsa();
                // Replaces the trigger state wholesale, so a later external-trigger measurement
                // needs configVsaTrigger("EXT") again.
                Vsa.Triggers.AcquisitionTrigger.Configure(
                //Immediate trigger using M2010A gave errors about missing waveforms.  Use internal "free run" to get similar effect.                
                AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeImmediate,
                0.0001, 0,
                AgM9393TriggerTimeoutModeEnum.AgM9393TriggerTimeoutModeAutoTriggerOnTimeout, 200,
                AgM9393TriggerSlopeEnum.AgM9393TriggerSlopePositive, 0d, 0d);
            }
        }

        /// <summary>
        /// Stores the flag even when there is no session, so a later loadXapps or setXAppMode
        /// applies it.
        /// </summary>
        public void setXAppVisible(bool isVisible)
        {
            showM90xaDisplay = isVisible;
            if (M9000 != null)
            {
                M90XA.Visible = showM90xaDisplay;
                AgVisa32.viPrintf(xApp, (showM90xaDisplay ? "DISP:ENAB ON\n" : "DISP:ENAB OFF\n"));
            }
        }
        #endregion
        
        #region Primary Routines
        /// <summary>
        /// Loads the acquisition, filter, span and ACPR offset settings for one standard into the
        /// fields that setupVsa, the servo and the ACPR methods read. Names match in any case, and
        /// unknown names throw. Cases set different subsets: CW leaves the ACPR count, offsets and
        /// ACPR filter untouched, and the WLAN cases leave the ACPR filter alone. Only CW and GSM
        /// touch useVsaOffsetFreq, so the outcome depends on which standard was set before.
        /// </summary>
        public void setupParameters(string condition)
        {
            switch (condition.ToUpper())
            {
                case "CW":
                    ifBandwidth = 40e6;
                    sampleRate = 1e6;
                    pwrDuration = 100e-6;  
                    acprDuration = pwrDuration;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.3;
                    FilterBw = 800e3;
                    acprSpan = 1.3336e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    useVsaOffsetFreq = true;
                    break;
                case "GSM":
                case "EDGE":	//Also needs Gausian DetectorCriticalFrequencyCutOff = 180000, and RefLevel -2
                    numAcprMeas = 4;
                    // The ACPR logs label entry 0 as ACPR1L, entry 1 as ACPR1U, entry 2 as ACPR2L
                    // and so on, so this order fixes the labels: ±400 kHz first, then ±600 kHz.
                    acprOffsetFreq[0] = -400e3;
                    acprOffsetFreq[1] = 400e3;
                    acprOffsetFreq[2] = -600e3;
                    acprOffsetFreq[3] = 600e3;
                    ifBandwidth = 40e6;
                    sampleRate = 1.25e6;
                    pwrDuration = 1.04e-3;//GSM bust period is 576.923076923 us, duration of 1 slot.
                    acprDuration = pwrDuration;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian;
                    FilterAlpha = 0.3;
                    FilterBw = 271e3;
                    acprFilterBw = 30e3;
                    acprSpan = 1.3336e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    useChanPwrForRef = true;
                    useVsaOffsetFreq = true; 
                    break;
                case "CDMA2000":
                case "EVDO":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -1.98e6;
                    acprOffsetFreq[1] = -750e3;
                    acprOffsetFreq[2] = 750e3;
                    acprOffsetFreq[3] = 1.98e6;
                    ifBandwidth = 15e6;
                    sampleRate = 2.5e6;
                    pwrDuration = 200e-6;
                    acprDuration = 2500e-6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;    //6dB bandwidth = 1.23Mhz
                    FilterBw = 1.23E6;
                    acprFilterBw = 30e3;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    acprFilterAlpha = 0.22;   //6dB bandwidth = 30kHz
                    acprSpan = 5e6; //PRL says 3.5, but tests show higher harmonics at 5e6 4x rms
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "WCDMA":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -5e6;
                    acprOffsetFreq[1] = 5e6;
                    acprOffsetFreq[2] = -10e6;
                    acprOffsetFreq[3] = 10e6;
                    ifBandwidth = 40e6;
                    sampleRate = 5e6;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    FilterAlpha = 0.22;
                    FilterBw = 3.84E6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84E6;
                    acprFilterAlpha = 0.22;
                    acprSpan = 24.576E6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "TD-SCDMA":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -1.6E6;
                    acprOffsetFreq[1] = 1.6E6;
                    acprOffsetFreq[2] = -3.2E6;
                    acprOffsetFreq[3] = 3.2E6;
                    ifBandwidth = 40e6;
                    sampleRate = 5e6;
                    pwrDuration = 1e-3;
                    acprDuration = 1e-3;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    FilterAlpha = 0.22;
                    FilterBw = 1.28E6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28E6;
                    acprFilterAlpha = 0.22;
                    acprSpan = 10E6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "LTE_FDD_5MHZ":
                    // Six bands. measLteAcpr and measLteFftAcpr always use all six, measuring
                    // entries 0-3 with the ACPR filter and entries 4-5 with the main channel
                    // filter.
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -5e6;
                    acprOffsetFreq[1] = 5e6;
                    acprOffsetFreq[2] = -10e6;
                    acprOffsetFreq[3] = 10e6;
                    acprOffsetFreq[4] = -5e6;
                    acprOffsetFreq[5] = 5e6;
                    ifBandwidth = 40e6;
                    // The power-acquisition rate is 1.25 × FilterBw: 4.5 MHz × 1.25 = 5.625 MHz.
                    // The 10 and 20 MHz cases follow the same ratio (11.25 and 22.5 MHz), as do
                    // the WLAN cases.
                    sampleRate = 5.625E6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 4.5E6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84E6;
                    acprSpan = 30.720e6;
                    pwrDuration = 500e-6;
                    acprDuration = 500e-6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "LTE_TDD_5MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -3.3e6;
                    acprOffsetFreq[1] = 3.3e6;
                    acprOffsetFreq[2] = -4.9e6;
                    acprOffsetFreq[3] = 4.9e6;
                    acprOffsetFreq[4] = -5.0e6;
                    acprOffsetFreq[5] = 5.0e6;
                    ifBandwidth = 40e6;
                    sampleRate = 5.625E6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 4.5E6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28E6;
                    acprSpan = 30.720e6;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "LTE_FDD_10MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -7.5e6;
                    acprOffsetFreq[1] = 7.5e6;
                    acprOffsetFreq[2] = -12.5e6;
                    acprOffsetFreq[3] = 12.5e6;
                    acprOffsetFreq[4] = -10e6;
                    acprOffsetFreq[5] = 10e6;
                    ifBandwidth = 40e6;
                    sampleRate = 11.25e6;
                    pwrDuration = 100e-6;
                    acprDuration = 600e-6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 9E6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84E6;
                    acprSpan = 30.720e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "LTE_TDD_10MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -5.8e6;
                    acprOffsetFreq[1] = 5.8e6;
                    acprOffsetFreq[2] = -7.4e6;
                    acprOffsetFreq[3] = 7.4e6;
                    acprOffsetFreq[4] = -10e6;
                    acprOffsetFreq[5] = 10e6;
                    ifBandwidth = 40e6;
                    sampleRate = 11.25e6;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 9E6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28E6;
                    acprSpan = 30.720e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "LTE_FDD_20MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -12.5e6;
                    acprOffsetFreq[1] = 12.5e6;
                    acprOffsetFreq[2] = -17.5e6;
                    acprOffsetFreq[3] = 17.5e6;
                    acprOffsetFreq[4] = -20e6;
                    acprOffsetFreq[5] = 20e6;
                    ifBandwidth = 160e6;
                    sampleRate = 22.5e6;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 18e6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84E6;
                    acprSpan = 61.44e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "LTE_TDD_20MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -10.8e6;
                    acprOffsetFreq[1] = 10.8e6;
                    acprOffsetFreq[2] = -12.4e6;
                    acprOffsetFreq[3] = 12.4e6;
                    acprOffsetFreq[4] = -20e6;
                    acprOffsetFreq[5] = 20e6;
                    ifBandwidth = 160e6;
                    sampleRate = 22.5e6;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 18e6;
                    acprFilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28E6;
                    acprSpan = 61.44e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "WLAN_N_20MHZ":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -20e6;
                    acprOffsetFreq[1] = 20e6;
                    acprOffsetFreq[2] = -40e6;
                    acprOffsetFreq[3] = 40e6;
                    ifBandwidth = 160e6;
                    sampleRate = 25e6;
                    pwrDuration = 16e-6;
                    acprDuration = pwrDuration;
                    acprSpan = 61.44e6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 20e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "WLAN_N_40MHZ":
                case "WLAN_AC_40MHZ":
                    numAcprMeas = 2;
                    acprOffsetFreq[0] = -40e6;
                    acprOffsetFreq[1] = 40e6;
                    acprOffsetFreq[2] = -80e6;
                    acprOffsetFreq[3] = 80e6;
                    ifBandwidth = 160e6;
                    sampleRate = 50e6;
                    pwrDuration = 16e-6;
                    acprDuration = pwrDuration;
                    acprSpan = 125e6;       //Check to see if this is too high in long term due to memory constraints
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 40e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                case "WLAN_AC_80MHZ":
                    numAcprMeas = 2;
                    acprOffsetFreq[0] = -80e6;
                    acprOffsetFreq[1] = 80e6;
                    acprOffsetFreq[2] = -160e6;
                    acprOffsetFreq[3] = 160e6;
                    ifBandwidth = 160e6;
                    sampleRate = 100e6;
                    pwrDuration = 16e-6;
                    acprDuration = pwrDuration;
                    acprSpan = 160e6;
                    FilterType = AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 80e6;
                    refLevelMargin = -1;
                    digLevelOffset = -4;
                    break;
                default:
                    throw new Exception("Unrecognized Setup:  " + condition);
            }
        }

        /// <summary>
        /// Sets the generator's frequency, level and playback on a background task. Meanwhile this
        /// thread reads the waveform's information and configures the analyzer through setupVsa. It
        /// then waits for the task and logs one combined time. The generator output is placed
        /// servoHeadRoom above the nominal input and pulled back by the same amount in baseband,
        /// leaving that much room for the servo.
        /// </summary>
        public void setupVsgVsa(string testWaveform, double centerFreq, double targetPout, double targetGain,
            bool useShortWaveform = false, double shortTime = 0.0, bool isSequence = false)
        {
            sw1.Reset();
            sw1.Start();
            //Change VSG Frequency, RF, Level, and Wavefrom
            Task t = Task.Factory.StartNew(() =>
            {
                // Example: 28 dBm target, 30 dB gain, 1.5 dB input loss and 3 dB headroom give an
                // RF level of 2.5 dBm. With baseband at -3 dB, the DUT input is 2.5 - 3 - 1.5 = -2
                // dBm, which is the Pin the servo later logs.
                double inputPower = targetPout - targetGain + getInputAtten(centerFreq, 0) + servoHeadRoom;
                Vsg.RF.Frequency = centerFreq;
                Vsg.RF.Level = inputPower;
                Vsg.Modulation.BasebandPower = -1 * servoHeadRoom;
                if (useShortWaveform)
                { 
                    // A shortTime of 0 means long enough for one ACPR acquisition plus servo
                    // overhead. PlayArbSubset then plays only that much of the waveform.
                    if (shortTime == 0)
                    {
                        shortTime = acprDuration + servoOverheadTime;
                    }
                    // The synchronization output pulses once per waveform pass in the two waveform
                    // branches, and once per sequence pass for sequences, so the analyzer's
                    // trigger follows whichever repeats.
                    Vsg.Triggers.SynchronizationOutputTrigger.Type = AgM938xSynchronizationTriggerTypeEnum.AgM938xSynchronizationTriggerTypePerArb;
                    Vsg.Modulation2.PlayArbSubset(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate, shortTime);
                }
                else if (isSequence)
                {
                    Vsg.Triggers.SynchronizationOutputTrigger.Type = AgM938xSynchronizationTriggerTypeEnum.AgM938xSynchronizationTriggerTypePerSequence;
                    Vsg.Modulation.Sequence.Play("Sequence", AgM938xStartEventEnum.AgM938xStartEventImmediate);
                }
                else
                {
                    Vsg.Triggers.SynchronizationOutputTrigger.Type = AgM938xSynchronizationTriggerTypeEnum.AgM938xSynchronizationTriggerTypePerArb;
                    Vsg.Modulation.PlayArb(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);
                }
            });

            //Determine ARB Information
            double arbScaleStore = arbScale; //temporary measure to capture peak value and markers
            AgM938xMarkerEnum rfMkr = rfMarker;
            AgM938xMarkerEnum alcMkr = alcMarker;
            // Refreshes arbSampleRate and arbRmsValue for testWaveform before setupVsa reads
            // arbRmsValue as the peak-to-average ratio. The local copies keep arbScale and the
            // marker fields unchanged.
            Vsg.Modulation.IQ.ArbInformation(testWaveform, ref arbSampleRate, ref arbRmsValue, ref arbScaleStore, ref rfMkr, ref alcMkr);

            //Apply and adjust Vsa Settings for next measurement
            setupVsa(centerFreq, targetPout, false);

            //wait for vsg setting change to finish
            t.Wait();
            string[] events = new string[] { "setupVsgVsa Time" }; 
            string[] units = new string[] { "ms" }; 
            string[] formats = new string[] { "0" };
            double[] values = new double[] { sw1.ElapsedMilliseconds }; 
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Tunes the analyzer and sets its reference level from the target output power and the
        /// output loss. It then configures either FFT acquisition (when fftServo is set) or power
        /// acquisition with the standard's channel filter, and applies. All settings come from
        /// setupParameters and arbRmsValue, so those must be current.
        /// </summary>
        public void setupVsa(double centerFreq, double targetPout, bool logData = true)
        {
            sw1.Reset();
            sw1.Start();
            Vsa.RF.Frequency = centerFreq;
            // Example: a 28 dBm target, refLevelMargin of -1 and 20 dB output loss give 28 - 1 -
            // 20 = 7 dBm at the analyzer input.
            Vsa.RF.Power = targetPout + refLevelMargin - getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);//scaled to 5 dB referance level headroom
            Vsa.Modules.Downconverter.Attenuator.ActiveDownconverterAttenuator = "Atten3";
            //allow for offset if signal close to 0 dBm, but not greater, to protect input
            Vsa.Modules.Downconverter.Attenuator.Offset = Math.Min(0, digLevelOffset);
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.Conversion = AgM9393ConversionEnum.AgM9393ConversionAuto;
            Vsa.RF.IFBandwidth = ifBandwidth;

            if (fftServo)
            {
                Vsa.MemoryMode = AgM9393MemoryModeEnum.AgM9393MemoryModeLargeAcquisition;
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT;
                // Averages enough FFTs to cover pwrDuration: 100 µs × 30.72 MHz / 256 = 12 for
                // WCDMA. A duration shorter than one FFT truncates the count to 0.
                int averagingCount = (int)(pwrDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);

                // ENBW in bins for the four supported windows. Any other window throws, so only
                // these four can be used with fftServo or the FFT ACPR methods.
                switch (fftWindow)
                {
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
                        windowEnbw = 1.0;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian: //alpha 3.5
                        windowEnbw = 2.215;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new System.Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
            }
            else
            {
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
                Vsa.MemoryMode = AgM9393MemoryModeEnum.AgM9393MemoryModeNormal;
                // Power acquisition runs at sampleRate, which setupParameters sets to 1.25 × the
                // channel bandwidth.
                Vsa.PowerAcquisition.Bandwidth = sampleRate;
                Vsa.PowerAcquisition.Duration = pwrDuration;
                Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            }
            Vsa.Apply();
            if (logData)
            {
                string[] events = new string[] { "setupVsa Time" }; 
                string[] units = new string[] { "ms" }; 
                string[] formats = new string[] { "0" };
                double[] values = new double[] { sw1.ElapsedMilliseconds }; 
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// Retunes both instruments to centerFreq with no baseband offset; the generator is handled
        /// on a background task. Each alignment that alignVsg or alignVsa enables runs only the
        /// first time for dataLog.testIndex, and later calls for that index reuse the stored
        /// power-search result. It also sets dataLog.freqString to the frequency in MHz.
        /// </summary>
        public void setTestFreq(double centerFreq)
        {
            sw1.Reset();
            sw1.Start();
            Task t = Task.Factory.StartNew(() =>
            {
                Vsg.RF.Frequency = centerFreq;
                Vsg.Modulation.BasebandFrequency = 0;
                // A stored result is applied before Apply only after the search has already run
                // for this index. On the first call the search runs after Apply instead, and its
                // result is kept for later calls.
                if ((alignVsg) && (!doPowerSearch[dataLog.testIndex]))
                {
                    Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[dataLog.testIndex],
                        scaleOffset[dataLog.testIndex]);
                }
                Vsg.Apply();
                
                //Note:  can setting this media the noise floor is too high, but cant delay because vsa points to much.
                if (alignVsg)
                {
                    if (doPowerSearch[dataLog.testIndex])
                    {
                        Vsg.Calibration.PowerSearch.BlankRFDuringSearch = true;
                        Vsg.Calibration.PowerSearch.DoPowerSearch(ref rfOffset[dataLog.testIndex],
                            ref scaleOffset[dataLog.testIndex]);
                        doPowerSearch[dataLog.testIndex] = false;
                        //sanity check on the power search offset
                        if (Math.Abs(rfOffset[dataLog.testIndex]) > 2)
                        {
                            // An offset beyond 2 in magnitude throws inside the task and reaches
                            // the caller from t.Wait as an AggregateException.
                            throw new Exception("Rf Offset outside Expected Range: " + rfOffset[dataLog.testIndex].ToString());
                        }

                    }
                }
            });
            Vsa.RF.Frequency = centerFreq;
            // Clears any digital offset an ACPR method may have left, so power readings are taken
            // at the carrier.
            Vsa.PowerAcquisition.OffsetFrequency = 0;
            Vsa.Apply();

            //Note:  can setting this media the noise floor is too high, but cant delay because vsa points to much.
            if (alignVsa && doVsaAlign[dataLog.testIndex])
            {
                // Aligns the analyzer in its current state, after the Apply above. This runs once
                // per test index.
                Vsa.Calibration.Amplitude.Align(AgM9393AmplitudeAlignmentTypeEnum.AgM9393AmplitudeAlignmentTypeCurrentState);
                doVsaAlign[dataLog.testIndex] = false;
            }
            t.Wait();  
            // Three decimals in MHz: 1950 MHz is stored as "1950.000".
            dataLog.freqString = string.Format("{0:F3}", (centerFreq / 1e6));
            string[] events = new string[] { "setTestFreq Time" }; 
            string[] units = new string[] { "ms" }; 
            string[] formats = new string[] { "0" };
            double[] values = new double[] { sw1.ElapsedMilliseconds }; 
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sends a center frequency to the X-app over raw VISA, e.g. ":FREQ:CENT 1950000000 Hz".
        /// loadXapps must have opened xApp first.
        /// </summary>
        public void setXappFreq(double centerFreq)
        {
            sw1.Reset();
            sw1.Start();
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", centerFreq);
            AgVisa32.viPrintf(xApp, tempString);
            string[] events = new string[] { "setXappFreq Time" }; 
            string[] units = new string[] { "ms" }; 
            string[] formats = new string[] { "0" };
            double[] values = new double[] { sw1.ElapsedMilliseconds }; 
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Moves the signal off the carrier with the generator's baseband offset instead of its RF
        /// frequency. The generator's RF frequency stays as set earlier, and the analyzer is tuned
        /// to centerFreq + offsetFreq. With the generator at 1.95 GHz, centerFreq 1.95 GHz and a 10
        /// MHz offset, both meet at 1.96 GHz. The instruments are set one after the other, then the
        /// analyzer gets 10 to settle.
        /// </summary>
        public void setTestFreqWithBaseband(double centerFreq, double offsetFreq)
        {
            sw1.Reset();
            sw1.Start();
            //add base band frequency
            Vsa.RF.Frequency = centerFreq + offsetFreq;
            Vsa.PowerAcquisition.OffsetFrequency = 0;
            Vsa.Apply();
            // Methods that later compute Vsg.RF.Frequency + BasebandFrequency, such as the
            // harmonic and ACPR routines and Pin, find the signal at this shifted frequency.
            Vsg.Modulation.BasebandFrequency = offsetFreq;
            Vsg.Apply();
            Vsa.WaitUntilSettled(10);
            dataLog.freqString = string.Format("{0:F3}", ((centerFreq + offsetFreq) / 1e6));
            string[] events = new string[] { "setFreqWithBaseband Time" }; 
            string[] units = new string[] { "ms" }; 
            string[] formats = new string[] { "0" };
            double[] values = new double[] { sw1.ElapsedMilliseconds }; 
            dataLog.logDataItems(events, units, formats, values);
        }

        public void stopModulation()
        {
            Vsg.Modulation.Stop();
        }

        /// <summary>
        /// Starts playing the waveform, then at each frequency retunes the generator with no
        /// baseband offset and runs its IQ alignment at DC. Playback keeps running afterwards. An
        /// empty array only starts playback.
        /// </summary>
        public void runDcOffsetCal(double[] freqs, string waveform)
        {
            Vsg.Modulation.PlayArb(waveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);
            for (int freqIndex = 0; freqIndex < freqs.Length; freqIndex++)
            {
                Vsg.RF.Frequency = freqs[freqIndex];
                Vsg.Modulation.BasebandFrequency = 0;
                Vsg.Apply();
                Vsg.Calibration.IQAlignment.AlignIQAtDC();
            }
        }

        /// <summary>
        /// Also switches playback start onto the 10 MHz clock on every call. With apply false, the
        /// caller must call Apply.
        /// </summary>
        public void setVsgIqDelay(double delay, bool apply = false)
        {
            Vsg.Modules2.Modulator2.StartPlaybackOn10MHzClock = true;
            Vsg.Modulation2.BasebandDelay = delay;
            if (apply)
            {
                Vsg.Apply();
            }
        }

        public void setVsgIqScale(double scale, bool apply = false)
        {
            Vsg.Modulation.Scale = scale;
            if (apply)
            {
                Vsg.Apply();
            }
        }

        /// <summary>
        /// Closed-loop level control. It reads output power in power-acquisition mode, adds the
        /// output loss, and moves the generator's baseband power by the error until the result is
        /// within poutMargin of targetPout. Baseband power is capped at 0 dB, so the RF level set
        /// by setupVsgVsa is the ceiling, and reaching the cap also ends the loop. Pin, Pout, gain
        /// and the iteration count go to dataLog at testIndex, and it returns 0.
        /// </summary>
        public int servoInputPower(double targetPout, double poutMargin)
        {
            sw1.Reset();
            sw1.Start();
            double outputPower = -200;
            bool overloadOccurred = false;
            // Iteration counter. It is set to -1 at the end when baseband power finishes at
            // exactly 0 dB, marking that the headroom ran out.
            dataLog.servoCount[dataLog.testIndex] = 0;
            
            do
            {
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref outputPower, ref overloadOccurred);
 
                if (overloadOccurred)
                {
                    throw new Exception("Overload at servoInputPower");
                }

                //Second read in cause to give hardware time to change range.
                //(simulated hardware will error with overflow/underflow if range is changed too quickly)
                if (outputPower < (Vsa.RF.Power - 40))
                {
                    // A reading more than 40 dB below the reference level triggers a 1 ms busy
                    // wait, a re-apply and a second reading, which replaces the first.
                    Delay(1);
                    Vsa.Apply();
                    Vsa.Arm();
                    double powerAfterWait = -200;
                    Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref powerAfterWait, ref overloadOccurred);
                    if (overloadOccurred)
                    {
                        throw new Exception("Overload at servoInputPower");
                    }
                    outputPower = powerAfterWait;
                }

                // Analyzer reading plus the output loss at the measured frequency (RF plus offset)
                // gives the power at the DUT output.
                outputPower += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                if (Math.Abs(outputPower - targetPout) > poutMargin)
                {
                    // Example: target 28, reading 26.8 and baseband -3 give -3 + 1.2 = -1.8 dB. A
                    // reading of 24 would ask for +1 dB and is clamped to 0. When simulating,
                    // baseband is set to -10 and the loop condition ends the loop after this pass.
                    double basebandPowerTemp = -10;
                    if (!simulateHardware)
                        basebandPowerTemp = Vsg.Modulation.BasebandPower + targetPout - outputPower;
                    Vsg.Modulation.BasebandPower = Math.Min(basebandPowerTemp, 0);
                    if (alignVsg)
                    {
                        Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[dataLog.testIndex], scaleOffset[dataLog.testIndex]);
                    }
                    Vsg.Apply();
                }
                dataLog.servoCount[dataLog.testIndex]++;
            } while ((Math.Abs(outputPower - targetPout) > poutMargin) && ((Vsg.Modulation.BasebandPower < 0.0) && (!simulateHardware)));
            // If the loop ended on the 0 dB cap, the logged Pout is the reading taken before that
            // last change.
            if (Vsg.Modulation.BasebandPower == 0.0)
            {
                dataLog.servoCount[dataLog.testIndex] = -1;
            }
            dataLog.chanPower[dataLog.testIndex] = outputPower;
            dataLog.chanPowerOverload[dataLog.testIndex] = overloadOccurred;
            // Pin is the power reaching the DUT: RF level plus baseband power, minus the input
            // loss at the real output frequency (RF plus baseband offset). Gain is Pout minus Pin.
            dataLog.inputPower[dataLog.testIndex] = Vsg.RF.Level + Vsg.Modulation.BasebandPower - getInputAtten(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency, 0);
            dataLog.gain[dataLog.testIndex] = dataLog.chanPower[dataLog.testIndex] - dataLog.inputPower[dataLog.testIndex];
            string[] events = new string[] { "Pin", "Pout", "Gain", "Count", "Servo Time" };
            string[] units = new string[] { "dBm", "dBm", "dB", "Iterations", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0", "0" };
            double[] values = new double[] { dataLog.inputPower[dataLog.testIndex], dataLog.chanPower[dataLog.testIndex],
                dataLog.gain[dataLog.testIndex], dataLog.servoCount[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
            return 0;
        }

        /// <summary>
        /// Same servo as servoInputPower, but each reading is a channel power integrated over FFT
        /// bins, so it needs setupVsa with fftServo set. The first two passes average over
        /// pwrDuration. From the third pass on (or in one extra, discarded read if the loop ended
        /// sooner) the FFT covers acprDuration, leaving fftData and the analyzer ready for the FFT
        /// ACPR methods.
        /// </summary>
        public int servoInputPowerFft(double targetPout, double poutMargin)
        {
            sw1.Reset();
            sw1.Start();

            //Change FFT Size
            int averagingCount = (int)(pwrDuration * acprSpan * 1.25 / (int)fftSize);
            Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
            Vsa.Apply();

            bool overloadOccurred = false;
            double outputPower = 0;
            dataLog.servoCount[dataLog.testIndex] = 0;

            do
            {
                // From the third pass, if ACPR needs a longer capture, the averaging switches to
                // acprDuration: 500 µs × 30.72 MHz / 256 = 60 FFTs for WCDMA.
                if ((dataLog.servoCount[dataLog.testIndex] == 2) && (acprDuration > pwrDuration))
                {
                    averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                    Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                    Vsa.Apply();
                }
                outputPower = 0;
                Vsa.Arm();
                // Fills fftData; with fftServo, the ACPR methods read this array later together
                // with the fStart and fDelta set just below.
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at servoInputPowerIq");
                }
                double centerFreq = Vsa.RF.Frequency;
                // Bin grid: width span·1.25/bins, with bin fftSize/2 on the carrier. For WCDMA the
                // bins are 120 kHz wide and bin 0 sits at center - 15.36 MHz.
                fDelta = (acprSpan * 1.25 / (int)fftSize);
                fStart = centerFreq - (int)fftSize / 2 * fDelta;
                bool rrcFilter = false;
                bool gausFilter = false;
                double filterBw = FilterBw;
                if (FilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine)
                {
                    rrcFilter = true;
                    filterBw = FilterBw * 1.3;//1.3x rms power so 6dB BW=1.3xNoiselessBandwidth   (13 dB is 5% of the power)
                }
                else if (FilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian) //alpha 3.5
                {
                    gausFilter = true;
                    // Gaussian bands are integrated over twice FilterBw, out to where the Gaussian
                    // weight has fallen to 1/16 (-12 dB).
                    filterBw = FilterBw * 2.0;
                }
                double startFreq = centerFreq - filterBw / 2;
                // WCDMA example: the RRC window is 4.992 MHz wide and starts 2.496 MHz below
                // center, at bin position 107.2. Bins 107 to 149 (the ceiling of 148.8) are
                // summed.
                int startIndex = (int)(Math.Floor((startFreq - fStart) / fDelta));
                int stopIndex = (int)(Math.Ceiling((startFreq - fStart + filterBw) / fDelta));

                for(int i = startIndex; i<= stopIndex; i++)
                {
                    if (rrcFilter == true)
                    {
                        double offset = fStart + i * fDelta - centerFreq;
                        double weight = getRrcFilterWeightSquared(offset, FilterBw, FilterAlpha);//unscaled to match simulations.
                        outputPower += fftData[i] * weight;
                    }
                    else if (gausFilter == true)
                    {
                        double offset = fStart + i * fDelta - centerFreq;
                        double weight = getGausFilterWeight(offset, FilterBw);
                        outputPower += fftData[i] * weight;
                    }
                    else if (i == startIndex) //Partial Edge
                    {
                        // Rectangular filter: the first bin is weighted by the fractional part of
                        // the band's start position in bins (0.2 for position 107.2), and the last
                        // bin by the ceiling minus the end position.
                        double weight = (startFreq - fStart) / fDelta - startIndex;
                        outputPower += fftData[i] * weight;
                    }
                    else if (i == stopIndex) //Partial Edge
                    {
                        //Error in Edge Calculation using PA2 resulted in term overestimating by one.  removed +1 from end of double below
                        double weight = stopIndex - ((startFreq - fStart + filterBw) / fDelta);
                        outputPower += fftData[i] * weight;
                    }
                    else
                    {
                        outputPower += fftData[i];
                    }
                }
                // The linear sum of bins becomes dB, then the output loss is added and the
                // window's ENBW removed: 10·log10(1.5) = 1.76 dB for Hann.
                outputPower = 10 * Math.Log10(outputPower);//1.3x rms power
                outputPower += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                outputPower -= 10.0 * Math.Log10(windowEnbw);

                if (Math.Abs(outputPower - targetPout) > poutMargin)
                {
                    // Same update rule and 0 dB cap as servoInputPower, including the fixed -10 dB
                    // when simulating.
                    double basebandPowerTemp = -10;
                    if (!simulateHardware)
                        basebandPowerTemp = Vsg.Modulation.BasebandPower + targetPout - outputPower;
                    //use alignment and basebandpower to move the power
                    Vsg.Modulation.BasebandPower = Math.Min(basebandPowerTemp, 0);
                    if (alignVsg)
                    {
                        Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[dataLog.testIndex], scaleOffset[dataLog.testIndex]);
                    }
                    Vsg.Apply();
                }
                dataLog.servoCount[dataLog.testIndex]++;
            } while ((Math.Abs(outputPower - targetPout) > poutMargin) && ((Vsg.Modulation.BasebandPower < 0.0) && (!simulateHardware)));

            //Reset FFT size to acprDuration
            if ((dataLog.servoCount[dataLog.testIndex] < 3) && (acprDuration > pwrDuration))
            {
                // If the servo finished in one or two passes, the longer averaging was never
                // applied. It is applied here, and one acquisition is taken and dropped, leaving
                // fftData and the grid at the ACPR length.
                averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                Vsa.Apply();
                Vsa.Arm(); Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overloadOccurred);//Disregard Result 
                if (overloadOccurred)
                {
                    throw new Exception("Overload at servoInputPower");
                }
            }
            if (Vsg.Modulation.BasebandPower == 0.0)
            {
                dataLog.servoCount[dataLog.testIndex] = -1;
            }
            dataLog.chanPower[dataLog.testIndex] = outputPower;
            dataLog.chanPowerOverload[dataLog.testIndex] = overloadOccurred;
            dataLog.inputPower[dataLog.testIndex] = Vsg.RF.Level + Vsg.Modulation.BasebandPower - getInputAtten(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency, 0);
            dataLog.gain[dataLog.testIndex] = dataLog.chanPower[dataLog.testIndex] - dataLog.inputPower[dataLog.testIndex];
            string[] events = new string[] { "Pin", "Pout", "Gain", "Count", "Servo Time" };
            string[] units = new string[] { "dBm", "dBm", "dB", "Iterations", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0", "0" };
            double[] values = new double[] { dataLog.inputPower[dataLog.testIndex], dataLog.chanPower[dataLog.testIndex],
                dataLog.gain[dataLog.testIndex], dataLog.servoCount[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
            return 0;
        }
        #endregion

        #region Tester Control
        /// <summary>
        /// Takes the analyzer back from the X-app. It locks the X-app keyboard, aborts and waits
        /// for the *OPC? reply, checks the resource out, and restores the driver's default
        /// properties. Unlike loadXapps it ignores the Checkout result. It returns at once without
        /// useM9300.
        /// </summary>
        public void lockVsa()
        {
            if (!useM9300)
            {
                return;
            }
            AgVisa32.viPrintf(xApp, ":SYSTem:KLOCk 1;\n");
            AgVisa32.viPrintf(xApp, ":ABORT;*OPC?\n");
            string rxBuffer;
            AgVisa32.viRead(xApp, out rxBuffer, 800);
            M9000.Checkout(_key, ref m9000Resource, 5000, null);
            Vsa.RestoreDefaultProperties();
        }

        /// <summary>
        /// Gives the analyzer resource back to the session so the X-app can measure. The check-in
        /// is skipped when no resource has ever been checked out.
        /// </summary>
        public void unlockVsa()
        {
            if (!useM9300)
            {
                return;
            }

            if (m9000Resource != null)
            {
                M9000.Checkin(m9000Resource);
            }
        }

        /// <summary>
        /// Raw SCPI passthrough. The command must end with its own newline, as every string sent
        /// elsewhere in this class does.
        /// </summary>
        public void sendXappScpi(string command)
        {
            AgVisa32.viPrintf(xApp, command);
        }

        /// <summary>
        /// Reads up to length characters of the X-app's reply; call it after sending a query with
        /// sendXappScpi.
        /// </summary>
        public string getXAppScpi(int length)
        {
            string rxBuffer = "";
            AgVisa32.viRead(xApp, out rxBuffer, length);
            return rxBuffer;
        }

        /// <summary>
        /// Takes one FFT acquisition, integrates it over the channel exactly as servoInputPowerFft
        /// does, and stores the result as dataLog.chanPower. The analyzer must already be in FFT
        /// mode (setupVsa with fftServo). The time is logged in fractional milliseconds computed
        /// from stopwatch ticks. It returns 0.
        /// </summary>
        public int measPoutFft()
        {
            sw1.Reset();
            sw1.Start();
            bool overloadOccurred = false;
            double outputPower = 0;
            Vsa.Arm();
            Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overloadOccurred);
            if (overloadOccurred)
            {
                throw new Exception("Overload at servoInputPowerIq");
            }
            double centerFreq = Vsa.RF.Frequency;
            fDelta = (acprSpan * 1.25 / (int)fftSize);
            fStart = centerFreq - (int)fftSize / 2 * fDelta;
            bool rrcFilter = false;
            bool gausFilter = false;
            double filterBw = this.FilterBw;
            if (FilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine)
            {
                rrcFilter = true;
                filterBw = this.FilterBw * 1.3;//1.3x rms power so 6dB BW=1.3xNoiselessBandwidth   (13 dB is 5% of the power)
            }
            else if (FilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian) //alpha 3.5
            {
                gausFilter = true;
                filterBw = this.FilterBw * 2.0;
            }
            double startFreq = centerFreq - filterBw / 2;
            int startIndex = (int)(Math.Floor((startFreq - fStart) / fDelta));
            int stopIndex = (int)(Math.Ceiling((startFreq - fStart + filterBw) / fDelta));

            for(int i = startIndex; i<= stopIndex; i++)
            {
                if (rrcFilter == true)
                {
                    double offset = fStart + i * fDelta - centerFreq;
                    double weight = getRrcFilterWeightSquared(offset, this.FilterBw, FilterAlpha);//unscaled to match simulations.
                    outputPower += fftData[i] * weight;//high rms adjustment, preserve power of centalized signal	
                }
                else if (gausFilter == true)
                {
                    double offset = fStart + i * fDelta - centerFreq;
                    double weight = getGausFilterWeight(offset, this.FilterBw);
                    outputPower += fftData[i] * weight;
                }
                else if (i == startIndex) //Partial Edge
                {
                    double weight = (startFreq - fStart) / fDelta - startIndex;
                    outputPower += fftData[i] * weight;
                }
                else if (i == stopIndex) //Partial Edge
                {
                    double weight = stopIndex - ((startFreq - fStart + filterBw) / fDelta);
                    outputPower += fftData[i] * weight;
                }
                else
                {
                    outputPower += fftData[i];
                }
            }
            // Linear sum to dB, then output loss added and ENBW removed, exactly as in the servo,
            // so the two readings compare directly.
            outputPower = 10 * Math.Log10(outputPower);
            outputPower += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            outputPower -= 10.0 * Math.Log10(windowEnbw);

            dataLog.chanPower[dataLog.testIndex] = outputPower;
            dataLog.chanPowerOverload[dataLog.testIndex] = overloadOccurred;
            string[] events = new string[] { "Pout", "Pout Time" };
            string[] units = new string[] { "dBm", "ms" };
            string[] formats = new string[] { "0.00", "0.000" };
            double[] values = new double[] { dataLog.chanPower[dataLog.testIndex], ((double)sw1.ElapsedTicks / Stopwatch.Frequency) * 1000 };
            dataLog.logDataItems(events, units, formats, values);
            return 0;
        }

        /// <summary>
        /// Power-mode reading of the output power plus output loss, stored as dataLog.chanPower for
        /// the current test. The ACPR methods subtract this value to get dBc, so it must run before
        /// them.
        /// </summary>
        public void measStdPout()
        {
            sw1.Reset();
            sw1.Start();
            //measure RF Level
            Vsa.Arm();
            double outputPower = -200;
            bool overloadOccurred = false;
            Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref outputPower, ref overloadOccurred);
            if (overloadOccurred)
            {
                throw new Exception("Overload at measStdPout");
            }
            outputPower += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            dataLog.chanPower[dataLog.testIndex] = outputPower;
            string[] events = new string[] { "Pout", "Pout Time" };
            string[] units = new string[] { "dBm", "ms" };
            string[] formats = new string[] { "0.00", "0" };
            double[] values = new double[] { dataLog.chanPower[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Measures each of the first numAcprMeas bands in power mode and stores band power minus
        /// dataLog.chanPower as dBc, so chanPower must already hold this test's value. Each band is
        /// reached through the digital offset or by retuning, according to useVsaOffsetFreq, and is
        /// captured for acprDuration. The capture duration stays at acprDuration afterwards.
        /// </summary>
        public void measStdAcpr()
        {
            sw1.Reset();
            sw1.Start();
            double pwr = -200;
            bool overloadOccurred = false;

            //measure ACPRs
            for (int i = 0; i < numAcprMeas; i++)
            {
                if (useVsaOffsetFreq)
                {
                    Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                }
                else
                {
                    // Retuning follows the signal's actual frequency, generator RF plus baseband
                    // offset, plus the band offset.
                    Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency + acprOffsetFreq[i];
                }
                Vsa.PowerAcquisition.Duration = acprDuration;
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref pwr, ref overloadOccurred);
                if (overloadOccurred)
                {
                    throw new Exception("Overload at measStedAcpr");
                }
                // The loss is looked up at the band's own frequency, RF plus offset, not at the
                // carrier.
                pwr += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                // Example: a band reading of -12 dBm against a 28 dBm channel stores -40 dBc.
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - dataLog.chanPower[dataLog.testIndex];
                dataLog.measAcprOverload[dataLog.testIndex, i] = overloadOccurred;
            }
            // The offset is cleared and the RF retuned to the carrier, so later power readings are
            // at the carrier.
            Vsa.PowerAcquisition.OffsetFrequency = 0.0;
            if (!useVsaOffsetFreq)
            {
                Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            }
            // Log layout by band count: 2 logs ACPR1L/U, 4 adds ACPR2L/U, 6 adds ACPR3L/U.
            if (numAcprMeas == 2)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0" };
                double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1], 
                    sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 4)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],  
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 6)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3],
                    dataLog.measAcpr[dataLog.testIndex, 4], dataLog.measAcpr[dataLog.testIndex, 5], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// ACPR from one FFT spectrum. The carrier channel and the first numAcprMeas offset bands
        /// are each summed over bins, and each band's dB sum minus the carrier's is its dBc.
        /// Without fftServo it captures its own spectrum over acprDuration and returns to power
        /// mode. With fftServo it uses the fftData, fStart and fDelta left by servoInputPowerFft
        /// and rebuilds the carrier sum from dataLog.chanPower. Results are logged only, not stored
        /// in dataLog.measAcpr.
        /// </summary>
        public void measFftAcpr()
        {
            sw1.Reset();
            sw1.Start();
            double centerFreq = Vsa.RF.Frequency;
            double[] acprChanPower = new double[numAcprMeas];
            double[] acpr = new double[numAcprMeas];
            bool rrcFilter = false;
            double filterBw = FilterBw;
            double linStartFreq, linChanPower=0, rmsChanPower;
            int linStartIndex, linStopIndex;
            double linChanPowerLog = 0.0;

            //Measure power at center frequency
            if (!fftServo)
            {
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT;
                int averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                switch (fftWindow)
                {
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
                        windowEnbw = 1.0;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian: //alpha 3.5
                        windowEnbw = 2.215;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new System.Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
                bool overloadOccurred = false;
                Vsa.Apply();
                Vsa.Arm();
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overloadOccurred);               

                //Restore Power Mode
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
                // Power mode is restored before the overload check, so an overload still leaves
                // the analyzer in power mode.
                Vsa.Apply();
                if (overloadOccurred)
                {
                    throw new Exception("Overload at measLteFftAcpr");
                }
                centerFreq = Vsa.RF.Frequency;
                fDelta = (acprSpan * 1.25 / (int)fftSize);
                // Bin 0 here starts half a bin lower than in the servo's grid, which puts the
                // carrier in the middle of bin fftSize/2. For WCDMA, bin 0 is at center - 15.42
                // MHz.
                fStart = centerFreq - (int)fftSize / 2 * fDelta - fDelta / 2.0;
                if (FilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine)
                {
                    rrcFilter = true;
                    filterBw = FilterBw * 1.3;//1.3x rms power so 6dB BW=1.3xNoiselessBandwidth   (13 dB is 5% of the power)
                }
                double startFreq = centerFreq - filterBw / 2;
                linStartIndex = (int)(Math.Floor((startFreq - fStart) / fDelta));
                // The stop index uses Floor here. In the WCDMA RRC case the window runs from bin
                // position 107.7 to 149.3, so bins 107 to 149 are summed.
                linStopIndex = (int)(Math.Floor((startFreq - fStart + filterBw) / fDelta));

                for(int i = linStartIndex; i<= linStopIndex; i++)
                {
                    if (rrcFilter == true)
                    {
                        double offset = fStart + i * fDelta - centerFreq;
                        double weight = getRrcFilterWeightSquared(offset, FilterBw, FilterAlpha);
                        linChanPower += fftData[i] * weight;
                    }
                    else if (i == linStartIndex) //Partial Edge
                    {
                        double weight = (startFreq - fStart) / fDelta - linStartIndex;
                        linChanPower += fftData[i] * weight;
                    }
                    else if (i == linStopIndex) //Partial Edge
                    {
                        double weight = linStopIndex+1 - ((startFreq - fStart + filterBw) / fDelta);
                        linChanPower += fftData[i] * weight;
                    }
                    else
                    {
                        linChanPower += fftData[i];
                    }
                }
                linChanPowerLog = 10 * Math.Log10(linChanPower);
                rmsChanPower = linChanPowerLog + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                rmsChanPower -= 10 * Math.Log10(windowEnbw);
            }
            else
            {
                // With fftServo, the output-loss and ENBW corrections are removed from the stored
                // channel power, giving a raw dB sum comparable with the band sums. Example: 28
                // dBm, 20 dB loss and Hann give 28 - 20 + 1.76 = 9.76.
                linChanPowerLog = dataLog.chanPower[dataLog.testIndex] - 
                    getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0) + 
                    10 * Math.Log10(windowEnbw);
            }
            //measure ACPRs
            filterBw = acprFilterBw;
            // The band windows follow the ACPR filter type: RRC bands are widened to 1.3 ×
            // acprFilterBw and weighted by the squared RRC shape.
            if (acprFilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine)
            {
                rrcFilter = true;
                filterBw = acprFilterBw * 1.3;//1.3x rms power so 6dB BW=1.3xNoiselessBandwidth   (13 dB is 5% of the power)
            }
            for (int i = 0; i < numAcprMeas; i++)
            {

                // Each band window is centered on carrier plus offset. For WCDMA at +5 MHz it
                // starts at bin position 149.37.
                linStartFreq = centerFreq + acprOffsetFreq[i] - filterBw / 2;
                linStartIndex = (int)(Math.Floor((linStartFreq - fStart) / fDelta));
                linStopIndex = (int)(Math.Floor((linStartFreq - fStart + filterBw) / fDelta));
                for(int index = linStartIndex; index<= linStopIndex; index++)
                {
                    if (rrcFilter == true)
                    {
                        double offset = fStart + index * fDelta - centerFreq - acprOffsetFreq[i];
                        double weight = getRrcFilterWeightSquared(offset, acprFilterBw, acprFilterAlpha);
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else if (index == linStartIndex) //Partial Edge
                    {
                        double weight = (linStartFreq - fStart) / fDelta - linStartIndex;
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else if (index == linStopIndex) //Partial Edge
                    {
                        double weight = linStopIndex+1 - ((linStartFreq - fStart + filterBw)/ fDelta);
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else
                    {
                        acprChanPower[i] += fftData[index];
                    }
                }
                acprChanPower[i] = 10 * Math.Log10(acprChanPower[i]);
                
                // Both sums carry the same loss and ENBW, so their difference is already in dBc.
                acpr[i] = acprChanPower[i] - linChanPowerLog;
            }//for (int i = 0; i < numAcprMeas; i++)
            if (numAcprMeas == 2)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0" };
                double[] values = new double[] { acpr[0], acpr[1], 
                sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 4)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { acpr[0], acpr[1],  
                acpr[2], acpr[3], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 6)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { acpr[0], acpr[1],
                    acpr[2], acpr[3], acpr[4], acpr[5], 
                sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// Measures the 2nd and/or 3rd harmonic as the peak of a 30 MHz, 1 MHz RBW spectrum
        /// centered on 2× or 3× the signal frequency (generator RF plus baseband offset), plus the
        /// output loss there. The reference level, peak-to-average ratio and acquisition mode are
        /// saved and restored, conversion goes back to Auto, and the analyzer returns to the signal
        /// frequency. Overload flags are read but not checked.
        /// </summary>
        public void measSpecHarms(bool meas2, bool meas3)
        {
            sw1.Reset();
            sw1.Start();
            bool overloadOccurred = false;
            //Save off some current states
            double refLevel = Vsa.RF.Power;
            double peak2Avg = Vsa.RF.PeakToAverage;
            AgM9393AcquisitionModeEnum acquisitionMode = Vsa.AcquisitionMode;

            // Above 1.35 GHz the reference is fixed at 5 dBm with image-protect conversion. Below
            // that it is raised 20 dB from the current level but capped at 30 dBm: 7 becomes 27,
            // and 15 becomes 30. Peak-to-average is set to 0 in both cases.
            if (Vsg.RF.Frequency > 1.35e9)
            {
                Vsa.RF.Power = 5.0;
                Vsa.RF.PeakToAverage = 0;
                Vsa.RF.Conversion = AgM9393ConversionEnum.AgM9393ConversionImageProtect;
            }
            else
            {
                Vsa.RF.Power = Math.Min(refLevel + 20.0, 30.0);    //saw spikes at 30.1 on testtop
                Vsa.RF.PeakToAverage = 0;
            }

            //Setup Spectrum Measurement
            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum;
            Vsa.SpectrumAcquisition.Span = 30e6;
            Vsa.SpectrumAcquisition.ResolutionBandwidth = 1e6;
            Vsa.SpectrumAcquisition.FFTWindowShape = AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHDRFlatTop;
            if (meas2)
            {
                Vsa.SpectrumAcquisition.Averaging.Configure(AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingTime, 50, .0005, .5);
                // For a 1.95 GHz carrier with no offset, the analyzer goes to 3.9 GHz here and to
                // 5.85 GHz for the third harmonic.
                Vsa.RF.Frequency = 2 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                Vsa.Apply();
                //Arm next to avoid extra averages
                Array.Resize<double>(ref spectrumData, Vsa.SpectrumAcquisition.Bins);
                double center = 0, span = 0;
                Vsa.Arm();
                Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref spectrumData, ref overloadOccurred, ref center, ref span);
                // The highest bin anywhere in the 30 MHz span is taken as the harmonic, then
                // corrected by the output loss at its frequency. Above the table's last point, the
                // loss lookup returns that last point's value.
                dataLog.harm2[dataLog.testIndex] = spectrumData.Max();
                dataLog.harm2[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            }
            if (meas3)
            {
                Vsa.SpectrumAcquisition.Averaging.Configure(AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingTime, 200, .001, .5);
                Vsa.RF.Frequency = 3 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                double center = 0, span = 0;
                Vsa.Apply();
                //Apply next to avoid extra averages
                Array.Resize<double>(ref spectrumData, Vsa.SpectrumAcquisition.Bins);
                Vsa.Arm();
                Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref spectrumData, ref overloadOccurred, ref center, ref span);
                dataLog.harm3[dataLog.testIndex] = spectrumData.Max();
                dataLog.harm3[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            }

            Vsa.AcquisitionMode = acquisitionMode;
            Vsa.RF.Power = refLevel;
            Vsa.RF.PeakToAverage = peak2Avg;
            Vsa.RF.Conversion = AgM9393ConversionEnum.AgM9393ConversionAuto;
            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            Vsa.Apply();
            // Logs both results when both were requested, otherwise only the one measured; with
            // neither requested, nothing is logged.
            if (meas2)
            {
                if (meas3)
                {
                    string[] events = new string[] { "Second Harmonic", "Third Harmonic", "Harmonics Time" };
                    string[] units = new string[] { "dBm", "dBm", "ms" };
                    string[] formats = new string[] { "0.00", "0.00", "0" };
                    double[] values = new double[] { dataLog.harm2[dataLog.testIndex], dataLog.harm3[dataLog.testIndex],
                        sw1.ElapsedMilliseconds };
                    dataLog.logDataItems(events, units, formats, values);
                    return;
                }
            }
            if (meas2)
            {
                string[] events = new string[] { "Second Harmonic", "Harmonics Time" };
                string[] units = new string[] { "dBm", "ms" };
                string[] formats = new string[] { "0.00", "0" };
                double[] values = new double[] { dataLog.harm2[dataLog.testIndex], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
                return;
            }
            if (meas3)
            {
                string[] events = new string[] { "Third Harmonic", "Harmonics Time" };
                string[] units = new string[] { "dBm", "ms" };
                string[] formats = new string[] { "0.00", "0" };
                double[] values = new double[] { dataLog.harm3[dataLog.testIndex], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// General harmonic sweep: harmsToMeasure[i] requests harmonic i + 2, so {true, false,
        /// true} measures the 2nd and 4th. The trigger is forced to immediate for the sweep and
        /// restored afterwards. Results are logged only, one item per requested harmonic plus the
        /// time, and overload flags are not checked.
        /// </summary>
        public void measSpecHarms2(bool[] harmsToMeasure)
        {
            sw1.Reset();
            sw1.Start();
            bool overloadOccurred = false;

            int numHarmMeas = 0;
            double[] outputHarm = new double[harmsToMeasure.Length];
            AgM9393AcquisitionTriggerModeEnum oldAcquisitionTriggerMode = Vsa.Triggers.AcquisitionTrigger.Mode;
            Vsa.Triggers.AcquisitionTrigger.Mode = AgM9393AcquisitionTriggerModeEnum.AgM9393AcquisitionTriggerModeImmediate;

            //Save off some current states
            AgM9393AcquisitionModeEnum acquisitionMode = Vsa.AcquisitionMode;
            //leave the power alone and rely on dynamic range to overcome compression

            //Setup Spectrum Measurement
            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeSpectrum;
            Vsa.SpectrumAcquisition.Span = 30e6;
            Vsa.SpectrumAcquisition.ResolutionBandwidth = 1e6;
            Vsa.SpectrumAcquisition.FFTWindowShape = AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHDRFlatTop;
            Vsa.SpectrumAcquisition.Averaging.Configure(AgM9393SpectrumAveragingEnum.AgM9393SpectrumAveragingTimePeak,
                50, .0005, .5);
            for (int i = 0; i < harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    Vsa.RF.Frequency = (2+i) * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                    Vsa.Apply();
                    //Arm next to avoid extra averages
                    Array.Resize<double>(ref spectrumData, Vsa.SpectrumAcquisition.Bins);
                    double center = 0, span = 0;
                    Vsa.Arm();
                    Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref spectrumData, ref overloadOccurred, ref center, ref span);
                    outputHarm[i] = spectrumData.Max();
                    outputHarm[i] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                    numHarmMeas++;
                }
            }

            Vsa.Triggers.AcquisitionTrigger.Mode = oldAcquisitionTriggerMode;
            Vsa.AcquisitionMode = acquisitionMode;
            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            Vsa.Apply();
            // One log slot per requested harmonic plus one for the elapsed time, filled in the
            // same order as the request array.
            string[] events = new string[numHarmMeas+1];
            string[] units = new string[numHarmMeas+1];
            string[] formats = new string[numHarmMeas+1];
            double[] values = new double[numHarmMeas+1];
            int itemIndex = 0;
            for(int i = 0; i< harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    events[itemIndex] = "Harmonic " + (i + 2).ToString();
                    units[itemIndex] = "dBm";
                    formats[itemIndex] = "0.00";
                    values[itemIndex] = outputHarm[i];
                    itemIndex++;
                }
            }
            events[events.Length - 1] = "Harm Time";
            units[events.Length - 1] = "ms";
            formats[events.Length - 1] = "0";
            values[events.Length - 1] = sw1.ElapsedMilliseconds;
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Power-mode version of the sweep. Each requested harmonic is a 1 ms power reading through
        /// the current channel filter at (i + 2) × the signal frequency, plus the output loss. The
        /// capture duration returns to pwrDuration afterwards, and an overload throws.
        /// </summary>
        public void measPwrHarms2(bool[] harmsToMeasure)
        {
            sw1.Reset();
            sw1.Start();
            bool overloadOccurred = false;
            double power = -200;
            int numHarmMeas = 0;
            double[] outputHarm = new double[harmsToMeasure.Length];
            Vsa.PowerAcquisition.Duration = 0.001;

            for (int i = 0; i < harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    Vsa.RF.Frequency = (2+i) * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                    Vsa.Apply();
                    Vsa.Arm();
                    Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref power, ref overloadOccurred);

                    if (overloadOccurred)
                    {
                        throw new Exception("Overload at measPwrHarms");
                    }
                    outputHarm[i] = power;
                    outputHarm[i] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                    numHarmMeas++;
                }
            }
            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            // Puts back the standard's power duration, so later channel-power readings are
            // unaffected by the 1 ms used here.
            Vsa.PowerAcquisition.Duration = pwrDuration;
            Vsa.Apply();
            string[] events = new string[numHarmMeas + 1];
            string[] units = new string[numHarmMeas + 1];
            string[] formats = new string[numHarmMeas + 1];
            double[] values = new double[numHarmMeas + 1];
            int itemIndex = 0;
            for(int i = 0; i< harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    events[itemIndex] = "Harmonic " + (i + 2).ToString();
                    units[itemIndex] = "dBm";
                    formats[itemIndex] = "0.00";
                    values[itemIndex] = outputHarm[i];
                    itemIndex++;
                }
            }
            events[events.Length - 1] = "Harm Time";
            units[events.Length - 1] = "ms";
            formats[events.Length - 1] = "0";
            values[events.Length - 1] = sw1.ElapsedMilliseconds;
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Power-mode 2nd and/or 3rd harmonic with the current filter and duration. The analyzer is
        /// tuned back to the carrier afterwards.
        /// </summary>
        public void measPwrHarms(bool meas2, bool meas3)
        {
            sw1.Reset();
            sw1.Start();
            double outputPower = -200;
            bool overloadOccurred = false;
            if (meas2)
            {
                Vsa.RF.Frequency = 2 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                Vsa.Apply();
                //Arm next to avoid extra averages
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref outputPower, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at measPwrHarms");
                }
                dataLog.harm2[dataLog.testIndex] = outputPower;
                dataLog.harm2[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            }
            if (meas3)
            {
                Vsa.RF.Frequency = 3 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                Vsa.Apply();
                //Arm next to avoid extra averages
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref outputPower, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at measPwrHarms");
                }
                dataLog.harm3[dataLog.testIndex] = outputPower;
                dataLog.harm3[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            }
            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            Vsa.Apply();
            // Same logging rule as measSpecHarms: both, one, or nothing.
            if (meas2)
            {
                if (meas3)
                {
                    string[] events = new string[] { "Second Harmonic", "Third Harmonic", "Harmonics Time" };
                    string[] units = new string[] { "dBm", "dBm", "ms" };
                    string[] formats = new string[] { "0.00", "0.00", "0" };
                    double[] values = new double[] { dataLog.harm2[dataLog.testIndex], dataLog.harm3[dataLog.testIndex],
                        sw1.ElapsedMilliseconds };
                    dataLog.logDataItems(events, units, formats, values);
                    return;
                }
            }
            if (meas2)
            {
                string[] events = new string[] { "Second Harmonic", "Harmonics Time" };
                string[] units = new string[] { "dBm", "ms" };
                string[] formats = new string[] { "0.00", "0" };
                double[] values = new double[] { dataLog.harm2[dataLog.testIndex], 
                    sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
                return;
            }
            if (meas3)
            {
                string[] events = new string[] { "Third Harmonic", "Harmonics Time" };
                string[] units = new string[] { "dBm", "ms" };
                string[] formats = new string[] { "0.00", "0" };
                double[] values = new double[] { dataLog.harm3[dataLog.testIndex], 
                    sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// Finds gain compression from one IQ capture of a power ramp. It assumes the input rises
        /// linearly in dB over the capture, from minPower below the present input level up to that
        /// level. Each output sample is paired with that assumed input, the small-signal gain is
        /// taken from the first sample, and the 1 dB and 2 dB compression points are reported. The
        /// rising half of generatePowerRampArb with maxPower 0, played at the same rate, fits this
        /// model.
        /// </summary>
        public void measGainComp(double duration, double minPower)
        {
            sw1.Reset();
            sw1.Start();

            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ;
            Vsa.IQAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            // Point count is duration × arbSampleRate: 1 ms at 10 MHz gives 10,000 I/Q pairs, i.e.
            // 20,000 doubles.
            int dataPoints = (int)(duration * arbSampleRate);
            Vsa.IQAcquisition.Configure(AgM9393SampleSizeEnum.AgM9393SampleSize64Bits, arbSampleRate, dataPoints);
            Vsa.Apply();

            Array.Resize<double>(ref iqData, dataPoints * 2);
            Array.Resize<double>(ref inPower, dataPoints);
            Array.Resize<double>(ref outPower, dataPoints);
            Array.Resize<double>(ref gainArray, dataPoints);

            Vsa.Arm();
            bool overloadOccurred = false;
            // In square-root milliwatt units, I² + Q² is a power in mW, so 10·log10 of it below is
            // in dBm.
            Vsa.IQAcquisition.ReadIQData(0, AgM9393IQUnitsEnum.AgM9393IQUnitsSquareRootMilliWatts, 0, dataPoints, ref iqData, ref overloadOccurred);
            if (overloadOccurred)
            {
                throw new Exception("Overload at measGainComp");
            }

            // Input step per sample in dB: a minPower of -36 over 10,000 points gives 0.0036 dB.
            double dbStep = -1 * minPower / dataPoints;//normally -1*((-36 - -0.84) / 252210);
            // Input at the DUT for the top end of the ramp: RF level plus baseband power, minus
            // the input loss at the signal frequency.
            double inputPower = Vsg.RF.Level + Vsg.Modulation.BasebandPower - getInputAtten(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency, 0);

            for (int q = 0; q < dataPoints; q++)
            {
                outPower[q] = 10 * Math.Log10((iqData[2 * q] * iqData[2 * q]) + (iqData[2 * q + 1] * iqData[2 * q + 1])) +
                    getOutputAtten(Vsa.RF.Frequency, 0);
                inPower[q] = inputPower + minPower + (q * dbStep);//maintain relationship regardless of input attenuation
                gainArray[q] = outPower[q] - inPower[q];
            }
            double outputPower1 = -999;
            bool foundOutputPower1 = false;
            double inputPower1 = -999;
            double outputPower2 = -999;
            bool foundOutputPower2 = false;
            double inputPower2 = -999;
            double maxCompression = -999;
            // Scans from the highest input downward, excluding index 0, so the 1 dB and 2 dB
            // points recorded are the highest-input samples compressed beyond each threshold.
            // Compression is measured against the gain of sample 0, the lowest-input sample.
            // Points never reached stay at -999 in the log.
            for (int q = dataPoints - 1; q > 0; q--)
            {
                double compression = gainArray[0] - gainArray[q];

                if ((compression > 1.0) && (foundOutputPower1 == false))   //Store off Input and Output Powers
                {
                    outputPower1 = outPower[q];
                    inputPower1 = inPower[q];
                    foundOutputPower1 = true;
                }
                if ((compression > 2.0) && (foundOutputPower2 == false))   //Store off Input and Output Powers
                {
                    outputPower2 = outPower[q];
                    inputPower2 = inPower[q];
                    foundOutputPower2 = true;
                }
                if (compression > maxCompression)
                {
                    maxCompression = compression;
                }
            }
            // Only the acquisition mode is set back here; no Apply follows.
            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            string[] events = new string[] { "SS Gain", "1 dB Compression", "1 dB Comp Input", "2 dB Compression",
                "2 dB Comp Input", "Max Compression", "Gain Comp Time" };
            string[] units = new string[] { "dB", "dBm", "dBm", "dBm", "dBm", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { gainArray[0], outputPower1, inputPower1, outputPower2, inputPower2, maxCompression, sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Captures duration seconds of IQ at arbSampleRate, in volts, through the main channel
        /// filter. It passes the data to dataLog.Write89600file in a fixed folder together with the
        /// center frequency and rate, and throws on overload.
        /// </summary>
        public void iqDataTo89600File(double duration, string fileName)
        {
            sw1.Reset();
            sw1.Start();
            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeIQ;
            Vsa.IQAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            int dataPoints = (int)(duration * arbSampleRate);
            Vsa.IQAcquisition.Configure(AgM9393SampleSizeEnum.AgM9393SampleSize64Bits, arbSampleRate, dataPoints);
            Vsa.Apply();

            Array.Resize<double>(ref iqData, dataPoints * 2);
            Array.Resize<double>(ref inPower, dataPoints);
            Array.Resize<double>(ref outPower, dataPoints);
            Array.Resize<double>(ref gainArray, dataPoints);

            Vsa.Arm();
            bool overloadOccurred = false;
            Vsa.IQAcquisition.ReadIQData(0, AgM9393IQUnitsEnum.AgM9393IQUnitsVolts, 0, dataPoints, ref iqData, ref overloadOccurred);
            if (overloadOccurred)
            {
                throw new Exception("Overload at iqDataTo89600File");
            }
            dataLog.Write89600file(@"c:\Temp\", fileName, iqData, Vsa.RF.Frequency, arbSampleRate);
            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            string[] events = new string[] { "Iq Data to File Time" };
            string[] units = new string[] { "ms" };
            string[] formats = new string[] { "0" };
            double[] values = new double[] { sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Power-mode ACPR with averaging. The channel filter is narrowed to acprFilterBw, and each
        /// band is read numAverages times in V², averaged linearly and converted to dBm at 50 Ω.
        /// The result minus the carrier reference is stored as dBc. The filter and duration are put
        /// back without an Apply, and four bands are always logged.
        /// </summary>
        public void measGsmAcpr(int numAverages)
        {
            sw1.Reset();
            sw1.Start();
            double pwr = -200;
            bool overloadOccurred = false;
            double chanPwr = -200;

            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, acprFilterBw);
            Vsa.PowerAcquisition.Duration = acprDuration;
            Vsa.Apply();
            
            // The stored reference comes from the servo or measStdPout. The measured alternative
            // reads the carrier through the narrow ACPR filter set just above.
            if (useChanPwrForRef)
            {
                //Use the Reference Channel value compted during measStdPout
                chanPwr = dataLog.chanPower[dataLog.testIndex];
            }
            else
            {
                //Use Purely Measured Value
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref chanPwr, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at measGsmAcpr");
                }
                chanPwr += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            }

            //measure ACPRs
            for (int i = 0; i < numAcprMeas; i++)
            {
                if (useVsaOffsetFreq)
                {
                    Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                }
                else
                {
                    Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency + acprOffsetFreq[i];
                }
                Vsa.Apply();
                double totalVoltsSquared = 0;
                for(int a = 0; a< numAverages; a++)
                {
                    Vsa.Arm();
                    Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsVoltsSquared, ref pwr, ref overloadOccurred);                    
                    if (overloadOccurred)
                    {
                        throw new Exception("Overload at measGsmAcpr");
                    }
                    // Accumulates in linear units, so the average is taken over power, not over
                    // dB.
                    totalVoltsSquared += pwr;
                }
                // At 50 Ω, 1e-3 V² is 2e-5 W, i.e. -16.99 dBm. numAverages must be at least 1;
                // with 0 the mean is 0/0.
                pwr = voltsSquare2dBm(totalVoltsSquared / numAverages, 50);
                pwr += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - chanPwr;
                dataLog.measAcprOverload[dataLog.testIndex, i] = overloadOccurred;
            }
            if (useVsaOffsetFreq)
            {
                Vsa.PowerAcquisition.OffsetFrequency = 0.0;
            }
            else
            {
                Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency + (0.0);
            }
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.PowerAcquisition.Duration = pwrDuration;

            string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" };
            string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// FFT version of the GSM ACPR. Each of numAverages spectra adds Gaussian-weighted bin
        /// power for the carrier and every offset band into running linear sums. These are divided
        /// by numAverages and converted to dB, and band minus carrier gives dBc. With fftServo the
        /// first pass reuses the servo's last spectrum; without it, the analyzer switches to FFT
        /// mode here and back to power mode at the end. Results are logged only.
        /// </summary>
        public void measGsmFftAcpr(int numAverages)
        {
            sw1.Reset();
            sw1.Start();
            double centerFreq = Vsa.RF.Frequency;
            double[] acprChanPower = new double[numAcprMeas];
            double[] acpr = new double[numAcprMeas];
            bool gausWeighted = true;
            double filterBw = FilterBw;
            double linStartFreq, linChanPower = 0, rmsChanPower;
            int linStartIndex, linStopIndex;
            double linChanPowerLog = 0.0;

            //Measure power at center frequency
            if (!fftServo)
            {
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT;
                // GSM example: 1.04 ms × 1.667 MHz / 256 gives 6 FFTs per spectrum.
                int averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                switch (fftWindow)
                {
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
                        windowEnbw = 1.0;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian: //alpha 3.5
                        windowEnbw = 2.215;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new System.Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
                Vsa.Apply();
            }
            centerFreq = Vsa.RF.Frequency;
            fDelta = (acprSpan * 1.25 / (int)fftSize);
            // GSM bin grid: 1.667 MHz / 256 = 6.51 kHz per bin, with bin 0 about 837 kHz below
            // center.
            fStart = centerFreq - (int)fftSize / 2 * fDelta - fDelta / 2.0;
            //get bin values
            for (int averageCount = 0; averageCount < numAverages; averageCount++)
            {
                bool overloadOccurred = false;
                // With fftServo, the first pass uses fftData as the servo left it; later passes
                // take fresh spectra.
                if (averageCount > 0 || (!fftServo))
                {
                    Vsa.Arm();
                    Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overloadOccurred);
                }
                if (overloadOccurred)
                {
                    throw new Exception("Overload at measGsmFftAcpr");
                }
                if (FilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian) //alpha 3.5
                {
                    gausWeighted = true;
                    // Gaussian carrier window of 2 × 271 kHz. The weight is 1 at center, 0.5 at
                    // ±135.5 kHz and 1/16 at ±271 kHz.
                    filterBw = FilterBw * 2.0;
                }

                double startFreq = centerFreq - filterBw / 2;
                linStartIndex = (int)(Math.Floor((startFreq - fStart) / fDelta));
                linStopIndex = (int)(Math.Floor((startFreq - fStart + filterBw) / fDelta));

                for (int i = linStartIndex; i <= linStopIndex; i++)
                {
                    if (gausWeighted == true)
                    {
                        double offset = fStart + i * fDelta - centerFreq;
                        double weight = getGausFilterWeight(offset, FilterBw); 	//high rms adjustment, preserve power of centalized signal	
                        linChanPower += fftData[i] * weight;
                    }
                    else if (i == linStartIndex) //Partial Edge
                    {
                        double weight = (startFreq - fStart) / fDelta - linStartIndex;
                        linChanPower += fftData[i] * weight;
                    }
                    else if (i == linStopIndex) //Partial Edge
                    {
                        double weight = linStopIndex + 1 - ((startFreq - fStart + filterBw) / fDelta);
                        linChanPower += fftData[i] * weight;
                    }
                    else
                    {
                        linChanPower += fftData[i];
                    }
                }

                //measure ACPRs
                filterBw = acprFilterBw;
                // Bands are widened to 2 × acprFilterBw only when acprFilterType is Gaussian. The
                // GSM setup leaves acprFilterType as it was, so usually the 30 kHz width is used
                // directly, still Gaussian-weighted.
                if (acprFilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeGaussian) //alpha 3.5
                {
                    gausWeighted = true;
                    filterBw = acprFilterBw * 2.0;
                }
                for (int i = 0; i < numAcprMeas; i++)
                {
                    linStartFreq = centerFreq + acprOffsetFreq[i] - filterBw / 2;
                    linStartIndex = (int)(Math.Floor((linStartFreq - fStart) / fDelta));
                    linStopIndex = (int)(Math.Floor((linStartFreq - fStart + filterBw) / fDelta));
                    for (int index = linStartIndex; index <= linStopIndex; index++)
                    {
                        if (gausWeighted == true)
                        {
                            double offset = fStart + index * fDelta - centerFreq - acprOffsetFreq[i];
                            double weight = getGausFilterWeight(offset, acprFilterBw);
                            acprChanPower[i] += fftData[index] * weight;
                        }
                        else if (index == linStartIndex) //Partial Edge
                        {
                            double weight = (linStartFreq - fStart) / fDelta - linStartIndex;
                            acprChanPower[i] += fftData[index] * weight;
                        }
                        else if (index == linStopIndex) //Partial Edge
                        {
                            double weight = linStopIndex + 1 - ((linStartFreq - fStart + filterBw) / fDelta);
                            acprChanPower[i] += fftData[index] * weight;
                        }
                        else
                        {
                            acprChanPower[i] += fftData[index];
                        }
                    }
                }
            }
            //convert to db
            linChanPower = 10 * Math.Log10(linChanPower / numAverages);
            // Averaging is linear: the sums over all passes are divided by numAverages before
            // converting to dB.
            linChanPowerLog = linChanPower;
            rmsChanPower = linChanPower + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            rmsChanPower -= 10 * Math.Log10(windowEnbw);

            for (int i = 0; i < numAcprMeas; i++)
            {
                acprChanPower[i] = 10 * Math.Log10(acprChanPower[i] / numAverages);
                // Loss and ENBW cancel between band and carrier, leaving dBc.
                acpr[i] = acprChanPower[i] - linChanPowerLog;
            }
            if (!fftServo)
            {
                //Restore Power Mode
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
                Vsa.Apply();
            }
            if (numAcprMeas == 2)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0" };
                double[] values = new double[] { acpr[0], acpr[1], 
                sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 4)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { acpr[0], acpr[1],  
                acpr[2], acpr[3], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 6)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { acpr[0], acpr[1],
                    acpr[2], acpr[3], acpr[4], acpr[5], 
                sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// Configures the X-app's GSM ORFS measurement: mode, center frequency, device type,
        /// averaging (on only for more than one average), EXT1 trigger and a custom offset list.
        /// The input range is RefLevel + arbRmsValue minus the output loss, e.g. 30 + 3 - 20 = 13
        /// dBm. Nothing is sent without useM9300.
        /// </summary>
        public void configGsmOrfsMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":ORFS:AVER:COUN {0}\n", numAverages);
            AgVisa32.viPrintf(xApp, tempString);
            if (numAverages > 1)
            {
                AgVisa32.viPrintf(xApp, ":ORFS:AVER:STATE ON\n");
            }
            else
            {
                AgVisa32.viPrintf(xApp, ":ORFS:AVER:STATE OFF\n");
            }
            tempString = string.Format(":ORFS:TYPE {0}\n", type);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":ORFS:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, ":ORFS:LIST:MOD:STAT 0,0,0,0,1,1\n");
            AgVisa32.viPrintf(xApp, ":ORFS:LIST:SWIT:STAT 1,1,1\n");
            AgVisa32.viPrintf(xApp, ":ORFS:LIST:SEL CUST\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Starts the ORFS measurement, fetches its comma-separated results and stores numOffsets
        /// values. Modulation results come from fields 4, 6, 8…, switching results from 64, 66…,
        /// and an unknown orfsType stores nothing. An empty reply stores 999 in each slot. Four
        /// values plus the time are always logged.
        /// </summary>
        public void measGsmOrfs(int numOffsets, string orfsType)
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            AgVisa32.viPrintf(xApp, "INIT:ORFS\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:ORFS?\n");
            // Reads up to 8000 characters, enough for the long ORFS result list.
            AgVisa32.viRead(xApp, out rxBuffer, 8000);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');

                for (int i = 0; i < numOffsets; i++)
                {
                    switch (orfsType)
                    {
                        case "MOD":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[4 + i * 2]), 4);
                            break;
                        case "SWIT":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[64 + i * 2]), 4);
                            break;
                        default:
                            break;
                    }
                }

            }
            else
            {
                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex, i] = 999.0;
                }
            }

            string[] events = new string[] { "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" };
            string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sets up the X-app's phase and frequency error measurement: one unaveraged result,
        /// triggered on EXT1, with the same range rule as the ORFS setup.
        /// </summary>
        public void configGsmEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, "CONF:PFER\n");
            AgVisa32.viPrintf(xApp, "PFER:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "PFER:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "PFER:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Stores the first reply field in dataLog.evm; it is logged as average phase error in
        /// degrees. An empty reply stores 999 in both evm and dcLeakage.
        /// </summary>
        public void measGsmEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";

            AgVisa32.viPrintf(xApp, "INIT:PFER\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:PFER?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[0]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "Average Phase Error", "EVM Time" };
            string[] units = new string[] { "Degrees", "ms" };
            string[] formats = new string[] { "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sets up the X-app's combined GSM measurement with demodulation and ORFS on and the
        /// others off. With more than one average it captures that many bursts, one 4.615384 ms
        /// frame each, so 4 gives 18.461536 ms. The trigger is EXT1 with a -200 µs delay.
        /// </summary>
        public void configGsmCgsmMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            AgVisa32.viPrintf(xApp, ":CGSM:LIST:FORM PFER\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            if (numAverages > 1)
            {
                tempString = string.Format(":CGSM:SWE:BURS:NUMB {0}\n", numAverages);
                AgVisa32.viPrintf(xApp, tempString);
                tempString = string.Format(":CGSM:CAPT {0}MS\n", numAverages * 4.615384);
                AgVisa32.viPrintf(xApp, tempString);
                AgVisa32.viPrintf(xApp, "CGSM:SWE:BURS:INT 4.615384MS\n");
            }
            AgVisa32.viPrintf(xApp, ":TRIGger:CGSM:SEQuence:SOURce EXT1\n");
            AgVisa32.viPrintf(xApp, ":TRIGger:EXT1:DELAY -200us\n");
            AgVisa32.viPrintf(xApp, ":CGSM:DEM 1\n");
            AgVisa32.viPrintf(xApp, ":CGSM:PVT 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ZSP 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:HARM 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS 1\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:TYPE MOD\n");
            AgVisa32.viPrintf(xApp, ":CGSM:FLIS:ORFS:MOD:STAT 1,0,0,0,1,1,0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:AVER:FAST ON\n");
        }

        /// <summary>
        /// Reads the combined GSM result at frequency: phase error from field 0, and four ORFS
        /// values from fields 9, 12, 15 and 18. The first call on this object, GSM or EDGE, waits
        /// 100 ms and takes one reading that is thrown away. An empty reply stores 999 in evm and
        /// dcLeakage and leaves measAcpr unchanged.
        /// </summary>
        public void measGsmCgsm(double frequency)
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            if (firstCgsm)
            {
                //prime the pump, for some reason instrument doesnt have values yet, waits for second time...
                Delay(100);
                rxBuffer = "";
                AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
                AgVisa32.viRead(xApp, out rxBuffer, 800);
                firstCgsm = false;
            }
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);
            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                //Measurements, from manual--index shows with rx, does not work, without good values
                //0 PHASe ERRor rms
                //1 PHASe ERRor peaK
                //2 FSK ERRor rms
                //3 FSK ERRor peaK
                //4 SPECtrum DMod slow
                //5 DMOD fast fail
                //6 DMOD probability of success
                //7 ZEROSPAN Vmean
                //8 TOA 
                //9 ORFS 400k negative rms
                //10 ORFS 400k positive rms
                //11 ORFS Probability 400k negative
                //12 ORFS Probability 400k positive
                //13 ORFS 600k negative rms
                //14 ORFS 600k positive rms
                //15 ORFS Probability 600k negative
                //16 ORFS Probability 600k positive
                //17 HARMonics order 2
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[0]), 4);
                for (int i = 0; i < 4; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[9 + (i * 3)]), 4);
                }
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "Average Phase Error", "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" };
            string[] units = new string[] { "Degrees", "dBc", "dBc", "dBc", "dBc", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }
        
        /// <summary>
        /// EDGE counterpart of configGsmOrfsMeas, using the EORF command set with the same range
        /// rule, averaging and trigger.
        /// </summary>
        public void configEdgeOrfsMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":EORF:AVER:COUN {0}\n", numAverages);
            AgVisa32.viPrintf(xApp, tempString);
            if (numAverages > 1)
            {
                AgVisa32.viPrintf(xApp, ":EORF:AVER:STATE ON\n");
            }
            else
            {
                AgVisa32.viPrintf(xApp, ":EORF:AVER:STATE OFF\n");
            }
            tempString = string.Format(":EORF:TYPE {0}\n", type);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":EORF:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, ":EORF:LIST:MOD:STAT 0,0,0,0,1,1\n");
            AgVisa32.viPrintf(xApp, ":EORF:LIST:SWIT:STAT 1,1,1\n");
            AgVisa32.viPrintf(xApp, ":EORF:LIST:SEL CUST\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// EDGE counterpart of measGsmOrfs: the same field positions, the same 999 fill and the
        /// same four-value log.
        /// </summary>
        public void measEdgeOrfs(int numOffsets, string orfsType)
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            AgVisa32.viPrintf(xApp, "INIT:EORF\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:EORF?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 8000);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');

                for (int i = 0; i < numOffsets; i++)
                {
                    switch (orfsType)
                    {
                        case "MOD":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[4 + i * 2]), 4);
                            break;
                        case "SWIT":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[64 + i * 2]), 4);
                            break;
                        default:
                            break;
                    }
                }

            }
            else
            {
                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex, i] = 999.0;
                }
            }

            string[] events = new string[] { "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" };
            string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sets up the X-app's EDGE EVM measurement: single and unaveraged, triggered on EXT1.
        /// </summary>
        public void configEdgeEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, "CONF:EEVM\n");
            AgVisa32.viPrintf(xApp, "EEVM:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "EEVM:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "EEVM:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Stores reply field 1 as EVM in percent; an empty reply stores 999 in evm and dcLeakage.
        /// </summary>
        public void measEdgeEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";

            AgVisa32.viPrintf(xApp, "INIT:EEVM\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:EEVM?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[1]), 4);//index in documentation is +1 of true index 
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "EVM Time" };
            string[] units = new string[] { "Percent", "ms" };
            string[] formats = new string[] { "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Same as configGsmCgsmMeas except that the result list format is EEVM.
        /// </summary>
        public void configEdgeCgsmMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            AgVisa32.viPrintf(xApp, ":CGSM:LIST:FORM EEVM\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", (RefLevel + arbRmsValue)-getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            if (numAverages > 1)
            {
                tempString = string.Format(":CGSM:SWE:BURS:NUMB {0}\n", numAverages);
                AgVisa32.viPrintf(xApp, tempString);
                tempString = string.Format(":CGSM:CAPT {0}MS\n", numAverages * 4.615384);
                AgVisa32.viPrintf(xApp, tempString);
                AgVisa32.viPrintf(xApp, "CGSM:SWE:BURS:INT 4.615384MS\n");
            }
            AgVisa32.viPrintf(xApp, ":TRIGger:CGSM:SEQuence:SOURce EXT1\n");
            AgVisa32.viPrintf(xApp, ":TRIGger:EXT1:DELAY -200us\n");
            AgVisa32.viPrintf(xApp, ":CGSM:DEM 1\n");
            AgVisa32.viPrintf(xApp, ":CGSM:PVT 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ZSP 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:HARM 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS 1\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:TYPE MOD\n");
            AgVisa32.viPrintf(xApp, ":CGSM:FLIS:ORFS:MOD:STAT 1,0,0,0,1,1,0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:AVER:FAST ON\n");
        }

        /// <summary>
        /// Like measGsmCgsm, but EVM comes from field 1 and the ORFS values from fields 14, 17, 20
        /// and 23. The priming read is shared with the GSM version through firstCgsm.
        /// </summary>
        public void measEdgeCgsm(double frequency)
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            if (firstCgsm)
            {
                //prime the pump, for some reason instrument doesnt have values yet, waits for second time...
                Delay(100);
                rxBuffer = "";
                AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
                AgVisa32.viRead(xApp, out rxBuffer, 800);
                firstCgsm = false;
            }
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);
            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[1]), 4);
                for (int i = 0; i < 4; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[14 + (i * 3)]), 4);
                }
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" };
            string[] units = new string[] { "Percent", "dBc", "dBc", "dBc", "dBc", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sets up the X-app's WCDMA modulation-accuracy measurement: unaveraged, capture time
        /// 0.067, triggered on EXT2.
        /// </summary>
        public void configWcdmaEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL WCDMA\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, "CONF:RHO\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "RHO:CAPT:TIME 0.067\n");
            AgVisa32.viPrintf(xApp, "RHO:TRIG:SOUR EXT2\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Stores reply fields 0 and 4 as EVM (percent) and IQ origin offset (dB); an empty reply
        /// stores 999 in both.
        /// </summary>
        public void measWcdmaEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";

            AgVisa32.viPrintf(xApp, "INIT:RHO\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:RHO?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[0]), 4);//8 currently measured)
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[4]), 4);//8 currently measured)
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" };
            string[] units = new string[] { "Percent", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Like the other EVM setups, but the range also adds refLevelMargin, HSDPA is switched on,
        /// slot TS1 is measured and the trigger is immediate.
        /// </summary>
        public void configTdscdmaEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL TDSCDMA\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0) + refLevelMargin);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":RAD:CONF:HSDP:STAT ON\n");
            AgVisa32.viPrintf(xApp, ":SLOT TS1\n");
            AgVisa32.viPrintf(xApp, ":EVM:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, ":EVM:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, ":EVM:RINT 1\n");
            AgVisa32.viPrintf(xApp, ":EVM:TRIG:SOUR IMM\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Stores reply fields 2 and 20 as EVM and IQ origin offset, or 999 in both for an empty
        /// reply.
        /// </summary>
        public void measTdscdmaEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";

            AgVisa32.viPrintf(xApp, "INIT:EVM\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:EVM?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[2]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[20]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" };
            string[] units = new string[] { "Percent", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sets up the X-app's CDMA2000 modulation measurement: unaveraged and immediately
        /// triggered.
        /// </summary>
        public void configEvDoRhoMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL CDMA2K\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0));
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, "CONF:RHO\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "RHO:TRIG:SOUR IMM\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Uses the same fields as measWcdmaEvm: 0 for EVM and 4 for origin offset.
        /// </summary>
        public void measEvDoRho()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";

            AgVisa32.viPrintf(xApp, "INIT:RHO\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:RHO?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[0]), 4);//8 currently measured)
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[4]), 4);//8 currently measured)
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" };
            string[] units = new string[] { "Percent", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Reads power with whatever filter and duration are currently configured, and stores it
        /// plus the output loss as dataLog.txLeakage.
        /// </summary>
        public void measLteNS()
        {
            //configure narrow span and filter for pin < -60 dBm for measTxLeakage();
            sw1.Reset();
            sw1.Start();
            //measure NS power
            Vsa.Arm();
            double outputPower = -200;
            bool overloadOccurred = false;
            Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref outputPower, ref overloadOccurred);
            if (overloadOccurred)
            {
                throw new Exception("Overload at measLteNS");
            }
            outputPower += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
            dataLog.txLeakage[dataLog.testIndex] = outputPower;
            string[] events = new string[] { "NS Pout", "NS Time" };
            string[] units = new string[] { "dBm", "ms" };
            string[] formats = new string[] { "0.00", "0" };
            double[] values = new double[] { dataLog.txLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Power-mode LTE ACPR over all six offsets, whatever numAcprMeas says. Bands 0-3 go
        /// through the ACPR filter (acprFilterType and acprFilterBw, with FilterAlpha), and bands
        /// 4-5 through the main channel filter. Each is stored as dBc against dataLog.chanPower.
        /// The analyzer is left with the main filter and acprDuration.
        /// </summary>
        public void measLteAcpr()
        {
            sw1.Reset();
            sw1.Start();
            double pwr = -200;
            bool overloadOccurred = false;

            Vsa.PowerAcquisition.ChannelFilter.Configure(acprFilterType, FilterAlpha, acprFilterBw);
            Vsa.PowerAcquisition.Duration = acprDuration;

            //measure 5 MHz ACPRs with 3.84 RRC noiseless
            for (int i = 0; i < 4; i++)
            {
                Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref pwr, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at measLteAcpr");
                }
                pwr += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - dataLog.chanPower[dataLog.testIndex];
                dataLog.measAcprOverload[dataLog.testIndex, i] = overloadOccurred;
            }
            //measure 20 MHz ACPRs with 18 noiseless
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.PowerAcquisition.Duration = acprDuration;
            for (int i = 4; i < 6; i++)
            {
                Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref pwr, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at measLteAcpr");
                }
                pwr += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - dataLog.chanPower[dataLog.testIndex];
                dataLog.measAcprOverload[dataLog.testIndex, i] = overloadOccurred;
            }
            // The offset is cleared so later power readings are at the carrier.
            Vsa.PowerAcquisition.OffsetFrequency = 0.0;
            string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" };
            string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], dataLog.measAcpr[dataLog.testIndex, 4], 
                    dataLog.measAcpr[dataLog.testIndex, 5], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// FFT LTE ACPR: the carrier is summed over a rectangular FilterBw window, bands 0-3 with
        /// the ACPR filter's weighting, and bands 4-5 over a rectangular FilterBw window. Each is
        /// stored in dataLog.measAcpr as dBc. It indexes bands 0 to 5, so numAcprMeas must be 6, as
        /// the LTE setups set it.
        /// </summary>
        public void measLteFftAcpr()
        {
            sw1.Reset();
            sw1.Start();
            double centerFreq = Vsa.RF.Frequency;
            double[] acprChanPower = new double[numAcprMeas];
            double[] acpr = new double[numAcprMeas];
            bool rrcFilter = false;
            double filterBw = FilterBw;
            double linStartFreq, linChanPower = 0, rmsChanPower;
            int linStartIndex, linStopIndex;
            double linChanPowerLog = 0.0;

            //Measure power at center frequency
            if (!fftServo)
            {
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModeFFT;
                int averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                switch (fftWindow)
                {
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeUniform:
                        windowEnbw = 1.0;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeGaussian: //alpha 3.5
                        windowEnbw = 2.215;
                        break;
                    case AgM9393FFTWindowShapeEnum.AgM9393FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new System.Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
                bool overloadOccurred = false;
                Vsa.Apply();
                Vsa.Arm();
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overloadOccurred);

                //Restore Power Mode
                Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
                Vsa.Apply();
                if (overloadOccurred)
                {
                    throw new Exception("Overload at measLteFftAcpr");
                }
                centerFreq = Vsa.RF.Frequency;
                fDelta = (acprSpan * 1.25 / (int)fftSize);
                fStart = centerFreq - (int)fftSize / 2 * fDelta - fDelta / 2.0;
                // The carrier window is rectangular whatever FilterType says. For 20 MHz LTE the
                // span is 76.8 MHz, giving 300 kHz bins, so the 18 MHz window covers 60 bins.
                double startFreq = centerFreq - FilterBw / 2;
                int kSignalStart = (int)(Math.Floor((startFreq - fStart) / fDelta));
                int kSignalStop = (int)(Math.Floor((startFreq - fStart + filterBw) / fDelta));

                for(int i = kSignalStart; i<= kSignalStop; i++)
                {
                    if (i == kSignalStart) //Partial Edge
                    {
                        double weight = (startFreq - fStart) / fDelta - kSignalStart;
                        linChanPower += fftData[i] * weight;
                    }
                    else if (i == kSignalStop) //Partial Edge
                    {
                        double weight = kSignalStop+1 - ((startFreq - fStart + filterBw) / fDelta);
                        linChanPower += fftData[i] * weight;
                    }
                    else
                    {
                        linChanPower += fftData[i];
                    }
                }
                linChanPowerLog = 10 * Math.Log10(linChanPower);
                rmsChanPower = linChanPowerLog + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);
                rmsChanPower -= 10 * Math.Log10(windowEnbw);
            }
            else
            {
                linChanPowerLog = dataLog.chanPower[dataLog.testIndex] - 
                    getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0) + 
                    10 * Math.Log10(windowEnbw);
            }
            //measure ACPRs with 3.84 filter, compare noiseless to 13 dB db wire bandwidth
            filterBw = acprFilterBw;
            // The widening for offsets 0 to 3 follows the ACPR filter type.
            if (acprFilterType == AgM9393ChannelFilterShapeEnum.AgM9393ChannelFilterShapeRootRaisedCosine)
            {
                rrcFilter = true;
                filterBw = acprFilterBw * 1.3;//1.3x rms power so 6dB BW=1.3xNoiselessBandwidth   (13 dB is 5% of the power)
            }
            for (int i = 0; i < 4; i++)
            {

                linStartFreq = centerFreq + acprOffsetFreq[i] - filterBw / 2;
                linStartIndex = (int)(Math.Floor((linStartFreq - fStart) / fDelta));
                linStopIndex = (int)(Math.Floor((linStartFreq - fStart + filterBw) / fDelta));
                for(int index = linStartIndex; index<= linStopIndex; index++)
                {
                    if (rrcFilter == true)
                    {
                        double offset = fStart + index * fDelta - centerFreq - acprOffsetFreq[i];
                        double weight = getRrcFilterWeightSquared(offset, acprFilterBw, acprFilterAlpha);
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else if (index == linStartIndex) //Partial Edge
                    {
                        double weight = (linStartFreq - fStart) / fDelta - linStartIndex;
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else if (index == linStopIndex) //Partial Edge
                    {
                        double weight = linStopIndex+1 - ((linStartFreq - fStart + filterBw)/ fDelta);
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else
                    {
                        acprChanPower[i] += fftData[index];
                    }
                }
                acprChanPower[i] = 10 * Math.Log10(acprChanPower[i]);
                acpr[i] = acprChanPower[i] - linChanPowerLog;
                dataLog.measAcpr[dataLog.testIndex, i] = acpr[i];
            }
            for (int i = 4; i < 6; i++)
            {
                // Bands 4-5 use the full channel window shifted by their offset, e.g. an 18 MHz
                // window at ±20 MHz for 20 MHz LTE.
                linStartFreq = centerFreq + acprOffsetFreq[i] - FilterBw / 2;
                linStartIndex = (int)(Math.Floor((linStartFreq - fStart) / fDelta));
                linStopIndex = (int)(Math.Floor((linStartFreq - fStart + FilterBw) / fDelta));
                for(int index = linStartIndex; index<= linStopIndex; index++)
                {
                    if (index == linStartIndex) //Partial Edge
                    {
                        double weight = (linStartFreq - fStart) / fDelta - linStartIndex;
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else if (index == linStopIndex) //Partial Edge
                    {
                        double weight = linStopIndex+1 - ((linStartFreq - fStart + FilterBw)/ fDelta);
                        acprChanPower[i] += fftData[index] * weight;
                    }
                    else
                    {
                        acprChanPower[i] += fftData[index];
                    }
                }
                acprChanPower[i] = 10 * Math.Log10(acprChanPower[i]);
                acpr[i] = acprChanPower[i] - linChanPowerLog;
                dataLog.measAcpr[dataLog.testIndex, i] = acpr[i]; //Use Noiseless 18MHz for 20MHz Measurements
            }
            if (numAcprMeas == 2)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0" };
                double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1], 
                sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 4)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],  
                dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
            else if (numAcprMeas == 6)
            {
                string[] events = new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" };
                string[] units = new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" };
                string[] formats = new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" };
                double[] values = new double[] { dataLog.measAcpr[dataLog.testIndex, 0], dataLog.measAcpr[dataLog.testIndex, 1],
                    dataLog.measAcpr[dataLog.testIndex, 2], dataLog.measAcpr[dataLog.testIndex, 3], dataLog.measAcpr[dataLog.testIndex, 4], dataLog.measAcpr[dataLog.testIndex, 5], 
                sw1.ElapsedMilliseconds };
                dataLog.logDataItems(events, units, formats, values);
            }
        }

        /// <summary>
        /// Sets up the X-app's LTE modulation analysis: direction and bandwidth preset from the
        /// arguments, EXT2 trigger, one-slot result length and interval, and equalizer training set
        /// to RSD. The range adds refLevelMargin.
        /// </summary>
        public void configLteEvmMeas(string standard, string bw, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL LTE\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0) + refLevelMargin);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format("SENSe:RADio:STANdard:DIRection {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format("SENSe:RADio:STANdard:PRESet {0}\n", bw);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":TRIG:CEVM:SEQ:SOUR EXT2\n\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:RES:LENG 1\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:ASB SLOT\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:INT:SLOT 1\n");
            AgVisa32.viPrintf(xApp, "CEVM:EVM:COPY\n");
            AgVisa32.viPrintf(xApp, "CEVM:EQU:TRA RSD\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Starts the measurement and fetches without *OPC. It stores field 0 as EVM and field 18
        /// as IQ origin offset, or 999 in both for an empty reply.
        /// </summary>
        public void measLteEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            AgVisa32.viPrintf(xApp, "INIT:CEVM\n");
            AgVisa32.viPrintf(xApp, "FETC:CEVM?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[0]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[18]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" };
            string[] units = new string[] { "Percent", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// TDD version of the LTE setup, with a five-slot result length and interval.
        /// </summary>
        public void configLteTddEvmMeas(string standard, string bw, double frequency, double RefLevel)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL LTETDD\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0) + refLevelMargin);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format("SENSe:RADio:STANdard:DIRection {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format("SENSe:RADio:STANdard:PRESet {0}\n", bw);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format("SENSe:RADio:STANdard:PRESet {0}\n", bw);
            AgVisa32.viPrintf(xApp, ":TRIG:CEVM:SEQ:SOUR EXT2\n\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:RES:LENG 5\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:ASB SLOT\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:INT:SLOT 5\n");
            AgVisa32.viPrintf(xApp, "CEVM:EVM:COPY\n");
            AgVisa32.viPrintf(xApp, "CEVM:EQU:TRA RSD\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Same reading and field positions as measLteEvm, for the TDD mode.
        /// </summary>
        public void measLteTddEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            AgVisa32.viPrintf(xApp, "INIT:CEVM\n");
            AgVisa32.viPrintf(xApp, "FETC:CEVM?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[0]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[18]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999.0;
                dataLog.dcLeakage[dataLog.testIndex] = 999.0;
            }
            string[] events = new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" };
            string[] units = new string[] { "Percent", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Sets up the X-app's WLAN EVM and SEM measurements. The range is 2 dB above RefLevel +
        /// arbRmsValue minus the output loss, a 75 µs gate opens 610 µs after the trigger, and both
        /// measurements get their own averaging count.
        /// </summary>
        public void configWlanMeas(string standard, double frequency, double RefLevel, int evmAvgCount, int semAvgCount)
        {
            if (!useM9300)
            { return; }

            AgVisa32.viPrintf(xApp, "INST:SEL WLAN\n");
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0) + 2);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":RAD:STAN {0}\n", standard);
            AgVisa32.viPrintf(xApp, tempString);
            //Asjust for 610us to 75us to +-20 us window
            AgVisa32.viPrintf(xApp, "SWE:EGAT:DEL 610us\n");
            AgVisa32.viPrintf(xApp, "SWE:EGAT:LENG 75us\n");
            // The trigger input follows the analyzer's trigger source: PXI trigger 2 maps to EXT2,
            // front-panel trigger 1 to EXT1, anything else to RF burst.
            if (vsaTriggerSource == AgM9393TriggerEnum.AgM9393TriggerPXITrigger2)
            {
                AgVisa32.viPrintf(xApp, ":TRIG:EVM:SOUR EXT2\n");
                AgVisa32.viPrintf(xApp, ":TRIG:SEM:SOUR EXT2\n");
            }
            else if (vsaTriggerSource == AgM9393TriggerEnum.AgM9393TriggerFrontPanelTrigger1)
            {
                AgVisa32.viPrintf(xApp, ":TRIG:EVM:SOUR EXT1\n");
                AgVisa32.viPrintf(xApp, ":TRIG:SEM:SOUR EXT1\n");
            }
            else
            {
                AgVisa32.viPrintf(xApp, ":TRIG:EVM:SOUR RFB\n");
                AgVisa32.viPrintf(xApp, ":TRIG:SEM:SOUR RFB\n");
            }
            AgVisa32.viPrintf(xApp, ":EVM:AVER:STAT 1\n");
            tempString = string.Format(":EVM:AVER:COUN {0} \n", evmAvgCount);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":SEM:AVER:STAT 1\n");
            tempString = string.Format(":SEM:AVER:COUN {0} \n", semAvgCount);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Turns the gate off and measures EVM. It stores fields 1, 11 and 13 as EVM (dB), symbol
        /// clock error (ppm) and carrier leakage (dB); an empty reply stores 999 in all three.
        /// </summary>
        public void measWlanEvm()
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";

            AgVisa32.viPrintf(xApp, "SWE:EGAT Off\n");
            AgVisa32.viPrintf(xApp, "INIT:EVM\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
            AgVisa32.viPrintf(xApp, "FETC:EVM1?\n");
            AgVisa32.viRead(xApp, out rxBuffer, 800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[1]), 4);//8 currently measured)
                dataLog.symClkErr[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[11]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(arr[13]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.symClkErr[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;//used for evm per stream for mimo
            }
            string[] events = new string[] { "EVM (RMS)", "Symbol Clock Error", "Carrier Leakage", "EVM Time" };
            string[] units = new string[] { "dB", "ppm", "dB", "ms" };
            string[] formats = new string[] { "0.00", "0.00", "0.00", "0" };
            double[] values = new double[] { dataLog.evm[dataLog.testIndex], dataLog.symClkErr[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex],
                sw1.ElapsedMilliseconds };
            dataLog.logDataItems(events, units, formats, values);
        }

        /// <summary>
        /// Turns the gate on, reads the SEM result and stores numOffsets margins starting at field
        /// 70. The log has one item per margin plus the time.
        /// </summary>
        public void measWlanSem(int numOffsets)
        {
            if (!useM9300)
            { return; }

            sw1.Reset();
            sw1.Start();
            string rxBuffer = "";
            AgVisa32.viPrintf(xApp, "SWE:EGAT ON\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
            AgVisa32.viPrintf(xApp, ":READ:SEM?\n");
            // Reads up to 1800 characters, enough to reach field 70 and beyond.
            AgVisa32.viRead(xApp, out rxBuffer, 1800);

            if (rxBuffer != "")
            {
                string[] arr = rxBuffer.Split(',');

                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.semMargin[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(arr[i + 70]), 4);
                }
            }
            else
            {
                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.semMargin[dataLog.testIndex, i] = 999.0;
                }
            }
            string[] events = new string[numOffsets + 1];
            string[] units = new string[numOffsets + 1];
            string[] formats = new string[numOffsets + 1];
            double[] values = new double[numOffsets + 1];
            for (int i = 0; i < numOffsets; i++)
            {
                events[i] = "SEM Margin " + i.ToString();
                units[i] = "dBc";
                formats[i] = "0.00";
                values[i] = dataLog.semMargin[dataLog.testIndex, i];
            }
            events[events.Length - 1] = "SEM Time";
            units[events.Length - 1] = "ms";
            formats[events.Length - 1] = "0";
            values[events.Length - 1] = sw1.ElapsedMilliseconds;
            dataLog.logDataItems(events, units, formats, values);
        }
        #endregion
        #region supporting routines
        
        /// <summary>
        /// Walks through one hand-off on a shared session. It configures the driver and reads
        /// power, checks the analyzer in so the X-app can run a modulation measurement, then checks
        /// it out, restores driver defaults and configures it again. loadXapps must have run first.
        /// </summary>
        private void simpleExample(double centerFreq, double targetPout)
        {

            //Perform VSA Setup
            //These values will require adjustment based on the specific DUT, test conditions and test setup.
            Vsa.RF.Frequency = centerFreq;
            Vsa.RF.Power = targetPout;
            Vsa.RF.Conversion = AgM9393ConversionEnum.AgM9393ConversionAuto;
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;
            //Within a test setting it may make sense to  configure the backoff power based upon the DUT's selected operating mode and select a corresponding
            //IFBandwidth to prevent acquiring extra noise which may affect the measurement.

            //The M938X Vector signal generators and the delay of the test setup and DUT will be configured such that the VSA trigger is supplied once the DUT has begun to 
            //output the RF signal.  The delay setting may need to be adjusted such that the trigger will still become active even if the RF output turns on late.

            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            Vsa.PowerAcquisition.Bandwidth = sampleRate;
            Vsa.PowerAcquisition.Duration = pwrDuration;
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            //SampleRate settings for spectral replication resolution should be chosen to span a bandwidth around 133% of <your device's> modulation bandwidth
            //to be sure that the measurement has proper dynamic range to characterize performance over the regulatory required ACPR offsets.  This will likelyneed
            //to be adjusted based on the standard under test and the DUTs modulation bandwidth.  The filter used for the PowerAcquisition should be chosen to
            //characterize the <your devices's> mdoulation measurement bandwidth.
            Vsa.Apply();

            Vsa.WaitUntilSettled(100);
            string tempString = string.Format(":FREQ:CENT {0} Hz\n", centerFreq);
            AgVisa32.viPrintf(xApp, tempString);
            tempString = string.Format(":POW:RANGE {0} dBm\n", targetPout);
            AgVisa32.viPrintf(xApp, tempString);
            AgVisa32.viPrintf(xApp, ":SENSE:RAD:STAN W3GPP\n");
            tempString = string.Format(":RAD:DEV {0}\n", "MS");
            AgVisa32.viPrintf(xApp, tempString);

            //Power Measurement
            Vsa.Arm();
            double outputPower = -200;
            bool overloadOccurred = false;
            Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref outputPower, ref overloadOccurred);
            if (overloadOccurred)
            {
                throw new Exception("Overload at measStdPout");
            }
            //Restore Main Application Control
            M9000.Checkin(m9000Resource);

            //Measure EVM
            AgVisa32.viPrintf(xApp, "INIT:RHO\n");//scpi commands must end with \n to execute, \n is no display
            AgVisa32.viPrintf(xApp, "*OPC\n");//Can use a string to specify an alternate action after operation complete
            AgVisa32.viPrintf(xApp, "FETC:RHO?\n");//scpi query which returns a value
            string rxBuffer;
            AgVisa32.viRead(xApp, out rxBuffer, 800);//size of string allocated in memory, too big and string will be off, too small and will be truncated

            //reset VSA version of M9393: 
            M9000.Checkout(_key, ref m9000Resource, 5000, null);
            Vsa.RestoreDefaultProperties();

            //Perform VSA Setup
            //These values will require adjustment based on the specific DUT, test conditions and test setup.
            Vsa.RF.Frequency = centerFreq;
            Vsa.RF.Power = targetPout;
            Vsa.RF.Conversion = AgM9393ConversionEnum.AgM9393ConversionAuto;
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;

            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            Vsa.PowerAcquisition.Bandwidth = sampleRate;
            Vsa.PowerAcquisition.Duration = pwrDuration;
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.Apply();

            Vsa.WaitUntilSettled(100);
        }

        /// <summary>
        /// Returns the output loss in dB at frequency for one path column. Outside the table it
        /// returns the end value; inside, it interpolates on a straight line between the two
        /// neighbouring points. Example: 10 dB at 1 GHz and 12 dB at 2 GHz give 10.5 dB at 1.25
        /// GHz.
        /// </summary>
        public double getOutputAtten(double frequency, int path)
        {
            if (frequency <= outputCalFreqs[0])
            {
                return outputCalValues[0, path];
            }
            if (frequency >= outputCalFreqs[outputCalFreqs.Length-1])
            {
                return outputCalValues[outputCalFreqs.Length - 1, path];
            }
            int index = 0;
            // Stops at the first table frequency that is not below the request. The range checks
            // above guarantee that index is at least 1 here.
            while (frequency > outputCalFreqs[index])
            {
                index++;
            }
            return linear(frequency, outputCalFreqs[index-1], outputCalFreqs[index], outputCalValues[index - 1, path], outputCalValues[index, path]);
        }

        /// <summary>
        /// Same lookup, applied to the input table.
        /// </summary>
        public double getInputAtten(double frequency, int path)
        {
            if (frequency <= inputCalFreqs[0])
            {
                return inputCalValues[0, path];
            }
            if (frequency >= inputCalFreqs[inputCalFreqs.Length - 1])
            {
                return inputCalValues[inputCalFreqs.Length - 1, path];
            }
            int index = 0;
            while (frequency > inputCalFreqs[index])
            {
                index++;
            }
            return linear(frequency, inputCalFreqs[index - 1], inputCalFreqs[index], inputCalValues[index - 1, path], inputCalValues[index, path]);
        }

        /// <summary>
        /// Straight line through (x0, y0) and (x1, y1). Duplicate x values return the mean of y0
        /// and y1 instead of dividing by zero.
        /// </summary>
        public double linear(double x, double x0, double x1, double y0, double y1)
        {
            if ((x1 - x0) == 0)
            {
                return (y0 + y1) / 2.0;
            }
            return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
        }

        /// <summary>
        /// Replaces both tables with six points, 1 to 6 GHz, on one path, each holding the given
        /// flat loss. The constructor calls it with zeros.
        /// </summary>
        public void initCalData(double inputLoss = 0.0, double outputLoss = 0.0)
        {
            int inputNumFreqs = 6;
            int outputNumFreqs = 6;
            int inputNumPaths = 1;
            int outputNumPaths = 1;
            if (inputCalFreqs != null)
            {
                inputCalFreqs = null;
            }
            if (inputCalValues != null)
            {
                inputCalValues = null;
            }
            if (outputCalFreqs != null)
            {
                outputCalFreqs = null;
            }
            if (outputCalValues != null)
            {
                outputCalValues = null;
            }
            inputCalFreqs = new double[inputNumFreqs];
            inputCalValues = new double[inputNumFreqs, inputNumPaths];
            outputCalFreqs = new double[outputNumFreqs];
            outputCalValues = new double[outputNumFreqs, outputNumPaths];
            for (int i = 0; i < inputNumFreqs; i++)
            {
                inputCalFreqs[i] = 1e9 * (i + 1);
                for (int j = 0; j < inputNumPaths; j++)
                {
                    inputCalValues[i, j] = inputLoss;
                }
            }
            for (int i = 0; i < outputNumFreqs; i++)
            {
                outputCalFreqs[i] = 1e9 * (i + 1);
                for (int j = 0; j < outputNumPaths; j++)
                {
                    outputCalValues[i, j] = outputLoss;
                }
            }
        }

        /// <summary>
        /// Loads both loss tables from the text format that runPowerCal writes. Header lines are
        /// read, in any order, until the INPUT FREQS, INPUT PATHS, OUTPUT FREQS and OUTPUT PATHS
        /// counts are all non-zero. Then the INPUT DATA and OUTPUT DATA sections, in either order,
        /// are read row by row. Lines are upper-cased first, so matching ignores case.
        /// </summary>
        public void readCalData(string filePath, string fileName)
        {
            int inputNumFreqs = 0;
            int outputNumFreqs = 0;
            int inputNumPaths = 0;
            int outputNumPaths = 0;
            // The old tables are dropped first, so a read that fails before the new arrays exist
            // leaves the lookups with no table.
            if (inputCalFreqs != null)
            {
                inputCalFreqs = null;
            }
            if (inputCalValues != null)
            {
                inputCalValues = null;
            }
            if (outputCalFreqs != null)
            {
                outputCalFreqs = null;
            }
            if (outputCalValues != null)
            {
                outputCalValues = null;
            }
            FileStream aFile = new FileStream(filePath + fileName, FileMode.Open);
            TextReader aReader = new StreamReader(aFile);
            try
            {
                string tempStr = "";
                while ((inputNumFreqs == 0) || (outputNumFreqs == 0) || (inputNumPaths == 0) || (outputNumPaths == 0))
                {
                    // If the file ends before all four counts are found, ReadLine returns null and
                    // ToUpper throws.
                    tempStr = aReader.ReadLine();
                    tempStr = tempStr.ToUpper();
                    string[] tempStrArr = tempStr.Split(',');
                    if (tempStrArr[0].Contains("INPUT FREQS"))
                    {
                        inputNumFreqs = Convert.ToInt32(tempStrArr[1]);
                    }
                    if (tempStrArr[0].Contains("INPUT PATHS"))
                    {
                        inputNumPaths = Convert.ToInt32(tempStrArr[1]);
                    }
                    if (tempStrArr[0].Contains("OUTPUT FREQS"))
                    {
                        outputNumFreqs = Convert.ToInt32(tempStrArr[1]);
                    }
                    if (tempStrArr[0].Contains("OUTPUT PATHS"))
                    {
                        outputNumPaths = Convert.ToInt32(tempStrArr[1]);
                    }
                }
                inputCalFreqs = new double[inputNumFreqs];
                inputCalValues = new double[inputNumFreqs, inputNumPaths];
                outputCalFreqs = new double[outputNumFreqs];
                outputCalValues = new double[outputNumFreqs, outputNumPaths];
                bool foundInputData = false;
                bool foundOutputData = false;
                while ((foundInputData == false) || (foundOutputData == false))
                {
                    tempStr = aReader.ReadLine();
                    tempStr = tempStr.ToUpper();
                    if (tempStr.Contains("INPUT DATA"))
                    {
                        int count = 0;
                        while (count < inputNumFreqs)
                        {
                            tempStr = aReader.ReadLine();
                            tempStr = tempStr.ToUpper();
                            if ((!tempStr.Contains("FREQUENCY")) && (!tempStr.Contains("//")))
                            {
                                string[] tempStrArr = tempStr.Split(',');
                                inputCalFreqs[count] = Convert.ToDouble(tempStrArr[0]);
                                // Columns beyond the declared path count are ignored, and missing
                                // columns stay 0.
                                for (int path = 1; ((path < tempStrArr.Length) && (path < (inputNumPaths + 1))); path++)
                                {
                                    inputCalValues[count, path - 1] = Convert.ToDouble(tempStrArr[path]);
                                }
                                count++;
                            }
                        }
                        foundInputData = true;
                    }
                    if (tempStr.Contains("OUTPUT DATA"))
                    {
                        int count = 0;
                        while (count < outputNumFreqs)
                        {
                            tempStr = aReader.ReadLine();
                            tempStr = tempStr.ToUpper();
                            if ((!tempStr.Contains("FREQUENCY")) && (!tempStr.Contains("//")))
                            {
                                string[] tempStrArr = tempStr.Split(',');
                                outputCalFreqs[count] = Convert.ToDouble(tempStrArr[0]);
                                for (int path = 1; ((path < tempStrArr.Length) && (path < (outputNumPaths + 1))); path++)
                                {
                                    outputCalValues[count, path - 1] = Convert.ToDouble(tempStrArr[path]);
                                }
                                count++;
                            }
                        }
                        foundOutputData = true;
                    }
                }
            }
            finally
            {
                aReader.Close();
                aFile.Close();
            }
        }

        /// <summary>
        /// Shows how the tables are applied: the output loss is added to an analyzer reading, and
        /// the input loss is added when computing the baseband power for a target input.
        /// </summary>
        private void useCalExample()
        {
            //These values will require adjustment based on the specific DUT, test conditions and test setup.
            double pwr = -200;
            double targetPower = 0.0;
            double waveformPapr = 0.0;
            pwr += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency, 0);//get path information from IVT file.
            Vsg.Modulation.BasebandPower = targetPower - waveformPapr - Vsg.RF.Level + getInputAtten(Vsg.RF.Frequency, 0);
        }

        /// <summary>
        /// Samples both loss tables from 0.1 to 8.8 GHz in 300 MHz steps on path 0, the one path
        /// the default and runPowerCal-written tables hold. Results stay local.
        /// </summary>
        public void testCaldata()
        {
            double[,] tempMeas = new double[30, 3];
            double freqStart = 100e6;
            double freqStep = 300e6;
            int path = 0;
            for (int i = 0; i < 30; i++)
            {
                // Column 0 holds the frequency in GHz; columns 1 and 2 hold the input and output
                // loss.
                tempMeas[i,0] = (freqStart+i*freqStep)/1e9;
                tempMeas[i,1] = getInputAtten(freqStart+i*freqStep, path);
                tempMeas[i, 2] = getOutputAtten(freqStart + i * freqStep, path);
            }
        }

        /// <summary>
        /// Three-stage path calibration using a power meter and operator prompts. First, input loss
        /// = calPowerLevel minus the meter reading at the end of the input cable. Then, with the
        /// input cable joined to the output cable, output loss = meter reading minus analyzer
        /// reading. Finally the generator is raised by the input loss and the corrected analyzer
        /// reading is kept as a check. The tables are written to filePath in readCalData's format,
        /// plus an Error Data section.
        /// </summary>
        public void runPowerCal(string resourceDesc, string testWaveform, double[] freqs, double calPowerLevel, string filePath, 
            bool align = false, double nominalInLoss = 0.0, double nominalOutLoss = 0.0)
        {
            string tempInstrumentResponse;
            string tempSensorCmd;
            double[] measInPower = new double[freqs.Length];
            double[] inputLoss = new double[freqs.Length];
            double[] measOutPower = new double[freqs.Length];
            double[] outputLoss = new double[freqs.Length];
            double pwr = -200;
            bool overloadOccurred = false;

            //Reset Alignments
            for (int i = 0; i < freqs.Length; i++)
            {
                // Resets the first freqs.Length entries, so freqs may be no longer than numTests.
                rfOffset[i] = 0;
                scaleOffset[i] = 1;
            }

            //Start VISA Resource Manager
            if (oRm == null)
            {
                oRm = new ResourceManager();
            }
            //Open PSA Power Meter PSA GPIB=16
            if (pm == null)
            {
                pm = new FormattedIO488();
                // Opened without a lock and with a 20 s I/O timeout; later calls reuse this
                // session.
                pm.IO = (IMessage)oRm.Open(resourceDesc, AccessMode.NO_LOCK, 2000, "");
                pm.IO.Timeout = 20000;
            }

            //clear bus
            do
            {
                // Reads the meter's error queue until it reports no error, so earlier errors do
                // not spoil the readings.
                pm.WriteString("SYSTEM:ERROR?", true);
                tempInstrumentResponse = pm.ReadString();
            } while (!tempInstrumentResponse.ToUpper().Contains("NO ERROR"));

            //Preset PSA
            pm.WriteString("SYST:PRES DEF", true);

            //initialize instruments
            Vsg.RF.Frequency = freqs[0];
            Vsg.Modulation.BasebandFrequency = 0;
            Vsg.Modulation.BasebandPower = 0;
            Vsg.RF.Level = calPowerLevel;
            Vsg.Modulation.PlayArb(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);

            //zero power meter
            DialogResult result3 = MessageBox.Show("Zero Power Sensor?", "Calibration", MessageBoxButtons.YesNo);
            if (result3 == DialogResult.Yes)
            {
                pm.WriteString("CAL:ZERO:TYPE INT", true);
                pm.WriteString("CAL", true);
                pm.WriteString("*OPC?", true);
                tempInstrumentResponse = pm.ReadString();

                //check for sensor command error
                pm.WriteString("SYSTEM:ERROR?\n", true);
                tempInstrumentResponse = pm.ReadString();
                if (!tempInstrumentResponse.ToUpper().Contains("NO ERROR"))
                {
                    throw new Exception("Power Meter Error:\n" + tempInstrumentResponse);
                }
            }

            //configure power meter
            pm.WriteString("*INIT:CONT OFF", true);
            pm.WriteString("INIT\n", true);
            pm.WriteString("FETC?\n", true);
            tempInstrumentResponse = pm.ReadString();
            // Expected power at the sensor: calPowerLevel less the nominal input loss.
            tempSensorCmd = string.Format("CONF:POW:AC {0},DEF", (calPowerLevel - nominalInLoss));
            pm.WriteString(tempSensorCmd, true);

            //Remove input cable from output of DUT
            DialogResult result2 = MessageBox.Show("Connect Power Sensor to end of DUT input cable", "Calibration");

            //loop through frequencies, taking input and output power measurements
            for (int index = 0; index < freqs.Length; index++)
            {
                tempSensorCmd = string.Format("FREQ {0}", freqs[index]);
                pm.WriteString(tempSensorCmd, true);
                Vsg.RF.Frequency = freqs[index];
                Vsg.Apply();
                Vsg.RF.WaitUntilSettled(100);
                if (align)
                {
                    Vsg.Calibration.PowerSearch.DoPowerSearch(ref rfOffset[index], ref scaleOffset[index]);
                }
                Delay(100);
                pm.WriteString("INIT\n", true);
                pm.WriteString("FETC?\n", true);
                tempInstrumentResponse = pm.ReadString();
                measInPower[index] = Convert.ToDouble(tempInstrumentResponse);
                // Example: 0 dBm set and -1.8 dBm at the meter give an input loss of 1.8 dB.
                inputLoss[index] = calPowerLevel - measInPower[index];
            }
            //Restore Cable on output of DUT
            DialogResult result = MessageBox.Show("Connect DUT input cable to DUT output cable.", "Calibration");

            AgM938xMarkerEnum rfMarker, alcMarker;
            double arbScale = this.arbScale;    //Create temporary variables for freeing tempScale and Markers
            rfMarker = this.rfMarker;
            alcMarker = this.alcMarker;
            // Updates arbSampleRate and arbRmsValue; the local copies shadow arbScale and the
            // marker fields.
            Vsg.Modulation.IQ.ArbInformation(testWaveform, ref arbSampleRate, ref arbRmsValue, ref arbScale, ref rfMarker, ref alcMarker);
            // Reference level for the through path: calibration level plus margin, minus both
            // nominal losses.
            Vsa.RF.Power = calPowerLevel + refLevelMargin - nominalInLoss - nominalOutLoss;
            Vsa.RF.Conversion = AgM9393ConversionEnum.AgM9393ConversionAuto;
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;
            Vsa.AcquisitionMode = AgM9393AcquisitionModeEnum.AgM9393AcquisitionModePower;
            Vsa.PowerAcquisition.Bandwidth = sampleRate;
            // 10 ms power captures for the calibration readings.
            Vsa.PowerAcquisition.Duration = 0.01;
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);//This is a OK setting
            Vsa.PowerAcquisition.OffsetFrequency = 0;
            pwr = -200;
            overloadOccurred = false;

            for (int index = 0; index < freqs.Length; index++)
            {
                Vsg.RF.Frequency = freqs[index];
                if (align)
                {
                    Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[index], scaleOffset[index]);
                }
                Vsg.Apply();
                Vsg.RF.WaitUntilSettled(100);
                Delay(100);
                Vsa.RF.Frequency = freqs[index];
                Vsa.Apply();
                Vsa.WaitUntilSettled(100);
                if (align)
                {
                    Vsa.Calibration.Amplitude.Align(AgM9393AmplitudeAlignmentTypeEnum.AgM9393AmplitudeAlignmentTypeCurrentState);
                }
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref pwr, ref overloadOccurred);

                if (overloadOccurred)
                {
                    throw new Exception("Overload at runPowerCal");
                }
                // Example: -1.8 dBm at the cable end and -22.3 dBm at the analyzer give an output
                // loss of 20.5 dB.
                outputLoss[index] = measInPower[index] - pwr;//remove this because RF > DUT > Output cable uses a attenuator not CPL cable
            }
            Vsg.Modulation.Stop();
            Vsg.Modulation.PlayArb(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);

            Vsa.RF.Power = calPowerLevel + refLevelMargin - nominalOutLoss;
            for (int index = 0; index < freqs.Length; index++)
            {
                Vsg.RF.Frequency = freqs[index];
                // Raising the level by the input loss puts calPowerLevel at the cable end: 0 + 1.8
                // = 1.8 dBm set.
                Vsg.RF.Level = calPowerLevel + inputLoss[index];//this is a correction factor that will create calPowerLevel after input losses
                if (align)
                {
                    Vsg.Calibration.PowerSearch.DoPowerSearch(ref rfOffset[index], ref scaleOffset[index]);
                }
                Vsg.Apply();
                Vsg.RF.WaitUntilSettled(100);
                Delay(100);
                Vsa.RF.Frequency = freqs[index];
                Vsa.Apply();
                Vsa.WaitUntilSettled(100);
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9393PowerUnitsEnum.AgM9393PowerUnitsdBm, ref pwr, ref overloadOccurred);//this is a power level
                if (overloadOccurred)
                {
                    throw new Exception("Overload at runPowerCal");
                }
                // Analyzer reading corrected by the new output loss. A good calibration gives
                // values close to calPowerLevel.
                measOutPower[index] = pwr + outputLoss[index];
                //this is the equation and correction factor which is measured via calibration, once the power level is normalized (chopping off the -60's and -20's)
                //Freq = actual in hz, InputVal = input corrections to insure that all values after attenuators equal the established reference power of calPower,
                //OutputVal = attenuation after the VSA, so that we know the output power from the reference power 
            }
            // filePath is the complete file name here, and false overwrites any existing file.
            // readCalData, by contrast, takes a folder and a name separately.
            System.IO.TextWriter fileHandle = new StreamWriter(filePath, false);
            fileHandle.WriteLine(string.Format("Input Freqs, {0}", freqs.Length));
            fileHandle.WriteLine(string.Format("Input Paths, {0}", 1));
            fileHandle.WriteLine(string.Format("Output Freqs, {0}", freqs.Length));
            fileHandle.WriteLine(string.Format("Output Paths, {0}", 1));
            fileHandle.WriteLine("");
            fileHandle.WriteLine("Input Data");
            fileHandle.WriteLine("Frequency, Path 1");
            for (int i = 0; i < freqs.Length; i++)
            {
                fileHandle.WriteLine(string.Format("{0},{1}", freqs[i], inputLoss[i]));
            }
            fileHandle.WriteLine("");
            fileHandle.WriteLine("Output Data");
            fileHandle.WriteLine("Frequency, Path 1");
            for (int i = 0; i < freqs.Length; i++)
            {
                fileHandle.WriteLine(string.Format("{0},{1}", freqs[i], outputLoss[i]));
            }
            fileHandle.WriteLine("");
            fileHandle.WriteLine("Error Data");
            fileHandle.WriteLine("Frequency, Path 1");
            for (int i = 0; i < freqs.Length; i++)
            {
                fileHandle.WriteLine(string.Format("{0},{1}", freqs[i], measOutPower[i]));
            }
            fileHandle.Close();
        }

        /// <summary>
        /// Busy-waits on a stopwatch for mSec milliseconds, holding the thread and a CPU core the
        /// whole time. 0 or less returns at once.
        /// </summary>
        public void Delay(int mSec)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            while (stopWatch.ElapsedMilliseconds < mSec) ;
        }

        public double voltsSquare2dBm(double voltsSquared, double impedance)
        {
            return (10 * Math.Log10((voltsSquared) / (1e-3 * impedance)));
        }

        /// <summary>
        /// Power weight of a root-raised-cosine channel: flat to (1 - alpha)·rate/2, a cosine
        /// roll-off up to (1 + alpha)·rate/2, zero beyond, then squared. For WCDMA (3.84 MHz, alpha
        /// 0.22) it is flat to 1.4976 MHz and zero from 2.3424 MHz. At 1.92 MHz the cosine is
        /// cos(π/4) = 0.707, which squares to 0.5. The sign of freq is ignored.
        /// </summary>
        public double getRrcFilterWeightSquared(double freq, double symbolRate, double alpha)
        {
            double f1, f2;
            f1 = (1.0 - alpha) * symbolRate / 2.0;
            f2 = (1.0 + alpha) * symbolRate / 2.0;
            double weight;
            double freqMag = System.Math.Abs(freq);//makes positive and negative offsets equvalent

            if (freqMag <= f1)
            {
                weight = 1.0;
            }
            else if (freqMag <= f2)
            {
                // Scaled so the cosine argument runs from 0 at f1 to π/2 at f2, since f2 - f1 =
                // alpha·rate.
                double phase = Math.PI / (2 * symbolRate * alpha);
                weight = Math.Cos(phase * (freqMag - f1));
            }

            else
            {
                weight = 0.0;
            }

            //sqauring the weight of adjacent channels provides more accurate indication of the power measured against a standard.
            weight = weight * weight;

            return weight;
        }

        /// <summary>
        /// Gaussian power weight exp(-pi(f/BW)^2), scaled so the weight is 0.5 (-3 dB) at
        /// ±bandwidth/2. For GSM that is ±135.5 kHz.
        /// </summary>
        public double getGausFilterWeight(double freq, double bandwidth)
        {
            double BW = 0.5 * bandwidth / System.Math.Sqrt(System.Math.Log(2.0) / Math.PI);
            double freqMag = System.Math.Abs(freq);//makes positive and negative offsets equvalent
            double weight = System.Math.Exp((-1) * Math.PI * (freqMag / BW) * (freqMag / BW));
            return weight;
        }

        /// <summary>
        /// Shows the raw VISA pattern this class uses: open the default resource manager and two
        /// sessions, send presets, write a frequency with a format string, read the reply and parse
        /// it as a number, then close the sessions and the manager.
        /// </summary>
        private void gpibExample()
        {
            int rm = 0;
            int myScope1 = 0;
            int myScope2 = 0;

            string ioStringIn;
            double testCenterFreq = 3000000000.0;//3.0 GHz
            double IoDoubleIn;

            //Create VISA Library
            AgVisa32.viOpenDefaultRM(out rm);
            //Create PNA Handle
            AgVisa32.viOpen(rm, "TCPIP0::169.254.28.87::5025::SOCKET", 0, 0, out myScope1);
            AgVisa32.viOpen(rm, "TCPIP0::169.254.28.88::INSTR", 0, 0, out myScope2);

            //preset PNA and PSA
            AgVisa32.viPrintf(myScope1, ":SYSTem:PRESet\n");
            AgVisa32.viPrintf(myScope2, "*RST\n");
            AgVisa32.viPrintf(myScope2, ":SYSTem:PRESet\n");

            //change frequency
            AgVisa32.viPrintf(myScope1, ":SOURce:FREQuency:CW %f\n", testCenterFreq);
            AgVisa32.viPrintf(myScope2, ":SENSe:FREQuency:CW %@3lf\n", testCenterFreq);
            //read freq - result in double
            AgVisa32.viRead(myScope2, out ioStringIn, 80);
            IoDoubleIn = Math.Round(Convert.ToDouble(ioStringIn), 2);
            //Close instrument Handle
            AgVisa32.viClose(myScope1);
            AgVisa32.viClose(myScope2);
            //close VISA Library
            AgVisa32.viClose(rm);
        }
        #endregion


    }
}
