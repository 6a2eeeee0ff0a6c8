/*
 * Enumerations exchanged with a COM driver through interop, each tagged with a fixed Guid that
 * serves as its type identity. No member has an explicit value, so each takes its zero-based
 * position in declaration order, and that integer is what crosses the boundary.
 */
namespace Agilent.AgM9393.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("66F1EF4B-2327-4D2B-9968-2235F8ECA36B")]
    public enum AgM9393AmplitudeAlignmentTypeEnum
    {
        AgM9393AmplitudeAlignmentTypeCurrentState,
        AgM9393AmplitudeAlignmentTypeAllStates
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
        /// 32Bits is 0 and 64Bits is 1, so the underlying value is an index, not a bit count.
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

    [Guid("7A940A84-F8C0-485B-BBD4-772ACFF1345B")]
    public enum AgM9393TriggerEnum
    {
        /// <summary>
        /// The two front-panel members take 0 and 1, so PXI trigger n has value n + 2, and
        /// PXITrigger7 is 9.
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
        /// Values run from 0 to 2 in this order, and inserting or reordering members would change
        /// the integers passed to the driver.
        /// </summary>
        AgM9393TriggerTimeoutModeWaitInfinite,
        AgM9393TriggerTimeoutModeTimeoutAbort,
        AgM9393TriggerTimeoutModeAutoTriggerOnTimeout
    }
}
