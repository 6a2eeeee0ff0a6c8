namespace Agilent.AgM9391.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// <para>Defines valid AgM9391AcquisitionMode values.</para>
    /// </summary>
    [Guid("4F4CA221-2470-49B1-B5E6-98E125A9337E")]
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391AcquisitionModeEnum")]
    public enum AgM9391AcquisitionModeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionModeIQ. You can query and retrieve IQ data.</para>
        /// </summary>
        AgM9391AcquisitionModeIQ = 0,

        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionModeSpectrum. You can perform spectrum analysis.</para>
        /// </summary>
        AgM9391AcquisitionModeSpectrum = 1,

        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionModePower. The instrument will only take power measurements.</para>
        /// </summary>
        AgM9391AcquisitionModePower = 2,

        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionModeFFT. You can query and 
        /// retrieve FFT acquisitions.</para>
        /// </summary>
        AgM9391AcquisitionModeFFT = 3
    }

    /// <summary>
    /// <para>Defines valid AgM9391AcquisitionTriggerMode values.</para>
    /// </summary>
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391AcquisitionTriggerModeEnum")]
    [Guid("408ACD02-2096-466A-BE69-0ADE14E761EC")]
    public enum AgM9391AcquisitionTriggerModeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionTriggerModeImmediate. Initiates an acquisition as soon as Arm is called.</para>
        /// </summary>
        AgM9391AcquisitionTriggerModeImmediate = 0,
        
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionTriggerModeExternal. Initiates acquisition each time an external trigger condition occurs.</para>
        /// </summary>
        AgM9391AcquisitionTriggerModeExternal = 1,
        
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionTriggerModeMagnitude. Initiates an acquisition when the reference channel magnitude level (limited by
        /// the bandwidth and tuned center frequency) exceeds the level threshold.</para>
        /// </summary>
        AgM9391AcquisitionTriggerModeMagnitude = 2,
        
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionTriggerModeWidebandMagnitude. Initiates an acquisition when the reference channel magnitude level (ignoring
        /// filter effects) exceeds the level threshold.</para>
        /// </summary>
        AgM9391AcquisitionTriggerModeWidebandMagnitude = 3,
        
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionTriggerModeSoftware. Initiates acquisition in response to a call to Software Trigger method.</para>
        /// </summary>
        AgM9391AcquisitionTriggerModeSoftware = 4,
        
        /// <summary>
        /// <para>Defines the value of AgM9391AcquisitionTriggerModeScheduler. Initiates acquisition in response to the VSA scheduler. The VSA scheduler provides timing of 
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
        AgM9391AcquisitionTriggerModeScheduler = 5
    }

    /// <summary>
    /// <para>Defines valid AgM9391ChannelFilterShape values.</para>
    /// </summary>
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391ChannelFilterShapeEnum")]
    [Guid("A39A645F-3312-48A7-9B44-D4860123B469")]
    public enum AgM9391ChannelFilterShapeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391ChannelFilterShapeNone. No user filter is applied to the data.</para>
        /// </summary>
        AgM9391ChannelFilterShapeNone = 0,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ChannelFilterShapeRectangular. Chooses a rectangular shaped filter.</para>
        /// </summary>
        AgM9391ChannelFilterShapeRectangular = 1,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ChannelFilterShapeGaussian. Chooses a gaussian shaped filter.</para>
        /// </summary>
        AgM9391ChannelFilterShapeGaussian = 2,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ChannelFilterShapeRaisedCosine. Chooses a Raised Cosine shaped filter.</para>
        /// </summary>
        AgM9391ChannelFilterShapeRaisedCosine = 4,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ChannelFilterShapeRootRaisedCosine. Chooses a Root Raised Cosine shaped filter.</para>
        /// </summary>
        AgM9391ChannelFilterShapeRootRaisedCosine = 5
    }

    /// <summary>
    /// <para>Defines valid AgM9391Conversion values.</para>
    /// </summary>
    [Guid("A216CBDD-967C-426C-83F2-78F6080DF359")]
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391ConversionEnum")]
    public enum AgM9391ConversionEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391ConversionSingleHighSide. Chooses an RF conversion engine that uses the first LO above the tuned frequency.</para>
        /// </summary>
        AgM9391ConversionSingleHighSide = 0,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ConversionSingleLowSide. Chooses an RF conversion engine that uses the first LO below the tuned frequency.</para>
        /// </summary>
        AgM9391ConversionSingleLowSide = 1,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ConversionImageProtect. Chooses a dual conversion RF engine that rejects aliasing frequencies.</para>
        /// </summary>
        AgM9391ConversionImageProtect = 2,
        
        /// <summary>
        /// <para>Defines the value of AgM9391ConversionAuto. Chooses the best RF conversion method based on other settings.</para>
        /// </summary>
        AgM9391ConversionAuto = 3
    }


    /// <summary>
    /// <para>Defines valid AgM9391FFTAcquisitionLength values.</para>
    /// </summary>
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391FFTAcquisitionLengthEnum")]
    [Guid("C60C5703-3CDC-451C-BF95-13C59880377A")]
    public enum AgM9391FFTAcquisitionLengthEnum
    {
        /// <summary>
        /// <para>64 sample FFT acquisition.</para>
        /// </summary>
        AgM9391FFTAcquisitionLength_64 = 64,
        
        /// <summary>
        /// <para>128 sample FFT acquisition.</para>
        /// </summary>
        AgM9391FFTAcquisitionLength_128 = 128,
        
        /// <summary>
        /// <para>256 sample FFT acquisition.</para>
        /// </summary>
        AgM9391FFTAcquisitionLength_256 = 256,
        
        /// <summary>
        /// <para>512 sample FFT acquisition.</para>
        /// </summary>
        AgM9391FFTAcquisitionLength_512 = 512
    }

    /// <summary>
    /// <para>Defines valid AgM9391FFTWindowShape values.</para>
    /// </summary>
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391FFTWindowShapeEnum")]
    [Guid("637C41FB-21F8-4EBF-8157-3FC200147472")]
    public enum AgM9391FFTWindowShapeEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391FFTWindowShapeUniform. Applies a Uniform window to the FFT data.</para>
        /// </summary>
        AgM9391FFTWindowShapeUniform = 0,
        
        /// <summary>
        /// <para>Defines the value of AgM9391FFTWindowShapeHann. Applies a Hann window to the FFT data.</para>
        /// </summary>
        AgM9391FFTWindowShapeHann = 1,

        /// <summary>
        /// <para>Defines the value of AgM9391FFTWindowShapeFlatTop. Applies a Flat Top window to the FFT data.</para>
        /// </summary>
        AgM9391FFTWindowShapeFlatTop = 2,
        
        /// <summary>
        /// <para>Defines the value of AgM9391FFTWindowShapeHDRFlatTop. Applies a High Dynamic Range Flat Top window to the FFT data.</para>
        /// </summary>
        AgM9391FFTWindowShapeHDRFlatTop = 3,
        
        /// <summary>
        /// <para>Defines the value of AgM9391FFTWindowShapeGaussian. Applies a Gaussian window to the FFT data.</para>
        /// </summary>
        AgM9391FFTWindowShapeGaussian = 4
    }

    /// <summary>
    /// <para>Defines valid AgM9391IQUnits values.</para>
    /// </summary>
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391IQUnitsEnum")]
    [Guid("FEF2F821-FA3D-4625-BFE7-647727DE164D")]
    public enum AgM9391IQUnitsEnum
    {

        /// <summary>
        /// <para>Defines the value of AgM9391IQUnitsSquareRootMilliWatts. Select power units.</para>
        /// </summary>
        AgM9391IQUnitsSquareRootMilliWatts = 0,

        /// <summary>
        /// <para>Defines the value of AgM9391IQUnitsVolts. Select voltage units.</para>
        /// </summary>
        AgM9391IQUnitsVolts = 1
    }

    /// <summary>
    /// <para>Defines valid AgM9391PowerUnits values.</para>
    /// </summary>
    [Guid("0CE2BD03-8029-4152-9231-8E51A4D337F6")]
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391PowerUnitsEnum")]
    public enum AgM9391PowerUnitsEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391PowerUnitsVoltsSquared. Specifies Volts Squared units.</para>
        /// </summary>
        AgM9391PowerUnitsVoltsSquared = 0,
        
        /// <summary>
        /// <para>Defines the value of AgM9391PowerUnitsdBm. Specifies dBm units.</para>
        /// </summary>
        AgM9391PowerUnitsdBm = 1,
        
        /// <summary>
        /// <para>Defines the value of AgM9391PowerUnitsdBmPerHz. Specifies dBm/Hz units.</para>
        /// </summary>
        AgM9391PowerUnitsdBmPerHz = 2
    }

    /// <summary>
    /// <para>Defines valid AgM9391SpectrumAveraging values.</para>
    /// </summary>
    [TypeIdentifier("F8B11264-F777-4168-B721-A3ACDCC04985", "Agilent.AgM9391.Interop.AgM9391SpectrumAveragingEnum")]
    [Guid("33D03B03-CF05-420A-A0B7-70D92777835F")]
    public enum AgM9391SpectrumAveragingEnum
    {
        /// <summary>
        /// <para>Defines the value of AgM9391SpectrumAveragingOff.</para>
        /// </summary>
        AgM9391SpectrumAveragingOff = 0,
        
        /// <summary>
        /// <para>Defines the value of AgM9391SpectrumAveragingCounted.</para>
        /// </summary>
        AgM9391SpectrumAveragingCounted = 1,
        
        /// <summary>
        /// <para>Defines the value of AgM9391SpectrumAveragingCountedPeak.</para>
        /// </summary>
        AgM9391SpectrumAveragingCountedPeak = 2,
        
        /// <summary>
        /// <para>Defines the value of AgM9391SpectrumAveragingTime.</para>
        /// </summary>
        AgM9391SpectrumAveragingTime = 3,

        /// <summary>
        /// <para>Defines the value of AgM9391SpectrumAveragingTimePeak.</para>
        /// </summary>
        AgM9391SpectrumAveragingTimePeak = 4
    }

    /// <summary>
    /// <para>Extends utility functions and settings from AgM9391.</para>
    /// </summary>
    public partial interface IAgM9391Ex : IAgM9391, Ivi.Driver.Interop.IIviDriver
    {


        /// <summary>
        /// <para>WaitForData determines if the measurement has completed. WaitForData
        /// returns a boolean which indicates the current state of the acquiring flag
        /// in the instrument.</para>
        /// </summary>
        /// <param name="Timeout">
        /// <para>The time in seconds to wait for a measurement data to become ready.</para>
        /// </param>
        /// <returns>
        /// <para>Indicates the Acquiring flag of the instrument. A return of "true" indicates
        /// the instrument is still acquiring. A return of "false" indicates the instrument
        /// has completed its acquisition and has valid data to read with the ReadXXX methods.</para>
        /// </returns>
        bool WaitForData([In] int Timeout);







    }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [ComImport, Guid("C75675BF-7956-4113-B6C1-9306EE766AE3"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9391ExFFTAcquisition
    {
        /// <summary>
        /// <para>AgM9391ExFFTAcquisition.Configure is a convenient way to configure 
        /// all FFT measurement parameters in one line.</para>
        /// </summary>
        void Configure([In] AgM9391FFTAcquisitionLengthEnum Length, [In] double SampleRate, [In] int AveragingCount, [In] AgM9391FFTWindowShapeEnum WindowShape, [In] double OffsetFrequency);

        /// <summary>
        /// <para>AgM9391ExFFTAcquisition.ReadMagnitudeData returns a magnitude data for a window on the instrument</para>
        /// </summary>
        void ReadMagnitudeData([In] int CaptureID, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8) ] ref double[] Data, [In, Out] ref bool Overload);

        /// <summary>
        /// <para>AveragingCount defines the number of FFT acquisitions to average. Selecting 1 causes a new acquisition to be taken
        /// after each Arm event and readback.</para>
        /// </summary>
        int AveragingCount { get; [param: In] set; }

        /// <summary>
        /// <para>SampleRate is the sample rate used for the FFT acquisition in samples per second.</para>
        /// </summary>
        double SampleRate { get; [param: In] set; }

        /// <summary>
        /// <para>Samples is a read-only property that provides the number of samples in the FFT acquisition.</para>
        /// </summary>
        int Samples { get; }

        /// <summary>
        /// <para>WindowShape defines the FFTWindow applied to the input time records before the FFT is performed.</para>
        /// </summary>
        AgM9391FFTWindowShapeEnum WindowShape { get; [param: In] set; }
    }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [ComImport, Guid("E7B3C451-8155-425D-96D9-B1F0805F770E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public partial interface IAgM9391IQAcquisition
    {
        /// <summary>
        /// <para>IAgM9391IQAcquisition.ReadIQData returns the last captured IQ data in the set defined by Samples and with gain/skew and other corrections applied.</para>
        /// </summary>
        void ReadIQData([In] int CaptureID, [In] AgM9391IQUnitsEnum Units, [In] int StartSample, [In] int Samples, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref double[] Data, [In, Out] ref bool Overload);

        /// <summary>
        /// <para>IQSampleCount defines the number of samples that will be acquired for each IQ acquisition.</para>
        /// </summary>
        int Samples { get; [param: In] set; }

        /// <summary>
        /// <para>IQSampleRate is the sample rate used for IQ acquisition in samples per second.</para>
        /// </summary>
        double SampleRate { get; [param: In] set; }

        /// <summary>
        /// <para>ChannelFilter defines a user channel filter that is applied to IQ baseband data before it is returned to the user.</para>
        /// </summary>
        IAgM9391IQAcquisitionChannelFilter ChannelFilter { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// <para>IAgM9391IQAcquisitionChannelFilter provides access the user channel filter that is applied to IQ baseband data before it is returned to the user.</para>
    /// </summary>
    [ComImport, Guid("23520660-E84A-4A4E-8A69-6C2807FB2785"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9391IQAcquisitionChannelFilter
    {
        /// <summary>
        /// <para>Alpha defines the alpha value for the RoofRaisedCosine filter shape.</para>
        /// </summary>
        double Alpha { get; [param: In] set; }

        /// <summary>
        /// <para>Bandwidth defines bandwidth for Rectangular, Gaussian, and Root RaisedCosine filter shapes.</para>
        /// </summary>
        double Bandwidth { get; [param: In] set; }

        /// <summary>
        /// <para>Shape is the channel filter shape applied to IQ streaming data.</para>
        /// </summary>
        AgM9391ChannelFilterShapeEnum Shape { get; [param: In] set; }
    }    
    
    /// <summary>
    /// <para>IAgM9391PowerAcquisition is used to read power measurements and
    /// configure power acquisition parameters.</para>
    /// </summary>
    [ComImport, Guid("E94EC7E4-EF5C-4824-B6FF-37904767B4E9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public partial interface IAgM9391PowerAcquisition
    {
        /// <summary>
        /// <para>IAgM9391PowerAcquisition.ReadPower takes a power reading and returns
        /// the power level.</para>
        /// </summary>
        /// <param name="CaptureID">Currently unused.</param>
        /// <param name="Units">Specifies the units for measurements returned by ReadPower and
        /// ReadPowerSpectrum methods.</param>
        /// <param name="Power">Power returned.</param>
        /// <param name="Overload">Whether the measurement reached the overload level.</param>
        void ReadPower([In] int CaptureID, [In] AgM9391PowerUnitsEnum Units, [In, Out] ref double Power, [In, Out] ref bool Overload);

        /// <summary>
        /// <para>Bandwidth is the filter bandwidth in hertz.</para>
        /// </summary>
        double Bandwidth { get; [param: In] set; }

        /// <summary>
        /// <para>Duration is the measurement time for the power measurement in seconds.</para>
        /// </summary>
        double Duration { get; [param: In] set; }

        /// <summary>
        /// <para>OffsetFrequency is the frequency in hertz from the center frequency
        /// that will be measured with the frequency measurement.</para>
        /// </summary>
        double OffsetFrequency { get; [param: In] set; }

        /// <summary>
        /// <para>ChannelFilter provides access to the channel filter. These settings
        /// allow you to configure the shape of the filter to be applied to the data.</para>
        /// </summary>
        IAgM9391PowerAcquisitionChannelFilter ChannelFilter { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [ComImport, Guid("EDB4CE9F-2586-48B0-B3F5-525F334C96CC"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9391PowerAcquisitionChannelFilter
    {
        /// <summary>
        /// <para>Alpha defines the alpha value for the RoofRaisedCosine filter shape.</para>
        /// </summary>
        double Alpha { get; [param: In] set; }

        /// <summary>
        /// <para>Bandwidth defines bandwidth for Rectangular, Gaussian, and Root RaisedCosine filter shapes.</para>
        /// </summary>
        double Bandwidth { get; [param: In] set; }

        /// <summary>
        /// <para>Shape is the channel filter shape applied to IQ streaming data.</para>
        /// </summary>
        AgM9391ChannelFilterShapeEnum Shape { get; [param: In] set; }
    }
    
    /// <summary>
    /// <para>IAgM9391SpectrumAcquisition is used to read spectral measurements
    /// and configure spectrum acquisition parameters.</para>
    /// </summary>
    [ComImport, Guid("FF9B76D9-85CA-4975-A9C3-CF9212A975FD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public partial interface IAgM9391SpectrumAcquisition
    {
        /// <summary>
        /// <para>IAgM9391SpectrumAcquisition.ReadPowerSpectrum takes a power reading and returns
        /// the power level.</para>
        /// </summary>
        /// <param name="CaptureID">Currently unused.</param>
        /// <param name="Units">
        /// <para>Currently unused.</para>
        /// </param>
        /// <param name="Spectrum">Spectrum power data returned.</param>
        /// <param name="Overload">Whether the measurement reached the overload level.</param>
        /// <param name="Fstart">First frequency point of the spectrum.</param>
        /// <param name="Fdelta">Frequency step between bins of the spectrum.</param>
        void ReadPowerSpectrum([In] int CaptureID, [In] AgM9391PowerUnitsEnum Units, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8) ] ref double[] Spectrum, [In, Out] ref bool Overload, [In, Out] ref double Fstart, [In, Out] ref double Fdelta);

        /// <summary>
        /// <para>FFTWindowShape applies a specific filter window to the time record data prior to calculating the FFT. This
        /// optimizes the FFT for accuracy or amplitude. Refer to window shape option for more details.</para>
        /// </summary>
        AgM9391FFTWindowShapeEnum FFTWindowShape { get; [param: In] set; }

        /// <summary>
        /// <para>Bins is a read-only property that indicates the number of bins
        /// that will be acquired for each measurement.</para>
        /// </summary>
        int Bins { get; }

        /// <summary>
        /// <para>ResolutionBandwidth specifies the -3.01 dB bandwidth of the
        /// resolution filter in hertz.</para>
        /// </summary>
        double ResolutionBandwidth { get; [param: In] set; }

        /// <summary>
        /// <para>Span specifies the span of frequencies covered by the
        /// spectrum acquisition in hertz. This relates to the digital
        /// bandwidth of the IF.</para>
        /// </summary>
        double Span { get; [param: In] set; }

        /// <summary>
        /// <para>Averaging provides access to settings that control averaging
        /// for spectrum measurements.</para>
        /// </summary>
        IAgM9391SpectrumAcquisitionAveraging Averaging { [return: MarshalAs(UnmanagedType.Interface)] get; }       
    }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [ComImport, Guid("82752500-3B48-4DE9-9389-D799CEB5D8DA"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]    
    public partial interface IAgM9391SpectrumAcquisitionAveraging
    {
        /// <summary>
        /// <para>Count is the number of spectrum measurements that are averaged
        /// to arrive at the final result</para>
        /// <para>When Mode is Counted or CountedPeak, Count defines the
        /// number of spectrum acquisitions that are averaged to arrive at the
        /// final spectrum power, in counted averaging and counted peak
        /// averaging. When Mode is Time or TimePeak, Count is read-only
        /// and indicates the count corresponding to the Duration and Overlap
        /// values (note that any change to Count, Duration, or Overlap will
        /// impact the other two settings)</para>
        /// </summary>
        int Count { get; [param: In] set; }

        /// <summary>
        /// <para>Duration is the total time for averaging spectral measurements</para>
        /// <para>When Mode is Time or TimePeak, the Duration is the length of
        /// time for all spectrum acquisitions that are averaged to arrive at the
        /// final spectrum power. When Mode is Counted or CountedPeak,
        /// Duration is read-only and indicates the duration corresponding
        /// to the Count and Overlap values (note that any change to
        /// Duration, Count, or Overlap will impact the other two settings)</para>
        /// </summary>
        double Duration { get; [param: In] set; }

        /// <summary>
        /// <para>Overlap is the percent overlap between adjacent averaged spectrum
        /// measurements (applies to all averaging modes since the Agilent
        /// VSAE instrument collects data continuously) </para>
        /// <para>Overlap is the percent overlap between adjacent group of
        /// acquisitions that are averaged to arrive at the final spectrum
        /// power. Note that any change to Overlap, Count, or Duration will
        /// impact the other two parameters.</para>
        /// </summary>
        double Overlap { get; [param: In] set; }

        /// <summary>
        /// <para>Mode selects the method of avearging that is used for spectrum
        /// acquisition.</para>
        /// </summary>
        AgM9391SpectrumAveragingEnum Mode { get; [param: In] set; }
    }
}
