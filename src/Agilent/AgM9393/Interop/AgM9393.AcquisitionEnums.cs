namespace Agilent.AgM9393.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// <para>Defines valid AgM9393AcquisitionMode values.</para>
    /// </summary>
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393AcquisitionModeEnum")]
    [Guid("0D7A3136-62EE-4D2F-BF87-33BB6B7A78D3")]
    public enum AgM9393AcquisitionModeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionModeIQ. You can query and retrieve IQ data.</para>
        /// </summary>
        AgM9393AcquisitionModeIQ = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionModeSpectrum. You can perform spectrum analysis.</para>
        /// </summary>
        AgM9393AcquisitionModeSpectrum = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionModePower. The instrument will only take power measurements.</para>
        /// </summary>
        AgM9393AcquisitionModePower = 2,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionModeFFT. You can query and retrieve FFT acquisitions.
        /// This acquisiton mode is limited to 50MHz of span.</para>
        /// </summary>
        AgM9393AcquisitionModeFFT = 3,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionModeSteppedSpectrum. You can perform spectrum analysis
        /// over a frequency span wider than 50 MHz (HW span)</para>
        /// </summary>
        AgM9393AcquisitionModeSteppedSpectrum = 4
    }

    /// <summary>
    /// <para>Defines valid AgM9393AcquisitionTriggerMode values.</para>
    /// </summary>
    [Guid("F12A58FA-64A9-4602-B489-7CB3E272148E")]
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393AcquisitionTriggerModeEnum")]
    public enum AgM9393AcquisitionTriggerModeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeImmediate. Initiates an acquisition as soon as Arm is called.</para>
        /// </summary>
        AgM9393AcquisitionTriggerModeImmediate = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeExternal. Initiates acquisition each time an external trigger condition occurs.</para>
        /// </summary>
        AgM9393AcquisitionTriggerModeExternal = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeMagnitude. Initiates an acquisition when the reference channel magnitude level (limited by
        /// the bandwidth and tuned center frequency) exceeds the level threshold.</para>
        /// </summary>
        AgM9393AcquisitionTriggerModeMagnitude = 2,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeWidebandMagnitude. Initiates an acquisition when the reference channel magnitude level (ignoring
        /// filter effects) exceeds the level threshold.</para>
        /// </summary>
        AgM9393AcquisitionTriggerModeWidebandMagnitude = 3,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeSoftware. Initiates acquisition in response to a call to Software Trigger method.</para>
        /// </summary>
        AgM9393AcquisitionTriggerModeSoftware = 4,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeScheduler. Initiates acquisition in response to the VSA scheduler. The VSA scheduler provides timing of 
        /// acquisitions based on elapsed time from the previous acquisition. Presently, the only API controlled settings for timing are the Period 
        /// and ActiveBWLimit properties. The VSA scheduler divides time in to fixed periods based on the Period property. Each period, Trigger 
        /// events may occur. The start of a Trigger and the end of the Trigger events represent acceptable times for a ready to measure message to 
        /// occur. The length of the trigger will be determined internally based on the various VSA acquisition settings (number of captures,
        /// fft length, number of averages, etc). The number of captures or values of other settings does not affect the period except when the acquisition
        /// length exceeds the Period setting. This may occur with large number of captures or large acquisition length (number of samples)</para>
        /// <para>For FFT Acquisition Mode, the period always matches the length of the FFT parameters (after averaging). The instrument measurement
        /// speed relies on ARM and READ_XXXX methods to arm the analyzer and retrieve the trace data.
        /// A call to Arm after reading a trace will result in the trace being reset, and additional averages being taken.
        /// </para>
        /// </summary>
        AgM9393AcquisitionTriggerModeScheduler = 5,

        /// <summary>
        /// <para>Defines the value of AgM9393AcquisitionTriggerModeWidebandBurst. This mode takes a snapshot at a
        /// given length without the knowledge of when the burst would occur, using the 1.5 Gsa/s capture memory
        /// at full rate. It is ideal for use with pulse measurements. It can only be used with I/Q data at sample rates
        /// between 13.8 MHz and 50 MHz.</para>
        /// </summary>
        AgM9393AcquisitionTriggerModeWidebandBurst = 6
    }

    /// <summary>
    /// <para>Defines valid AgM9393ChannelFilterShape values.</para>
    /// </summary>
    [Guid("4650077D-9999-495C-A215-41F6D56F7943")]
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393ChannelFilterShapeEnum")]
    public enum AgM9393ChannelFilterShapeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393ChannelFilterShapeNone. No user filter is applied to the data.</para>
        /// </summary>
        AgM9393ChannelFilterShapeNone = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393ChannelFilterShapeRectangular. Chooses a rectangular shaped filter.</para>
        /// </summary>
        AgM9393ChannelFilterShapeRectangular = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393ChannelFilterShapeGaussian. Chooses a gaussian shaped filter.</para>
        /// </summary>
        AgM9393ChannelFilterShapeGaussian = 2,

        /// <summary>
        /// <para>Defines the value of AgM9393ChannelFilterShapeRaisedCosine. Chooses a Raised Cosine shaped filter.</para>
        /// </summary>
        AgM9393ChannelFilterShapeRaisedCosine = 4,

        /// <summary>
        /// <para>Defines the value of AgM9393ChannelFilterShapeRootRaisedCosine. Chooses a Root Raised Cosine shaped filter.</para>
        /// </summary>
        AgM9393ChannelFilterShapeRootRaisedCosine = 5,
    }

    /// <summary>
    /// <para>Defines valid AgM9393Conversion values.</para>
    /// </summary>
    [Guid("C32E3F4E-EBD3-4C69-8B58-9257E7CF7CA9")]
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393ConversionEnum")]
    public enum AgM9393ConversionEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393ConversionSingleHighSide. Chooses an RF conversion engine that uses the first LO above the tuned frequency.</para>
        /// </summary>
        AgM9393ConversionSingleHighSide = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393ConversionSingleLowSide. Chooses an RF conversion engine that uses the first LO below the tuned frequency.</para>
        /// </summary>
        AgM9393ConversionSingleLowSide = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393ConversionImageProtect. Chooses a dual conversion RF engine that rejects aliasing frequencies.</para>
        /// </summary>
        AgM9393ConversionImageProtect = 2,

        /// <summary>
        /// <para>Defines the value of AgM9393ConversionAuto. Chooses the best RF conversion method based on other settings.</para>
        /// </summary>
        AgM9393ConversionAuto = 3,

        /// <summary>
        /// <para>Defines the value of AgM9393ConversionNone. No RF conversion is provided. This requires that the instrument measures RF Input or baseband signals. No instrument also disables FFT acquisition modes and requires a a sample rate 5MHz to 50 MHz.</para>
        /// </summary>
        AgM9393ConversionNone = 4
    }

    /// <summary>
    /// <para>Defines valid AgM9393FFTAcquisitionLength values.</para>
    /// </summary>
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393FFTAcquisitionLengthEnum")]
    [Guid("CD1A004C-9513-49BC-ABC2-119F7B546239")]
    public enum AgM9393FFTAcquisitionLengthEnum
    {
        /// <summary>
        /// <para>64 sample FFT acquisition.</para>
        /// </summary>
        AgM9393FFTAcquisitionLength_64 = 64,

        /// <summary>
        /// <para>128 sample FFT acquisition.</para>
        /// </summary>
        AgM9393FFTAcquisitionLength_128 = 128,

        /// <summary>
        /// <para>256 sample FFT acquisition.</para>
        /// </summary>
        AgM9393FFTAcquisitionLength_256 = 256,

        /// <summary>
        /// <para>512 sample FFT acquisition.</para>
        /// </summary>
        AgM9393FFTAcquisitionLength_512 = 512
    }

    /// <summary>
    /// <para>Defines valid AgM9393FFTWindowShape values.</para>
    /// </summary>
    [Guid("923344E5-C515-4FB2-94DA-7AE505589DAD")]
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393FFTWindowShapeEnum")]
    public enum AgM9393FFTWindowShapeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393FFTWindowShapeUniform. Applies a Uniform window to the FFT data.</para>
        /// </summary>
        AgM9393FFTWindowShapeUniform = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393FFTWindowShapeHann. Applies a Hann window to the FFT data.</para>
        /// </summary>
        AgM9393FFTWindowShapeHann = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393FFTWindowShapeFlatTop. Applies a Flat Top window to the FFT data.</para>
        /// </summary>
        AgM9393FFTWindowShapeFlatTop = 2,

        /// <summary>
        /// <para>Defines the value of AgM9393FFTWindowShapeHDRFlatTop. Applies a High Dynamic Range Flat Top window to the FFT data.</para>
        /// </summary>
        AgM9393FFTWindowShapeHDRFlatTop = 3,

        /// <summary>
        /// <para>Defines the value of AgM9393FFTWindowShapeGaussian. Applies a Gaussian window to the FFT data.</para>
        /// </summary>
        AgM9393FFTWindowShapeGaussian = 4
    }

    /// <summary>
    /// <para>Defines valid AgM9393IQUnits values.</para>
    /// </summary>
    [Guid("EF2CA2E8-4B48-4C3C-AB56-B73D9E588705")]
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393IQUnitsEnum")]
    public enum AgM9393IQUnitsEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393IQUnitsSquareRootMilliWatts. Select power units.</para>
        /// </summary>
        AgM9393IQUnitsSquareRootMilliWatts = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393IQUnitsVolts. Select voltage units.</para>
        /// </summary>
        AgM9393IQUnitsVolts = 1
    }

    /// <summary>
    /// <para>Defines valid AgM9393MemoryMode values.</para>
    /// </summary>
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393MemoryModeEnum")]
    [Guid("D795C3E8-5614-498D-8D79-6C0AAF83E32B")]
    public enum AgM9393MemoryModeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393MemoryModeNormal. Uses the 1.5 Gsa short capture memory
        /// at a maximum sample rate of 50 MHz.</para>
        /// </summary>
        AgM9393MemoryModeNormal = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393MemoryModeLargeAcquisition. Uses the 40 Gsa large capture memory
        /// at all possible sample rates. Also used for Wideband Burst acquisitions.</para>
        /// </summary>
        AgM9393MemoryModeLargeAcquisition = 1
    }

    /// <summary>
    /// <para>Defines valid AgM9393PowerUnits values.</para>
    /// </summary>
    [Guid("C79CD679-2032-4857-8CB5-CAF1778B8851")]
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393PowerUnitsEnum")]
    public enum AgM9393PowerUnitsEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393PowerUnitsVoltsSquared. Specifies Volts Squared units.</para>
        /// </summary>
        AgM9393PowerUnitsVoltsSquared = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393PowerUnitsdBm. Specifies dBm units.</para>
        /// </summary>
        AgM9393PowerUnitsdBm = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393PowerUnitsdBmPerHz. Specifies dBm/Hz units.</para>
        /// </summary>
        AgM9393PowerUnitsdBmPerHz = 2
    }

    /// <summary>
    /// <para>Defines valid AgM9393SpectrumAveraging values.</para>
    /// </summary>
    [TypeIdentifier("8E22FEE1-02B9-48E9-9857-6072C2F7206F", "Agilent.AgM9393.Interop.AgM9393SpectrumAveragingEnum")]
    [Guid("086E9F65-BCA2-4CFA-8BBE-CD75CCE8A936")]
    public enum AgM9393SpectrumAveragingEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9393SpectrumAveragingOff.</para>
        /// </summary>
        AgM9393SpectrumAveragingOff = 0,

        /// <summary>
        /// <para>Defines the value of AgM9393SpectrumAveragingCounted.</para>
        /// </summary>
        AgM9393SpectrumAveragingCounted = 1,

        /// <summary>
        /// <para>Defines the value of AgM9393SpectrumAveragingCountedPeak.</para>
        /// </summary>
        AgM9393SpectrumAveragingCountedPeak = 2,

        /// <summary>
        /// <para>Defines the value of AgM9393SpectrumAveragingTime.</para>
        /// </summary>
        AgM9393SpectrumAveragingTime = 3,

        /// <summary>
        /// <para>Defines the value of AgM9393SpectrumAveragingTimePeak.</para>
        /// </summary>
        AgM9393SpectrumAveragingTimePeak = 4
    }
}
