/*
 * Drives a signal generator (Vsg) and a signal analyzer (Vsa) through their IVI interop drivers to
 * measure a device under test. The class opens and closes the sessions, looks up input and output
 * cable losses in frequency tables, servos the generator until the corrected output power reaches
 * a target, and then measures channel power, ACPR, harmonics and gain compression. Each result
 * goes into the caller's DataLog row at dataLog.testIndex. Order of calls matters. Vsa exists only
 * after initVsgVsa, or, with useM9300, only after loadXapps. setupParameters fills the private
 * fields that setupVsa and the measurements read, and the servo and Pout methods store the channel
 * power that the ACPR methods use as their reference. With useM9300, a VISA session (xApp) sends
 * SCPI text to an X app for standard-specific measurements, and the FFT methods share their last
 * capture and bin geometry through fftData, fStart and fDelta.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Agilent.AgM938x.Interop;
using Agilent.AgM9391.Interop;
using Agilent.AgM9018.Interop;
using Agilent.M9000;
using Agilent.M9000.Interfaces;
using System.Threading.Tasks;
using System.Windows.Forms;
using Ivi.Visa.Interop;
using Ivi.ConfigServer.Interop;
using PowerAmpDemoNS;


namespace NSM9391A
{
    /// <summary>
    /// Wrapper for a Vsa and a Vsg with additional routines that use the driver calls to perform some useful tasks.
    /// </summary>
    public class Vsag_M9391A : IVsag
    {
        /// <summary>
        /// Passed whole to OpenSharableResource. With ".Ivi" stripped it becomes the software
        /// module name that initVsgVsa requires in the IVI configuration store, so the two uses
        /// must stay consistent.
        /// </summary>
        private const string ResourcePluginType = "AgM9391.Ivi";
        /// <summary>
        /// Set directly by initVsgVsa when useM9300 is false. Otherwise it stays null until
        /// loadXapps casts the checked-out shared resource to it, so any Vsa call before that
        /// throws NullReferenceException.
        /// </summary>
        public IAgM9391Ex Vsa;
        /// <summary>
        /// Created and initialized on a background task in initVsgVsa. closeVsgVsa closes it and
        /// sets it to null.
        /// </summary>
        public IAgM938xEx Vsg;
        /// <summary>
        /// The caller's log. Methods write per-test results into its arrays at dataLog.testIndex
        /// and append named, formatted values with logDataItems.
        /// </summary>
        private DataLog dataLog;
        /// <summary>
        /// VISA session handle for SCPI text to the X app, opened by loadXapps. It is 0 until then,
        /// so the SCPI helpers depend on loadXapps having run.
        /// </summary>
        private int xApp;
        /// <summary>
        /// Non-null only after initVsgVsa ran with useM9300. loadXapps, setXAppMode and
        /// setXAppVisible test it to decide whether an X app can be driven at all.
        /// </summary>
        private M9000Session M9000;
        /// <summary>
        /// Filled by Checkout. Its Item is cast to the Vsa driver, and unlockVsa hands it back with
        /// Checkin so the X app can use the hardware.
        /// </summary>
        private M9000Resource m9000Resource;
        /// <summary>
        /// X app driver object created in loadXapps. closeVsgVsa uses a non-null value as the sign
        /// that the VISA sessions and the checkout must be released.
        /// </summary>
        private Agilent.AgM90XA.Interop.AgM90XA M90XA;
        /// <summary>
        /// Filled by OpenSharableResource and then given to M90XA.Initialize and to every Checkout,
        /// so all of them address the same shared resource.
        /// </summary>
        private string _key;

        public bool useChanPwrForRef = true;  // otherwise measure output power on first call
        public bool useVsaOffsetFreq = true;  // set to false to change VSA freq for ACPR measurements

        /// <summary>
        /// Bin k of fftData lies at fStart + k * fDelta. servoInputPowerFft and measPoutFft set
        /// these fields, and the FFT ACPR methods reuse them unchanged when fftServo lets them skip
        /// their own capture.
        /// </summary>
        double fStart = 0;
        double fDelta = 0;
        /// <summary>
        /// Shared by measGsmCgsm and measEdgeCgsm, so only the first call of either one makes the
        /// extra warm-up read.
        /// </summary>
        bool firstCgsm = true;
        // Set Constants for System Configuration
        public bool simulateHardware { get; set; } = false;
        /// <summary>
        /// With useM9300 this must equal the name of a driver session in the IVI configuration
        /// store, or initVsgVsa throws. Without it, the name goes straight to Vsa.Initialize.
        /// </summary>
        public string VsaResource { get; set; } = "M9391A";  // IVI.NET Driver Session alias
        /// <summary>
        /// Resource name handed to Vsg.Initialize on the background task in initVsgVsa.
        /// </summary>
        public string VsgResource { get; set; } = "M9381A";
        /// <summary>
        /// Opened only inside configureTriggers, long enough to connect the trigger bus, then
        /// closed again.
        /// </summary>
        public string M9018resource { get; set; } = "PXI15::0::0::INSTR";
        /// <summary>
        /// Chooses the sharable-resource path in initVsgVsa. When false, every X app method,
        /// lockVsa and unlockVsa return at once without doing anything.
        /// </summary>
        public bool useM9300 { get; set; } = true;
        /// <summary>
        /// The lookup in getInputAtten assumes ascending frequencies in Hz. Row i of inputCalValues
        /// belongs to inputCalFreqs[i], and each column is one path.
        /// </summary>
        public double[] inputCalFreqs;  // x values
        public double[,] inputCalValues; // y values for number of paths
        /// <summary>
        /// Same layout as the input table. getOutputAtten reads it to correct every Vsa reading and
        /// reference level.
        /// </summary>
        public double[] outputCalFreqs;  // x values
        public double[,] outputCalValues; // y values for number of paths
        /// <summary>
        /// Applied by loadXapps and setXAppMode through M90XA.Visible and the DISP:ENAB command.
        /// setXAppVisible updates it.
        /// </summary>
        public bool showM90xaDisplay { get; set; } = true;
        /// <summary>
        /// When true, setupVsa puts the Vsa into FFT mode for servoInputPowerFft. The FFT ACPR
        /// methods then skip their own capture and reuse fftData left by the servo.
        /// </summary>
        public bool fftServo { get; set; } = true;
        public bool fftAcpr { get; set; } = true;
        /// <summary>
        /// When true, setTestFreq runs a Vsg power search once per test index and later calls reuse
        /// the stored offsets. The servo loops also re-apply the stored result after every baseband
        /// change.
        /// </summary>
        public bool alignVsg { get; set; } = false;
        /// <summary>
        /// When true, setTestFreq runs a Vsa amplitude alignment once per test index, as tracked by
        /// doVsaAlign.
        /// </summary>
        public bool alignVsa { get; set; } = false;
        /// <summary>
        /// Monitor windows created by showVsgMonitor and showVsaMonitor. The stop methods dispose
        /// them and clear the references.
        /// </summary>
        private VSG_SFP.vsgMonitor myVsgMonitor;
        private VSG_SFP.vsaMonitor_M9391A myVsaMonitor;

        /// <summary>
        /// numTests sizes the per-test alignment arrays, so dataLog.testIndex must stay below it.
        /// The cal tables start as zero loss, so lookups work before any file is read.
        /// </summary>
        public Vsag_M9391A(int numTests, DataLog parentDataLog)
        {
            dataLog = parentDataLog;
            // doVsaAlign and doPowerSearch start false, so no alignment happens until
            // initVsagAlignments sets them.
            doVsaAlign = new bool[numTests];
            doPowerSearch = new bool[numTests];
            rfOffset = new double[numTests];
            scaleOffset = new double[numTests];
            // With initCalData(0, 0) every getInputAtten and getOutputAtten call returns 0 dB
            // until real losses are loaded.
            initCalData(0, 0);
        }

        /// <summary>
        /// Returns the output-side loss in dB for one path. It clamps to the end values outside the
        /// table and interpolates linearly inside it. The table must be non-empty, and path must be
        /// below the column count (1 for the default and runPowerCal tables).
        /// </summary>
        public double getOutputAtten(Double frequency, int path)
        {
            // At or below the first point the first row is returned, so on the default 1 to 6 GHz
            // table a 500 MHz lookup gives row 0 unchanged.
            if (frequency <= outputCalFreqs[0])
                return outputCalValues[0,path];
            else if (frequency >= outputCalFreqs[outputCalFreqs.Length-1])
                return outputCalValues[outputCalFreqs.Length-1,path];
            else
            {
                // The scan stops at the first point not below frequency. It cannot run past the
                // end because frequency is already known to be below the last point. Example: 2.5
                // GHz on the default table stops at x = 2 (3 GHz).
                int x = 0;
                while (frequency > outputCalFreqs[x])
                    x += 1;
                // Interpolates between rows x-1 and x. A frequency equal to a table point yields
                // that row's value exactly, because (x - x0) equals (x1 - x0).
                return linear(frequency,outputCalFreqs[x-1],outputCalFreqs[x],outputCalValues[x-1,path],outputCalValues[x,path]);
            }
        }

        /// <summary>
        /// Mirror of getOutputAtten over the input table. Callers add it to the generator level
        /// they need, or subtract it from the generator level to get the power at the DUT input.
        /// </summary>
        public double getInputAtten(Double frequency, int path)
        {
            if (frequency <= inputCalFreqs[0])
                return inputCalValues[0,path];
            else if (frequency >= inputCalFreqs[inputCalFreqs.Length-1])
                return inputCalValues[inputCalFreqs.Length-1,path];
            else
            {
                int x = 0;
                while (frequency > inputCalFreqs[x])
                    x += 1;
                return linear(frequency,inputCalFreqs[x-1],inputCalFreqs[x],inputCalValues[x-1,path],inputCalValues[x,path]);
            }
        }

        /// <summary>
        /// Straight-line interpolation through (x0, y0) and (x1, y1). Example: x = 1.5, points (1,
        /// 10) and (2, 20) give 15.
        /// </summary>
        public double linear(double x, double x0, double x1, double y0, double y1)
        {
            // Equal x values, as from duplicate table frequencies, return the mean of the two y
            // values so no division by zero occurs.
            if ((x1 - x0) == 0.0)
            {
                return (y0 + y1) / 2.0;
            }
            else
                return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
        }

        /// <summary>
        /// Rebuilds all four tables with six points at 1 to 6 GHz and one path, each holding the
        /// same loss. The result is a constant loss at every frequency, because lookups clamp
        /// beyond the ends.
        /// </summary>
        public void initCalData(double inputLoss=0, double outputLoss=0)
        {
            int numInputFreqs=6;
            int numOutputFreqs=6;
            int numInputPaths=1;
            int numOutputPaths=1;

            if (inputCalFreqs != null)
                inputCalFreqs = null;
            if (inputCalValues != null)
                inputCalValues = null;
            if (outputCalFreqs != null)
                outputCalFreqs = null;
            if (outputCalValues != null)
                outputCalValues = null;

            inputCalFreqs = new double[numInputFreqs];
            inputCalValues = new double[numInputFreqs,numInputPaths];
            outputCalFreqs = new double[numOutputFreqs];
            outputCalValues = new double[numOutputFreqs,numOutputPaths];

            for (int i = 0;i < numInputFreqs; i++)
            {
                // With i running 0 to 5, the points are (i+1) GHz: 1, 2, 3, 4, 5 and 6 GHz.
                inputCalFreqs[i] = (i+1)*1e9;
                for (int j = 0; j < numInputPaths; j++)
                {
                    inputCalValues[i,j] = inputLoss;
                }
            }

            for (int i = 0;i < numOutputFreqs; i++)
            {
                outputCalFreqs[i] = (i+1)*1e9;
                for (int j = 0; j < numOutputPaths; j++)
                {
                    outputCalValues[i,j] = outputLoss;
                }
            }
        }

        /// <summary>
        /// filePath and fileName are concatenated, so filePath must end with a separator. The
        /// header lines give the counts, then the "Input Data" and "Output Data" sections give the
        /// rows, in the layout runPowerCal writes.
        /// </summary>
        public void readCalData(string filePath, string fileName)
        {
            int numInputFreqs=0;
            int numOutputFreqs=0;
            int numInputPaths=0;
            int numOutputPaths=0;

            if (inputCalFreqs != null)
                inputCalFreqs = null;
            if (inputCalValues != null)
                inputCalValues = null;
            if (outputCalFreqs != null)
                outputCalFreqs = null;
            if (outputCalValues != null)
                outputCalValues = null;

            // The tables were cleared just above, so if the file cannot be opened or parsed they
            // stay null and later loss lookups throw NullReferenceException.
            System.IO.FileStream fileStream = new System.IO.FileStream(filePath + fileName, System.IO.FileMode.Open);
            System.IO.TextReader tr = new System.IO.StreamReader(fileStream);
            try
            {
                string line; 
                string[] words;
                // Lines are read until all four counts are nonzero. Matching is on the upper-cased
                // first field, so case does not matter and other lines are ignored. If the file
                // ends first, ReadLine returns null and ToUpper throws; the finally block still
                // closes the reader.
                while (numInputFreqs == 0 || numOutputFreqs == 0 || numInputPaths==0 || numOutputPaths==0)
                {
                    line = tr.ReadLine();
                    line = line.ToUpper();
                    words = line.Split(',');
                    if (words[0].Contains("INPUT FREQS"))
                        numInputFreqs = Convert.ToInt32(words[1]);
                    if (words[0].Contains("INPUT PATHS"))
                        numInputPaths = Convert.ToInt32(words[1]);
                    if (words[0].Contains("OUTPUT FREQS"))
                        numOutputFreqs = Convert.ToInt32(words[1]);
                    if (words[0].Contains("OUTPUT PATHS"))
                        numOutputPaths = Convert.ToInt32(words[1]);
                }

                // Every count is nonzero here, because the header loop cannot exit otherwise.
                inputCalFreqs = new double[numInputFreqs];
                inputCalValues = new double[numInputFreqs,numInputPaths];
                outputCalFreqs = new double[numOutputFreqs];
                outputCalValues = new double[numOutputFreqs,numOutputPaths];


                // Read Input Data
                bool readInput = false;
                bool readOutput = false;
                // The two sections may appear in either order, and lines before them are skipped.
                // The loop ends once both are read, so anything after them, such as runPowerCal's
                // "Error Data" section, is never read.
                while (!readInput || !readOutput)
                {
                    line = tr.ReadLine();
                    line = line.ToUpper();
                    if (line.Contains("INPUT DATA"))
                    {
                        // Reads exactly numInputFreqs data rows after the "INPUT DATA" line. The
                        // file must hold that many rows, or ReadLine eventually returns null and
                        // ToUpper throws.
                        for (int i=0; i < numInputFreqs; i++)
                        {
                            line = tr.ReadLine();
                            line = line.ToUpper();
                            if (!line.Contains("FREQUENCY") && !line.Contains("//"))
                            {
                                words = line.Split(',');
                                inputCalFreqs[i] = Convert.ToDouble(words[0]);
                                // Column 0 is the frequency and columns 1 to numInputPaths are the
                                // path values. Extra columns are ignored, and missing ones leave 0
                                // in the array.
                                for (int j = 1;j < words.Length && j < (numInputPaths+1); j++)
                                    inputCalValues[i,j-1] = Convert.ToDouble(words[j]);
                            }
                            else
                                i -= 1;
                        }
                        readInput = true;
                    }
                    // This test runs on the same line variable as the input test. After the input
                    // block that variable holds the last data row, so an output header is found
                    // only on a later pass of the outer loop.
                    if (line.Contains("OUTPUT DATA"))
                    {
                        for (int i = 0; i < numOutputFreqs; i++)
                        {
                            line = tr.ReadLine();
                            line = line.ToUpper();
                            if (!line.Contains("FREQUENCY") && !line.Contains("//"))
                            {
                                words = line.Split(',');
                                outputCalFreqs[i] = Convert.ToDouble(words[0]);
                                for (int j = 1; j < words.Length && j < (numOutputPaths+1); j++)
                                    outputCalValues[i,j-1] = Convert.ToDouble(words[j]); 
                            }
                            else
                                i -= 1;
                        }
                        readOutput = true;
                    }
                }
            }
            finally
            {
                // Runs even when parsing throws, so the file is always closed.
                tr.Close();
                fileStream.Close();
            }
        }

        /// <summary>
        /// Applies the tables in two ways. An output target is raised by the output loss at the Vsa
        /// frequency plus its offset, and the Vsg baseband power is derived from the Vsg level and
        /// the input loss at the Vsg frequency.
        /// </summary>
        private void useCalExample()
        {
            double outputTarget = -200;
            double waveformPowerExperiment = 0;
            double signalInputLevel = 0;

            outputTarget = outputTarget +  getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);  
            Vsg.Modulation.BasebandPower = (waveformPowerExperiment -  signalInputLevel) - Vsg.RF.Level + getInputAtten(Vsg.RF.Frequency,0);

        }

        // A simple output routine for checking calibration data
        public void testCaldata()
        {
            // Builds a 30-row table starting at 0.1 GHz in 0.3 GHz steps up to 8.8 GHz, with
            // columns for GHz, input loss and output loss. Rows beyond the last table point show
            // the clamped end value.
            double[,] data = new double[30,3];
            double freqStart = 100e6, freqStep=300e6;
            // Path 0, the one path the default and runPowerCal-written cal data hold.
            int path = 0;
            // Example: i = 3 gives 100e6 + 3 * 300e6 = 1.0 GHz, which on the default table is
            // exactly the first point.
            for (int i = 0; i < 30; i++)
            {
                data[i,0] = (freqStart+i*freqStep)/1e9; // Frequency
                data[i,1] = getInputAtten(freqStart+i*freqStep,path); // Input Attenuation
                data[i,2] = getOutputAtten(freqStart+i*freqStep,path); // Output Attenuation
            }
        }
        /// <summary>
        /// Runs three passes: input-cable loss with pm at the cable end, output-cable loss with the
        /// cables joined, and a check of the corrected power. It then writes a file that
        /// readCalData can parse. User prompts between passes block until acknowledged.
        /// freqs.Length must not exceed numTests, because rfOffset and scaleOffset are indexed by
        /// frequency position here.
        /// </summary>
        public void runPowerCal(string resourceDesc, string testWaveform, double[] freqs, double calPowerLevel, string filePath, bool align=false, double nominalInLoss=0, double nominalOutLoss=0)
        {
            string results;
            double[] measOutPower = new double[freqs.Length];
            double[] measInPower = new double[freqs.Length];
            double[] inputLoss = new double[freqs.Length];
            double[] outputLoss = new double[freqs.Length];
            // Resets the power search results for the frequency positions about to be used, so a
            // search with align off leaves neutral offsets.
            for (int x = 0; x < freqs.Length; x++)
            {
                rfOffset[x] = 0;
                scaleOffset[x] = 1;
            }

            // Created on the first call and kept in the field, so later calls reuse it.
            if (oRm == null)
                oRm = new ResourceManager();

            // pm is opened only once. Later calls reuse that session even if resourceDesc differs.
            // The 20000 timeout gives slow readings time to return.
            if (pm == null)
            {
                pm = new FormattedIO488();
                pm.IO = (IMessage)oRm.Open(resourceDesc, AccessMode.NO_LOCK, 2000, "");
                pm.IO.Timeout = 20000;
            }

            // Queue Up Power Meter
            do
            {
                // Reads error replies until one contains "NO ERROR", which empties any queued
                // errors so the later error check sees only new ones. The loop has no retry limit.
                pm.WriteString("SYSTEM:ERROR?", true);
                results = pm.ReadString();
            }
            while (!results.ToUpper().Contains("NO ERROR"));

            // Presets pm before it is configured below.
            pm.WriteString("SYST:PRES DEF", true);

            // Setup Vsg for Calibrating Output
            Vsg.RF.Frequency = freqs[0];
            // A 0 Hz baseband offset and 0 dB baseband power leave RF.Level alone to set the
            // generator output, so calPowerLevel is what reaches the cable.
            Vsg.Modulation.BasebandFrequency = 0;
            Vsg.Modulation.BasebandPower = 0;
            Vsg.RF.Level = calPowerLevel;
            // The waveform keeps playing through the first two passes. Only frequency changes are
            // applied after this.
            Vsg.Modulation.PlayArb(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);
            // Only a Yes answer runs the zeroing. No goes straight on to the measurement set-up.
            DialogResult dialogResult = MessageBox.Show("Zero Power Sensor?", "Calibration", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                pm.WriteString("CAL:ZERO:TYPE INT", true);
                pm.WriteString("CAL", true);
                // The *OPC? reply is read before continuing, which blocks until zeroing finishes.
                pm.WriteString("*OPC?", true);
                results = pm.ReadString();
                pm.WriteString("SYSTEM:ERROR?\n",true);
                results = pm.ReadString();
                // After zeroing, any reply other than "NO ERROR" aborts the calibration with that
                // reply in the exception text.
                if (!results.ToUpper().Contains("NO ERROR"))
                    throw new Exception("Power Meter Error:\n" + results);

            }
            
            // Switches off continuous triggering and takes one reading whose result is overwritten
            // later and not used.
            pm.WriteString("*INIT:CONT OFF", true);
            pm.WriteString("INIT\n", true);
            pm.WriteString("FETC?\n", true);
            results = pm.ReadString();

            // Configures pm for the level expected at the cable end. Example: calPowerLevel 0 dBm
            // and nominalInLoss 1.5 dB give "CONF:POW:AC -1.5,DEF".
            string scpiString = String.Format("CONF:POW:AC {0},DEF",calPowerLevel-nominalInLoss);
            pm.WriteString(scpiString, true);
            MessageBox.Show("Connect Power Sensor to end of DUT input cable","Calibration");  
            
            for (int j = 0; j < freqs.Length; j++)
            {
                // Tells pm the measurement frequency at each point before the generator moves
                // there.
                scpiString = String.Format("FREQ {0}", freqs[j]);
                pm.WriteString(scpiString, true);
                Vsg.RF.Frequency = freqs[j];
                Vsg.Apply();
                Vsg.RF.WaitUntilSettled(100);
                if(align)
                {
                    // The search writes rfOffset[j] and scaleOffset[j] for this frequency
                    // position. The second pass reuses them, and the third pass searches again.
                    Vsg.Calibration.PowerSearch.DoPowerSearch(ref rfOffset[j], ref scaleOffset[j]);
                }
                // Busy-waits 100 ms after settling before triggering the reading.
                Delay(100);
                pm.WriteString("INIT\n", true);
                pm.WriteString("FETC?\n", true);
                results = pm.ReadString();
                measInPower[j] = Convert.ToDouble(results);
                // inputLoss[j] is the input-cable loss at this frequency (source level minus what
                // reaches the cable end). It is written to the "Input Data" section below.
                inputLoss[j] = calPowerLevel - measInPower[j];
            }


            // From here the Vsa sees the signal through both cables joined together.
            MessageBox.Show("Connect DUT input cable to DUT output cable.","Calibration");  
            // Locals receive the scale and markers so that ArbInformation leaves arbScale,
            // rfMarker and alcMarker unchanged. arbSampleRate and arbRmsValue are overwritten
            // directly.
            double arbScaleStore = arbScale;
            AgM938xMarkerEnum rfMarkerStore = rfMarker;
            AgM938xMarkerEnum alcMarkerStore = alcMarker;
            Vsg.Modulation.IQ.ArbInformation(testWaveform, ref arbSampleRate, ref arbRmsValue, ref arbScaleStore, ref rfMarkerStore, ref alcMarkerStore);

            // Setup Vsa for Calibrating Input
            Vsa.RF.Power = calPowerLevel + refLevelMargin - nominalInLoss - nominalOutLoss;
            // The reference level set just above expects the power after both nominal losses plus
            // refLevelMargin. Example: 0 + 5 - 1.5 - 2 = 1.5 dBm.
            Vsa.RF.Conversion = AgM9391ConversionEnum.AgM9391ConversionAuto;
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
            // Uses the sampleRate and channel filter fields from the last setupParameters call,
            // with a fixed 10 ms acquisition.
            Vsa.PowerAcquisition.Bandwidth = sampleRate;
            Vsa.PowerAcquisition.Duration = 0.01;
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            // A zero offset makes the reading land on freqs[j] itself.
            Vsa.PowerAcquisition.OffsetFrequency = 0;

            // Perform Calibration
            double pwr = -200;
            // pwr and overload are reused by both later passes. ReadPower overwrites them on every
            // call.
            bool overload = false;

            for (int j = 0; j < freqs.Length; j++)
            {
                Vsg.RF.Frequency = freqs[j];
                if(align)
                    Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[j], scaleOffset[j]);
                Vsg.Apply();
                Vsg.RF.WaitUntilSettled(100);
                Delay(100);

                Vsa.RF.Frequency = freqs[j];
                Vsa.Apply();
                Vsa.WaitUntilSettled(100);
                if (align)
                    Vsa.Calibration.Amplitude.Align(AgM9391AmplitudeAlignmentTypeEnum.AgM9391AmplitudeAlignmentTypeCurrentState);
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                // An overload aborts the whole calibration, and no file is written.
                if (overload)
                    throw new Exception("Overload at runPowerCal");
                // outputLoss[j] is the loss of the output cable: the power at the input cable end
                // minus what the Vsa sees after both cables.
                outputLoss[j] = measInPower[j] - pwr;
            }

            // Playback is stopped and restarted before the verification pass.
            Vsg.Modulation.Stop();
            Vsg.Modulation.PlayArb(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);
            // The reference level now expects calPowerLevel at the Vsa minus only the output cable
            // loss, plus margin.
            Vsa.RF.Power = calPowerLevel + refLevelMargin - nominalOutLoss;
            for (int j = 0; j < freqs.Length; j++)
            {
                Vsg.RF.Frequency = freqs[j];
                // Raises the generator by the measured input loss so that calPowerLevel should
                // arrive at the cable end. Example: 0 dBm plus 1.8 dB gives a 1.8 dBm setting.
                Vsg.RF.Level = calPowerLevel + inputLoss[j];
                if (align)
                    Vsg.Calibration.PowerSearch.DoPowerSearch(ref rfOffset[j], ref scaleOffset[j]);
                Vsg.Apply();
                Vsg.RF.WaitUntilSettled(100);
                Delay(100);

                Vsa.RF.Frequency = freqs[j];
                Vsa.Apply();
                Vsa.WaitUntilSettled(100);
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at runPowerCal");
                // Adding back the output loss estimates the power at the input cable end, which
                // should sit near calPowerLevel. Example: -2.1 dBm read plus 2.1 dB loss gives 0
                // dBm.
                measOutPower[j] = pwr + outputLoss[j];
            }

            // Write Results to File
            System.IO.TextWriter tw = new System.IO.StreamWriter(filePath, false);
            // Here filePath is the full file name and is overwritten, unlike readCalData's path
            // plus name. The header lines use the "name, count" form that readCalData parses, with
            // one path.
            tw.WriteLine(string.Format("Input Freqs, {0}", freqs.Length));
            tw.WriteLine(string.Format("Input Paths, {0}", 1));
            tw.WriteLine(string.Format("Output Freqs, {0}", freqs.Length));
            tw.WriteLine(string.Format("Output Paths, {0}", 1));
            tw.WriteLine("");
            tw.WriteLine("Input Data");
            // The heading contains "Frequency", so readCalData skips it when reading rows.
            tw.WriteLine("Frequency, Path 1");
            for (int j = 0; j < freqs.Length; j++)
            {
                tw.WriteLine(string.Format("{0},{1}", freqs[j], inputLoss[j]));
            }
            tw.WriteLine("");
            tw.WriteLine("Output Data");
            tw.WriteLine("Frequency, Path 1");
            for (int j = 0; j < freqs.Length; j++)
            {
                tw.WriteLine(string.Format("{0},{1}", freqs[j], outputLoss[j]));
            }
            tw.WriteLine("");
            // The corrected output powers from the third pass follow the two loss sections.
            // readCalData stops before reaching them.
            tw.WriteLine("Error Data");
            tw.WriteLine("Frequency, Path 1");
            for (int j = 0; j < freqs.Length; j++)
            {
                tw.WriteLine(string.Format("{0},{1}", freqs[j], measOutPower[j]));
            }

            // Closing flushes the writer, so the file is complete only after this call.
            tw.Close();
        }

        /// <summary>
        /// Marks every test index for a fresh Vsa alignment and Vsg power search and resets offsets
        /// to 0 and scale to 1. setTestFreq clears each flag as it uses it.
        /// </summary>
        public void initVsagAlignments()
        {
            for (int i = 0; i < doPowerSearch.Length; i++)
            {
                doVsaAlign[i] = true;
                doPowerSearch[i] = true;
                rfOffset[i] = 0;
                scaleOffset[i] = 1;
            }
        }

        /// <summary>
        /// Each call creates a new window and replaces the stored reference. An earlier window is
        /// not disposed here.
        /// </summary>
        public void showVsaMonitor()
        {
            myVsaMonitor = new VSG_SFP.vsaMonitor_M9391A(Vsa);
            myVsaMonitor.Show();
        }

        public void showVsgMonitor()
        {
            myVsgMonitor = new VSG_SFP.vsgMonitor(Vsg);
            myVsgMonitor.Show();
        }

        /// <summary>
        /// Must follow showVsaMonitor, because myVsaMonitor is null otherwise and Dispose would
        /// throw.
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
        /// VISA default resource manager handle opened by loadXapps. closeVsgVsa closes it after
        /// the xApp session.
        /// </summary>
        private int rm = 0;
        /// <summary>
        /// loadXapps replaces this with the HiSLIP address that M90XA reports.
        /// </summary>
        private string M90XAresource = "TCPIP0::127.0.0.1::hislip0::INSTR";

        /// <summary>
        /// Description: Initializes the Vsg and the Vsa, either as a sharable M9300 resource or directly through the M9391A driver.
        /// </summary>
        public void initVsgVsa()
        {
            // Used by the Vsa error-query loop only. The Vsg task keeps its own pair.
            int errorcode = -1;
            string message = string.Empty;
            bool idquery = true;
            bool reset = true;
            // Both option strings carry Simulate=true or false from simulateHardware, so
            // simulation affects both instruments at once.
            string M9391options = String.Format("QueryInstrStatus=true, Simulate={0}, M9391Setup= Model=, Trace=false, ShareAllVisaSessions=true", simulateHardware ? "true" : "false");
            string M9381options = String.Format("QueryInstrStatus=true, Simulate={0},  ShareAllVisaSessions=true, UsePlayArbThreadPool=true", simulateHardware ? "true" : "false");

            try
            {
                // The Vsg object is created before the task starts, so the field is non-null while
                // the Vsa path runs in parallel.
                Vsg = new Agilent.AgM938x.Interop.AgM938x();

                // Asynchronously initialize the Vsg while the Vsa is initializing
                Task WaitForVsg = Task.Factory.StartNew(() =>
                {
                    // The task has its own error code and message, apart from the Vsa loop's.
                    int vsgErrorcode = -1;
                    // Initialize runs with an identity query and a reset, so the Vsg starts from
                    // its defaults.
                    string vsgMessage = string.Empty;
                    Vsg.Initialize(VsgResource, idquery, reset, M9381options);

                    // Prints and drains queued Vsg errors until the query reports code 0. The loop
                    // has no limit.
                    do
                    {
                        Vsg.Utility.ErrorQuery(ref vsgErrorcode, ref vsgMessage);
                        if (vsgErrorcode != 0)
                            Console.WriteLine(vsgMessage);

                    } while (vsgErrorcode != 0);

                    // After the error queue is empty, the Vsg gets a wide-offset PLL mode, ALC
                    // off, RF output on and modulation on, ready to play waveforms.
                    Vsg.Modules.Synthesizer.PLLMode = AgM938xSynthesizerPLLModeEnum.AgM938xSynthesizerPLLModeBestWideOffset;

                    Vsg.ALC.Enabled = false;
                    Vsg.RF.OutputEnabled = true;
                    Vsg.Modulation.Enabled = true;

                    Vsg.System.GcTimingOptimizationEnabled = false;
                });

                // uses IVI.NET config file to lookup live VSA instrument session pointer
                if (useM9300)
                {
                    // Loads the configuration store from its master location so that its saved
                    // driver sessions can be searched.
                    IviConfigStore configStore = new IviConfigStore();
                    configStore.Deserialize(configStore.MasterLocation);
                    bool resourceOk = false;
                    string pluginType = ResourcePluginType.Replace(".Ivi", "");
                    foreach (IviDriverSession ds in configStore.DriverSessions)
                    {
                        // Both comparisons ignore case. The first session matching both the module
                        // name and VsaResource ends the search.
                        if (ds.SoftwareModuleName.Equals(pluginType, StringComparison.CurrentCultureIgnoreCase) && ds.Name.Equals(VsaResource, StringComparison.CurrentCultureIgnoreCase))
                        {
                            resourceOk = true;
                            break;
                        }
                    }

                    if (!resourceOk)
                    {
                      throw new Exception("M9391A Resource must be IVI Configuration Store Alias\nUse M9391A SFP to create Saved Connection named " + VsaResource);
                    }

                    // The session opened here stays open until closeVsgVsa, and lockVsa and
                    // unlockVsa depend on it.
                    M9000 = Agilent.M9000.SessionFactory.OpenM9000Session();
                    // _key is filled here and later used by loadXapps and lockVsa to check the
                    // Vsa out. With useM9300, Vsa stays null until loadXapps runs.
                    ResourceManagerResult result = M9000.OpenSharableResource(ResourcePluginType, VsaResource, ref _key, simulateHardware, null, null);
                    // Any result other than Success throws. Vsa is still null at this point.
                    if (result != ResourceManagerResult.Success)
                    {
                        throw new Exception("Could not create sharable IVI driver session.");
                    }
                }
                else
                {
                    // The direct path creates the Vsa, initializes it with the same identity-query
                    // and reset flags, and drains its error queue.
                    Vsa = new Agilent.AgM9391.Interop.AgM9391();
                    Vsa.Initialize(VsaResource, idquery, reset, M9391options);

                    do
                    {
                        Vsa.Utility.ErrorQuery(ref errorcode, ref message);
                        if (errorcode != 0) Console.WriteLine(message);
                    } while (errorcode != 0);

                    Vsa.Modules.Synthesizer.PLLMode = AgM9391SynthesizerPLLModeEnum.AgM9391SynthesizerPLLModeBestWideOffset;
                }
                // Wait rethrows any Vsg task exception wrapped in AggregateException, so a Vsg
                // failure surfaces here after the Vsa work.
                WaitForVsg.Wait(); // wait for Vsg if it is not already Initialized
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// oRm and pm are created on the first runPowerCal call and then reused.
        /// </summary>
        Ivi.Visa.Interop.ResourceManager oRm = null;
        Ivi.Visa.Interop.FormattedIO488 pm = null;
        /// <summary>
        /// Starts null and is passed by ref to ReadMagnitudeData, which fills it. It holds the
        /// latest FFT capture, shared by the FFT servo, the Pout method and the ACPR methods.
        /// </summary>
        private double[] fftData;
        /// <summary>
        /// Vsg power search results. They are indexed by dataLog.testIndex in setTestFreq and the
        /// servos, and by frequency position inside runPowerCal. Offset 0 and scale 1 are the reset
        /// values.
        /// </summary>
        private double[] rfOffset;
        private double[] scaleOffset;
        /// <summary>
        /// One-shot flags per test index. They are set by initVsagAlignments and cleared by
        /// setTestFreq after the alignment runs.
        /// </summary>
        private bool[] doVsaAlign;
        private bool[] doPowerSearch;

        /// <summary>
        /// Updated by ArbInformation and by the waveform header reads. arbRmsValue serves as the
        /// peak-to-average value in dB for Vsa.RF.PeakToAverage and the X app power ranges.
        /// </summary>
        private double arbSampleRate = 0;
        private double arbRmsValue = 0;
        /// <summary>
        /// Defaults to 0.5. The .WAVEFORM loaders replace it from the header and pass it to the
        /// upload.
        /// </summary>
        private double arbScale = 0.50;
        /// <summary>
        /// These seed the locals passed by ref to ArbInformation, so the fields themselves keep
        /// their values.
        /// </summary>
        private AgM938xMarkerEnum rfMarker = AgM938xMarkerEnum.AgM938xMarkerNone;
        private AgM938xMarkerEnum alcMarker = AgM938xMarkerEnum.AgM938xMarkerNone;

        /// <summary>
        /// Description: Closes the instruments Vsg and optionally  Vsa sessions and detaches the M90XAApps.
        /// </summary>
        public void closeVsgVsa()
        {
            // Releases the Vsg, the X app sessions and checkout, the shared session and the Vsa,
            // in that order. A member that is null, or not initialized, is skipped.
            try
            {
                // A Vsg that is not initialized keeps its reference. Only a closed one is set to
                // null.
                if (Vsg != null)
                    if (Vsg.Initialized)
                    {
                        Vsg.Close();
                        Vsg = null;
                    }

                if (M90XA != null)
                {
                    // The VISA session to the X app and its resource manager are closed and the
                    // Vsa checked back in before the X app driver is closed.
                    AgVisa32.viClose(xApp);
                    // rm is closed right after xApp, its session. unlockVsa then runs while M9000
                    // is still open, which Checkin needs.
                    AgVisa32.viClose(rm);
                    unlockVsa();
                    M90XA.Close();
                    M90XA = null;
                }

                // The shared session is closed only after the Vsa has been checked back in above.
                if (M9000 != null)
                {
                    M9000.CloseM9000Session();  // Comment out if another app needs M9300
                    M9000 = null;
                }

                // In the shared mode this is the driver object that loadXapps took from the
                // resource. It is closed here if still initialized.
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

        /// <summary>
        /// Offsets in Hz from the carrier. numAcprMeas says how many of the six entries the loops
        /// use.
        /// </summary>
        private double[] acprOffsetFreq = new double[6];
        /// <summary>
        /// These defaults apply until setupParameters runs. They match its WCDMA case except for
        /// acprSpan and the offsets, which start at zero.
        /// </summary>
        private double ifBandwidth = 40e6;
        /// <summary>
        /// Used as PowerAcquisition.Bandwidth in the power-mode set-ups.
        /// </summary>
        private double sampleRate = 5e6;
        /// <summary>
        /// Length of a power reading and of the servo FFT capture. acprDuration sets the longer
        /// ACPR capture.
        /// </summary>
        private double pwrDuration = 100e-6;
        private double acprDuration = 500e-6;
        private AgM9391ChannelFilterShapeEnum FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
        private double FilterAlpha = 0.22;
        private double FilterBw = 3.84e6;
        private AgM9391ChannelFilterShapeEnum acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
        private double acprFilterBw = 3.84e6;
        private double acprFilterAlpha = 0.22;
        /// <summary>
        /// The FFT span is always acprSpan * 1.25. The bin width and the averaging counts come from
        /// it.
        /// </summary>
        private double acprSpan = 25e6;
        private int numAcprMeas = 4;
        /// <summary>
        /// dB added above the expected power when setting the Vsa reference level, and in some X
        /// app power ranges.
        /// </summary>
        private double refLevelMargin = 5;
        /// <summary>
        /// Vsg RF level is raised by this many dB and baseband power is lowered by the same amount.
        /// This leaves the servo up to 3 dB of increase before baseband power reaches its 0 dB cap.
        /// </summary>
        private double servoHeadRoom = 3;
        /// <summary>
        /// Added to acprDuration to set the default length of a short waveform in setupVsgVsa.
        /// </summary>
        private double servoOverheadTime = 600e-6;
        /// <summary>
        /// Starts on front panel trigger 1. configureTriggers switches it to PXI trigger 2, and
        /// configWlanMeas picks the X app trigger source from it.
        /// </summary>
        private AgM9391TriggerEnum vsaTriggerSource = AgM9391TriggerEnum.AgM9391TriggerFrontPanelTrigger1;
        /// <summary>
        /// The code uses (int)fftSize as the number of FFT bins, so the enum's integer value must
        /// equal the length, here 256.
        /// </summary>
        private AgM9391FFTAcquisitionLengthEnum fftSize =  AgM9391FFTAcquisitionLengthEnum.AgM9391FFTAcquisitionLength_256;
        private AgM9391FFTWindowShapeEnum fftWindow = AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann;
        /// <summary>
        /// Window noise bandwidth in bins, set by setupVsa or the FFT ACPR methods. Subtracting
        /// 10*log10 of it corrects the summed power; Hann's 1.5 gives 1.76 dB.
        /// </summary>
        private double windowEnbw = 1;
        /// <summary>
        /// Resized to Vsa.SpectrumAcquisition.Bins before each spectrum read, so the initial length
        /// does not matter.
        /// </summary>
        private double[] spectrumData = new double[53];
        private double[] iqData = new double[100];
        private double[] inPower = new double[100];
        private double[] outPower = new double[100];
        private double[] gainArray = new double[100];
        /// <summary>
        /// One timer shared by all timed methods. Each resets and restarts it, so nested calls
        /// change what the outer call logs.
        /// </summary>
        private Stopwatch sw1 = new Stopwatch();

        /// <summary>
        /// Connects the chassis trigger bus, then routes the Vsg synchronization output to PXI
        /// trigger 2, where the Vsa listens. Vsa must be non-null, so in the shared mode this has
        /// to follow loadXapps.
        /// </summary>
        public void configureTriggers()
        {
            bool idquery = true;
            bool reset = true;
            string M9018options = String.Format("QueryInstrStatus=true, Simulate={0}, M9391Setup= Model=, Trace=false", simulateHardware ? "true" : "false");
            try
            {

                // Connect Synchronization output to exchange bus (also can be configured with SFP)
                Agilent.AgM9018.Interop.IAgM9018 agM9018 = new Agilent.AgM9018.Interop.AgM9018();
                // Uses the same option string as the Vsa, with its Simulate flag taken from
                // simulateHardware.
                agM9018.Initialize(M9018resource, idquery, reset, M9018options);
                agM9018.TriggerBus.Connect(2, AgM9018TrigBusEnum.AgM9018TrigBus1To2To3);
                // The chassis driver is opened only to make this connection and is closed straight
                // after.
                agM9018.Close();
                agM9018 = null;

                // With the external trigger off, the Vsg plays without waiting for an input.
                Vsg.Triggers.ExternalTrigger.Enabled = false;
 
                // PXI trigger 2 here is the same line the Vsa uses as its source below, so Vsa
                // acquisitions can follow Vsg playback.
                AgM938xTriggerEnum[] syncOutputDestinations= new AgM938xTriggerEnum[]{AgM938xTriggerEnum.AgM938xTriggerFrontPanelTrigger2, AgM938xTriggerEnum.AgM938xTriggerPXITrigger2};
                Vsg.Triggers2.SynchronizationOutputTrigger2.SetDestinationList(ref syncOutputDestinations);
                Vsg.Triggers.SynchronizationOutputTrigger.Enabled = true;
                // The synchronization output becomes a 50 µs pulse.
                Vsg.Triggers.SynchronizationOutputTrigger.PulseWidth = 50e-6;

                Vsa.Triggers.ExternalTrigger.Holdoff = 16e-9; // to decrease trigger timeout problems if signals get close together
                // Stored in the field so configVsaTrigger and configWlanMeas reuse the same source
                // later.
                vsaTriggerSource = AgM9391TriggerEnum.AgM9391TriggerPXITrigger2;
                Vsa.Triggers.ExternalTrigger.Source = vsaTriggerSource;
                // Leaves the Vsa in immediate mode. A later configVsaTrigger("EXT") is needed to
                // make it wait for the Vsg pulse.
                configVsaTrigger("IMMEDIATE",50e-6);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets immediate or external acquisition triggering. delay is used only in external mode.
        /// </summary>
        public void configVsaTrigger(string triggerType, double delay=50e-6)
        {
            // Matching is case-insensitive and accepts both the full and the short name for each
            // mode.
            switch (triggerType.ToUpper())
            {
                case "IMMEDIATE":
                case "IMM":
                    Vsa.Triggers.AcquisitionTrigger.Mode = AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeImmediate;
                    break;
                case "EXTERNAL":
                case "EXT":
                    Vsa.Triggers.AcquisitionTrigger.Mode = AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeExternal;
                    Vsa.Triggers.AcquisitionTrigger.Delay = delay;
                    // With auto-trigger on timeout, an acquisition proceeds after the 100 timeout
                    // even when no edge arrives.
                    Vsa.Triggers.AcquisitionTrigger.TimeoutMode = AgM9391TriggerTimeoutModeEnum.AgM9391TriggerTimeoutModeAutoTriggerOnTimeout;
                    Vsa.Triggers.AcquisitionTrigger.Timeout = 100;
                    Vsa.Triggers.ExternalTrigger.Slope = AgM9391TriggerSlopeEnum.AgM9391TriggerSlopePositive;
                    // Re-applies vsaTriggerSource so the source follows the current field value.
                    Vsa.Triggers.ExternalTrigger.Source = vsaTriggerSource;
                    break;
                default:
                    // Any other string throws, and the trigger mode stays as it was.
                    throw new Exception("Invalid Trigger Mode:  " + triggerType);
            }
        }

        /// <summary>
        /// Acts only when M9000 exists, otherwise nothing happens and Vsa stays null. It starts the
        /// X app driver, opens a VISA session to it, selects the named apps, locks its keyboard and
        /// stops its sweep, then checks out the Vsa and resets it.
        /// </summary>
        public void loadXapps(string[] xAppsNames)
        {
            if (M9000 != null)
            {
                M90XA = new Agilent.AgM90XA.Interop.AgM90XA();
                // Initializes with _key, no identity query and no reset.
                M90XA.Initialize(_key, false, false, "QueryInstrStatus=True, Simulate=True, DriverSetup= ");
                // The address comes from the driver, so the session below reaches this X app
                // instance.
                M90XAresource = M90XA.HiSLIPVisaAddress;
                AgVisa32.viOpenDefaultRM(out rm);
                AgVisa32.viOpen(rm, M90XAresource, 0, 0, out xApp);
                // Sets the VISA timeout to 10000 ms.
                AgVisa32.viSetAttribute(xApp, AgVisa32.VI_ATTR_TMO_VALUE, 10000);
                // Turns on verbose errors in the X app.
                AgVisa32.viPrintf(xApp, ":SYST:ERR:VERB ON;\n");


                // Modes are set in order, and the last name is the one left active.
                foreach(string xAppName in xAppsNames)
                {
                    M90XA.ActiveMode = xAppName;
                }

                // Polls once a second, up to 30 times, until ActiveMode contains the last name. It
                // continues without error when the limit is reached. An empty array throws
                // IndexOutOfRangeException at the index below.
                int numTries = 0;
                do
                {
                    Delay(1000);
                    numTries += 1;
                }while(!M90XA.ActiveMode.Contains(xAppsNames[xAppsNames.Length-1]) && numTries < 30);

                if (showM90xaDisplay)
                    AgVisa32.viPrintf(xApp, "DISP:ENAB ON\n");
                else
                    AgVisa32.viPrintf(xApp, "DISP:ENAB OFF\n");
                M90XA.Visible = showM90xaDisplay;
                // Locks the front panel while the app is driven remotely.
                AgVisa32.viPrintf(xApp, ":SYSTem:KLOCk 1;\n");
                // Stops continuous sweeping and aborts. Reading the *OPC? reply blocks until both
                // are done.
                AgVisa32.viPrintf(xApp, "INIT:CONT 0;:ABORT;*OPC?\n"); 
                string rxBuffer;
                AgVisa32.viRead(xApp, out rxBuffer, 800);

                // Waits up to 5000 for the checkout. On failure it throws and Vsa stays null.
                if (M9000.Checkout(_key, ref m9000Resource, 5000, null) != ResourceManagerResult.Success)
                {
                    throw new Exception("Could not lock resource plugin");
                }

                Vsa = (IAgM9391Ex)m9000Resource.Item;
                // Set initial state of Vsa
                Vsa.Utility.ResetWithDefaults();
                // ResetWithDefaults leaves the Vsa in its default state, so only this PLL mode is
                // set here, and all other settings must come from setupVsa or the measurement
                // methods.
                Vsa.Modules.Synthesizer.PLLMode = AgM9391SynthesizerPLLModeEnum.AgM9391SynthesizerPLLModeBestWideOffset;
            }
        }

        /// <summary>
        /// Sets Vsa to be controlled remotely or locally
        /// </summary>
        /// <param name="isLocalMode">True to allow updates locally through the X app.</param>
        public void setXAppMode(bool isLocalMode)
        {
            // Local mode hands the hardware to the X app: the Vsa is checked in, the display
            // shown, the keyboard unlocked and the sweep made continuous. Remote mode stops the
            // sweep and checks the Vsa out again.
            if (M9000 != null)
            {
                if (isLocalMode)
                {
                    // The Vsa is checked in first so the X app can use the hardware it is about to
                    // sweep.
                    unlockVsa();
                    M90XA.Visible = true;
                    AgVisa32.viPrintf(xApp, ":SYSTem:KLOCk 0;\n");
                    AgVisa32.viPrintf(xApp, "DISP:ENAB ON\n");
                    AgVisa32.viPrintf(xApp, "INIT:CONT 1\n");
                }
                else
                {
                    if (showM90xaDisplay)
                        AgVisa32.viPrintf(xApp, "DISP:ENAB ON\n");
                    else
                        AgVisa32.viPrintf(xApp, "DISP:ENAB OFF\n");
                    M90XA.Visible = showM90xaDisplay;
                    // The sweep is stopped before lockVsa takes the hardware back.
                    AgVisa32.viPrintf(xApp, "INIT:CONT 0\n");
                    // lockVsa restores the driver's default properties. The trigger is set here
                    // after that, and any earlier Vsa set-up must be re-applied by the caller.
                    lockVsa();
                    // Immediate triggering with auto-trigger on timeout, restored right after the
                    // checkout.
                    Vsa.Triggers.AcquisitionTrigger.Configure(AgM9391AcquisitionTriggerModeEnum.AgM9391AcquisitionTriggerModeImmediate, 1e-4, 0, 
                        AgM9391TriggerTimeoutModeEnum.AgM9391TriggerTimeoutModeAutoTriggerOnTimeout, 200, AgM9391TriggerSlopeEnum.AgM9391TriggerSlopePositive, 0, 0);
                }
            }
        }

        /// <summary>
        /// Shows or hides the X app display
        /// </summary>
        /// <param name="isVisible">True to show the X app display.</param>
        public void setXAppVisible(bool isVisible)
        {
            // The flag is stored even without an X app, so a later loadXapps or setXAppMode uses
            // it.
            showM90xaDisplay = isVisible;
            if (M9000 != null)
            {
                M90XA.Visible = showM90xaDisplay;
                AgVisa32.viPrintf(xApp, showM90xaDisplay ? "DISP:ENAB ON\n" : "DISP:ENAB OFF\n");
            }
        }

        /// <summary>
        /// Description: Busy-waits for "mSec" milliseconds.
        /// </summary>
        public void Delay(int mSec)
        {
            // A local stopwatch shadows the field, so a delay does not reset the sw1 timer being
            // logged. ElapsedMilliseconds is whole milliseconds, and mSec of 0 or less returns at
            // once.
            Stopwatch sw1 = new Stopwatch();
            sw1.Start();
            while (sw1.ElapsedMilliseconds < mSec)
            { 
            }
        }

        /// <summary>
        /// Calculate dBm from Vsa power ReadVoltageSquaredSpectrum
        /// </summary>
        /// <param name="voltsSquared">in volts squared</param>
        /// <param name="impedance">in ohms.  If at DUT after coupler, normalize results with power loss</param>
        public double voltsSquare2dBm(double voltsSquared, double impedance)
        {
            // Power in watts is V²/R, and dividing by 0.001 converts it to milliwatts. Example:
            // 0.05 V² at 50 Ω gives 0.05/0.05 = 1, which is 0 dBm. An input of 0 returns negative
            // infinity.
            return (10 * Math.Log10(voltsSquared / (0.001 * impedance)));
        }
        /// <summary>
        /// Squared root-raised-cosine amplitude at freq, used as a power weight for FFT bins. It is
        /// 1 in the flat band, a cosine roll-off between f1 and f2, and 0 beyond. Callers pass the
        /// filter bandwidth as symbolRate.
        /// </summary>
        public double getRrcFilterWeightSquared(double freq, double symbolRate, double alpha)
        {
            // Example: symbolRate 3.84e6 and alpha 0.22 give f1 = 1.4976 MHz and f2 = 2.3424 MHz.
            double f1 = (1 - alpha) * symbolRate / 2;   
            double f2 = (1 + alpha) * symbolRate / 2;   

            double G, G1, f;
            f = System.Math.Abs(freq);
            if (f <= f1)
                G = 1;
            else if (f <= f2)
            {
                // At f = 1.92 MHz with the numbers above, G1*(f - f1) is π/4 and cos is 0.7071, so
                // the squared weight is 0.5 (-3 dB) at half the symbol rate.
                G1 = System.Math.PI / (2 * symbolRate * alpha);
                G = System.Math.Cos(G1 * (f - f1));
            }
            else
                G = 0;

            // Squaring turns the amplitude response into the power response applied to the FFT
            // bins.
            return G*G;
        }
        /// <summary>
        /// Gaussian weight that callers use directly as a power weight, without squaring.
        /// </summary>
        public double getGausFilterWeight(double freq, double bandwidth)
        {
            // alpha is chosen so that at f = bandwidth/2 the exponent is -ln 2 and the weight is
            // exactly 0.5. bandwidth is thus the full width at half power.
            double alpha = (.5 * bandwidth) / System.Math.Sqrt(System.Math.Log(2)/System.Math.PI);
            double f = System.Math.Abs(freq);
            double G = System.Math.Exp(-1*System.Math.PI*(f/alpha)*(f/alpha));
            return G;
        }

        /// <summary>
        /// Opens two raw VISA sessions, presets both, sets a frequency on each, reads one reply,
        /// converts it to a number rounded to two decimals, and closes everything. A reply that is
        /// not numeric throws FormatException.
        /// </summary>
        private void gpibExample()
        {
            int numrm = 0;
            int vsgxAppSession = 0;
            int vsaxAppSession = 0;
            string resultString;
            double centerFreq = 3e9;
            double power = -200;
            
            AgVisa32.viOpenDefaultRM(out numrm);
            AgVisa32.viOpen(numrm, "TCPIP0::169.254.28.87::5025::SOCKET", 0, 0, out vsgxAppSession); // for use with Vsg class
            AgVisa32.viOpen(numrm, "TCPIP0::169.254.28.88::INSTR", 0, 0, out vsaxAppSession);  // For use with Vsa class
            AgVisa32.viPrintf(vsgxAppSession, ":SYSTem:PRESet\n");
            AgVisa32.viPrintf(vsaxAppSession, "*RST\n");
            AgVisa32.viPrintf(vsaxAppSession, ":SYSTem:PRESet\n");
    
            AgVisa32.viPrintf(vsgxAppSession, ":SOURce:FREQuency:CW %f\n", centerFreq);
            AgVisa32.viPrintf(vsaxAppSession, ":SENSe:FREQuency:CW %@3lf\n", centerFreq);
            AgVisa32.viRead(vsaxAppSession, out resultString, 80);
            power = Math.Round(Convert.ToDouble(resultString),2);
            AgVisa32.viClose(vsgxAppSession);
            AgVisa32.viClose(vsaxAppSession);
            AgVisa32.viClose(numrm);
        }

        /// <summary>
        /// Description:  This function is used to set some parameters for various common measurements.
        /// It changes the value of the following variables:
        /// ifBandwidth, acprSpan, sampleRate, pwrDuration, FilterType, FilterBw, FilterAlpha, 
        /// acprFilterType, acprFilterBw, acprFilterAlpha, numAcprMeas, acprDuration, refLevelMargin and acprOffsetFreq.
        /// The condition is one of
        /// CW, GSM, EDGE, CDMA2000, EVDO, WCDMA, TD-SCDMA,
        /// LTE_FDD_5MHZ, LTE_TDD_5MHZ, LTE_FDD_10MHZ, LTE_TDD_10MHZ, LTE_FDD_20MHZ, LTE_TDD_20MHZ,
        /// WLAN_N_20MHZ, WLAN_N_40MHZ, WLAN_AC_40MHZ and WLAN_AC_80MHZ.
        /// After setupParameters is called, setupVsgVsa, setupVsa and the measurement methods use these variables to configure the instruments.
        /// </summary>
        public void setupParameters(string condition)
        {
            // Case-insensitive. An unknown name throws before any field changes. Fields a case
            // does not assign keep their earlier values; for example, CW leaves numAcprMeas and
            // acprOffsetFreq as they were.
            switch (condition.ToUpper())
            {
                // Only power-measurement fields are set, so ACPR settings from the previous
                // standard stay in force.
                case "CW":
                    ifBandwidth = 40e6;
                    sampleRate = 1e6;
                    pwrDuration = 10e-6;
                    acprDuration = pwrDuration;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.3;
                    FilterBw = 800e3;
                    refLevelMargin = 5;
                    useVsaOffsetFreq = true;
                    break;
                // Gaussian 271 kHz channel filter and 30 kHz ACPR filter. sampleRate works out to
                // 1.25 MHz and the FFT span to 1.667 MHz. acprFilterType and acprFilterAlpha are
                // left as they were.
                case "GSM":
                case "EDGE":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -400e3;
                    acprOffsetFreq[1] = 400e3;
                    acprOffsetFreq[2] = -600e3;
                    acprOffsetFreq[3] = 600e3;
                    ifBandwidth = 40e6;
                    sampleRate = 5e6 / 4;
                    pwrDuration = 1.04e-3;
                    acprDuration = pwrDuration;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian;
                    FilterAlpha = 0.30;
                    FilterBw = 271e3;
                    acprFilterBw = 30e3;
                    acprSpan = 1.3336e6;
                    refLevelMargin = 5;
                    useChanPwrForRef = true;
                    useVsaOffsetFreq = true;
                    break;
                // Offsets are stored as -1.98, -0.75, +0.75 and +1.98 MHz. The logged labels
                // ACPR1L, ACPR1U, ACPR2L and ACPR2U therefore map to those positions in that
                // order. acprDuration (2.5 ms) is longer than pwrDuration.
                case "CDMA2000":
                case "EVDO":
                    numAcprMeas = 4;
                    //ACPR for 1x RTT measurements
                    acprOffsetFreq[0] = -1.98e6;
                    acprOffsetFreq[1] = -0.750e6;
                    acprOffsetFreq[2] = 0.750e6;
                    acprOffsetFreq[3] = 1.98e6;
                    ifBandwidth = 15e6;
                    sampleRate = 10e6 / 4;
                    pwrDuration = 200e-6;
                    acprDuration = 2.5e-3;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 1.23e6;
                    acprFilterBw = 30e3;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    acprFilterAlpha = 0.22;
                    acprSpan = 5e6;
                    refLevelMargin = 5;
                    break;
                // acprSpan 24.576 MHz gives an FFT span of 30.72 MHz and, with 256 bins, 120 kHz
                // per bin.
                case "WCDMA":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -5e6;
                    acprOffsetFreq[1] = 5e6;
                    acprOffsetFreq[2] = -10e6;
                    acprOffsetFreq[3] = 10e6;
                    ifBandwidth = 40e6;
                    sampleRate = 20e6 / 4;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    FilterAlpha = 0.22;
                    FilterBw = 3.84e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84e6;
                    acprFilterAlpha = 0.22;
                    acprSpan = 24.576e6;
                    refLevelMargin = 5;
                    break;
                // Uses the same 1.28 MHz root-raised-cosine filter for the channel and the ACPR
                // offsets, and one duration for both.
                case "TD-SCDMA":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -1.6e6;
                    acprOffsetFreq[1] = 1.6e6;
                    acprOffsetFreq[2] = -3.2e6;
                    acprOffsetFreq[3] = 3.2e6;
                    ifBandwidth = 40e6;
                    sampleRate = 5e6;
                    pwrDuration = 1e-3;
                    acprDuration = pwrDuration;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    FilterAlpha = 0.22;
                    FilterBw = 1.28e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28e6;
                    acprFilterAlpha = 0.22;
                    acprSpan = 10e6;
                    refLevelMargin = 5;
                    break;
                // Entries 0 to 3 are measured with the 3.84 MHz ACPR filter. Entries 4 and 5 (±5
                // MHz) are measured by the LTE ACPR methods with the main 4.5 MHz channel filter.
                case "LTE_FDD_5MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -5e6;
                    acprOffsetFreq[1] = 5e6;
                    acprOffsetFreq[2] = -10e6;
                    acprOffsetFreq[3] = 10e6;
                    acprOffsetFreq[4] = -5e6;
                    acprOffsetFreq[5] = 5e6;
                    ifBandwidth = 40e6;
                    sampleRate = 5.625e6;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 4.5e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84e6;
                    acprSpan = 30.72e6;
                    pwrDuration = 500e-6;
                    acprDuration = 500e-6;
                    refLevelMargin = 5;
                    break;
                // Like the FDD case, but the ACPR filter is 1.28 MHz and the inner offsets are
                // ±3.3 and ±4.9 MHz.
                case "LTE_TDD_5MHZ":
                    numAcprMeas = 6;
                    acprOffsetFreq[0] = -3.3e6;
                    acprOffsetFreq[1] = 3.3e6;
                    acprOffsetFreq[2] = -4.9e6;
                    acprOffsetFreq[3] = 4.9e6;
                    acprOffsetFreq[4] = -5e6;
                    acprOffsetFreq[5] = 5e6;
                    ifBandwidth = 40e6;
                    sampleRate = 5.625e6;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 4.5e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28e6;
                    acprSpan = 30.72e6;
                    pwrDuration = 100e-6;
                    acprDuration = 500e-6;
                    refLevelMargin = 5;
                    break;
                // A 9 MHz rectangular channel filter with an 11.25 MHz measurement bandwidth.
                // Entries 4 and 5 at ±10 MHz are the adjacent channels measured with that filter.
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
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 9e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84e6;
                    acprSpan = 30.72e6;
                    refLevelMargin = 5;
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
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 9e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28e6;
                    acprSpan = 30.72e6;
                    refLevelMargin = 5;
                    break;
                // The IF bandwidth rises to 160 MHz. acprSpan 61.44 MHz gives an FFT span of 76.8
                // MHz, or 300 kHz per bin.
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
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 18e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 3.84e6;
                    acprSpan = 61.44e6;
                    refLevelMargin = 5;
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
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 18e6;
                    acprFilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine;
                    acprFilterBw = 1.28e6;
                    acprSpan = 61.44e6;
                    refLevelMargin = 5;
                    break;
                // No ACPR filter fields are set here, so the ACPR filter from the previous
                // standard stays in force.
                case "WLAN_N_20MHZ":
                    numAcprMeas = 4;
                    acprOffsetFreq[0] = -20e6;
                    acprOffsetFreq[1] = 20e6;
                    acprOffsetFreq[2] = -40e6;
                    acprOffsetFreq[3] = 40e6;
                    ifBandwidth = 160e6;
                    sampleRate = 25e6;
                    pwrDuration = 1.6e-5;  //16 uS.
                    acprDuration = pwrDuration;
                    acprSpan = 61.44e6;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 20e6;
                    refLevelMargin = 5;
                    break;
                // numAcprMeas is 2, so the loops bounded by it use only ±40 MHz. The ±80 MHz
                // entries are stored but not read by them.
                case "WLAN_N_40MHZ":
                case "WLAN_AC_40MHZ":
                    numAcprMeas = 2;
                    acprOffsetFreq[0] = -40e6;
                    acprOffsetFreq[1] = 40e6;
                    acprOffsetFreq[2] = -80e6;
                    acprOffsetFreq[3] = 80e6;
                    ifBandwidth = 160e6;
                    sampleRate = 50e6;
                    pwrDuration = 1.6e-5;
                    acprDuration = pwrDuration;
                    acprSpan = 125e6;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 40e6;
                    refLevelMargin = 5;
                    break;
                // sampleRate works out to 100 MHz. acprSpan 160 MHz gives an FFT span of 200 MHz.
                case "WLAN_AC_80MHZ":
                    numAcprMeas = 2;
                    acprOffsetFreq[0] = -80e6;
                    acprOffsetFreq[1] = 80e6;
                    acprOffsetFreq[2] = -160e6;
                    acprOffsetFreq[3] = 160e6;
                    ifBandwidth = 160e6;
                    sampleRate = 50e6 * 2;
                    pwrDuration = 1.6e-5;
                    acprDuration = pwrDuration;
                    acprSpan = 160e6;
                    FilterType = AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRectangular;
                    FilterAlpha = 0.22;
                    FilterBw = 80e6;
                    refLevelMargin = 5;
                    break;
                default:
                    throw new Exception("Unrecognized Setup:  " + condition);
            }

        }

        /// <summary>
        /// Description: Sets the basic configuration for the Vsg to generate signals and for the Vsa to capture signals based
        /// on the parameters (see setupParameters) being stored in variables at the time this method is being called.  This method
        /// is typically called when the waveform being generated will change between tests.
        /// </summary>
        public void setupVsgVsa(string testWaveform, double centerFreq, double targetPout, double targetGain, bool useShortWaveform = false, double shortTime = 0, bool isSequence = false)
        {
            // setupVsa restarts sw1 below, so the time logged at the end counts from that restart.
            sw1.Reset();
            sw1.Start();

            // Configure Vsg for aligning Vsa
            Task configVsgTask = Task.Factory.StartNew(() =>
            {
                // The level targets Pout minus gain at the DUT input, plus input loss and
                // headroom. Example: Pout 28, gain 30, loss 1, headroom 3 gives 2 dBm. With
                // baseband at -3 dB, the DUT sees -2 dBm and gives 28 dBm.
                double rfLevel = targetPout - targetGain + getInputAtten(centerFreq, 0) + servoHeadRoom;
                Vsg.RF.Frequency = centerFreq;
                Vsg.RF.Level = rfLevel;
                // Starting 3 dB below full baseband power lets the servo raise power by up to 3 dB
                // before hitting its 0 dB cap.
                Vsg.Modulation.BasebandPower = -1*servoHeadRoom;
                
                if (useShortWaveform)
                {
                    // A shortTime of 0 means acprDuration plus servoOverheadTime. For WCDMA that
                    // is 500 µs + 600 µs = 1.1 ms of waveform.
                    if(shortTime==0)
                        shortTime = acprDuration + servoOverheadTime;
                    // The synchronization pulse fires once per arb, or once per sequence in the
                    // sequence branch, so each playback can trigger the Vsa.
                    Vsg.Triggers.SynchronizationOutputTrigger.Type = AgM938xSynchronizationTriggerTypeEnum.AgM938xSynchronizationTriggerTypePerArb;
                    Vsg.Modulation2.PlayArbSubset(testWaveform,AgM938xStartEventEnum.AgM938xStartEventImmediate, shortTime);
                }
                else if (isSequence)
                {
                    Vsg.Triggers.SynchronizationOutputTrigger.Type = AgM938xSynchronizationTriggerTypeEnum.AgM938xSynchronizationTriggerTypePerSequence;
                    // Plays the "Sequence" that generatePulseArbSequence builds. testWaveform is
                    // not used to pick it.
                    Vsg.Modulation.Sequence.Play("Sequence", AgM938xStartEventEnum.AgM938xStartEventImmediate);
                }
                else
                {
                    Vsg.Triggers.SynchronizationOutputTrigger.Type = AgM938xSynchronizationTriggerTypeEnum.AgM938xSynchronizationTriggerTypePerArb;
                    Vsg.Modulation.PlayArb(testWaveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);
                }
            });
            // Prepare Vsa
            double arbScaleStore = arbScale;
            AgM938xMarkerEnum rfMarkerStore = rfMarker;
            AgM938xMarkerEnum alcMarkerStore = alcMarker;
            // Must come before setupVsa, which copies arbRmsValue into Vsa.RF.PeakToAverage.
            Vsg.Modulation.IQ.ArbInformation(testWaveform, ref arbSampleRate, ref arbRmsValue, ref arbScaleStore, ref rfMarkerStore, ref alcMarkerStore);
            // logData is false so only this method's total is logged.
            setupVsa(centerFreq,targetPout,false);            

            // Exceptions from the Vsg task surface here as AggregateException.
            configVsgTask.Wait(); // wait for Vsg if it is not already configured
            // Logs the elapsed time under "setupVsgVsa Time".
            dataLog.logDataItems(new string[] { "setupVsgVsa Time" }, new string[] { "ms" }, new string[] { "0" }, new double[] { sw1.ElapsedMilliseconds });
        }
        /// <summary>
        /// Description: This function is used to configure the Vsa.  It assumes that the parameters have been 
        /// setup for the current standard and it assumes at this point that the power level is nominal for ACPR and EVM analysis.
        /// The FFT acquisition is used when fftServo is set, otherwise the power acquisition is used.
        /// </summary>
        public void setupVsa(double centerFreq, double targetPout, bool logData = true)
        {
            // Applies the settings chosen by setupParameters for the current standard. It expects
            // Vsa to exist and arbRmsValue to describe the playing waveform.
            sw1.Reset();
            sw1.Start();

            // Configure PowerAcq
            Vsa.Modules.Synthesizer.PLLMode = AgM9391SynthesizerPLLModeEnum.AgM9391SynthesizerPLLModeBestWideOffset;
            // The reference level below reads this frequency together with the current offset, so
            // the frequency is set first.
            Vsa.RF.Frequency = centerFreq;
            // Reference level is expected Pout plus margin, minus the output loss. Example: 28 + 5
            // - 1.5 = 31.5 dBm.
            Vsa.RF.Power = targetPout + refLevelMargin - getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            Vsa.RF.Conversion = AgM9391ConversionEnum.AgM9391ConversionAuto; // Power will not go into overload
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;

            if (fftServo)
            {
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT;
                // Number of FFT averages that fill pwrDuration. Example WCDMA: 100e-6 * 30.72e6 /
                // 256 = 12. Short durations truncate, possibly to 0.
                int averagingCount = (int)(pwrDuration * acprSpan * 1.25 / (int)fftSize);
                // Span is acprSpan * 1.25, which servoInputPowerFft and the ACPR methods assume
                // when they compute the bin width.
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);

                // Records the noise bandwidth of the chosen window for later power correction. An
                // unsupported window throws after the FFT has already been configured.
                switch (fftWindow)
                {
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                        windowEnbw = 1;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                        windowEnbw = 2.215;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
            }
            else
            { 
                // Power mode uses sampleRate as bandwidth, pwrDuration as length, and the main
                // channel filter.
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
                Vsa.PowerAcquisition.Bandwidth = sampleRate;
                Vsa.PowerAcquisition.Duration = pwrDuration;
                Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            }
            // Apply sends all the settings above together.
            Vsa.Apply();
            if(logData)
                dataLog.logDataItems(new string[] { "setupVsa Time" }, new string[] { "ms" }, new string[] { "0" }, new double[] { sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Moves both instruments to a new frequency. The Vsg work runs on a task while the Vsa is
        /// tuned on the calling thread. Power search and Vsa alignment each run once per test
        /// index, as their flags allow.
        /// </summary>
        public void setTestFreq(double centerFreq)
        {
            sw1.Reset();
            sw1.Start();

            Task configVsgVsaTask = Task.Factory.StartNew(() =>
                {
                    // Configure Vsg for aligning Vsa
                    Vsg.RF.Frequency = centerFreq; 
                     // Baseband offset is reset, so the signal sits on the carrier.
                     Vsg.Modulation.BasebandFrequency = 0;
                     // Once a search has run for this test index, its stored offsets are applied
                     // instead of searching again.
                     if (alignVsg && !doPowerSearch[dataLog.testIndex])
                     {
                         Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[dataLog.testIndex], scaleOffset[dataLog.testIndex]);
                     }
                     Vsg.Apply();


                    // Runs only on the first visit to this test index when alignVsg is set.
                    if (alignVsg && doPowerSearch[dataLog.testIndex])
                    {
                        // The RF output is blanked while the search runs.
                        Vsg.Calibration.PowerSearch.BlankRFDuringSearch = true;
                        Vsg.Calibration.PowerSearch.DoPowerSearch(ref rfOffset[dataLog.testIndex], ref scaleOffset[dataLog.testIndex]);
                        // The flag is cleared before the range check, so an out-of-range result is
                        // stored and not searched again.
                        doPowerSearch[dataLog.testIndex] = false;

                        // An offset beyond ±2 throws inside the task and surfaces at the Wait
                        // below.
                        if (Math.Abs(rfOffset[dataLog.testIndex]) > 2)
                        {
                            throw new Exception("Rf Offset outside Expected Range: " + rfOffset[dataLog.testIndex].ToString());
                        }
                    }
                });
            // Prepare Vsa
            Vsa.RF.Frequency = centerFreq;
            // Clears any ACPR offset so readings are taken at the carrier.
            Vsa.PowerAcquisition.OffsetFrequency = 0;
            Vsa.Apply();
            // Amplitude alignment runs after Apply, so it aligns the newly tuned state, once per
            // test index.
            if (alignVsa && doVsaAlign[dataLog.testIndex])
            {
                Vsa.Calibration.Amplitude.Align(AgM9391AmplitudeAlignmentTypeEnum.AgM9391AmplitudeAlignmentTypeCurrentState);
                doVsaAlign[dataLog.testIndex] = false;
            }

            // Wait rethrows task exceptions wrapped in AggregateException.
            configVsgVsaTask.Wait(); // wait
            // Frequency in MHz with three decimals. Example: 1950e6 becomes "1950.000".
            dataLog.freqString = String.Format("{0:F3}", centerFreq / 1e6);

            dataLog.logDataItems(new string[] { "setTestFreq Time" }, new string[] { "ms" }, new string[] { "0" }, new double[] { sw1.ElapsedMilliseconds });
        }

        public void setXappFreq(double centerFreq)
        {
            sw1.Reset();
            sw1.Start();
            string xAppCommand;
            
            // Sends the frequency in Hz as a plain number with default formatting.
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n", centerFreq);
            AgVisa32.viPrintf(xApp, xAppCommand);

            dataLog.logDataItems(new string[] { "setXappFreq Time" }, new string[] { "ms" }, new string[] { "0" }, new double[] { sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Shifts the signal by moving the Vsg baseband rather than its carrier, and tunes the Vsa
        /// to the shifted frequency. Example: 1950 MHz and 2 MHz put the Vsa at 1952 MHz and log
        /// "1952.000".
        /// </summary>
        public void setTestFreqWithBaseband(double centerFreq, double offsetFreq)
        {
            sw1.Reset();
            sw1.Start();

            // Prepare Vsa,
            Vsa.RF.Frequency = centerFreq + offsetFreq;
            // The Vsa is retuned rather than offset, so loss lookups use the shifted frequency.
            Vsa.PowerAcquisition.OffsetFrequency = 0;
            Vsa.Apply();
            Vsg.Modulation.BasebandFrequency = offsetFreq;
            Vsg.Apply();
            // Waits for the Vsa after both instruments have applied their settings.
            Vsa.WaitUntilSettled(10);

            dataLog.freqString = String.Format("{0:F3}", (centerFreq + offsetFreq) / 1e6);
            dataLog.logDataItems(new string[] { "setFreqWithBaseband Time" }, new string[] { "ms" }, new string[] { "0" }, new double[] { sw1.ElapsedMilliseconds });
        }

        public void stopModulation()
        {
            Vsg.Modulation.Stop();
        }


        /// <summary>
        /// Starts the waveform, then aligns IQ at DC at each frequency with a zero baseband offset.
        /// The waveform stays playing afterwards.
        /// </summary>
        public void runDcOffsetCal(double[] freqs, string waveform)
        {
            Vsg.Modulation.PlayArb(waveform, AgM938xStartEventEnum.AgM938xStartEventImmediate);
            for(int i=0;i < freqs.Length; i++)
            {
                Vsg.RF.Frequency = freqs[i];
                Vsg.Modulation.BasebandFrequency = 0;
                Vsg.Apply();
                Vsg.Calibration.IQAlignment.AlignIQAtDC();         
            }
        }

        public void setVsgIqDelay(double delay, bool apply = false)
        {
            // Found that signal needs to be setup on 10 mHz clock.  Code takes care of it otherwise.
            Vsg.Modules2.Modulator2.StartPlaybackOn10MHzClock = true;
            // The delay takes effect on the next Apply, either here when apply is true or later by
            // the caller.
            Vsg.Modulation2.BasebandDelay = delay;
            if (apply)
                Vsg.Apply();
        }

        public void setVsgIqScale(double scale, bool apply = false)
        {
            // The scale is applied only if apply is true, otherwise on the next Apply.
            Vsg.Modulation.Scale = scale;
            if (apply)
                Vsg.Apply();
        }
        /// <summary>
        /// Repeats: read Vsa power, correct for output loss, and shift the Vsg baseband power by
        /// the error. It stops when within poutMargin, or when baseband power reaches its 0 dB cap.
        /// It stores Pout, Pin and gain for this test index and always returns 0.
        /// </summary>
        public int servoInputPower(double targetPout, double poutMargin)
        {
            sw1.Reset();
            sw1.Start();
            
            double pwr = -200;
            bool overload = false;
            // The iteration count is written into dataLog and reported as "Count".
            dataLog.servoCount[dataLog.testIndex] = 0;
            do
            {
                // Sets Vsa ref level
                Vsa.Arm();
                // Each pass takes a fresh power-mode reading using the set-up from setupVsa.
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at servoInputPower");

                // See if acq mode has changed.  If so set level back to a reasonable level
                if (pwr < Vsa.RF.Power - 40)
                {
                    // A reading more than 40 dB below the reference level triggers a 1 ms pause, a
                    // re-apply and a second reading before the value is used.
                    Delay(1);
                    Vsa.Apply();
                    Vsa.Arm();
                    Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                    if (overload)
                        throw new Exception("Overload at servoInputPower");
                }

                // Converts the Vsa reading to power at the DUT output.
                pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                if (Math.Abs(pwr - targetPout) > poutMargin)
                {
                    // In simulation the baseband is forced to -10 dB, and the loop condition then
                    // ends after one pass.
                    double newBBpower = -10;
                    if (!simulateHardware)
                        newBBpower = Vsg.Modulation.BasebandPower + targetPout - pwr;
                    // Capped at 0 dB. When the cap is reached the loop stops, even if the target
                    // is missed, and the count is set to -1 below.
                    Vsg.Modulation.BasebandPower = Math.Min(newBBpower, 0);
                    if (alignVsg)
                    {
                        // Re-applies the stored power search result, so alignment still holds
                        // after the baseband change.
                        Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[dataLog.testIndex], scaleOffset[dataLog.testIndex]);
                    }
                    Vsg.Apply();
                }

                dataLog.servoCount[dataLog.testIndex] += 1;
            } while (Math.Abs(pwr-targetPout)>poutMargin && (Vsg.Modulation.BasebandPower < 0 && !simulateHardware));

            // Indicates the signal was not transmitted properly.
            if (Vsg.Modulation.BasebandPower == 0)
               dataLog.servoCount[dataLog.testIndex]=-1;

            // The stored overload flag comes from the last reading only.
            dataLog.chanPower[dataLog.testIndex] = pwr;
            dataLog.chanPowerOverload[dataLog.testIndex] = overload;
            // Input power is generator level plus baseband, minus input loss at the
            // baseband-shifted frequency. Example: 2 - 1.5 - 1 = -0.5 dBm.
            dataLog.inputPower[dataLog.testIndex] = Vsg.RF.Level + Vsg.Modulation.BasebandPower - getInputAtten(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency,0);
            dataLog.gain[dataLog.testIndex] = dataLog.chanPower[dataLog.testIndex] - dataLog.inputPower[dataLog.testIndex];
            dataLog.logDataItems(new string[] { "Pin", "Pout", "Gain", "Count", "Servo Time" }, 
                                 new string[] { "dBm", "dBm", "dB", "Iterations", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0", "0" },
                                 new double[] { dataLog.inputPower[dataLog.testIndex], dataLog.chanPower[dataLog.testIndex], dataLog.gain[dataLog.testIndex], dataLog.servoCount[dataLog.testIndex], sw1.ElapsedMilliseconds });
            // Always returns 0. Convergence is shown by the logged count, where -1 means the 0 dB
            // cap was reached.
            return 0;
        }

        /// <summary>
        /// Description: This function uses FFT mode to determine the output power.  It has the advantage of speed and allows
        /// a quick measurement of the output power, but it requires a specific configuration to function properly.  
        /// </summary>
        public int servoInputPowerFft(double targetPout, double poutMargin)
        {
            // Works like servoInputPower but takes power from FFT bins. The Vsa must already be in
            // FFT mode and windowEnbw already set, as setupVsa does when fftServo is true. The
            // last capture is left in fftData for the FFT ACPR methods.
            sw1.Reset();
            sw1.Start();

            // The first passes capture only pwrDuration to keep each iteration short.
            int averagingCount = (int)(pwrDuration * acprSpan * 1.25 / (int)fftSize);
            Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
            Vsa.Apply();

            bool overload = false;
            // Summed from bins in linear units, then converted to dB below.
            double chanPowerInW = 0;  // Must be passed in as Watts
            dataLog.servoCount[dataLog.testIndex] = 0;
            do
            {
                // From the third pass on, the capture lengthens to acprDuration so the final data
                // can also serve the ACPR methods.
                if (dataLog.servoCount[dataLog.testIndex] == 2 && acprDuration > pwrDuration)
                {
                    // Lengthen measurement for power correction.  Extra FFT bin shouldn't effect results.
                    averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                    Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                    Vsa.Apply();
                }

                chanPowerInW = 0;
                Vsa.Arm();
                // Overwrites fftData and its overload flag on every pass.
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overload);
                if (overload)
                    throw new Exception("Overload at servoInputPowerIq");

                double fCenter = Vsa.RF.Frequency;
                // Example WCDMA: 30.72 MHz / 256 gives 120 kHz bins, and fStart = fc - 128 * 120
                // kHz = fc - 15.36 MHz, so bin 128 sits on the carrier.
                fDelta = acprSpan * 1.25 / (int)fftSize;
                fStart = fCenter - ((int)fftSize / 2) * fDelta;

                bool rrcWeighted = false;
                bool gausWeighted = false;
                double filterBw = FilterBw;
                // A root-raised-cosine filter's bins are summed over 1.3 times its bandwidth and a
                // Gaussian over twice it. The weights then shape the sum.
                if (FilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine)
                {
                    rrcWeighted = true;
                    filterBw = FilterBw * 1.3;  // Assument these filters are flat to 30%
                }
                else if (FilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian)
                {
                    gausWeighted = true;
                    filterBw = FilterBw * 2; // Assume filter is flat to 100%
                }

                
                double fFilterStart = fCenter - (filterBw / 2);
                // Example WCDMA: window 4.992 MHz from fc - 2.496 MHz gives (15.36 - 2.496) / 0.12
                // = 107.2, so bins 107 up to ceil(148.8) = 149.
                int kFilterStart = (int)Math.Floor((fFilterStart - fStart) / fDelta);
                int kFilterStop = (int)Math.Ceiling((fFilterStart - fStart + filterBw) / fDelta);

                for (int k = kFilterStart; k <= kFilterStop; k++)
                {
                    if (rrcWeighted)
                    {
                        double offset = fStart + k * fDelta - fCenter;
                        // The weight is taken at the bin's offset from the carrier, with the
                        // unwidened FilterBw as symbol rate.
                        double filWt = getRrcFilterWeightSquared(offset,FilterBw,FilterAlpha);
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else if (gausWeighted)
                    {
                        double offset = fStart + k * fDelta - fCenter;
                        double filWt = getGausFilterWeight(offset,FilterBw);
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else
                    {
                        // Rectangular filters use the fractional part of the edge position as the
                        // first bin's weight. Example: 107.2 gives bin 107 a weight of 0.2.
                        if (k == kFilterStart)
                        {
                            double filWt = (fFilterStart - fStart) / fDelta - kFilterStart;
                            chanPowerInW += fftData[k] * filWt;
                        }
                        else if (k == kFilterStop)
                        {
                            double filWt = kFilterStop - (fFilterStart - fStart + filterBw) / fDelta;
                            chanPowerInW += fftData[k] * filWt;
                        }
                        else
                            chanPowerInW += fftData[k];
                    }
                }


                // A sum of 0 gives negative infinity, which keeps the loop running while baseband
                // is below 0.
                chanPowerInW = 10 * Math.Log10(chanPowerInW);  // Convert to dBm 
                // Adds the output loss and subtracts the window noise bandwidth. Example with
                // Hann: -1.76 dB.
                chanPowerInW += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                // Correct for windowing
                chanPowerInW -= 10 * Math.Log10(windowEnbw);

                // Same baseband update and cap as servoInputPower.
                if (Math.Abs(chanPowerInW - targetPout) > poutMargin)
                {
                    double newBBpower = -10;
                    if (!simulateHardware)
                        newBBpower = Vsg.Modulation.BasebandPower + targetPout - chanPowerInW;
                    Vsg.Modulation.BasebandPower = Math.Min(newBBpower, 0);
                    if (alignVsg)
                    {
                        Vsg.Calibration.PowerSearch.UsePowerSearchResult(rfOffset[dataLog.testIndex], scaleOffset[dataLog.testIndex]);
                    }
                    Vsg.Apply();
                }

                dataLog.servoCount[dataLog.testIndex] += 1;
            } while (Math.Abs(chanPowerInW - targetPout) > poutMargin && (Vsg.Modulation.BasebandPower < 0 && !simulateHardware));

            // Make sure measured at least 2x (due to overhead this needs to be done at 3x with the exception of the low level search)
            if (dataLog.servoCount[dataLog.testIndex] < 3 && acprDuration > pwrDuration)
            {
                // Lengthen measurement for power correction.  Basically this just overlays powers at higher levels
                averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                // Fewer than three passes left a pwrDuration capture, so one longer capture
                // follows for the ACPR methods. The stored Pout still comes from the last servo
                // pass.
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);
                Vsa.Apply();
                Vsa.Arm();
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overload);
                if (overload)
                    throw new Exception("Overload at servoInputPower");
            }

            // Indicates the signal was not transmitted properly.
            if (Vsg.Modulation.BasebandPower == 0)
                dataLog.servoCount[dataLog.testIndex] = -1;

            dataLog.chanPower[dataLog.testIndex] = chanPowerInW;
            dataLog.chanPowerOverload[dataLog.testIndex] = overload;
            dataLog.inputPower[dataLog.testIndex] = Vsg.RF.Level + Vsg.Modulation.BasebandPower - getInputAtten(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency,0);
            dataLog.gain[dataLog.testIndex] = dataLog.chanPower[dataLog.testIndex] - dataLog.inputPower[dataLog.testIndex];

            dataLog.logDataItems(new string[] { "Pin", "Pout", "Gain", "Count", "Servo Time" },
                                 new string[] { "dBm", "dBm", "dB", "Iterations", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0", "0" },
                                 new double[] { dataLog.inputPower[dataLog.testIndex], dataLog.chanPower[dataLog.testIndex], dataLog.gain[dataLog.testIndex], dataLog.servoCount[dataLog.testIndex], sw1.ElapsedMilliseconds });
            return 0;
        }

        /// <summary>
        /// Takes the Vsa back from the X app: locks its keyboard, aborts and waits for *OPC?,
        /// checks the resource out, then restores the Vsa default properties. The checkout result
        /// is not tested, and earlier Vsa settings are lost.
        /// </summary>
        public void lockVsa()
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, ":SYSTem:KLOCk 1;\n");
            AgVisa32.viPrintf(xApp, ":ABORT;*OPC?\n");
            string junk;
            AgVisa32.viRead(xApp, out junk, 800);
            M9000.Checkout(_key, ref m9000Resource, 5000, null);
            Vsa.RestoreDefaultProperties();
        }

        /// <summary>
        /// Hands the Vsa to the X app if a resource is held. It does nothing in direct mode.
        /// </summary>
        public void unlockVsa()
        {
            if (!useM9300)
                return;
            if (m9000Resource != null)
                M9000.Checkin(m9000Resource);
        }

        public void sendXappScpi(string command)
        {
            // Sends the text as given, so the command must carry its own newline. No reply is
            // read.
            AgVisa32.viPrintf(xApp, command);
        }

        public string getXAppScpi(int length)
        {
            string value = "";
            // Reads up to length characters of a pending reply. An empty string means nothing came
            // back.
            AgVisa32.viRead(xApp, out value, length);
            return value;
        }

        /// <summary>
        /// One FFT channel-power reading with no servo, using the current FFT set-up and the same
        /// bin sums as servoInputPowerFft. It stores Pout for the ACPR methods and updates fStart
        /// and fDelta.
        /// </summary>
        public int measPoutFft()
        {
            sw1.Reset();
            sw1.Start();

            bool overload = false;
            double chanPowerInW = 0;  // Must be passed in as Watts

            Vsa.Arm();
            Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overload);
            if (overload)
                throw new Exception("Overload at servoInputPowerIq");

            double fCenter = Vsa.RF.Frequency;
            fDelta = acprSpan * 1.25 / (int)fftSize;
            fStart = fCenter - ((int)fftSize / 2) * fDelta;

            bool rrcWeighted = false;
            bool gausWeighted = false;
            double filterBw = FilterBw;
            if (FilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine)
            {
                rrcWeighted = true;
                filterBw = FilterBw * 1.3;  // Assument these filters are flat to 30%
            }
            else if (FilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian)
            {
                gausWeighted = true;
                // Gaussian channel filters are summed over twice FilterBw, as in
                // servoInputPowerFft.
                filterBw = FilterBw * 2;  // Narrow channel filter in fft mode
            }

            double fFilterStart = fCenter - (filterBw / 2);
            int kFilterStart = (int)Math.Floor((fFilterStart - fStart) / fDelta);
            int kFilterStop = (int)Math.Ceiling((fFilterStart - fStart + filterBw) / fDelta);
            
            for (int k = kFilterStart; k <= kFilterStop; k++)
            {
                if (rrcWeighted)
                {
                    double offset = fStart + k * fDelta - fCenter;
                    double filWt = getRrcFilterWeightSquared(offset,FilterBw,FilterAlpha);
                    chanPowerInW += fftData[k] * filWt;
                }
                else if (gausWeighted)
                {
                    double offset = fStart + k * fDelta - fCenter;
                    double filWt = getGausFilterWeight(offset,FilterBw);
                    chanPowerInW += fftData[k] * filWt;
                }
                else
                {
                    if (k == kFilterStart)
                    {
                        double filWt = (fFilterStart - fStart) / fDelta - kFilterStart;
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else if (k == kFilterStop)
                    {
                        double filWt = kFilterStop - (fFilterStart - fStart + filterBw) / fDelta;
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else
                        chanPowerInW += fftData[k];
                }
            }


            chanPowerInW = 10 * Math.Log10(chanPowerInW);  // Convert to dBm 
            chanPowerInW += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            // Correct for windowing
            chanPowerInW-= 10 * Math.Log10(windowEnbw);

            dataLog.chanPower[dataLog.testIndex] = chanPowerInW;
            dataLog.chanPowerOverload[dataLog.testIndex] = overload;

            // The time is logged from ticks as fractional milliseconds, matching the three-decimal
            // format.
            dataLog.logDataItems(new string[] { "Pout", "Pout Time" },
                                 new string[] { "dBm", "ms" },
                                 new string[] { "0.00", "0.000" },
                                 new double[] { dataLog.chanPower[dataLog.testIndex], sw1.ElapsedTicks/(double)Stopwatch.Frequency*1000.0});
            return 0;
        }

        /// <summary>
        /// One power-mode reading corrected for output loss, stored as the channel power that
        /// measStdAcpr and measLteAcpr use as reference.
        /// </summary>
        public void measStdPout()
        {
            sw1.Reset();
            sw1.Start();

            // Carrier Leakage Test
            double pwr = -200;
            // An overload throws before chanPower is updated.
            bool overload = false;

            Vsa.Arm();
            Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
            if (overload)
                throw new Exception("Overload at measStdPout");
            pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);

            dataLog.chanPower[dataLog.testIndex] = pwr;

            dataLog.logDataItems(new string[] { "Pout", "Pout Time" },
                                 new string[] { "dBm", "ms" },
                                 new string[] { "0.00", "0" },
                                 new double[] { dataLog.chanPower[dataLog.testIndex],sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// For each of numAcprMeas offsets, reads power through the main channel filter and stores
        /// it relative to the stored channel power in dBc.
        /// </summary>
        public void measStdAcpr()
        {
            sw1.Reset();
            sw1.Start();

            double pwr = -200;
            bool overload = false;

            for (int i = 0; i < numAcprMeas; i++)
            {
                // Either shifts the acquisition offset, keeping the tuning, or retunes the Vsa to
                // Vsg carrier plus baseband plus offset.
                if(useVsaOffsetFreq)
                    Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                else
                    Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency + acprOffsetFreq[i];

                // The acquisition duration is left at acprDuration when the method returns.
                Vsa.PowerAcquisition.Duration = acprDuration;
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at measStedAcpr");
                pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                // Example: -45 dBm at an offset with a 28 dBm channel gives -73 dBc.
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - dataLog.chanPower[dataLog.testIndex];
                dataLog.measAcprOverload[dataLog.testIndex, i] = overload;
            }
            // Return to center freq
            Vsa.PowerAcquisition.OffsetFrequency = 0;
            // Returns to the carrier. Tuning is re-applied by the next Apply.
            if (!useVsaOffsetFreq)
                Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;

            // Only 2, 4 or 6 offsets are logged. Other counts store results but log nothing.
            if (numAcprMeas == 2)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR Time" },
                                 new string[] { "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0" },
                                 new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                 dataLog.measAcpr[dataLog.testIndex, 1],
                                                 sw1.ElapsedMilliseconds });
            if (numAcprMeas == 4)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" },
                                      new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                      new string[] { "0.00", "0.00", "0.00","0.00" , "0" },
                                      new double[] { dataLog.measAcpr[dataLog.testIndex, 0],
                                                      dataLog.measAcpr[dataLog.testIndex, 1],
                                                      dataLog.measAcpr[dataLog.testIndex, 2],
                                                      dataLog.measAcpr[dataLog.testIndex, 3],
                                                      sw1.ElapsedMilliseconds });
            if (numAcprMeas == 6)
                dataLog.logDataItems(new string[] {"ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" },
                                 new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" },
                                 new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                 dataLog.measAcpr[dataLog.testIndex, 1],
                                                 dataLog.measAcpr[dataLog.testIndex, 2],
                                                 dataLog.measAcpr[dataLog.testIndex, 3],
                                                 dataLog.measAcpr[dataLog.testIndex, 4],
                                                 dataLog.measAcpr[dataLog.testIndex, 5],
                                                 sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// ACPR from FFT bins: the channel sum and each offset window sum are turned into dB, and
        /// their difference is the dBc result. Results are logged but not stored in
        /// dataLog.measAcpr.
        /// </summary>
        public void measFftAcpr()
        {
            sw1.Reset();
            sw1.Start();

            double fCenter = Vsa.RF.Frequency;
            double[] channelPowers = new double[numAcprMeas];
            double[] acprPowers = new double[numAcprMeas];
            bool rrcWeighted = false;
            double filterBw = FilterBw;
            

            bool overload;
            double fFilterStart;
            int kFilterStart, kFilterStop;
            double chanPowerInW = 0, chanPower;

            // Do FFT if fftServo did not do it
            if (!fftServo)
            {
                // Without the FFT servo, a capture of acprDuration is made here and the Vsa is
                // returned to power mode afterwards.
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT;
                int averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);

                switch (fftWindow)
                {
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                        windowEnbw = 1;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                        windowEnbw = 2.215;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
                overload = false;
                Vsa.Apply();
                Vsa.Arm();
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overload);
                // Power mode is restored before the overload check, so the Vsa leaves FFT mode
                // even when this throws.
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
                Vsa.Apply();  // Only needed if synthesizer needs to reset
                if (overload)
                    throw new Exception("Overload at measLteFftAcpr");
            
                
                fCenter = Vsa.RF.Frequency;
                fDelta = acprSpan * 1.25 / (int)fftSize;
                // The half-bin shift makes fStart the lower edge of bin 0, so bin 128 is centred
                // on the carrier.
                fStart = fCenter - ((int)fftSize / 2) * fDelta - fDelta / 2;  // Center of 0 bin is "0"

                if (FilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine)
                {
                    rrcWeighted = true;
                    filterBw = FilterBw * 1.3;  // Assument these filters are flat to 30%
                }

                double fSignalStart = fCenter - (filterBw / 2);
                int kSignalStart = (int)Math.Floor((fSignalStart - fStart) / fDelta);
                // Floor is used for both ends because bins are counted from their lower edges. The
                // last bin's weight is its covered fraction, kStop + 1 minus its position.
                int kSignalStop = (int)Math.Floor((fSignalStart - fStart + filterBw) / fDelta);
                for (int k = kSignalStart; k < kSignalStop + 1; k++)
                {  // Calculate channel power
                    // Root-raised-cosine weighting applies only when the main filter is that type.
                    // Other types use edge-fraction weights.
                    if (rrcWeighted)
                    {
                        double offset = fStart + k * fDelta - fCenter;
                        double filWt = getRrcFilterWeightSquared(offset,FilterBw,FilterAlpha);
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else
                    {
                        if (k == kSignalStart)
                        { // first index
                            double filWt = (fSignalStart - fStart) / fDelta - kSignalStart;
                            chanPowerInW += fftData[k] * filWt;
                        }
                        else if (k == kSignalStop)
                        { //last index
                            double filWt = kSignalStop + 1 - (fSignalStart - fStart + filterBw) / fDelta;
                            chanPowerInW += fftData[k] * filWt;
                        }
                        else
                            chanPowerInW += fftData[k];
                    }
                }


                // chanPower stays uncorrected, on the same scale as the offset sums, so loss and
                // window corrections cancel in the difference.
                chanPowerInW = 10 * Math.Log10(chanPowerInW);  // Convert to dBm 
                chanPower = chanPowerInW;
                chanPowerInW += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                chanPowerInW -= 10 * Math.Log10(windowEnbw);

            }
            else
            {  // Get channel power from fftServo
                // The corrected servo result is turned back into the raw bin scale by removing the
                // loss and adding back the window correction.
                chanPower = dataLog.chanPower[dataLog.testIndex] - getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0) + 10 * Math.Log10(windowEnbw);
            }
             
            // Calculate ACPR powers 
            filterBw = acprFilterBw;
            // The offset windows use the ACPR filter, widened 1.3 times when it is
            // root-raised-cosine.
            if (acprFilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine)
            {
                rrcWeighted = true;
                filterBw = acprFilterBw * 1.3;  // Assument these filters are flat to 30%
            }
            for (int i = 0; i < numAcprMeas; i++)
            {
                // Example WCDMA with a +5 MHz offset and a 4.992 MHz window: the window runs from
                // fc + 2.504 MHz to fc + 7.496 MHz.
                fFilterStart = fCenter + acprOffsetFreq[i] - filterBw / 2;
                kFilterStart = (int)Math.Floor((fFilterStart - fStart) / fDelta);
                kFilterStop = (int)Math.Floor((fFilterStart - fStart + filterBw) / fDelta);

                for (int k = kFilterStart; k <= kFilterStop; k++)
                {
                    if (rrcWeighted)
                    {
                        // The weight is measured from the offset channel's centre, not from the
                        // carrier.
                        double offset = fStart + k * fDelta - fCenter - acprOffsetFreq[i];
                        double filWt = getRrcFilterWeightSquared(offset,acprFilterBw,acprFilterAlpha);
                        channelPowers[i] += fftData[k] * filWt;
                    }
                    else
                    {
                        if (k == kFilterStart)
                        {
                            double filWt = (fFilterStart - fStart) / fDelta - kFilterStart;
                            channelPowers[i] += fftData[k] * filWt;
                        }
                        else if (k == kFilterStop)
                        {
                            double filWt = kFilterStop + 1 - (fFilterStart - fStart + filterBw) / fDelta;
                            channelPowers[i] += fftData[k] * filWt;
                        }
                        else
                            channelPowers[i] += fftData[k];
                    }
                }
                channelPowers[i] = 10 * Math.Log10(channelPowers[i]);
                // dBc as the difference of the two raw-scale sums.
                acprPowers[i] = channelPowers[i] - chanPower;
            }

            // Only counts of 2, 4 or 6 produce a log entry.
            if (numAcprMeas == 2)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0" },
                                     new double[] { acprPowers[0], acprPowers[1], sw1.ElapsedMilliseconds });
            if (numAcprMeas == 4)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0.00", "0.00", "0" },
                                     new double[] { acprPowers[0], acprPowers[1], acprPowers[2], acprPowers[3], sw1.ElapsedMilliseconds });
            if (numAcprMeas == 6)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" },
                                     new double[] { acprPowers[0], acprPowers[1], acprPowers[2], acprPowers[3], acprPowers[4], acprPowers[5], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Reads the 2nd and 3rd harmonic peaks from a 30 MHz spectrum at twice and three times the
        /// signal frequency. Reference level, peak-to-average, mode, conversion and tuning are
        /// restored afterwards.
        /// </summary>
        public void measSpecHarms(bool meas2, bool meas3)
        {
            sw1.Reset();
            sw1.Start();

            bool overload = false;
            // Saved so they can be restored after the harmonic readings.
            double refLevel = Vsa.RF.Power;
            double peak2Avg = Vsa.RF.PeakToAverage;
            AgM9391AcquisitionModeEnum acqMode = Vsa.AcquisitionMode;
            // Above 1.35 GHz the reference becomes 5 dBm with image protection on. Below, it is
            // raised by 20 dB but capped at 30 dBm; example: 31 becomes 30.
            if (Vsg.RF.Frequency > 1.35e9)
            {
                Vsa.RF.Power = 5;
                Vsa.RF.PeakToAverage = 0;
                Vsa.RF.Conversion = AgM9391ConversionEnum.AgM9391ConversionImageProtect;
            }
            else
            {
                Vsa.RF.Power = Math.Min(refLevel + 20, 30);
                Vsa.RF.PeakToAverage = 0;

            }
            // A 1 MHz resolution bandwidth over a 30 MHz span with an HDR flat-top window.
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum;
            Vsa.SpectrumAcquisition.Span = 30e6;
            Vsa.SpectrumAcquisition.ResolutionBandwidth = 1e6;  // Accurate amptitude and quick settling
            Vsa.SpectrumAcquisition.FFTWindowShape = AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHDRFlatTop;

            if (meas2)
            {
                Vsa.SpectrumAcquisition.Averaging.Configure(AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingTime, 50, 0.5e-3, 0.5);
                // Example: signal at 1.95 GHz puts the Vsa at 3.9 GHz.
                Vsa.RF.Frequency = 2 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                Vsa.Apply();
                // Resized after Apply, because Bins depends on the applied settings.
                Array.Resize(ref spectrumData, Vsa.SpectrumAcquisition.Bins);
                double binSize = 0;
                double binStart = 0;
                Vsa.Arm();
                Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref spectrumData, ref overload, ref binStart, ref binSize);
                // The largest bin counts as the harmonic power. The output loss is looked up at
                // the harmonic frequency; on the default table it clamps to the 6 GHz value.
                dataLog.harm2[dataLog.testIndex] = spectrumData.Max();
                dataLog.harm2[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            }
            if (meas3)
            {
                Vsa.SpectrumAcquisition.Averaging.Configure(AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingTime, 200, 1e-3, 0.5);
                Vsa.RF.Frequency = 3 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);

                double binSize = 0;
                double binStart = 0;
                Vsa.Apply();
                Array.Resize(ref spectrumData, Vsa.SpectrumAcquisition.Bins);
                Vsa.Arm();
                Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref spectrumData, ref overload, ref binStart, ref binSize);
                dataLog.harm3[dataLog.testIndex] = spectrumData.Max();
                dataLog.harm3[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            }

            // Restores the saved settings and retunes to the signal.
            Vsa.AcquisitionMode = acqMode;
            Vsa.RF.Power = refLevel;
            Vsa.RF.PeakToAverage = peak2Avg;
            Vsa.RF.Conversion = AgM9391ConversionEnum.AgM9391ConversionAuto;
            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;

            Vsa.Apply();

            // Logs only the harmonics that were requested.
            if (meas2 && meas3)
                dataLog.logDataItems(new string[] { "Second Harmonic", "Third Harmonic", "Harmonics Time" },
                                     new string[] { "dBm", "dBm", "ms" },
                                     new string[] { "0.00", "0.00", "0" },
                                     new double[] { dataLog.harm2[dataLog.testIndex], dataLog.harm3[dataLog.testIndex], sw1.ElapsedMilliseconds });
            else if (meas2)
                dataLog.logDataItems(new string[] { "Second Harmonic", "Harmonics Time" },
                                     new string[] { "dBm", "ms" },
                                     new string[] { "0.00", "0" },
                                     new double[] { dataLog.harm2[dataLog.testIndex], sw1.ElapsedMilliseconds });
            else if (meas3)
                dataLog.logDataItems(new string[] { "Third Harmonic", "Harmonics Time" },
                                     new string[] { "dBm", "ms" },
                                     new string[] { "0.00", "0" },
                                     new double[] { dataLog.harm3[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Entry i of harmsToMeasure requests harmonic i + 2. Example: {true, false, true} measures
        /// harmonics 2 and 4 and logs "Harmonic 2", "Harmonic 4" and "Harm Time".
        /// </summary>
        public void measSpecHarms2(bool[] harmsToMeasure)
        {
            sw1.Reset();
            sw1.Start();

            bool overload = false;
            int numHarms = 0;
            double[] harms = new double[harmsToMeasure.Length];
            AgM9391AcquisitionModeEnum acqMode = Vsa.AcquisitionMode;
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeSpectrum;
            // A 140 MHz span with peak-type time averaging, used for every requested harmonic.
            Vsa.SpectrumAcquisition.Span = 140e6;
            Vsa.SpectrumAcquisition.ResolutionBandwidth = 1e6;
            Vsa.SpectrumAcquisition.FFTWindowShape = AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHDRFlatTop;
            Vsa.SpectrumAcquisition.Averaging.Configure(AgM9391SpectrumAveragingEnum.AgM9391SpectrumAveragingTimePeak, 50, 1e-3, 0.5);

            double binSize;
            double binStart;
            for (int i = 0; i < harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    // Retunes to (i + 2) times the signal frequency, including the baseband
                    // offset.
                    Vsa.RF.Frequency = (2+i) * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                    Vsa.Apply();
                    Array.Resize(ref spectrumData, Vsa.SpectrumAcquisition.Bins);
                    binSize = 0;
                    binStart = 0;
                    Vsa.Arm();
                    Vsa.SpectrumAcquisition.ReadPowerSpectrum(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref spectrumData, ref overload, ref binStart, ref binSize);
                    harms[i] = spectrumData.Max();
                    harms[i] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                    numHarms += 1;
                }
            }

            Vsa.AcquisitionMode = acqMode;
            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;

            Vsa.Apply();
            // One slot per measured harmonic plus a final slot for the elapsed time.
            string[] names = new string[numHarms+1];
            string[] units = new string[numHarms+1];
            string[] format = new string[numHarms+1];
            double[] harmCalc = new double[numHarms+1];
            int itemIndex = 0;
            for (int i=0; i < harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    
                    names[itemIndex] = "Harmonic " + (i + 2).ToString();
                    units[itemIndex] = "dBm";
                    format[itemIndex] = "0.00";
                    harmCalc[itemIndex] = harms[i];
                    itemIndex += 1;
                }
            }

            // Add timer name and results
            names[names.Length-1] = "Harm Time";
            units[names.Length-1] = "ms";
            format[names.Length-1] = "0";
            harmCalc[names.Length-1] = sw1.ElapsedMilliseconds;

            dataLog.logDataItems(names, units, format, harmCalc);

        }
        /// <summary>
        /// Same selection rule as measSpecHarms2, but uses power-mode readings with the current
        /// channel filter. An overload throws.
        /// </summary>
        public void measPwrHarms2(bool[] harmsToMeasure)
        {
            sw1.Reset();
            sw1.Start();

            double pwr = -200;
            bool overload = false;
            int numHarms = 0;
            double[] harms = new double[harmsToMeasure.Length];

            // A 1 ms reading. pwrDuration is restored afterwards.
            Vsa.PowerAcquisition.Duration = .001;
            for (int i = 0; i < harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {
                    Vsa.RF.Frequency = (2+i) * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                    Vsa.Apply();
                    Vsa.Arm();
                    Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                    if (overload)
                        throw new Exception("Overload at measPwrHarms");
                    harms[i] = pwr;
                    harms[i] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                    numHarms += 1;
                }
            }

            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            Vsa.PowerAcquisition.Duration = pwrDuration;
            Vsa.Apply();
            string[] names = new string[numHarms + 1];
            string[] units = new string[numHarms + 1];
            string[] format = new string[numHarms + 1];
            double[] harmCalc = new double[numHarms + 1];
            int itemIndex = 0;
            for (int i = 0; i < harmsToMeasure.Length; i++)
            {
                if (harmsToMeasure[i])
                {

                    names[itemIndex] = "Harmonic " + (i + 2).ToString();
                    units[itemIndex] = "dBm";
                    format[itemIndex] = "0.00";
                    harmCalc[itemIndex] = harms[i];
                    itemIndex += 1;
                }
            }

            // Add timer name and results
            names[names.Length - 1] = "Harm Time";
            units[names.Length - 1] = "ms";
            format[names.Length - 1] = "0";
            harmCalc[names.Length - 1] = sw1.ElapsedMilliseconds;

            dataLog.logDataItems(names, units, format, harmCalc);
        }

        /// <summary>
        /// Power-mode readings at twice and three times the signal frequency, using the current
        /// filter and duration. An overload throws.
        /// </summary>
        public void measPwrHarms(bool meas2, bool meas3)
        {
            sw1.Reset();
            sw1.Start();

            double pwr = -200;
            bool overload = false;

            if (meas2)
            {
                Vsa.RF.Frequency = 2*(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at measPwrHarms");
                dataLog.harm2[dataLog.testIndex] = pwr;
                dataLog.harm2[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            }
            if (meas3)
            {
                Vsa.RF.Frequency = 3 * (Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency);
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at measPwrHarms");
                dataLog.harm3[dataLog.testIndex] = pwr;
                dataLog.harm3[dataLog.testIndex] += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            }

            Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency;
            Vsa.Apply();

            if (meas2 && meas3)
                dataLog.logDataItems(new string[] { "Second Harmonic", "Third Harmonic", "Harmonics Time" },
                                     new string[] { "dBm", "dBm", "ms" },
                                     new string[] { "0.00", "0.00", "0" },
                                     new double[] { dataLog.harm2[dataLog.testIndex], dataLog.harm3[dataLog.testIndex], sw1.ElapsedMilliseconds });
            else if (meas2)
                dataLog.logDataItems(new string[] { "Second Harmonic", "Harmonics Time" },
                                     new string[] { "dBm", "ms" },
                                     new string[] { "0.00", "0" },
                                     new double[] { dataLog.harm2[dataLog.testIndex],sw1.ElapsedMilliseconds });
            else if (meas3)
                dataLog.logDataItems(new string[] { "Third Harmonic", "Harmonics Time" },
                                     new string[] { "dBm", "ms" },
                                     new string[] { "0.00", "0" },
                                     new double[] { dataLog.harm3[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Captures IQ over duration, converts each sample to output dBm, and pairs it with an
        /// assumed input power that rises linearly over the capture. It then reports small-signal
        /// gain and compression points. The Vsa ends in power mode without an Apply.
        /// </summary>
        public void measGainComp(double duration, double minPower)
        {
            sw1.Reset();
            sw1.Start();

            // Gain Compression Test
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ;
            Vsa.IQAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            // Example: 1 ms at 3.84 MSa/s gives 3840 samples, one per waveform sample.
            int numIqSamples =(int)(duration*arbSampleRate);
            Vsa.IQAcquisition.Configure(AgM9391SampleSizeEnum.AgM9391SampleSize64Bits, arbSampleRate, numIqSamples);
            Vsa.Apply();

            Array.Resize(ref iqData, numIqSamples*2);
            Array.Resize(ref inPower, numIqSamples);
            Array.Resize(ref outPower, numIqSamples);
            Array.Resize(ref gainArray, numIqSamples);

            Vsa.Arm();
            bool overload = false;
            // In square-root-milliwatt units, I² + Q² is already milliwatts.
            Vsa.IQAcquisition.ReadIQData(0,AgM9391IQUnitsEnum.AgM9391IQUnitsSquareRootMilliWatts,0,numIqSamples,ref iqData,ref overload);
            if (overload)
                throw new Exception("Overload at measGainComp");

            // Input power rises by -minPower over the capture. Example: -20 over 3840 samples is
            // about 0.0052 dB per sample.
            double increment = (-1.0 * minPower) / (numIqSamples);

            // Input power at the DUT, used as the top of the assumed ramp.
            double inputPower = Vsg.RF.Level + Vsg.Modulation.BasebandPower - getInputAtten(Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency,0);

            for (int i = 0; i < numIqSamples; i++)
            {
                 // The output loss is looked up at the tuned frequency only, without any offset.
                 outPower[i] = 10 * Math.Log10(iqData[2 * i] * iqData[2 * i] + iqData[2 * i+1] * iqData[2 * i+1]) + getOutputAtten(Vsa.RF.Frequency,0);
                 // Sample 0 is taken at inputPower + minPower and the last near inputPower.
                 inPower[i] = inputPower + minPower + i * increment;
                 gainArray[i] = outPower[i] - inPower[i];
            }

            double P1dB=-999;
            bool found1dB = false;
            double Pin1db = -999;
            double P2dB=-999;
            bool found2dB = false;
            double Pin2db=-999;
            double maxCompression = -999;
            // Walks from the last sample down to index 1. The first sample found whose compression
            // exceeds 1 dB or 2 dB is kept. Values stay -999 if no sample exceeds the threshold.
            for (int i = numIqSamples - 1; i > 0; i--)
            {
                // Compression is measured against the gain of sample 0.
                double gainComp = gainArray[0] - gainArray[i];
                if (gainComp > 1 && !found1dB)
                {
                    P1dB = outPower[i];
                    Pin1db = inPower[i];
                    found1dB = true;
                }

                if (gainComp > 2 && !found2dB)
                {
                    P2dB = outPower[i];
                    Pin2db = inPower[i];
                    found2dB = true;
                }

                if (gainComp > maxCompression)
                    maxCompression = gainComp;
            }

            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
            dataLog.logDataItems(new string[] { "SS Gain", "1 dB Compression", "1 dB Comp Input", "2 dB Compression", "2 dB Comp Input", "Max Compression", "Gain Comp Time" },
                                 new string[] { "dB", "dBm", "dBm", "dBm", "dBm", "dB", "ms" },
                                 new string[] { "0.00","0.00","0.00","0.00","0.00","0.00","0" },
                                 new double[] { gainArray[0], P1dB, Pin1db, P2dB, Pin2db, maxCompression, sw1.ElapsedMilliseconds });

        }

        /// <summary>
        /// Captures duration seconds of IQ in volts at arbSampleRate and hands it to dataLog with
        /// the centre frequency and sample rate. The Vsa is then set back to power mode.
        /// </summary>
        public void iqDataTo89600File(double duration, string fileName)
        {
            sw1.Reset();
            sw1.Start();

            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeIQ;
            Vsa.IQAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            int numIqSamples = (int)(duration * arbSampleRate);
            Vsa.IQAcquisition.Configure(AgM9391SampleSizeEnum.AgM9391SampleSize64Bits, arbSampleRate, numIqSamples);
            Vsa.Apply();

            Array.Resize(ref iqData, numIqSamples * 2);
            Array.Resize(ref inPower, numIqSamples);
            Array.Resize(ref outPower, numIqSamples);
            Array.Resize(ref gainArray, numIqSamples);

            Vsa.Arm();
            bool overload = false;
            Vsa.IQAcquisition.ReadIQData(0, AgM9391IQUnitsEnum.AgM9391IQUnitsVolts, 0, numIqSamples, ref iqData, ref overload);
            if (overload)
                throw new Exception("Overload at iqDataTo89600File");          

            dataLog.Write89600file(@"c:\Temp\",fileName,iqData,Vsa.RF.Frequency,arbSampleRate);
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
            dataLog.logDataItems(new string[] { "Iq Data to File Time" }, new string[] { "ms" }, new string[] { "0" }, new double[] { sw1.ElapsedMilliseconds });
        }

        // GSM ACPR method
        public void measGsmAcpr(int numAverages)
        {
            // Narrow-filter offset powers, each averaged numAverages times in linear units.
            // Results go into dataLog.measAcpr relative to a reference power. numAverages must be
            // at least 1, or the division gives NaN.
            sw1.Reset();
            sw1.Start();

            double pwr=-200;
            bool overload = false;
            double chanPwr = -200;

            // Keeps the main filter type but narrows it to acprFilterBw. For GSM that means a 30
            // kHz Gaussian.
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, acprFilterBw);
            Vsa.PowerAcquisition.Duration = acprDuration;

            Vsa.Apply();

            // Uses the stored channel power as the reference, or measures one now through the
            // narrow filter.
            if (useChanPwrForRef)
            {
                chanPwr = dataLog.chanPower[dataLog.testIndex];
            }
            else
            {
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref chanPwr, ref overload);
                if (overload)
                    throw new Exception("Overload at measGsmAcpr");
                // A freshly measured reference is corrected for output loss like the offset
                // readings.
                chanPwr = chanPwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            }
            
            for (int i = 0; i < numAcprMeas; i++)
            {
                if (useVsaOffsetFreq)
                    Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                else
                    Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency + acprOffsetFreq[i];

                Vsa.Apply();
                double offPwr = 0;
                for (int j = 0; j < numAverages; j++)
                {
                    Vsa.Arm();
                    // Readings are in V² so they can be averaged linearly before conversion to dB.
                    Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsVoltsSquared, ref pwr, ref overload);
                    if (overload)
                        throw new Exception("Overload at measGsmAcpr");
                    offPwr += pwr;
                }

                // Example: 0.05 and 0.15 V² average 0.1 V², and at 50 Ω that is 10*log10(0.1/0.05)
                // = 3.01 dBm.
                pwr = voltsSquare2dBm(offPwr/numAverages,50);
                pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - chanPwr;
                dataLog.measAcprOverload[dataLog.testIndex, i] = overload;

            }
            // Return center
            if (useVsaOffsetFreq)
                Vsa.PowerAcquisition.OffsetFrequency = 0;
            else
                Vsa.RF.Frequency = Vsg.RF.Frequency + Vsg.Modulation.BasebandFrequency + 0;

            // Restores the main filter and pwrDuration. They take effect on the next Apply.
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.PowerAcquisition.Duration = pwrDuration;

            // Always logs four values, so at least four offsets are expected.
            dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" },
                                 new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0.00", "0" },
                                 new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                dataLog.measAcpr[dataLog.testIndex, 1],
                                                dataLog.measAcpr[dataLog.testIndex, 2],
                                                dataLog.measAcpr[dataLog.testIndex, 3],
                                                sw1.ElapsedMilliseconds });
        }

        // This method uses FFT mode measurment to do GSM ACPR
        public void measGsmFftAcpr(int numAverages)
        {
            // FFT version of measGsmAcpr. Channel and offset sums are accumulated over numAverages
            // captures, averaged, and differenced in dB. With fftServo, the first pass reuses the
            // servo capture.
            sw1.Reset();
            sw1.Start();

            double fCenter = Vsa.RF.Frequency;
            double[] channelPowers = new double[numAcprMeas];
            double[] acprPowers = new double[numAcprMeas];
            // Starts true, so every sum below uses the Gaussian weight whatever filter type is
            // set.
            bool gausWeighted = true;
            double filterBw = FilterBw;

            bool overload;
            double fFilterStart;
            int kFilterStart, kFilterStop;
            double chanPowerInW = 0, chanPower;

            // Do FFT if fftServo did not do it
            if (!fftServo)
            {
                // Without the servo, the Vsa is put in FFT mode with an acprDuration capture.
                // Example GSM: 1.04e-3 * 1.667e6 / 256 gives 6 averages.
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT;
                int averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);

                switch (fftWindow)
                {
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                        windowEnbw = 1;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                        windowEnbw = 2.215;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
                Vsa.Apply();
            }

            fCenter = Vsa.RF.Frequency;
            fDelta = acprSpan * 1.25 / (int)fftSize;
            // Same half-bin shift as measFftAcpr: bin 128 is centred on the carrier.
            fStart = fCenter - ((int)fftSize / 2) * fDelta - fDelta / 2;  // center of 0 bin is 0
            for (int m = 0; m < numAverages; m++)
            {
                overload = false;
                // Pass 0 with fftServo uses fftData from the servo. Every later pass captures
                // anew.
                if (m > 0 || !fftServo)
                {
                    Vsa.Arm();
                    Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overload);
                }
                if (overload)
                    throw new Exception("Overload at measGsmFftAcpr");

                // A Gaussian main filter is summed over twice FilterBw.
                if (FilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian)
                {
                    gausWeighted = true;
                    filterBw = FilterBw * 2;  // Assume filter is flat to 100%
                }
                double fSignalStart = fCenter - (filterBw / 2);
                int kSignalStart = (int)Math.Floor((fSignalStart - fStart) / fDelta);
                int kSignalStop = (int)Math.Floor((fSignalStart - fStart + filterBw) / fDelta);

                for (int k = kSignalStart; k <= kSignalStop; k++)
                {
                    if (gausWeighted)
                    {
                        double offset = fStart + k * fDelta - fCenter;
                        double filWt = getGausFilterWeight(offset, FilterBw);
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else
                    {
                        if (k == kSignalStart)
                        {
                            double filWt = (fSignalStart - fStart) / fDelta - kSignalStart;
                            chanPowerInW += fftData[k] * filWt;
                        }
                        else if (k == kSignalStop)
                        {
                            double filWt = kSignalStop + 1 - (fSignalStart - fStart + filterBw) / fDelta;
                            chanPowerInW += fftData[k] * filWt;
                        }
                        else
                            chanPowerInW += fftData[k];
                    }
                }

                // Offset windows use acprFilterBw, doubled only for a Gaussian ACPR filter type.
                filterBw = acprFilterBw;
                if (acprFilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeGaussian)
                {
                    gausWeighted = true;
                    filterBw = acprFilterBw * 2;  // Assume filter is flat to 100%
                }

                for (int i = 0; i < numAcprMeas; i++)
                {
                    fFilterStart = fCenter + acprOffsetFreq[i] - filterBw / 2;
                    kFilterStart = (int)Math.Floor((fFilterStart - fStart) / fDelta);
                    kFilterStop = (int)Math.Floor((fFilterStart - fStart + filterBw) / fDelta);

                    for (int k = kFilterStart; k <= kFilterStop; k++)
                    {
                        if (gausWeighted)
                        {
                            double offset = fStart + k * fDelta - fCenter - acprOffsetFreq[i];
                            // Weighted by the ACPR bandwidth at the offset from each window's
                            // centre.
                            double filWt = getGausFilterWeight(offset, acprFilterBw);
                            channelPowers[i] += fftData[k] * filWt;
                        }
                        else
                        {
                            if (k == kFilterStart)
                            {
                                double filWt = (fFilterStart - fStart) / fDelta - kFilterStart;
                                channelPowers[i] += fftData[k] * filWt;
                            }
                            else if (k == kFilterStop)
                            {
                                double filWt = kFilterStop + 1 - (fFilterStart - fStart + filterBw) / fDelta;
                                channelPowers[i] += fftData[k] * filWt;
                            }
                            else
                                channelPowers[i] += fftData[k];
                        }
                    }
                }
            }


            // Sums are averaged over the passes before conversion. chanPower stays on the raw bin
            // scale used by the offset sums.
            chanPowerInW = 10 * Math.Log10(chanPowerInW/numAverages);  // Convert to dBm 
            chanPower = chanPowerInW;
            chanPowerInW += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
            // Correct for windowing
            chanPowerInW -= 10 * Math.Log10(windowEnbw);

            // Calculate ACPR
            for (int i = 0; i < numAcprMeas; i++)
            {
                channelPowers[i] = 10 * Math.Log10(channelPowers[i] / numAverages);
                // Averaged offset power minus channel power gives dBc.
                acprPowers[i] = channelPowers[i] - chanPower;
            }


            // Return to acq mode
            if (!fftServo)
            {
                // Returns to power mode only if this method switched to FFT.
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
                Vsa.Apply();  // Do not return with active fft resources
            }

            // Results are logged but not stored in dataLog.measAcpr.
            if (numAcprMeas == 2)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0" },
                                     new double[] { acprPowers[0], acprPowers[1], sw1.ElapsedMilliseconds });
            if (numAcprMeas == 4)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0.00", "0.00", "0" },
                                     new double[] { acprPowers[0], acprPowers[1], acprPowers[2], acprPowers[3], sw1.ElapsedMilliseconds });
            if (numAcprMeas == 6)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" },
                                     new double[] { acprPowers[0], acprPowers[1], acprPowers[2], acprPowers[3], acprPowers[4], acprPowers[5], sw1.ElapsedMilliseconds });

            
        }

        // Utilizes M9300A for GSM ORFS Measurements
        public void configGsmOrfsMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            // Configures the X app's GSM output RF spectrum measurement. It does nothing without
            // the shared mode.
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // The power range is reference level plus peak-to-average, minus output loss. Example:
            // 30 + 3.5 - 2 = 31.5 dBm.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n", RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);

            xAppCommand = string.Format(":ORFS:AVER:COUN {0}\n", numAverages);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // Averaging is switched on only for counts above 1.
            if (numAverages > 1)
                AgVisa32.viPrintf(xApp, ":ORFS:AVER:STATE ON\n");
            else
                AgVisa32.viPrintf(xApp, ":ORFS:AVER:STATE OFF\n");
            xAppCommand = string.Format(":ORFS:TYPE {0}\n", type);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // The measurement triggers on external input 1.
            AgVisa32.viPrintf(xApp, ":ORFS:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, ":ORFS:LIST:MOD:STAT 0,0,0,0,1,1\n");	//These show up as false (not selected) in the UI
            AgVisa32.viPrintf(xApp, ":ORFS:LIST:SWIT:STAT 1,1,1\n");	//These show up as false (not selected) in the UI
            AgVisa32.viPrintf(xApp, ":ORFS:LIST:SEL CUST\n");
            // *WAI makes the X app finish the commands before it handles later ones.
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Runs the configured ORFS measurement, reads the comma-separated reply, and takes
        /// numOffsets values at fixed positions. An empty reply stores 999 in each.
        /// </summary>
        public void measGsmOrfs(int numOffsets, string orfsType)
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results="";
            AgVisa32.viPrintf(xApp, "INIT:ORFS\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:ORFS?\n");
            // Reads up to 8000 characters of the reply.
            AgVisa32.viRead(xApp, out results, 8000);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                for (int i = 0; i < numOffsets; i++)
                {
                    switch (orfsType)
                    {
                        case "SWIT":
                            // For "SWIT" the values come from indexes 64, 66, 68, and so on. For
                            // "MOD" they come from 4, 6, 8. Any other type leaves the entries
                            // unchanged.
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(measArray[64 + i*2]), 4);
                            break;
                        case "MOD":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(measArray[4 + i*2]), 4);
                            break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex,i] = 999;
                }
            }

            // Always logs four entries, so numOffsets below 4 logs old values for the rest.
            dataLog.logDataItems(new string[] { "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" },
                                 new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0.00", "0" },
                                 new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                 dataLog.measAcpr[dataLog.testIndex, 1],
                                                 dataLog.measAcpr[dataLog.testIndex, 2],
                                                 dataLog.measAcpr[dataLog.testIndex, 3],
                                                 sw1.ElapsedMilliseconds });
        }


        /// <summary>
        /// Configures the GSM phase and frequency error measurement with one average and trigger on
        /// external input 1.
        /// </summary>
        public void configGsmEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // Same power range formula as configGsmOrfsMeas.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, "CONF:PFER\n");
            AgVisa32.viPrintf(xApp, "PFER:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "PFER:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "PFER:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Reads the phase and frequency error reply and stores field 0 as the average phase error.
        /// An empty reply stores 999.
        /// </summary>
        public void measGsmEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:PFER\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");              
            AgVisa32.viPrintf(xApp, "FETC:PFER?\n");
            // Reads up to 800 characters.
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[0]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "Average Phase Error", "EVM Time" },
                                 new string[] { "Degrees", "ms" },
                                 new string[] { "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Configures the X app's combined GSM measurement with demodulation and ORFS on, and
        /// power-versus-time, zero-span and harmonics off.
        /// </summary>
        public void configGsmCgsmMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            AgVisa32.viPrintf(xApp, ":CGSM:LIST:FORM PFER\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);

            // Only counts above 1 set the burst count and capture length. Example: 4 gives a
            // capture of 18.461536 ms.
            if (numAverages > 1)
            {
                xAppCommand = string.Format(":CGSM:SWE:BURS:NUMB {0}\n", numAverages);
                AgVisa32.viPrintf(xApp, xAppCommand);
                xAppCommand = string.Format(":CGSM:CAPT {0}MS\n", numAverages * 4.615384);
                AgVisa32.viPrintf(xApp, xAppCommand);
                AgVisa32.viPrintf(xApp, "CGSM:SWE:BURS:INT 4.615384MS\n");
            }
            AgVisa32.viPrintf(xApp, ":TRIGger:CGSM:SEQuence:SOURce EXT1\n");
            // Triggers on external input 1 with the delay given in the command.
            AgVisa32.viPrintf(xApp, ":TRIGger:EXT1:DELAY -200us\n");
            AgVisa32.viPrintf(xApp, ":CGSM:DEM 1\n");
            AgVisa32.viPrintf(xApp, ":CGSM:PVT 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ZSP 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:HARM 0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS 1\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:TYPE MOD\n");
            AgVisa32.viPrintf(xApp, ":CGSM:FLIS:ORFS:MOD:STAT 1,0,0,0,1,1,0\n");
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:AVER:FAST ON\n");		// burst on/off
        }

        /// <summary>
        /// Takes one combined reading at the given frequency. Field 0 becomes the phase error and
        /// fields 9, 12, 15 and 18 the four ORFS values.
        /// </summary>
        public void measGsmCgsm(double frequency)
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            string xAppCommand;

            // The first combined call of either standard waits 100 ms and makes a READ whose reply
            // is then overwritten.
            if (firstCgsm)
            {
                Delay(100);
                results = "";
                AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
                AgVisa32.viRead(xApp, out results, 800);
                firstCgsm = false;
            }

            
            // Reselects the measurement and sets the frequency before each READ.
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);

            AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
            AgVisa32.viRead(xApp, out results, 800);
            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[0]), 4);
                // Takes every third field starting at 9, that is 9, 12, 15 and 18.
                for (int i = 0; i < 4; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex, i] =Math.Round(Convert.ToDouble(measArray[9 + i * 3]), 4);
                }
            }
            else
            {
                // An empty reply sets only the phase error and dcLeakage. The ORFS entries keep
                // their earlier values.
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "Average Phase Error", "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" },
                                 new string[] { "Degrees", "dBc", "dBc", "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0" },
                                 new double[] {  dataLog.evm[dataLog.testIndex],
                                                 dataLog.measAcpr[dataLog.testIndex, 0],
                                                 dataLog.measAcpr[dataLog.testIndex, 1],
                                                 dataLog.measAcpr[dataLog.testIndex, 2],
                                                 dataLog.measAcpr[dataLog.testIndex, 3],
                                                 sw1.ElapsedMilliseconds });
        }


        /// <summary>
        /// EDGE version of configGsmOrfsMeas, using the EORF commands with the same averaging,
        /// trigger and list settings.
        /// </summary>
        public void configEdgeOrfsMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // Same power range formula as the GSM variants.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n", RefLevel + arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);

            xAppCommand = string.Format(":EORF:AVER:COUN {0}\n", numAverages);
            AgVisa32.viPrintf(xApp, xAppCommand);
            if (numAverages > 1)
                AgVisa32.viPrintf(xApp, ":EORF:AVER:STATE ON\n");
            else
                AgVisa32.viPrintf(xApp, ":EORF:AVER:STATE OFF\n");
            xAppCommand = string.Format(":EORF:TYPE {0}\n", type);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, ":EORF:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, ":EORF:LIST:MOD:STAT 0,0,0,0,1,1\n");	//These show up as false (not selected) in the UI
            AgVisa32.viPrintf(xApp, ":EORF:LIST:SWIT:STAT 1,1,1\n");	//These show up as false (not selected) in the UI
            AgVisa32.viPrintf(xApp, ":EORF:LIST:SEL CUST\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// EDGE version of measGsmOrfs, with the same field positions, empty-reply handling and
        /// fixed four-entry log.
        /// </summary>
        public void measEdgeOrfs(int numOffsets, string orfsType)
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results="";
            AgVisa32.viPrintf(xApp, "INIT:EORF\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:EORF?\n");
            // Reads up to 8000 characters.
            AgVisa32.viRead(xApp, out results, 8000);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                for (int i = 0; i < numOffsets; i++)
                {
                    switch (orfsType)
                    {
                        case "SWIT":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(measArray[64 + i*2]), 4);
                            break;
                        case "MOD":
                            dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(measArray[4 + i*2]), 4);
                            break;
                            
                    }
                }
            }
            else
            {
                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.measAcpr[dataLog.testIndex,i] = 999;
                }
            }

            dataLog.logDataItems(new string[] { "ORFS400L", "ORFS400U", "ORFS600L", "ORFS600U", "ORFS Time" },
                                 new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0.00", "0" },
                                 new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                 dataLog.measAcpr[dataLog.testIndex, 1],
                                                 dataLog.measAcpr[dataLog.testIndex, 2],
                                                 dataLog.measAcpr[dataLog.testIndex, 3],
                                                 sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Configures the EDGE EVM measurement with one average and trigger on external input 1.
        /// </summary>
        public void configEdgeEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, "CONF:EEVM\n");
            AgVisa32.viPrintf(xApp, "EEVM:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "EEVM:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "EEVM:TRIG:SOUR EXT1\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Reads the EDGE EVM reply and stores field 1 as RMS EVM. An empty reply stores 999.
        /// </summary>
        public void measEdgeEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:EEVM\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:EEVM?\n");
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                // The EDGE reply is read at field 1, not field 0 as in the GSM version.
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[1]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "EVM Time" },
                                 new string[] { "Percent", "ms" },
                                 new string[] { "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// EDGE version of configGsmCgsmMeas, with EEVM list formatting and otherwise the same
        /// settings.
        /// </summary>
        public void configEdgeCgsmMeas(string standard, double frequency, double RefLevel, int numAverages, string type)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL GSM\n");
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            AgVisa32.viPrintf(xApp, ":CGSM:LIST:FORM EEVM\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);

            if (numAverages > 1)
            {
                xAppCommand = string.Format(":CGSM:SWE:BURS:NUMB {0}\n", numAverages);
                AgVisa32.viPrintf(xApp, xAppCommand);
                // Same capture arithmetic as the GSM variant: numAverages * 4.615384 ms.
                xAppCommand = string.Format(":CGSM:CAPT {0}MS\n", numAverages * 4.615384);
                AgVisa32.viPrintf(xApp, xAppCommand);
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
            AgVisa32.viPrintf(xApp, ":CGSM:ORFS:AVER:FAST ON\n");		// burst on/off
        }

        /// <summary>
        /// EDGE combined reading: field 1 becomes EVM, and fields 14, 17, 20 and 23 the ORFS
        /// values.
        /// </summary>
        public void measEdgeCgsm(double frequency)
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            string xAppCommand;
            // firstCgsm is shared with measGsmCgsm, so only the first of the two does this warm-up
            // read.
            if (firstCgsm)
            {
                Delay(100);
                results = "";
                AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
                AgVisa32.viRead(xApp, out results, 800);
                firstCgsm = false;
            }
            
            AgVisa32.viPrintf(xApp, ":CONF:CGSM:NDEF\n");
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n", frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);

            AgVisa32.viPrintf(xApp, ":READ:CGSM1?\n");
            AgVisa32.viRead(xApp, out results, 800);
            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[1]), 4);
                for (int i=0;i < 4; i++)
                {
                    // Takes every third field starting at 14.
                    dataLog.measAcpr[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(measArray[14 + i*3]), 4);
                }
            }
            else
            {
                // An empty reply leaves the ORFS entries unchanged.
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "ORFS400L", "ORFS400U","ORFS600L","ORFS600U", "ORFS Time" },
                                 new string[] { "Percent", "dBc", "dBc","dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00","0.00", "0.00", "0" },
                                 new double[] {  dataLog.evm[dataLog.testIndex],
                                                 dataLog.measAcpr[dataLog.testIndex, 0],
                                                 dataLog.measAcpr[dataLog.testIndex, 1],
                                                 dataLog.measAcpr[dataLog.testIndex, 2],
                                                 dataLog.measAcpr[dataLog.testIndex, 3],
                                                 sw1.ElapsedMilliseconds });
        }


        /// <summary>
        /// Configures the W-CDMA modulation measurement with one average, a 0.067 capture time and
        /// trigger on external input 2.
        /// </summary>
        public void configWcdmaEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL WCDMA\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // Same power range formula, with no refLevelMargin.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);

            AgVisa32.viPrintf(xApp, "CONF:RHO\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "RHO:CAPT:TIME 0.067\n");
            AgVisa32.viPrintf(xApp, "RHO:TRIG:SOUR EXT2\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Reads the W-CDMA reply: field 0 is EVM and field 4 the IQ origin offset. An empty reply
        /// stores 999 in both.
        /// </summary>
        public void measWcdmaEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:RHO\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:RHO?\n");
            // Reads up to 800 characters.
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[0]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[4]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" },
                                 new string[] { "Percent", "dB", "ms" },
                                 new string[] { "0.00", "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }
    
        /// <summary>
        /// Configures TD-SCDMA EVM on slot TS1 with immediate triggering.
        /// </summary>
        public void configTdscdmaEvmMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;

            AgVisa32.viPrintf(xApp, "INST:SEL TDSCDMA\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // This range adds refLevelMargin to the usual formula. Example: 30 + 3.5 - 2 + 5 =
            // 36.5 dBm.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)+refLevelMargin); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, ":RAD:CONF:HSDP:STAT ON\n");
            AgVisa32.viPrintf(xApp, ":SLOT TS1\n");
            AgVisa32.viPrintf(xApp, ":EVM:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, ":EVM:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, ":EVM:RINT 1\n");
            AgVisa32.viPrintf(xApp, ":EVM:TRIG:SOUR IMM\n");

            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Reads the TD-SCDMA reply: field 2 is EVM and field 20 the IQ origin offset.
        /// </summary>
        public void measTdscdmaEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:EVM\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:EVM?\n");
            // Reads up to 800 characters.
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[2]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[20]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" },
                                 new string[] { "Percent", "dB", "ms" },
                                 new string[] { "0.00", "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Configures the CDMA2000 modulation measurement with one average and immediate
        /// triggering.
        /// </summary>
        public void configEvDoRhoMeas(string standard, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL CDMA2K\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:DEV {0}\n", standard); 
            AgVisa32.viPrintf(xApp, xAppCommand);

            AgVisa32.viPrintf(xApp, "CONF:RHO\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:COUN 1\n");
            AgVisa32.viPrintf(xApp, "RHO:AVER:STATE OFF\n");
            AgVisa32.viPrintf(xApp, "RHO:TRIG:SOUR IMM\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Reads the reply: field 0 is EVM and field 4 the IQ origin offset. An empty reply stores
        /// 999.
        /// </summary>
        public void measEvDoRho()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:RHO\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:RHO?\n");
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[0]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[4]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" },
                                 new string[] { "Percent", "dB", "ms" },
                                 new string[] { "0.00", "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// One power-mode reading corrected for output loss, stored in dataLog.txLeakage rather
        /// than chanPower.
        /// </summary>
        public void measLteNS()
        {
            sw1.Reset();
            sw1.Start();

            // Carrier Leakage Test
            double pwr = -200;
            // An overload throws before anything is stored.
            bool overload = false;

            Vsa.Arm();
            Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
            if (overload)
                throw new Exception("Overload at measLteNS");
            pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);

            dataLog.txLeakage[dataLog.testIndex] = pwr;

            dataLog.logDataItems(new string[] { "NS Pout", "NS Time" },
                                 new string[] { "dBm", "ms" },
                                 new string[] { "0.00", "0" },
                                 new double[] { dataLog.txLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Reads the six LTE offsets: entries 0 to 3 through the ACPR filter, entries 4 and 5
        /// through the main channel filter. Each is stored relative to the stored channel power.
        /// </summary>
        public void measLteAcpr()
        {
            sw1.Reset();
            sw1.Start();

            double pwr = -200;
            bool overload = false;

            // The ACPR filter type and bandwidth are combined with the main FilterAlpha.
            Vsa.PowerAcquisition.ChannelFilter.Configure(acprFilterType, FilterAlpha, acprFilterBw);
            Vsa.PowerAcquisition.Duration = acprDuration;

            // A fixed six offsets in total, so acprOffsetFreq must hold an LTE set from
            // setupParameters.
            for (int i = 0; i < 4; i++)
            {
                Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at measLteAcpr");
                pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - dataLog.chanPower[dataLog.testIndex];
                dataLog.measAcprOverload[dataLog.testIndex, i] = overload;
            }

            // The main filter is restored before entries 4 and 5 and stays in place afterwards.
            // The duration is left at acprDuration.
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.PowerAcquisition.Duration = acprDuration;
            for (int i = 4; i < 6; i ++)
            {
                Vsa.PowerAcquisition.OffsetFrequency = acprOffsetFreq[i];
                Vsa.Apply();
                Vsa.Arm();
                Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
                if (overload)
                    throw new Exception("Overload at measLteAcpr");
                pwr = pwr + getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                dataLog.measAcpr[dataLog.testIndex, i] = pwr - dataLog.chanPower[dataLog.testIndex];
                dataLog.measAcprOverload[dataLog.testIndex, i] = overload;
            }
            // Return to center freq
            Vsa.PowerAcquisition.OffsetFrequency = 0;

            // Always logs six values.
            dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" },
                                 new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" },
                                 new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                dataLog.measAcpr[dataLog.testIndex, 1],
                                                dataLog.measAcpr[dataLog.testIndex, 2],
                                                dataLog.measAcpr[dataLog.testIndex, 3],
                                                dataLog.measAcpr[dataLog.testIndex, 4],
                                                dataLog.measAcpr[dataLog.testIndex, 5],
                                                sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// FFT version of measLteAcpr. The channel sum is rectangular, offsets 0 to 3 use the ACPR
        /// filter, and 4 and 5 use a rectangular FilterBw window. channelPowers has numAcprMeas
        /// entries while the loops write indexes 0 to 5, so numAcprMeas must be 6, as every LTE
        /// case sets it.
        /// </summary>
        public void measLteFftAcpr()
        {
            sw1.Reset();
            sw1.Start();

            double fCenter = Vsa.RF.Frequency;
            double[] channelPowers = new double[numAcprMeas];
            double[] acprPowers = new double[numAcprMeas];
            bool rrcWeighted = false;
            double filterBw = FilterBw;

            bool overload;
            double fFilterStart;
            int kFilterStart, kFilterStop;
            double chanPowerInW = 0, chanPower;

            // Do FFT if fftServo did not do it
            if (!fftServo)
            {
                // Without the servo, the method captures acprDuration itself and returns to power
                // mode afterwards.
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModeFFT;
                int averagingCount = (int)(acprDuration * acprSpan * 1.25 / (int)fftSize);
                Vsa.FFTAcquisition.Configure(fftSize, acprSpan * 1.25, averagingCount, fftWindow, 0);

                switch (fftWindow)
                {
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeUniform:
                        windowEnbw = 1;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeHann:
                        windowEnbw = 1.5;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeGaussian:
                        windowEnbw = 2.215;
                        break;
                    case AgM9391FFTWindowShapeEnum.AgM9391FFTWindowShapeFlatTop:
                        windowEnbw = 3.8194;
                        break;
                    default:
                        throw new Exception("Window Mode Not Supported:" + fftWindow.ToString());
                }
                overload = false;
                Vsa.Apply();
                Vsa.Arm();
                Vsa.FFTAcquisition.ReadMagnitudeData(0, ref fftData, ref overload);
                Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
                Vsa.Apply();  // Only needed if synthsizer needs to reset
                if (overload)
                    throw new Exception("Overload at measLteFftAcpr");
                    

                fCenter = Vsa.RF.Frequency;
                fDelta = acprSpan * 1.25 / (int)fftSize;
                // Example LTE_FDD_10MHZ: 150 kHz bins, and fStart = fc - 19.2 MHz - 75 kHz.
                fStart = fCenter - ((int)fftSize / 2) * fDelta - fDelta / 2;  // Center of the 0 bin is 0

                double fSignalStart = fCenter - (filterBw / 2);
                int kSignalStart = (int)Math.Floor((fSignalStart - fStart) / fDelta);
                // Example: a 9 MHz window gives (19.275 - 4.5) / 0.15 = 98.5, so bin 98 gets
                // weight 0.5. floor(158.5) gives bin 158, which also gets 0.5.
                int kSignalStop = (int)Math.Floor((fSignalStart - fStart + filterBw) / fDelta);
                for (int k = kSignalStart; k < kSignalStop + 1; k++)
                {
                    if (k == kSignalStart)
                    {
                        double filWt = (fSignalStart - fStart) / fDelta - kSignalStart;
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else if (k == kSignalStop)
                    {
                        double filWt = kSignalStop + 1 - (fSignalStart - fStart + filterBw) / fDelta;
                        chanPowerInW += fftData[k] * filWt;
                    }
                    else
                        chanPowerInW += fftData[k];
                }


                chanPowerInW = 10 * Math.Log10(chanPowerInW);  // Convert to dBm
                chanPower = chanPowerInW;
                // chanPower keeps the raw value for the dBc differences. The corrected copy is not
                // used afterwards.
                chanPowerInW += getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0);
                // Correct for windowing
                chanPowerInW -= 10 * Math.Log10(windowEnbw);
            }
            else
            {
                // With the servo, the stored result is converted back to the raw bin scale, as in
                // measFftAcpr.
                chanPower = dataLog.chanPower[dataLog.testIndex] - getOutputAtten(Vsa.RF.Frequency + Vsa.PowerAcquisition.OffsetFrequency,0) + 10 * Math.Log10(windowEnbw);
            }


            filterBw = acprFilterBw;
            // Offsets 0 to 3 use the ACPR filter; the LTE set-ups' root-raised-cosine one is
            // weighted over a widened band.
            if (acprFilterType == AgM9391ChannelFilterShapeEnum.AgM9391ChannelFilterShapeRootRaisedCosine)
            {
                // The LTE set-ups use a root-raised-cosine ACPR filter, which is summed over 1.3
                // times its width.
                rrcWeighted = true;
                filterBw = acprFilterBw * 1.3;  // Assument these filters are flat to 30%
            }
            for (int i = 0; i < 4; i++)
            {
                fFilterStart = fCenter + acprOffsetFreq[i] - filterBw / 2;
                kFilterStart = (int)Math.Floor((fFilterStart - fStart) / fDelta);
                kFilterStop = (int)Math.Floor((fFilterStart - fStart + filterBw) / fDelta);

                for (int k = kFilterStart; k <= kFilterStop; k++)
                {
                    if (rrcWeighted)
                    {
                        double offset = fStart + k * fDelta - fCenter - acprOffsetFreq[i];
                        double filWt = getRrcFilterWeightSquared(offset,acprFilterBw,acprFilterAlpha);
                        channelPowers[i] += fftData[k] * filWt;
                    }
                    else
                    {
                        if (k == kFilterStart)
                        {
                            double filWt = (fFilterStart - fStart) / fDelta - kFilterStart;
                            channelPowers[i] += fftData[k] * filWt;
                        }
                        else if (k == kFilterStop)
                        {
                            double filWt = kFilterStop + 1 - (fFilterStart - fStart + filterBw) / fDelta;
                            channelPowers[i] += fftData[k] * filWt;
                        }
                        else
                            channelPowers[i] += fftData[k];
                    }
                }
                channelPowers[i] = 10 * Math.Log10(channelPowers[i]);
                acprPowers[i] = channelPowers[i] - chanPower;
                // Unlike measFftAcpr, results are also stored in dataLog.measAcpr.
                dataLog.measAcpr[dataLog.testIndex, i] = acprPowers[i];
            }
            for (int i = 4; i < 6; i++)
            {
                // Entries 4 and 5 use the full, unwidened FilterBw with edge-fraction weights.
                // Example: ±10 MHz for LTE_FDD_10MHZ spans 9 MHz around each offset.
                fFilterStart = fCenter + acprOffsetFreq[i] - FilterBw / 2;
                kFilterStart = (int)Math.Floor((fFilterStart - fStart) / fDelta);
                kFilterStop = (int)Math.Floor((fFilterStart - fStart + FilterBw) / fDelta);

                for (int k = kFilterStart; k <= kFilterStop; k++)
                {
                    if (k == kFilterStart)
                    {
                        double filWt = (fFilterStart - fStart) / fDelta - kFilterStart;
                        channelPowers[i] += fftData[k] * filWt;
                    }
                    else if (k == kFilterStop)
                    {
                        double filWt = kFilterStop + 1 - (fFilterStart - fStart + FilterBw) / fDelta;
                        channelPowers[i] += fftData[k] * filWt;
                    }
                    else
                        channelPowers[i] += fftData[k];
                }
                channelPowers[i] = 10 * Math.Log10(channelPowers[i]);
                acprPowers[i] = channelPowers[i] - chanPower;
                dataLog.measAcpr[dataLog.testIndex, i] = acprPowers[i];
            }
            if (numAcprMeas == 2)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0" },
                                     new double[] { dataLog.measAcpr[dataLog.testIndex, 0],
                                                    dataLog.measAcpr[dataLog.testIndex, 1],
                                                    sw1.ElapsedMilliseconds });
            if (numAcprMeas == 4)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0.00", "0.00", "0" },
                                     new double[] { dataLog.measAcpr[dataLog.testIndex, 0], 
                                                    dataLog.measAcpr[dataLog.testIndex, 1],
                                                    dataLog.measAcpr[dataLog.testIndex, 2],
                                                    dataLog.measAcpr[dataLog.testIndex, 3],
                                                    sw1.ElapsedMilliseconds });
            if (numAcprMeas == 6)
                dataLog.logDataItems(new string[] { "ACPR1L", "ACPR1U", "ACPR2L", "ACPR2U", "ACPR3L", "ACPR3U", "ACPR Time" },
                                     new string[] { "dBc", "dBc", "dBc", "dBc", "dBc", "dBc", "ms" },
                                     new string[] { "0.00", "0.00", "0.00", "0.00", "0.00", "0.00", "0" },
                                     new double[] {  dataLog.measAcpr[dataLog.testIndex, 0],
                                                     dataLog.measAcpr[dataLog.testIndex, 1],
                                                     dataLog.measAcpr[dataLog.testIndex, 2],
                                                     dataLog.measAcpr[dataLog.testIndex, 3],
                                                     dataLog.measAcpr[dataLog.testIndex, 4],
                                                     dataLog.measAcpr[dataLog.testIndex, 5],
                                                     sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Configures LTE FDD EVM for the given direction and preset, with trigger on external
        /// input 2 and one-slot result settings.
        /// </summary>
        public void configLteEvmMeas(string standard, string bw, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL LTE\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // Adds refLevelMargin to the usual range formula.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)+refLevelMargin); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format("SENSe:RADio:STANdard:DIRection {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format("SENSe:RADio:STANdard:PRESet {0}\n", bw);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, ":TRIG:CEVM:SEQ:SOUR EXT2\n\n");
            
            AgVisa32.viPrintf(xApp, "EVM:TIME:RES:LENG 1\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:ASB SLOT\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:INT:SLOT 1\n");
            AgVisa32.viPrintf(xApp, "CEVM:EVM:COPY\n");
            AgVisa32.viPrintf(xApp, "CEVM:EQU:TRA RSD\n");

            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Reads the LTE EVM reply without an *OPC step: field 0 is EVM and field 18 the IQ origin
        /// offset.
        /// </summary>
        public void measLteEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:CEVM\n");
            AgVisa32.viPrintf(xApp, "FETC:CEVM?\n");
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[0]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[18]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" },
                                 new string[] { "Percent", "dB", "ms" },
                                 new string[] { "0.00", "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// The TDD variant, identical to configLteEvmMeas except for the TDD app and five-slot
        /// result settings.
        /// </summary>
        public void configLteTddEvmMeas(string standard, string bw, double frequency, double RefLevel)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL LTETDD\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)+refLevelMargin); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format("SENSe:RADio:STANdard:DIRection {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format("SENSe:RADio:STANdard:PRESet {0}\n", bw);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, ":TRIG:CEVM:SEQ:SOUR EXT2\n\n");
            
            AgVisa32.viPrintf(xApp, "EVM:TIME:RES:LENG 5\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:ASB SLOT\n");
            AgVisa32.viPrintf(xApp, "EVM:TIME:INT:SLOT 5\n");
            AgVisa32.viPrintf(xApp, "CEVM:EVM:COPY\n");
            AgVisa32.viPrintf(xApp, "CEVM:EQU:TRA RSD\n");

            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Same parsing as measLteEvm for the TDD app.
        /// </summary>
        public void measLteTddEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "INIT:CEVM\n");
            AgVisa32.viPrintf(xApp, "FETC:CEVM?\n");
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[0]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[18]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "IQ Origin Offset ", "EVM Time" },
                                 new string[] { "Percent", "dB", "ms" },
                                 new string[] { "0.00", "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }


        /// <summary>
        /// Configures the WLAN EVM and spectrum-mask measurements, the gate timing, the averaging
        /// counts, and a trigger chosen to match the Vsa's current trigger source.
        /// </summary>
        public void configWlanMeas(string standard, double frequency, double RefLevel, int evmAvgCount, int semAvgCount)
        {
            if (!useM9300)
                return;
            AgVisa32.viPrintf(xApp, "INST:SEL WLAN\n");
            string xAppCommand;
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n",frequency);
            AgVisa32.viPrintf(xApp, xAppCommand);
            // The range adds a fixed 2 dB instead of refLevelMargin.
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n",RefLevel+arbRmsValue - getOutputAtten(frequency,0)+2); // not on original button push        
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":RAD:STAN {0}\n", standard);
            AgVisa32.viPrintf(xApp, xAppCommand); 

            AgVisa32.viPrintf(xApp, "SWE:EGAT:DEL 610us\n");
            AgVisa32.viPrintf(xApp, "SWE:EGAT:LENG 75us\n");

            // PXI trigger 2 maps to external input 2 and front panel trigger 1 to external input
            // 1. Any other source falls back to RF burst.
            if (vsaTriggerSource == AgM9391TriggerEnum.AgM9391TriggerPXITrigger2)
            {
                AgVisa32.viPrintf(xApp, ":TRIG:EVM:SOUR EXT2\n");
                AgVisa32.viPrintf(xApp, ":TRIG:SEM:SOUR EXT2\n");
            }
            else if (vsaTriggerSource == AgM9391TriggerEnum.AgM9391TriggerFrontPanelTrigger1)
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
            xAppCommand = string.Format(":EVM:AVER:COUN {0} \n", evmAvgCount);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, ":SEM:AVER:STAT 1\n");
            xAppCommand = string.Format(":SEM:AVER:COUN {0} \n", semAvgCount);
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, "*WAI\n");
        }

        /// <summary>
        /// Gating off, one EVM run with *WAI, then fields 1, 11 and 13 of the reply become EVM,
        /// symbol clock error and carrier leakage. An empty reply stores 999 in all three.
        /// </summary>
        public void measWlanEvm()
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            // Carrier Leakage Test
            string results;

            AgVisa32.viPrintf(xApp, "SWE:EGAT Off\n"); //We don't want to worry about EGTs in this test, but they can't interfere with this test either
            AgVisa32.viPrintf(xApp, "INIT:EVM\n");
            AgVisa32.viPrintf(xApp, "*WAI\n"); //This must be here, don't trust that FETc will wait (200ms sleep is not good)
            AgVisa32.viPrintf(xApp, "FETC:EVM1?\n");
            // Reads up to 800 characters.
            AgVisa32.viRead(xApp, out results, 800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });
                dataLog.evm[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[1]), 4);
                dataLog.symClkErr[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[11]), 4);
                dataLog.dcLeakage[dataLog.testIndex] = Math.Round(Convert.ToDouble(measArray[13]), 4);
            }
            else
            {
                dataLog.evm[dataLog.testIndex] = 999;
                dataLog.symClkErr[dataLog.testIndex] = 999;
                dataLog.dcLeakage[dataLog.testIndex] = 999;
            }

            dataLog.logDataItems(new string[] { "EVM (RMS)", "Symbol Clock Error", "Carrier Leakage", "EVM Time" },
                                 new string[] { "dB", "ppm", "dB", "ms" },
                                 new string[] { "0.00", "0.00", "0.00", "0" },
                                 new double[] { dataLog.evm[dataLog.testIndex], dataLog.symClkErr[dataLog.testIndex], dataLog.dcLeakage[dataLog.testIndex], sw1.ElapsedMilliseconds });
        }

        /// <summary>
        /// Gating on, then one spectrum-mask READ. numOffsets margins are taken from field 70
        /// onward, or 999 each if the reply is empty.
        /// </summary>
        public void measWlanSem(int numOffsets)
        {
            if (!useM9300)
                return;
            sw1.Reset();
            sw1.Start();

            string results = "";
            AgVisa32.viPrintf(xApp, "SWE:EGAT ON\n");
            AgVisa32.viPrintf(xApp, "*WAI\n");
            AgVisa32.viPrintf(xApp, ":READ:SEM?\n");
            // Reads up to 1800 characters.
            AgVisa32.viRead(xApp, out results, 1800);

            string[] measArray;

            if (results != string.Empty)
            {
                measArray = results.Split(new char[] { ',' });

                for (int i = 0; i < numOffsets; i++)
                {
                    // Example: numOffsets 4 reads fields 70, 71, 72 and 73.
                    dataLog.semMargin[dataLog.testIndex, i] = Math.Round(Convert.ToDouble(measArray[i + 70]), 4);
                }
            }
            else
            {
                for (int i = 0; i < numOffsets; i++)
                {
                    dataLog.semMargin[dataLog.testIndex, i] = 999;
                }
            }

            // One slot per margin, named "SEM Margin 0" onward, plus a final slot for the elapsed
            // time.
            string[] names = new string[numOffsets + 1];
            string[] units = new string[numOffsets + 1];
            string[] format = new string[numOffsets + 1];
            double[] semMarginLocal = new double[numOffsets + 1];
            for (int i = 0; i < numOffsets; i++)
            {
                names[i] = "SEM Margin " + i.ToString();
                units[i] = "dBc";
                format[i] = "0.00";
                semMarginLocal[i] = dataLog.semMargin[dataLog.testIndex, i];
            }

            // Add timer name and results
            names[names.Length - 1] = "SEM Time";
            units[names.Length - 1] = "ms";
            format[names.Length - 1] = "0";
            semMarginLocal[names.Length - 1] = sw1.ElapsedMilliseconds;

            dataLog.logDataItems(names,units,format,semMarginLocal);
        }

        /// <summary>
        /// Configures the Vsa at centerFreq, reads its power and runs a W-CDMA measurement through the X app.  Useful for testing resource plugin.
        /// </summary>
        private void simpleExample(double centerFreq, double targetPout)
        {
            // Prepare Vsa,
            Vsa.RF.Frequency = centerFreq;
            // Configures and reads the Vsa, checks it in so the X app can run a W-CDMA
            // measurement, then checks it out again. Because the defaults are restored after
            // checkout, the Vsa set-up has to be repeated.
            Vsa.RF.Power = targetPout;
            Vsa.RF.Conversion = AgM9391ConversionEnum.AgM9391ConversionAuto;
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
            Vsa.PowerAcquisition.Bandwidth = sampleRate;
            Vsa.PowerAcquisition.Duration = pwrDuration;
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.Apply();
            Vsa.WaitUntilSettled(100);

            // LTE like setup
            string xAppCommand;
            // The X app is given the same frequency and a range equal to targetPout.
            xAppCommand = string.Format(":FREQ:CENT {0} Hz\n", centerFreq);
            AgVisa32.viPrintf(xApp, xAppCommand);
            xAppCommand = string.Format(":POW:RANGE {0} dBm\n", targetPout); // not on original button push
            AgVisa32.viPrintf(xApp, xAppCommand);
            AgVisa32.viPrintf(xApp, ":SENSE:RAD:STAN W3GPP\n");
            xAppCommand = string.Format(":RAD:DEV {0}\n", "MS");
            AgVisa32.viPrintf(xApp, xAppCommand);

            // Carrier Leakage Test
            Vsa.Arm();
            // An overload throws before the Vsa is checked in.
            double pwr = -200;
            bool overload = false;
            Vsa.PowerAcquisition.ReadPower(0, AgM9391PowerUnitsEnum.AgM9391PowerUnitsdBm, ref pwr, ref overload);
            if (overload)
                throw new Exception("Overload at measStdPout");
            // Same check-in, X app run, check-out sequence as setXAppMode and lockVsa, but without
            // the keyboard lock.
            M9000.Checkin(m9000Resource);

            AgVisa32.viPrintf(xApp, "INIT:RHO\n");
            AgVisa32.viPrintf(xApp, "*OPC\n");
            AgVisa32.viPrintf(xApp, "FETC:RHO?\n");
            string junk;
            AgVisa32.viRead(xApp, out junk, 800);
            M9000.Checkout(_key, ref m9000Resource, 5000, null);
            Vsa.RestoreDefaultProperties();

            // RestoreDefaultProperties dropped the earlier set-up, so it is applied again here.
            Vsa.RF.Frequency = centerFreq;
            Vsa.RF.Power = targetPout;
            Vsa.RF.Conversion = AgM9391ConversionEnum.AgM9391ConversionAuto;
            Vsa.RF.PeakToAverage = arbRmsValue;
            Vsa.RF.IFBandwidth = ifBandwidth;
            Vsa.AcquisitionMode = AgM9391AcquisitionModeEnum.AgM9391AcquisitionModePower;
            Vsa.PowerAcquisition.Bandwidth = sampleRate;
            Vsa.PowerAcquisition.Duration = pwrDuration;
            Vsa.PowerAcquisition.ChannelFilter.Configure(FilterType, FilterAlpha, FilterBw);
            Vsa.Apply();
            Vsa.WaitUntilSettled(100);
        }

        /// <summary>
        /// Description:  This function loads a digital file into the Vsg memory to allow an experiment to be run.
        /// The filePath must end with "\\", even if no filePath is required.  The fileName must include an extension,
        /// the choices for the extension include .wfm, .SECUREWAVE, .WAVEFORM.  If SignalStudio is being used to
        /// generate a .WAVEFORM file, the additional .MARKERS and .HEADER files need to be in the same folder.
        /// </summary>
        public void loadVsgWaveform(string filePath, string fileName)
        {
            // Errors are shown in a message box and not rethrown, so a failed load leaves the
            // caller running with the previous waveform.
            try
            {
                // The match is case-sensitive: ".wfm" in lower case, ".SECUREWAVE" and ".WAVEFORM"
                // in upper case.
                if (fileName.Contains(".wfm") || fileName.Contains(".SECUREWAVE"))
                {
                    Vsg.Modulation.IQ.UploadArbAgilentFile(fileName, (filePath + fileName));
                }
                else if (fileName.Contains(".WAVEFORM"))
                {
                    // Load IQ Waveform
                    // assume waveform is in short integer format
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath + fileName);
                    long numSegments = (fileInfo.Length / 2);
                    System.IO.FileStream fileStream = new System.IO.FileStream(filePath + fileName, System.IO.FileMode.Open);
                    System.IO.BinaryReader binReader = new System.IO.BinaryReader(fileStream);
                    double[] arbData = new double[numSegments];
                    byte[] byteArray = new byte[2];
                    for (int i = 0; i < numSegments; i++)
                    {
                        byteArray = binReader.ReadBytes(2);
                        Array.Reverse(byteArray);
                        // Bytes are reversed to read big-endian, then scaled by 1/32768. Example:
                        // 16384 gives 0.5.
                        arbData[i] = BitConverter.ToInt16(byteArray,0) / 32768.0;
                    }
                    binReader.Close();
                    fileStream.Close();

                    // Load Marker Data
                    string markerFileName = fileName.Replace(".WAVEFORM", ".MARKERS");
                    // The marker file must hold at least one byte per IQ pair. If it is short,
                    // ReadByte throws and the message box reports it.
                    System.IO.FileStream fileStream2 = new System.IO.FileStream(filePath + markerFileName, System.IO.FileMode.Open);
                    System.IO.BinaryReader binReader2 = new System.IO.BinaryReader(fileStream2);
                    byte[] markerByte = new byte[numSegments / 2];
                    try
                    {
                        for (int i = 0; i < (numSegments / 2); i++)
                            markerByte[i] =  binReader2.ReadByte();
                    }
                    finally
                    {
                        binReader2.Close();
                        fileStream2.Close();
                    }

                    // Load Waveform Information
                    string headerFileName = fileName.Replace(".WAVEFORM", ".HEADER");
                    // The header is read in a fixed order: skip 50 bytes, a big-endian sample
                    // rate, skip 4, the RF marker byte, skip 1, the ALC marker byte, skip 8, an
                    // RMS double, then a single-precision scale.
                    System.IO.FileStream fileStream3 = new System.IO.FileStream(filePath + headerFileName, System.IO.FileMode.Open);
                    System.IO.BinaryReader binReader3 = new System.IO.BinaryReader(fileStream3);
                    AgM938xMarkerEnum waveformRfMarker;
                    AgM938xMarkerEnum waveformAlcMarker;
                    try
                    {
                        for (int i = 0; i < 50; i++)
                            binReader3.ReadByte();

                        byteArray = new byte[8];
                        byteArray = binReader3.ReadBytes(8);
                        Array.Reverse(byteArray);
                        arbSampleRate = BitConverter.ToDouble(byteArray,0);
                        for (int i = 0; i < 4; i++)
                            binReader3.ReadByte();
                        byte rfMarkerByte = binReader3.ReadByte();
                        // Marker bytes 1 to 4 select that marker. Any other value means no marker.
                        switch (rfMarkerByte)
                        {
                            case 1:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        binReader3.ReadByte();
                        byte alcMarkerByte = binReader3.ReadByte();
                        switch (alcMarkerByte)
                        {
                            case 1:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        for (int i = 0; i < 8; i++)
                            binReader3.ReadByte();

                        byteArray = binReader3.ReadBytes(8);
                        Array.Reverse(byteArray);
                        // The RMS value becomes a dB figure, -20*log10(rms). Example: 0.5 gives
                        // 6.02 dB. It is used later as the peak-to-average value.
                        arbRmsValue = -1 * 20 * Math.Log10(BitConverter.ToDouble(byteArray, 0));

                        byte[] byteArray2 = new byte[4];
                        byteArray2 = binReader3.ReadBytes(4);
                        Array.Reverse(byteArray2);
                        // The header scale is divided by 100. Example: 70 gives 0.7.
                        arbScale = BitConverter.ToSingle(byteArray2, 0) / 100;
                    }
                    finally
                    {
                        binReader3.Close();
                        fileStream3.Close();
                    }
                    // The waveform is uploaded under fileName, with the rate, RMS, scale and
                    // markers just read from the header.
                    Vsg.Modulation.IQ.UploadArbDoublesWithMarkers(fileName, ref arbData, ref markerByte, arbSampleRate, arbRmsValue, arbScale, waveformRfMarker, waveformAlcMarker);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Reads short waveform, for use with GSM or GSM Power ramping
        public void loadShortVsgWaveform(string filePath, string fileName, double startTime, double timeToLoad)
        {
            // Loads timeToLoad seconds starting at startTime from a .WAVEFORM file and uploads it
            // as fileName + "Short". The header is read first because the sample rate sets the
            // offsets. Errors are shown in a message box and not rethrown.
            try
            {
                if (fileName.Contains(".wfm") || fileName.Contains(".SECUREWAVE"))
                {
                    // Only .WAVEFORM files can be trimmed. The other formats throw here and land
                    // in the message box.
                    throw new Exception("Can not load short version of Signal Studio Waveform");
                }
                else if (fileName.Contains(".WAVEFORM"))
                {
                    // Load Waveform Information
                    string headerFileName = fileName.Replace(".WAVEFORM", ".HEADER");
                    // Same header layout and conversions as in loadVsgWaveform.
                    System.IO.FileStream fileStream = new System.IO.FileStream(filePath + headerFileName, System.IO.FileMode.Open);
                    System.IO.BinaryReader binReader = new System.IO.BinaryReader(fileStream);
                    AgM938xMarkerEnum waveformRfMarker;
                    AgM938xMarkerEnum waveformAlcMarker;
                    try
                    {
                        for (int i = 0; i < 50; i++)
                            binReader.ReadByte();

                        byte[] byteArray = new byte[8];
                        byteArray = binReader.ReadBytes(8);
                        Array.Reverse(byteArray);
                        arbSampleRate = BitConverter.ToDouble(byteArray, 0);
                        for (int i = 0; i < 4; i++)
                            binReader.ReadByte();
                        byte rfMarkerByte = binReader.ReadByte();
                        switch (rfMarkerByte)
                        {
                            case 1:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                waveformRfMarker = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        binReader.ReadByte();
                        byte alcMarkerByte = binReader.ReadByte();
                        switch (alcMarkerByte)
                        {
                            case 1:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker1;
                                break;
                            case 2:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker2;
                                break;
                            case 3:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker3;
                                break;
                            case 4:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarker4;
                                break;
                            default:
                                waveformAlcMarker = AgM938xMarkerEnum.AgM938xMarkerNone;
                                break;
                        }
                        for (int i = 0; i < 8; i++)
                            binReader.ReadByte();

                        byteArray = binReader.ReadBytes(8);
                        Array.Reverse(byteArray);
                        arbRmsValue = -1 * 20 * Math.Log10(BitConverter.ToDouble(byteArray, 0));

                        byte[] byteArray2 = new byte[4];
                        byteArray2 = binReader.ReadBytes(4);
                        Array.Reverse(byteArray2);
                        arbScale = BitConverter.ToSingle(byteArray2, 0) / 100;
                    }
                    finally
                    {
                        binReader.Close();
                        fileStream.Close();
                    }

                    // Load IQ Waveform
                    // assume waveform is in short integer format
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath + fileName);
                    // Example: 2,000,000 bytes give 1,000,000 values, which is 500,000 pairs, or
                    // 0.5 s at 1 MSa/s.
                    long numSegments = (fileInfo.Length / 2);  // Twice the number as Q samples are included
                    double numSectionSeconds = numSegments / 2 / arbSampleRate;
                    // The requested window must end inside the file.
                    if (numSectionSeconds < (timeToLoad + startTime))
                    {
                        throw new Exception("Waveform shorter than requested time");
                    }

                    numSegments = (int)(timeToLoad * arbSampleRate * 2);  // twice number of samples (I&Q) as time
                    int firstSample = (int)(startTime * arbSampleRate * 2);
                    System.IO.FileStream fileStream2 = new System.IO.FileStream(filePath + fileName, System.IO.FileMode.Open);
                    System.IO.BinaryReader binReader2 = new System.IO.BinaryReader(fileStream2);
                    double[] arbData = new double[numSegments];
                    for (int i = 0; i < firstSample; i++)
                        binReader2.ReadBytes(2);
                    byte[] byteArray1 = new byte[2];
                    for (int i = 0; i < numSegments; i++)
                    {
                        byteArray1 = binReader2.ReadBytes(2);
                        Array.Reverse(byteArray1);
                        // Same big-endian, 1/32768 scaling as the full loader.
                        arbData[i] = BitConverter.ToInt16(byteArray1, 0) / 32768.0;
                    }
                    binReader2.Close();
                    fileStream2.Close();

                    // Load Marker Data
                    string markerFileName = fileName.Replace(".WAVEFORM", ".MARKERS");
                    System.IO.FileStream fileStream3 = new System.IO.FileStream(filePath + markerFileName, System.IO.FileMode.Open);
                    System.IO.BinaryReader binReader3 = new System.IO.BinaryReader(fileStream3);
                    byte[] markerByte = new byte[numSegments/2];
                    try
                    {
                        // One marker byte covers one IQ pair, so the marker file is skipped by half
                        // of firstSample.
                        for (int i = 0; i < firstSample / 2; i++)
                            binReader3.ReadByte();
                        // One marker byte per IQ pair is read after the skip. Example: 5000 bytes
                        // after skipping 1000.
                        for (int i = 0; i < (numSegments / 2); i++)
                            markerByte[i] = binReader3.ReadByte();
                    }
                    finally
                    {
                        binReader3.Close();
                        fileStream3.Close();
                    }

                    // The "Short" suffix keeps the full waveform in memory under its own name.
                    Vsg.Modulation.IQ.UploadArbDoublesWithMarkers(fileName + "Short", ref arbData, ref markerByte, arbSampleRate, arbRmsValue, arbScale, waveformRfMarker, waveformAlcMarker);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void generatePowerRampArb(string refName, double minPower, double maxPower, double duration, double sampleRate)
        {

            int numSamps = (int)(duration * sampleRate);
            double unityPower = Math.Sqrt(2) / 2; //This gives an RMS value of 0.5 and is consistent with Vsg.Modulation.IQ.UploadArbDoubles below
            double increment = (maxPower - minPower) / numSamps;

            double[] arbWaveform = new double[numSamps*2*2];
            for (int i = 0; i < arbWaveform.Length/4; i++)
            {
                // Example: at i = 0 with minPower -20, the value is 0.7071 * 0.1 = 0.0707. The
                // last rising step is at -0.02 dB.
                arbWaveform[2 * i] = unityPower * Math.Pow(10, ((minPower + i * increment) / 20));
                arbWaveform[2 * i + 1] = arbWaveform[2 * i];
            }
            for (int i = 0; i < arbWaveform.Length/4; i++)
            {
                // The falling half starts at maxPower and drops by the same increment. Example: 0
                // dB down to -19.98 dB.
                arbWaveform[arbWaveform.Length/2 + 2 * i] = unityPower * Math.Pow(10, ((maxPower - i * increment) / 20));
                arbWaveform[arbWaveform.Length/2 + 2 * i + 1] = arbWaveform[arbWaveform.Length/2 + 2 * i];
            }

            Vsg.Modulation.IQ.UploadArbDoubles(refName, ref arbWaveform, sampleRate, 0, 0.9);
        }

        /// <summary>
        /// Builds a sequence named "Sequence": optional leading zeros, the reference waveform once,
        /// then enough trailing zeros to reach dutyCycle. Returns the burst length in seconds.
        /// setupVsgVsa plays it when isSequence is true.
        /// </summary>
        public double generatePulseArbSequence(string refName, double leadTime, double dutyCycle)
        {
            double scaleInfo = arbScale;
            AgM938xMarkerEnum rfMarkerInfo = rfMarker;
            AgM938xMarkerEnum alcMarkerInfo = alcMarker;
            // Locals take the scale and markers, so only arbSampleRate and arbRmsValue change.
            Vsg.Modulation.IQ.ArbInformation(refName, ref arbSampleRate, ref arbRmsValue, ref scaleInfo, ref rfMarkerInfo, ref alcMarkerInfo);
            Vsg.Modulation.Sequence.Remove("Sequence");

            int numZeroSamples = (int)(leadTime * arbSampleRate);
            double[] zerosWaveform = new double[numZeroSamples*2];
            System.Array.Clear(zerosWaveform, 0, zerosWaveform.Length);

            // Removing before uploading lets the zero segment take a new length. The leading
            // segment is uploaded only when leadTime is positive.
            Vsg.Modulation.IQ.RemoveArb("LeadingZeros");  //this is needed to change the length
            if(leadTime>0)
                Vsg.Modulation.IQ.UploadArbDoubles("LeadingZeros", ref zerosWaveform, arbSampleRate, 0, 1.0);

            // The reference waveform's length in seconds.
            double burstDuration = (getNumberSamples(refName))/arbSampleRate;
            // Example: a 1 ms burst at duty 0.25 with 0.5 ms lead gives 4 - 1 - 0.5 = 2.5 ms of
            // trailing zeros. A negative result makes the array allocation throw
            // OverflowException.
            double trailingZerosDuration = burstDuration / dutyCycle - burstDuration - leadTime;
            zerosWaveform = null;
            numZeroSamples = (int)(trailingZerosDuration * arbSampleRate);
            zerosWaveform = new double[numZeroSamples * 2];
            System.Array.Clear(zerosWaveform, 0, zerosWaveform.Length);

            Vsg.Modulation.IQ.RemoveArb("TrailingZeros");  //this is needed to change the length
            Vsg.Modulation.IQ.UploadArbDoubles("TrailingZeros", ref zerosWaveform, arbSampleRate, 0, 1.0);

            // Steps are added in playing order, each once.
            Vsg.Modulation.Sequence.Create("Sequence");

            if(leadTime>0)
            {
                Vsg.Modulation.Sequence.AddStep("LeadingZeros");
                Vsg.Modulation.Sequence.AddSegment("LeadingZeros");
                Vsg.Modulation.Sequence.StepRepetitions = 1;
            }

            Vsg.Modulation.Sequence.AddStep(refName);
            Vsg.Modulation.Sequence.AddSegment(refName);
            Vsg.Modulation.Sequence.StepRepetitions = 1;

            Vsg.Modulation.Sequence.AddStep("TrailingZeros");
            Vsg.Modulation.Sequence.AddSegment("TrailingZeros");
            Vsg.Modulation.Sequence.StepRepetitions = 1;

            Vsg.Modulation.Sequence.End();
            // The burst length lets callers size gates or durations to the sequence.
            return burstDuration;
        }

        /// <summary>
        /// Finds refName in the Vsg catalog text and returns the number in the field after it.
        /// Example: catalog "A,100,B,2000" with "B" returns 2000.
        /// </summary>
        public int getNumberSamples(string refName)
        {
            // Make a string with a list of arb files loaded
            int numSamples = 0;
            string catalogContents = Vsg.Modulation.CatalogContents();
            // IndexOf finds the first occurrence anywhere, so an earlier name containing refName
            // is matched instead. A name that is absent gives -1, and Remove throws
            // ArgumentOutOfRangeException.
            catalogContents = catalogContents.Remove(0, catalogContents.IndexOf(refName, 0));
            string[] words = catalogContents.Split(',');
            // Convert.ToInt32 throws if that field is not an integer.
            numSamples = Convert.ToInt32(words[1]);
            return numSamples;

        }
    }
}
