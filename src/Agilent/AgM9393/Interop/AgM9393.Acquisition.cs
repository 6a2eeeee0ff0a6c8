/*
 * Declares the COM interfaces through which managed code drives an IVI-based instrument driver,
 * with no managed logic of its own. Each interface is an IUnknown-based ComImport type, so calls
 * go through native vtable slots in the order the members are declared here. The TypeIdentifier
 * attribute lets these declarations be matched by GUID against equivalent interop types elsewhere.
 * Settings are reached by walking child objects, such as Modules to Downconverter to Attenuator,
 * or an acquisition to its ChannelFilter or Averaging. Results come back through ref parameters.
 */
using System;
using System.Runtime.InteropServices;
using Ivi.Driver.Interop;

namespace Agilent.AgM9393.Interop
{
    [ComImport]
    [TypeIdentifier]
    [Guid("65AFBA28-4777-4581-964C-5B783A222E08")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393 : IIviDriver
    {
        /// <summary>
        /// None of these interfaces is marked PreserveSig, so a failing HRESULT is raised as a
        /// COMException. The bool result is taken from the native retval parameter, and bool
        /// marshals as VARIANT_BOOL by default in COM interop.
        /// </summary>
        bool WaitForData([In] int Timeout);
    }


    [ComImport, TypeIdentifier]
    [Guid("82B1B46C-1BB9-4C86-B1E0-11893924C0BF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393DownconverterAttenuator {
        
        /// <summary>
        /// The value crosses as a BSTR in both directions, and the interop marshaler allocates and
        /// frees the native copy around each call.
        /// </summary>
        string ActiveDownconverterAttenuator{
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In,MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        double Offset{get;[param: In]set;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("D69D1D8A-2F91-4BBD-B7DF-DC718A2184C4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393FFTAcquisition {
        /// <summary>
        /// Data crosses as a SAFEARRAY of VT_R8 doubles, and because it is passed by ref the native
        /// side may hand back a different array. Callers should read the array left in Data after
        /// the call rather than the one they passed in. Overload is likewise written back through
        /// its reference.
        /// </summary>
        void ReadMagnitudeData([In] int CaptureID,[In][Out][MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_R8)] ref double[] Data,[In][Out] ref bool Overload);
        
        /// <summary>
        /// Sets length, sample rate, averaging count, window shape and offset frequency in one
        /// call. OffsetFrequency has no separate property on this interface.
        /// </summary>
        void Configure([In] AgM9393FFTAcquisitionLengthEnum Length,[In] double SampleRate,[In] int AveragingCount,[In] AgM9393FFTWindowShapeEnum WindowShape,[In] double OffsetFrequency);
        
        int AveragingCount{get;[param: In]set;}
        
        /// <summary>
        /// Read-only here, unlike the settable Samples on the IQ acquisition interface.
        /// </summary>
        int Samples{get;}
        
        double SampleRate{get;[param: In]set;}
        
        AgM9393FFTWindowShapeEnum WindowShape{get;[param: In]set;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("B854E872-6656-4433-A469-EC60B8DB3BAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393IQAcquisition {
        /// <summary>
        /// StartSample and Samples pick a range within the capture named by CaptureID. The Data
        /// array follows the same SAFEARRAY and by-ref rules as ReadMagnitudeData.
        /// </summary>
        void ReadIQData([In] int CaptureID,[In] AgM9393IQUnitsEnum Units,[In] int StartSample,[In] int Samples,[In][Out][MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_R8)] ref double[] Data,[In][Out] ref bool Overload);
        
        /// <summary>
        /// Each get returns a COM interface pointer wrapped in a runtime callable wrapper for the
        /// filter object.
        /// </summary>
        IAgM9393IQAcquisitionChannelFilter ChannelFilter{[return: MarshalAs(UnmanagedType.Interface)] get;}
        
        double SampleRate{get;[param: In]set;}
        
        int Samples{get;[param: In]set;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("8EE815B0-4217-4E31-9C5A-28DDA874A443")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393IQAcquisitionChannelFilter {
        double Alpha{get;[param: In]set;}
        
        double Bandwidth{get;[param: In]set;}
        
        AgM9393ChannelFilterShapeEnum Shape{get;[param: In]set;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("16B76CB2-7C33-4902-B09B-F85FDE03ACB2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393Modules {
        IAgM9393ModulesDownconverter Downconverter{[return: MarshalAs(UnmanagedType.Interface)] get;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("04303B32-F8D9-4392-8995-002AD13EA3A1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393ModulesDownconverter {
        IAgM9393DownconverterAttenuator Attenuator{[return: MarshalAs(UnmanagedType.Interface)] get;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("819A7B79-F277-4119-ADFA-D7CEEDC68C7F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393PowerAcquisition {
        /// <summary>
        /// Returns a single scalar through Power rather than an array, along with the Overload flag
        /// for the same capture.
        /// </summary>
        void ReadPower([In] int CaptureID,[In] AgM9393PowerUnitsEnum Units,[In][Out] ref double Power,[In][Out] ref bool Overload);
        
        IAgM9393PowerAcquisitionChannelFilter ChannelFilter{[return: MarshalAs(UnmanagedType.Interface)] get;}
        
        double Bandwidth{get;[param: In]set;}
        
        double Duration{get;[param: In]set;}
        
        double OffsetFrequency{get;[param: In]set;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("BA923439-1837-4A25-A95B-890D4CFAA7DD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393PowerAcquisitionChannelFilter {
        double Alpha{get;[param: In]set;}
        
        double Bandwidth{get;[param: In]set;}
        
        AgM9393ChannelFilterShapeEnum Shape{get;[param: In]set;}
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("92A03BA9-660D-4B1C-8853-25D10FE4337C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393RF {
    }
    
    
    [ComImport, TypeIdentifier]
    [Guid("D3EF53A7-3C54-4CB6-9CB1-84700339149F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393SpectrumAcquisition {
        /// <summary>
        /// Besides the Spectrum array and Overload, Fstart and Fdelta are also written back by
        /// reference in the same call.
        /// </summary>
        void ReadPowerSpectrum([In] int CaptureID,[In] AgM9393PowerUnitsEnum Units,[In][Out][MarshalAs(UnmanagedType.SafeArray,SafeArraySubType=VarEnum.VT_R8)] ref double[] Spectrum,[In][Out] ref bool Overload,[In][Out] ref double Fstart,[In][Out] ref double Fdelta);
        
        IAgM9393SpectrumAcquisitionAveraging Averaging{[return: MarshalAs(UnmanagedType.Interface)] get;}
        
        int Bins{get;}
        
        AgM9393FFTWindowShapeEnum FFTWindowShape{get;[param: In]set;}
        
        double ResolutionBandwidth{get;[param: In]set;}
        
        double Span{get;[param: In]set;}
    }
    
    [ComImport, TypeIdentifier]
    [Guid("629C972B-F6D8-4DB0-A45D-E269D44F1C4A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393SpectrumAcquisitionAveraging {
        /// <summary>
        /// These averaging settings are reached only through the Averaging property of the spectrum
        /// acquisition interface.
        /// </summary>
        int Count{get;[param: In]set;}
        
        double Duration{get;[param: In]set;}
        
        AgM9393SpectrumAveragingEnum Mode{get;[param: In]set;}
        
        double Overlap{get;[param: In]set;}
    }
    
    [ComImport, TypeIdentifier]
    [Guid("26B97F54-F886-48F4-B1A4-D5201F4AC607")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393Triggers2 {
    }
    
    [ComImport, TypeIdentifier]
    [Guid("90252D33-6DAE-41CC-A77A-E31DC3DD6B65")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IAgM9393TriggersAcquisitionTrigger {
    }
}
