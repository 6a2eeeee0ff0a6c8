/*
 * Declares an IUnknown-based COM interface imported by Guid. Its method order defines the vtable
 * slots, so reordering the methods would call the wrong entries.
 */
namespace Ivi.Driver.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("47ED5189-A398-11D4-BA58-000064657374")]
    public interface IIviDriverUtility
    {
        void ResetWithDefaults();
        void ErrorQuery([In, Out] ref int ErrorCode, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ErrorMessage);
    }
}
