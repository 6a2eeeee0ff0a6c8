namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The GUID must match the type library, since COM callers identify this enum by it and not by
    /// its .NET name.
    /// </summary>
    [Guid("66F1EF4B-2327-4D2B-9968-2235F8ECA36B")]
    public enum AgM9393AmplitudeAlignmentTypeEnum
    {
        /// <summary>
        /// No explicit values, so members count from zero in declaration order; inserting or
        /// reordering a member changes what the instrument receives.
        /// </summary>
        AgM9393AmplitudeAlignmentTypeCurrentState,
        AgM9393AmplitudeAlignmentTypeAllStates
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("4650077D-9999-495C-A215-41F6D56F7943")]
    public enum AgM9393ChannelFilterShapeEnum
    {
        /// <summary>
        /// Values are explicit and skip 3, so only these five numbers are valid shapes; a new
        /// member must not reuse 3 unless the type library defines it.
        /// </summary>
        AgM9393ChannelFilterShapeNone = 0,
        AgM9393ChannelFilterShapeRectangular = 1,
        AgM9393ChannelFilterShapeGaussian = 2,
        /// <summary>
        /// Alpha in the channel filter Configure calls applies to the raised-cosine shapes; other
        /// shapes are given an alpha argument as well.
        /// </summary>
        AgM9393ChannelFilterShapeRaisedCosine = 4,
        AgM9393ChannelFilterShapeRootRaisedCosine = 5
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("C32E3F4E-EBD3-4C69-8B58-9257E7CF7CA9")]
    public enum AgM9393ConversionEnum
    {
        /// <summary>
        /// Implicit values run from 0 for single high side to 4 for none, so the order here is the
        /// wire format.
        /// </summary>
        AgM9393ConversionSingleHighSide,
        AgM9393ConversionSingleLowSide,
        AgM9393ConversionImageProtect,
        AgM9393ConversionAuto,
        AgM9393ConversionNone
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("CD1A004C-9513-49BC-ABC2-119F7B546239")]
    public enum AgM9393FFTAcquisitionLengthEnum
    {
        /// <summary>
        /// Each value equals its length in points, so casting to int gives the count directly, for
        /// example 0x100 is 256.
        /// </summary>
        AgM9393FFTAcquisitionLength_64 = 0x40,
        AgM9393FFTAcquisitionLength_128 = 0x80,
        AgM9393FFTAcquisitionLength_256 = 0x100,
        AgM9393FFTAcquisitionLength_512 = 0x200
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("923344E5-C515-4FB2-94DA-7AE505589DAD")]
    public enum AgM9393FFTWindowShapeEnum
    {
        /// <summary>
        /// Explicit values 0 through 4 are shared by FFT acquisition and the spectrum
        /// FFTWindowShape property.
        /// </summary>
        AgM9393FFTWindowShapeUniform = 0,
        AgM9393FFTWindowShapeHann = 1,
        AgM9393FFTWindowShapeFlatTop = 2,
        AgM9393FFTWindowShapeHDRFlatTop = 3,
        AgM9393FFTWindowShapeGaussian = 4
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("EF2CA2E8-4B48-4C3C-AB56-B73D9E588705")]
    public enum AgM9393IQUnitsEnum
    {
        /// <summary>
        /// Units only scale the returned IQ values; the capture itself is the same.
        /// </summary>
        AgM9393IQUnitsSquareRootMilliWatts,
        AgM9393IQUnitsVolts
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("D795C3E8-5614-498D-8D79-6C0AAF83E32B")]
    public enum AgM9393MemoryModeEnum
    {
        /// <summary>
        /// Zero is normal mode and one is large acquisition, taken from declaration order.
        /// </summary>
        AgM9393MemoryModeNormal,
        AgM9393MemoryModeLargeAcquisition
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("C79CD679-2032-4857-8CB5-CAF1778B8851")]
    public enum AgM9393PowerUnitsEnum
    {
        /// <summary>
        /// The same units enum serves both ReadPower and ReadPowerSpectrum.
        /// </summary>
        AgM9393PowerUnitsVoltsSquared,
        AgM9393PowerUnitsdBm,
        AgM9393PowerUnitsdBmPerHz
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("927380D1-07B4-4D99-B807-71B52C17BC5A")]
    public enum AgM9393SampleSizeEnum
    {
        /// <summary>
        /// Chosen at IQ Configure time, before any capture is read.
        /// </summary>
        AgM9393SampleSize32Bits,
        AgM9393SampleSize64Bits
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("086E9F65-BCA2-4CFA-8BBE-CD75CCE8A936")]
    public enum AgM9393SpectrumAveragingEnum
    {
        /// <summary>
        /// Zero turns averaging off; the count, duration and overlap arguments of the averaging
        /// Configure sit beside the mode.
        /// </summary>
        AgM9393SpectrumAveragingOff,
        AgM9393SpectrumAveragingCounted,
        AgM9393SpectrumAveragingCountedPeak,
        AgM9393SpectrumAveragingTime,
        AgM9393SpectrumAveragingTimePeak
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("7A940A84-F8C0-485B-BBD4-772ACFF1345B")]
    public enum AgM9393TriggerEnum
    {
        /// <summary>
        /// The two front panel inputs take 0 and 1, so PXI trigger line n maps to n plus 2, for
        /// example PXITrigger5 is 7.
        /// </summary>
        AgM9393TriggerFrontPanelTrigger1,
        AgM9393TriggerFrontPanelTrigger2,
        AgM9393TriggerPXITrigger0,
        AgM9393TriggerPXITrigger1,
        AgM9393TriggerPXITrigger2,
        AgM9393TriggerPXITrigger3,
        AgM9393TriggerPXITrigger4,
        AgM9393TriggerPXITrigger5,
        AgM9393TriggerPXITrigger6,
        AgM9393TriggerPXITrigger7
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("FAE88683-45C3-4CF9-BA5C-F9BFC33F9822")]
    public enum AgM9393TriggerSlopeEnum
    {
        /// <summary>
        /// Positive is 0 and negative is 1; used by both the external trigger and the magnitude
        /// trigger.
        /// </summary>
        AgM9393TriggerSlopePositive,
        AgM9393TriggerSlopeNegative
    }
}

namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("A0706192-5BA1-49B0-9FC0-9E0BDD024484")]
    public enum AgM9393TriggerTimeoutModeEnum
    {
        /// <summary>
        /// WaitInfinite is 0; with it, an acquisition can block without end if no trigger arrives.
        /// </summary>
        AgM9393TriggerTimeoutModeWaitInfinite,
        AgM9393TriggerTimeoutModeTimeoutAbort,
        AgM9393TriggerTimeoutModeAutoTriggerOnTimeout
    }
}
