namespace Ivi.Visa.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [ComImport, Guid("DB8CBF1A-D6D3-11D4-AA51-00A024EE30BD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFormattedIO488
    {
        IMessage IO { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// flushAndEND defaults to true, so each write is flushed and terminated unless the caller
        /// passes false.
        /// </summary>
        void WriteString([MarshalAs(UnmanagedType.BStr), In] string data, [In] bool flushAndEND = true);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadString();
    }

    [ComImport, Guid("DB8CBF05-D6D3-11D4-AA51-00A024EE30BD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMessage : IBaseMessage, IVisaSession
    {
        /// <summary>
        /// Redeclared with new because both base interfaces carry Timeout; this slot is the one
        /// bound here.
        /// </summary>
        new int Timeout { get; [param: In] set; }
    }

    /// <summary>
    /// TypeIdentifier lets this local enum stand in for the library type of the same identity
    /// without referencing that assembly.
    /// </summary>
    [TypeIdentifier("db8cbf00-d6d3-11d4-aa51-00a024ee30bd", "Ivi.Visa.Interop.AccessMode")]
    public enum AccessMode
    {
        NO_LOCK = 0,
        EXCLUSIVE_LOCK = 1,
        SHARED_LOCK = 2,
        /// <summary>
        /// The lock values are distinct powers of two, 0, 1, 2 and 4.
        /// </summary>
        LOAD_CONFIG = 4
    }
}
