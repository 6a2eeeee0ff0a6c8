namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    /// <summary>
    /// Members are declared in vtable order after the base interface; reordering or removing any
    /// entry shifts every later slot and calls the wrong native method.
    /// </summary>
    [ComImport, Guid("65AFBA28-4777-4581-964C-5B783A222E08"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9393 : Ivi.Driver.Interop.IIviDriver
    {
        /// <summary>
        /// Base members are redeclared with new so their slots stay in this interface's vtable
        /// layout.
        /// </summary>
        new Ivi.Driver.Interop.IIviDriverUtility Utility { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// OptionString is Optional, so callers may omit it and COM receives a missing argument.
        /// </summary>
        void Initialize([MarshalAs(UnmanagedType.BStr), In] string ResourceName, [In] bool IdQuery, [In] bool Reset, [MarshalAs(UnmanagedType.BStr), Optional, In] string OptionString);
        new bool Initialized { get; }
        new void Close();
        new void Apply();
        new void RestoreDefaultProperties();
        new bool WaitUntilSettled([In] int Timeout);
        new void Arm();
        IAgM9393RF RF { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393Modules Modules { [return: MarshalAs(UnmanagedType.Interface)] get; }
        AgM9393AcquisitionModeEnum AcquisitionMode { get; [param: In] set; }
        AgM9393MemoryModeEnum MemoryMode { get; [param: In] set; }
        IAgM9393Calibration Calibration { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393IQAcquisition IQAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393PowerAcquisition PowerAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393SpectrumAcquisition SpectrumAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393Triggers2 Triggers { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393FFTAcquisition FFTAcquisition { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// A short 1 is ComInterfaceType.InterfaceIsIUnknown, the same as the named form used
    /// elsewhere.
    /// </summary>
    [ComImport, Guid("3254BB27-EE27-400A-A58F-A776B9CC0CBA"), InterfaceType((short)1)]
    public interface IAgM9393Calibration
    {
        IAgM9393CalibrationAmplitude Amplitude { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, InterfaceType((short)1), Guid("B70926D8-561E-4F26-9610-848D9742136F")]
    public interface IAgM9393CalibrationAmplitude
    {
        void Align([In] AgM9393AmplitudeAlignmentTypeEnum Type);
    }

    [ComImport, Guid("82B1B46C-1BB9-4C86-B1E0-11893924C0BF"), InterfaceType((short)1)]
    public interface IAgM9393DownconverterAttenuator
    {
        string ActiveDownconverterAttenuator { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] set; }
        double Offset { get; [param: In] set; }
    }

    [ComImport, InterfaceType((short)1), Guid("D69D1D8A-2F91-4BBD-B7DF-DC718A2184C4")]
    public interface IAgM9393FFTAcquisition
    {
        /// <summary>
        /// Data is passed by reference as a SAFEARRAY of doubles so the driver can replace it with
        /// an array of its own size; read the length from the returned array, not the one passed
        /// in.
        /// </summary>
        void ReadMagnitudeData([In] int CaptureID, [Out, In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref double[] Data, [Out, In] ref bool Overload);
        /// <summary>
        /// Length must be one of the four enum sizes; a cast from any other int is not a listed
        /// value.
        /// </summary>
        void Configure([In] AgM9393FFTAcquisitionLengthEnum Length, [In] double SampleRate, [In] int AveragingCount, [In] AgM9393FFTWindowShapeEnum WindowShape, [In] double OffsetFrequency);
    }

    [ComImport, InterfaceType((short)1), Guid("B854E872-6656-4433-A469-EC60B8DB3BAB")]
    public interface IAgM9393IQAcquisition
    {
        void Configure([In] AgM9393SampleSizeEnum SampleSize, [In] double SampleRate, [In] int Samples);
        /// <summary>
        /// StartSample and Samples select a window within the capture; Overload is an output flag
        /// set by the driver alongside the data.
        /// </summary>
        void ReadIQData([In] int CaptureID, [In] AgM9393IQUnitsEnum Units, [In] int StartSample, [In] int Samples, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] ref double[] Data, [Out, In] ref bool Overload);
        IAgM9393IQAcquisitionChannelFilter ChannelFilter { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, InterfaceType((short)1), Guid("8EE815B0-4217-4E31-9C5A-28DDA874A443")]
    public interface IAgM9393IQAcquisitionChannelFilter
    {
        void Configure([In] AgM9393ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    [ComImport, InterfaceType((short) 1), Guid("16B76CB2-7C33-4902-B09B-F85FDE03ACB2")]
    public interface IAgM9393Modules
    {
        IAgM9393ModulesDownconverter Downconverter { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }


    [ComImport, Guid("04303B32-F8D9-4392-8995-002AD13EA3A1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM9393ModulesDownconverter
    {
        IAgM9393DownconverterAttenuator Attenuator { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }


    [ComImport, InterfaceType((short) 1), Guid("819A7B79-F277-4119-ADFA-D7CEEDC68C7F")]
    public interface IAgM9393PowerAcquisition
    {
        /// <summary>
        /// Power and Overload are in-out references, so the result appears in the caller's
        /// variables only after the call returns.
        /// </summary>
        void ReadPower([In] int CaptureID, [In] AgM9393PowerUnitsEnum Units, [In, Out] ref double Power, [In, Out] ref bool Overload);
        IAgM9393PowerAcquisitionChannelFilter ChannelFilter { [return: MarshalAs(UnmanagedType.Interface)] get; }
        double Bandwidth { get; [param: In] set; }
        double Duration { get; [param: In] set; }
        double OffsetFrequency { get; [param: In] set; }
    }

    [ComImport, InterfaceType((short) 1), Guid("BA923439-1837-4A25-A95B-890D4CFAA7DD")]
    public interface IAgM9393PowerAcquisitionChannelFilter
    {
        void Configure([In] AgM9393ChannelFilterShapeEnum Shape, [In] double Alpha, [In] double Bandwidth);
    }

    [ComImport, InterfaceType((short) 1), Guid("92A03BA9-660D-4B1C-8853-25D10FE4337C")]
    public interface IAgM9393RF
    {
        double Frequency { get; [param: In] set; }
        double Power { get; [param: In] set; }
        AgM9393ConversionEnum Conversion { get; [param: In] set; }
        double PeakToAverage { get; [param: In] set; }
        double IFBandwidth { get; [param: In] set; }
    }

    [ComImport, InterfaceType((short) 1), Guid("D3EF53A7-3C54-4CB6-9CB1-84700339149F")]
    public interface IAgM9393SpectrumAcquisition
    {
        /// <summary>
        /// Fstart and Fdelta come back with the spectrum; bin i lies at Fstart plus i times Fdelta,
        /// for example 1e9 plus 10 times 1e3 is 1.00001e9 Hz.
        /// </summary>
        void ReadPowerSpectrum([In] int CaptureID, [In] AgM9393PowerUnitsEnum Units, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8), Out] ref double[] Spectrum, [In, Out] ref bool Overload, [Out, In] ref double Fstart, [Out, In] ref double Fdelta);
        IAgM9393SpectrumAcquisitionAveraging Averaging { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Read-only count of spectrum bins.
        /// </summary>
        int Bins { get; }
        AgM9393FFTWindowShapeEnum FFTWindowShape { get; [param: In] set; }
        double ResolutionBandwidth { get; [param: In] set; }
        double Span { get; [param: In] set; }
    }

    [InterfaceType((short) 1), ComImport, Guid("629C972B-F6D8-4DB0-A45D-E269D44F1C4A")]
    public interface IAgM9393SpectrumAcquisitionAveraging
    {
        void Configure([In] AgM9393SpectrumAveragingEnum Mode, [In] int Count, [In] double Duration, [In] double Overlap);
    }

    [ComImport, Guid("26B97F54-F886-48F4-B1A4-D5201F4AC607"), InterfaceType((short) 1)]
    public interface IAgM9393Triggers2
    {
        IAgM9393TriggersAcquisitionTrigger AcquisitionTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAgM9393TriggersExternalTrigger ExternalTrigger { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, InterfaceType((short) 1), Guid("90252D33-6DAE-41CC-A77A-E31DC3DD6B65")]
    public interface IAgM9393TriggersAcquisitionTrigger
    {
        /// <summary>
        /// Sets every trigger setting in one call; the separate properties below cover only delay,
        /// mode, timeout and timeout mode.
        /// </summary>
        void Configure([In] AgM9393AcquisitionTriggerModeEnum Mode, [In] double Delay, [In] int Period, [In] AgM9393TriggerTimeoutModeEnum TimeoutMode, [In] int Timeout, [In] AgM9393TriggerSlopeEnum MagnitudeTriggerSlope, [In] double MagnitudeTriggerLevel, [In] double MagnitudeTriggerPulseOffTime);
        double Delay { get; [param: In] set; }
        AgM9393AcquisitionTriggerModeEnum Mode { get; [param: In] set; }
        int Timeout { get; [param: In] set; }
        AgM9393TriggerTimeoutModeEnum TimeoutMode { get; [param: In] set; }
    }

    [ComImport, Guid("5DC92B74-CCA7-4341-837A-79747B5D2731"), InterfaceType((short) 1)]
    public interface IAgM9393TriggersExternalTrigger
    {
        double Holdoff { get; [param: In] set; }
        AgM9393TriggerSlopeEnum Slope { get; [param: In] set; }
        AgM9393TriggerEnum Source { get; [param: In] set; }
    }
}
