/*
 * Drives a 33522B-class arbitrary waveform generator over a VISA session to play envelope and
 * pulse waveforms for extended tests. Arb holds one session (arbIo), a growing array of ArbInfo
 * records (etArbFiles) and the record last selected (lastArb). The expected order is as follows:
 * initEtArb opens and resets the instrument; loadAwgWaveform, generateDcRampArb or
 * generateDcPulseArb downloads points and appends a record; startAwgWaveformTriggered finds a
 * record by name, selects it and sets levels; closeEtArb turns the outputs off. Every public
 * method returns at once when useEtArb is false, and instrument commands go out only when
 * use33522B is true. Several steps end by reading SYSTEM:ERROR? and throwing when the reply lacks
 * "NO ERROR".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using Ivi.Visa.Interop;
using System.Runtime.InteropServices;

namespace PowerAmpDemoNS
{
    /// <summary>
    /// Describes one waveform known to the generator: fileName is the name that lookups match
    /// against, refName is the name it is stored under on the instrument, and samples and
    /// sampleRate are what was written when it was downloaded.
    /// </summary>
    public class ArbInfo
    {
        private string _fileName;
        private string _refName;
        private int _handle;
        private int _samples;        // Number of samples used
        private double _sampleRate;  // Sample rate in Hz
        private double _amplitude;   // DC waveform gain
        private double _offset;      // DC waveform offset

        public string fileName { get { return _fileName; } set { _fileName = value; } }
        public string refName { get { return _refName; } set { _refName = value; } }
        public int handle { get { return _handle; } set { _handle = value; } }
        public int samples { get { return _samples; } set { _samples = value; } }
        public double sampleRate { get { return _sampleRate; } set { _sampleRate = value; } }
        public double amplitude { get { return _amplitude; } set { _amplitude = value; } }
        public double offset { get { return _offset; } set { _offset = value; } }
        /// <summary>
        /// Starts with empty names, zero samples and a sample rate of 1, so a record whose download
        /// never completes still holds a nonzero rate.
        /// </summary>
        public ArbInfo()
        {
            this.refName = "";
            this.fileName = "";
            this.handle = 0;
            this.sampleRate = 1;
            this.samples = 0;
            this.amplitude = 0;
            this.offset = 0;
        }
    }

    /// <summary>
    /// Names the three waveform sources, but loadAwgWaveform chooses its path by testing the file
    /// name for ".csv" or ".BARB".
    /// </summary>
    public enum arbType { CSV, BIN, BARB }

    public class Arb
    {
        public int arb;

        public bool useEtArb = false;       // Hides all extended test arb sequencing code
        public bool useM9330 = false;       // If false, use 33522B (M9330 not supported)
        /// <summary>
        /// When useM9330 is false, instrument commands are sent only if this is true.
        /// </summary>
        public bool use33522B = false;      // Is 33522B
        private FormattedIO488 arbIo;
        private ResourceManager oRm = null;
        /// <summary>
        /// Starts as a record that is never in etArbFiles, so the first startAwgWaveformTriggered
        /// call always sends the full selection sequence.
        /// </summary>
        private ArbInfo lastArb = new ArbInfo();

        /// <summary>
        /// VISA address opened by initEtArb; set it before that call to reach another instrument.
        /// </summary>
        public string arbResource="PXI19::15::0::INSTR";
        public double arbTrigDelay = 0;
        /// <summary>
        /// playPulseMode uses this to size the pulse width and the pulse period.
        /// </summary>
        public double pulseBurstLength = 0;     // Seconds of the generator burst the PA-enable pulse spans

        /// <summary>
        /// Grows by one record per load or generate call; lookups take the first record whose
        /// fileName contains the requested name, so a later record with an overlapping name is
        /// never found.
        /// </summary>
        public ArbInfo[] etArbFiles;

        #region extended test arb waveform sequencing
        /// <summary>
        /// Initalize the ET ARB
        /// Should try/catch this routine, because any failure means Extended Tests are not available!
        /// </summary>
        public void initEtArb()
        {
            // If not used, ignore
            if (!useEtArb) return;

            // List of the ET ARB Files used
            if (etArbFiles == null) etArbFiles = new ArbInfo[0];

            if (useM9330)
            {
            }
            else if (use33522B)
            {
                // An existing ResourceManager is reused across repeated inits, but a new session
                // is opened each time.
                if (oRm == null) oRm = new ResourceManager();
                arbIo = new FormattedIO488();
                // Opens without a lock and with a 2000 ms open timeout; the cast to IMessage is
                // what exposes Timeout.
                arbIo.IO = (IMessage)oRm.Open(arbResource, AccessMode.NO_LOCK, 2000, "");
                arbIo.IO.Timeout = 10000;
                // Starts from instrument defaults, then keeps output 1 off until
                // startAwgWaveformTriggered turns it on.
                arbIo.WriteString("*RST", true);
                arbIo.WriteString("SOUR1:BURS:STAT OFF", true);
                arbIo.WriteString("TRIG1:SOUR EXT", true);
                arbIo.WriteString("TRIG1:DEL 0", true);
                arbIo.WriteString("TRIG1:SLOP POS", true);
                arbIo.WriteString(":ABORt", true);
                arbIo.WriteString("OUTP1 0", true);
                arbIo.WriteString("DATA:VOLatile:CLEar", true);
                // An infinite-cycle triggered burst means that after an external rising edge the
                // waveform repeats until it is aborted.
                arbIo.WriteString("SOUR1:BURS:NCYC INF", true);
                arbIo.WriteString("SOUR1:FUNC:ARB:FILT NORM", true);
                arbIo.WriteString("SOUR1:FUNC:ARB:ADV SRAT", true);
                arbIo.WriteString("SOUR1:BURS:MODE TRIG", true);
                arbIo.WriteString("SOUR1:BURS:STAT ON", true);
                string errMsg;
                // Each SYSTEM:ERROR? returns one queue entry, so this drains the queue; the loop
                // ends only on a reply containing "NO ERROR".
                do
                {
                    arbIo.WriteString("SYSTEM:ERROR?", true);
                    errMsg = arbIo.ReadString();
                } while (!errMsg.ToUpper().Contains("NO ERROR"));
            }

        }
        public void closeEtArb()
        {
            if (!useEtArb) return;

            if (useM9330)
            {
            }
            else if (use33522B)
            {
                arbIo.WriteString("OUTP1 0", true);
                arbIo.WriteString("OUTP2 0", true);
                // Only one queue entry is read, so an error left by any earlier command can raise
                // here.
                arbIo.WriteString("SYSTEM:ERROR?", true);
                string errMsg = arbIo.ReadString();
                if (!errMsg.ToUpper().Contains("NO ERROR")) throw (new Exception("33522B Error:\n" + errMsg));
            }
        }

        /// <summary>
        /// Clears the ARB's volatile waveform memory and the list of loaded ET ARB files
        /// </summary>
        public void clearAwgMemory()
        {
            if (!useEtArb) return;
            // Emptying the list along with the instrument's volatile memory keeps lookups from
            // finding waveforms that the clear removes.
            etArbFiles = new ArbInfo[0];

            if (useM9330)
            {
            }
            else if (use33522B)
            {
                arbIo.WriteString("DATA:VOLatile:CLEar", true);
            }
        }

        /// <summary>
        /// Load a waveform into the open ET ARB
        /// Must call initEtArb() first
        /// </summary>
        public void loadAwgWaveform(string filePath, string fileName, string refName, double vRef, double etpsGain, bool useShortWaveform = false, double shortTime = 0.0)
        {
            // Add a new file to the final array
            if (!useEtArb) return;
            // The record is appended before any file is read, so if reading or the instrument
            // fails, it stays in the list with sampleRate 1 and samples 0.
            Array.Resize<ArbInfo>(ref this.etArbFiles, this.etArbFiles.Length+1);
            this.etArbFiles[etArbFiles.Length - 1] = new ArbInfo();
            etArbFiles.Last().fileName = fileName;
            etArbFiles.Last().refName = refName;

            if (useM9330)
            {
            }
            else if (use33522B)
            {
                // Both tests are case-sensitive; a name with neither ".csv" nor ".BARB" still gets
                // a record but nothing is downloaded.
                if (fileName.Contains(".csv"))  // Got matlab csv
                {
                    // Read file from disk, extract waveform points
                    FileStream csvFile = new FileStream(filePath + fileName, FileMode.Open, FileAccess.Read);
                    TextReader tr = new StreamReader(csvFile);
                    string csvString = tr.ReadToEnd();
                    tr.Close();
                    // Splitting on line feed only leaves any carriage return at the end of each
                    // line.
                    string[] lines = csvString.Split(new char[]{(char)0x0a});
                    // Four lines are assumed to be non-data; for example, 1004 lines give 1000
                    // points. Filling stops when the array is full, so later lines are ignored,
                    // and data lines that run short leave zeros at the end.
                    float[] csvData = new float[lines.Length-4]; // How many points (excluding header)
                    char[] commaSplitter = new char[] { ',', (char)0x0D, (char)0x09 };   // On each line, data will be separated by ','
                    double pointsPerSecond = 0;
                    int fileIndex = 0, i = 0;
                    while (i < csvData.Length && fileIndex < lines.Length)
                    {
                        csvString = lines[fileIndex];
                        csvString = csvString.ToUpper();
                        // The second comma field of the XDELTA line is the sample interval in
                        // seconds; for example, 2.5e-7 gives round(1/2.5e-7) = 4,000,000 points
                        // per second.
                        if (csvString.Contains("XDELTA"))   // Found sample rate
                        {
                            string[] splitString = csvString.Split(commaSplitter);
                            pointsPerSecond = Math.Round(1f / Convert.ToDouble(splitString[1], CultureInfo.InvariantCulture));
                        }
                        else if (csvString.Contains("UNIT") || csvString.Contains("Y,"))   // Skip header lines
                        {
                        }
                        else   // Extract data into float
                        {
                            // Any line that is not XDELTA or a header must start with a number, or
                            // Convert throws.
                            string[] splitString = csvString.Split(',');
                            csvData[i] = Convert.ToSingle(splitString[0], CultureInfo.InvariantCulture);
                            i++;
                        }
                        fileIndex++;
                    }

                    // Keeps shortTime seconds of data; for example, 0.001 s at 4e6 gives 4000
                    // points. A length beyond what was read pads with zeros.
                    if (useShortWaveform) Array.Resize<float>(ref csvData, (int)Math.Round(shortTime*pointsPerSecond));

                    // Scale to 33522B range
                    float min = (float)vRef;
                    // Each point becomes (point − vRef) / etpsGain.
                    float gain = (float)etpsGain;
                    for (i = 0; i < csvData.Length; i++)
                    {
                        // Point to voltage
                        csvData[i] = (csvData[i] - min) / gain;
                    }
                    short[] csvInt = new short[csvData.Length];
                    // Scales by the largest magnitude so the peak maps to ±32767; with absMax 2.0,
                    // a value of 1.0 becomes 16383 because the cast truncates 16383.5. An empty
                    // array makes Max throw.
                    float absMax = Math.Max(csvData.Max(), Math.Abs(csvData.Min()));
                    for (i = 0; i < csvData.Length; i++)
                    {
                        csvInt[i] = (short)(csvData[i]/absMax * 32767);
                    }
                    // Write memory
                    etArbFiles.Last().sampleRate = pointsPerSecond;
                    etArbFiles.Last().samples = csvData.Length;
                    // Allows 40 s for the block transfer; it drops back to 10 s after *WAI.
                    arbIo.IO.Timeout = 40000;
                    // Sends the 16-bit DAC values least significant byte first.
                    arbIo.WriteString("FORM:BORD SWAP", true);
                    string cmdString = "";
                    {
                        // The instrument name has spaces replaced by underscores and is cut to 8
                        // characters; for example, "Main Env 1" becomes "Main_Env".
                        // startAwgWaveformTriggered derives the name the same way, so both must
                        // change together.
                        string arbName = refName.Replace(" ", "_");
                        cmdString = string.Format("SOURce1:DATA:ARB:DAC {0}, ", arbName.Substring(0, Math.Min(8, arbName.Length)));
                        arbIo.WriteIEEEBlock(cmdString, csvInt, true);
                        arbIo.WriteString("*WAI", true);
                        arbIo.IO.Timeout = 10000;
                    }
                    cmdString = string.Format("SOURCE1:FUNCtion:ARB:SRATe {0}", pointsPerSecond);
                    arbIo.WriteString(cmdString, true);
                    arbIo.WriteString("SYSTEM:ERROR?", true);
                    string errMsg = arbIo.ReadString();
                    if (!errMsg.ToUpper().Contains("NO ERROR")) throw (new Exception("33522B Error:\n" + errMsg));
                }
                else if (fileName.Contains(".BARB"))    // Use 33522B ARB loading method
                {
                    // The waveform is loaded from the instrument's internal storage by fileName;
                    // the record keeps the default samples and sampleRate, and selection later
                    // goes by refName.
                    arbIo.WriteString("MMEM:LOAD:DATA \"INT:\\" + fileName + "\"\n", true);
                    arbIo.IO.Timeout = 40000;
                    // *OPC? blocks under the 40 s timeout until loading completes; its reply is
                    // overwritten by the error query.
                    arbIo.WriteString("*OPC?", true);
                    string errMsg = arbIo.ReadString();
                    arbIo.IO.Timeout = 10000;
                    arbIo.WriteString("SYSTEM:ERROR?\n", true);
                    errMsg = arbIo.ReadString();
                    if (!errMsg.ToUpper().Contains("NO ERROR")) throw (new Exception("33522B Error:\n" + errMsg));
                }
            }
        }

        /// <summary>
        /// Selects a loaded waveform on the ARB and sets its amplitude and offset
        /// </summary>
        /// <param name="amplitude">Volts</param>
        /// <param name="offset">Volts</param>
        public void startAwgWaveformTriggered(string fileName, double amplitude, double offset, double triggerDelay, bool diff=false)
        {
            // Retrieve arb def from filename
            if (!useEtArb) return;
            // Matching is by substring, and the first match wins.
            ArbInfo etArb = null;
            foreach (var et in this.etArbFiles)
            {
                if (et.fileName.Contains(fileName))
                {
                    etArb = et;
                    break;
                }
            }
            if (etArb == null) throw(new Exception("ET ARB Files not loaded:\n" + fileName));

            if (useM9330)
            {
            }
            else if (use33522B)
            {
                string cmdString;
                // Records are compared by reference, so a repeated call for the same waveform
                // skips selection, burst setup and the diff setting, and only updates amplitude
                // and offset.
                if (etArb != lastArb)
                {
                    // CSV and generated waveforms are held in volatile memory under their refName
                    if (!etArb.fileName.Contains(".BARB"))
                    {
                        // Uses the same 8-character name that was written when the waveform was
                        // downloaded.
                        string arbName = etArb.refName.Replace(" ", "_");
                        cmdString = string.Format("SOURce1:FUNCtion:ARBitrary {0}", 
                            arbName.Substring(0, Math.Min(8, arbName.Length)));
                        arbIo.WriteString(cmdString, true);
                        cmdString = string.Format("SOURCE1:FUNCtion:ARB:SRATe {0}", 
                            etArb.sampleRate);
                        arbIo.WriteString(cmdString, true);
                    }
                    else
                    {
                        // INT:\\ loads volatile memory
                        arbIo.WriteString("SOUR1:FUNC:ARB \"INT:\\" + etArb.refName + "\"\n", true);
                    }
                    // Burst settings are re-sent each time a new waveform is selected.
                    lastArb = etArb;
                    arbIo.WriteString("SOUR1:BURS:NCYC INF\n", true);
                    arbIo.WriteString("SOUR1:FUNC:ARB:FILT NORM\n", true);
                    arbIo.WriteString("SOUR1:FUNC:ARB:ADV SRAT\n", true);
                    arbIo.WriteString("SOUR1:BURS:MODE TRIG\n", true);
                    arbIo.WriteString("SOUR1:BURS:STAT ON\n", true);

                    arbIo.WriteString("SOUR1:FUNC ARB\n", true);

                    arbIo.WriteString("OUTP1 1\n", true);
                    // Channel 2 follows channel 1 inverted; when diff is false, channel 2 is left
                    // as it was.
                    if (diff)
                    {
                        arbIo.WriteString("SOUR1:TRACK INV\n", true);
                        arbIo.WriteString("OUTP2 1\n", true);
                    }
                }
                // InvariantCulture keeps a decimal point in the value whatever the local settings.
                cmdString = String.Format(CultureInfo.InvariantCulture, "SOUR1:VOLT {0}\n", amplitude);
                arbIo.WriteString(cmdString, true);
                cmdString = String.Format(CultureInfo.InvariantCulture, "SOUR1:VOLT:OFFS {0}\n", offset); 
                arbIo.WriteString(cmdString, true);
                // Stops any burst in progress, so the output waits for the next external trigger
                // edge with the new levels.
                arbIo.WriteString(":ABORt\n", true);
                arbIo.WriteString("SYSTEM:ERROR?\n", true);
                string errMsg = arbIo.ReadString();
                if (!errMsg.ToUpper().Contains("NO ERROR")) throw(new Exception("33522B Error:\n" + errMsg));
            }

        }
        #endregion extended test arb waveform sequencing

        #region extended test miscellaneous functions

        /// <summary>
        /// Writes a triangle: samples = duration × sampleRate points rise from minVoltage and are
        /// mirrored back down. For example, 1 ms at 1e6 gives 1000 rising points and 2000 in total,
        /// with a peak of min + 999 × delta, just under maxVoltage.
        /// </summary>
        public void generateDcRampArb(string refName, double minVoltage, double maxVoltage, double duration, double sampleRate)
        {
            // Add a new file to the final array
            if (!useEtArb) return;
            Array.Resize<ArbInfo>(ref this.etArbFiles, this.etArbFiles.Length + 1);
            this.etArbFiles[etArbFiles.Length - 1] = new ArbInfo();
            etArbFiles.Last().fileName = refName;
            etArbFiles.Last().refName = refName;
            if (use33522B)
            {
                // Create a ramping arb
                int samples = (int)(duration * sampleRate);
                // Going from a- to a+ and back to complete trigger
                double delta = (maxVoltage - minVoltage) / samples;
                float[] floats = new float[samples*2];
                for (int i = 0; i < floats.Length / 2; i++)
                {
                    floats[i] = (float)(minVoltage + i * delta);
                    // Writing the mirror index in the same pass makes the second half the reverse
                    // of the first.
                    floats[floats.Length - i - 1] = floats[i];
                }
                etArbFiles.Last().sampleRate = sampleRate;
                etArbFiles.Last().samples = floats.Length;
                // Write data to arb
                arbIo.WriteString("FORM:BORD NORM", true);
                string arbName = etArbFiles.Last().fileName.Replace(" ", "_");
                string cmdString = string.Format("SOURce1:DATA:ARBitrary {0}, ", arbName.Substring(0, Math.Min(8, arbName.Length)));
                arbIo.WriteIEEEBlock(cmdString, floats, true);
                arbIo.WriteString("*WAI", true);
                arbIo.IO.Timeout = 10000;
                cmdString = string.Format("SOURCE1:FUNCtion:ARB:SRATe {0}", sampleRate);
                arbIo.WriteString(cmdString, true);
            }
        }
        /// <summary>
        /// Fills the first pulseWidth × sampleRate points with 1 and the rest of duration ×
        /// sampleRate points with 0; for example, 10 µs within 100 µs at 4e6 gives 40 of 400 points
        /// high.
        /// </summary>
        public void generateDcPulseArb(string refName, double pulseWidth, double duration, double sampleRate)
        {
            // Add a new file to the final array
            if (!useEtArb) return;
            Array.Resize<ArbInfo>(ref this.etArbFiles, this.etArbFiles.Length + 1);
            this.etArbFiles[etArbFiles.Length - 1] = new ArbInfo();
            etArbFiles.Last().fileName = refName;
            etArbFiles.Last().refName = refName;
            if (use33522B)
            {
                int points=(int)(duration*sampleRate);
                int width = (int)(pulseWidth * sampleRate);
                float[] floats = new float[points];
                for (int i = 0; i < width; i++)
                {
                    floats[i] = 1;
                }
                for (int i = width; i < floats.Length; i++)
                {
                    floats[i] = 0;
                }
                etArbFiles.Last().sampleRate = sampleRate;
                etArbFiles.Last().samples = floats.Length;
                // Write data to arb
                arbIo.WriteString("FORM:BORD NORM", true);
                string arbName = etArbFiles.Last().fileName.Replace(" ", "_");
                string cmdString = string.Format("SOURce1:DATA:ARBitrary {0}, ", arbName.Substring(0, Math.Min(8, arbName.Length)));
                arbIo.WriteIEEEBlock(cmdString, floats, true);
                arbIo.WriteString("*WAI", true);
                arbIo.IO.Timeout = 10000;
                cmdString = string.Format("SOURCE1:FUNCtion:ARB:SRATe {0}", sampleRate);
                arbIo.WriteString(cmdString, true);
            }
        }
        public void playPulseMode(string refName, double leadTime, double lagTime, double dutyCycle,
                                    double pulseVoltage, double triggerDelay)
        {
            if (!useEtArb) return;
            // High from leadTime before the generator's burst until lagTime after it, once per
            // period of the generator's pulse sequence.
            string pulseName = refName + ".csv";
            // Width is lead + burst + lag, and the period is burst / dutyCycle; for example, a 100
            // µs burst at 0.1 duty gives 1 ms (4000 points at 4 MHz), and 10 µs lead and lag give
            // 480 high points. The ".csv" suffix routes selection through the volatile-memory name
            // path.
            generateDcPulseArb(pulseName, leadTime + pulseBurstLength + lagTime, pulseBurstLength / dutyCycle, 4e6);
            // The points are 0 and 1, so with no offset an amplitude of twice pulseVoltage puts
            // the high level at pulseVoltage.
            startAwgWaveformTriggered(pulseName, 2 * pulseVoltage, 0, triggerDelay);
        }
        #endregion extended test miscellaneous functions
    }


}
