/*
 * Declares every instrument operation the test program uses, so the same test steps can run
 * against either analyzer model through one type. The get/set flags hold resource strings and
 * on/off choices such as simulation, FFT-based servo and ACPR, display and alignment, for the
 * implementing class to use. The methods cover calibration data, opening and closing the
 * instruments, X-app control, waveform loading, per-test setup, power servoing, and ACPR,
 * harmonic, gain-compression and modulation-quality measurements.
 */
namespace PowerAmpDemoNS
{
    /// <summary>
    /// The signal generator and analyzer pair the test program drives, implemented for each
    /// analyzer model (Vsag_M9393A, Vsag_M9391A).
    /// </summary>
    public interface IVsag
    {
        bool simulateHardware { get; set; }
        string VsaResource { get; set; }
        string VsgResource { get; set; }
        string M9018resource { get; set; }
        bool useM9300 { get; set; }
        bool showM90xaDisplay { get; set; }
        bool fftServo { get; set; }
        bool fftAcpr { get; set; }
        bool alignVsg { get; set; }
        bool alignVsa { get; set; }

        /// <summary>
        /// Both losses default to 0.0 when omitted.
        /// </summary>
        void initCalData(double inputLoss = 0.0, double outputLoss = 0.0);
        void readCalData(string filePath, string fileName);
        /// <summary>
        /// Takes the full list of calibration frequencies and a single power level; align and the
        /// nominal losses are optional and default to false and 0.0.
        /// </summary>
        void runPowerCal(string resourceDesc, string testWaveform, double[] freqs, double calPowerLevel, string filePath, bool align = false, double nominalInLoss = 0.0, double nominalOutLoss = 0.0);
        void initVsgVsa();
        void loadXapps(string[] xAppsNames);
        void configureTriggers();
        void closeVsgVsa();
        void initVsagAlignments();
        void setXAppMode(bool isLocalMode);
        void setXAppVisible(bool isVisible);
        void showVsgMonitor();
        void showVsaMonitor();
        void stopVsgMonitor();
        void stopVsaMonitor();
        void lockVsa();
        void unlockVsa();
        void sendXappScpi(string command);
        void loadVsgWaveform(string filePath, string fileName);
        /// <summary>
        /// Besides the file, takes a start time and a length, so only that part of the waveform is
        /// loaded.
        /// </summary>
        void loadShortVsgWaveform(string filePath, string fileName, double startTime, double timeToLoad);
        void generatePowerRampArb(string refName, double minPower, double maxPower, double duration, double sampleRate);
        double generatePulseArbSequence(string refName, double leadTime, double dutyCycle);
        void stopModulation();
        /// <summary>
        /// setVsgIqDelay and setVsgIqScale take apply as false unless the caller passes true.
        /// </summary>
        void setVsgIqDelay(double delay, bool apply = false);
        void setVsgIqScale(double scale, bool apply = false);
        void runDcOffsetCal(double[] freqs, string waveform);
        void setupParameters(string condition);
        /// <summary>
        /// When delay is omitted it defaults to 50e-6.
        /// </summary>
        void configVsaTrigger(string triggerType, double delay = 50e-6);
        /// <summary>
        /// The short-waveform and sequence options are off by default and shortTime defaults to
        /// 0.0, so the basic form needs only the waveform, frequency, target output power and gain.
        /// </summary>
        void setupVsgVsa(string testWaveform, double centerFreq, double targetPout, double targetGain, bool useShortWaveform = false, double shortTime = 0.0, bool isSequence = false);
        void setupVsa(double centerFreq, double targetPout, bool logData = true);
        void setTestFreq(double centerFreq);
        void setXappFreq(double centerFreq);
        /// <summary>
        /// Both servo forms take a target output power and an allowed margin around it, and report
        /// their outcome as an int.
        /// </summary>
        int servoInputPower(double targetPout, double poutMargin);
        int servoInputPowerFft(double targetPout, double poutMargin);
        int measPoutFft();
        void measStdAcpr();
        void measFftAcpr();
        void measLteAcpr();
        void measLteFftAcpr();
        void measGsmAcpr(int numAverages);
        void measGsmFftAcpr(int numAverages);
        void measSpecHarms(bool meas2, bool meas3);
        /// <summary>
        /// Takes one flag per harmonic, instead of the fixed second/third choice that measSpecHarms
        /// offers.
        /// </summary>
        void measSpecHarms2(bool[] harmsToMeasure);
        void measPwrHarms(bool meas2, bool meas3);
        void measGainComp(double duration, double minPower);
        void configGsmEvmMeas(string standard, double frequency, double RefLevel);
        void measGsmEvm();
        void configEdgeEvmMeas(string standard, double frequency, double RefLevel);
        void measEdgeEvm();
        void configWcdmaEvmMeas(string standard, double frequency, double RefLevel);
        void measWcdmaEvm();
        void configTdscdmaEvmMeas(string standard, double frequency, double RefLevel);
        void measTdscdmaEvm();
        void configEvDoRhoMeas(string standard, double frequency, double RefLevel);
        void measEvDoRho();
        /// <summary>
        /// The LTE configuration forms take a bandwidth string in addition to the standard,
        /// frequency and reference level that the other configuration methods take.
        /// </summary>
        void configLteEvmMeas(string standard, string bw, double frequency, double RefLevel);
        void measLteEvm();
        void configLteTddEvmMeas(string standard, string bw, double frequency, double RefLevel);
        void measLteTddEvm();
        /// <summary>
        /// WLAN configuration sets separate average counts for EVM and SEM; measWlanSem then takes
        /// the number of offsets.
        /// </summary>
        void configWlanMeas(string standard, double frequency, double RefLevel, int evmAvgCount, int semAvgCount);
        void measWlanEvm();
        void measWlanSem(int numOffsets);
    }
}
