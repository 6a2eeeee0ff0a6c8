/*
 * Declares the part of the VISA COM library that Arb calls. AccessMode supplies the lock mode for
 * Open, IFormattedIO488 provides formatted string and block writes and string reads, IMessage
 * carries the session timeout, and IResourceManager3 opens a resource by address. The
 * TypeIdentifier and ComImport attributes, together with each GUID, tie these local declarations
 * to the library's own COM types. Calls therefore reach the installed VISA COM implementation
 * through those interfaces.
 */
namespace Ivi.Visa.Interop
{
    #region AccessMode Enum

    /// <summary>
    /// Lock modes passed to Open; Arb always uses NO_LOCK.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("db8cbf00-d6d3-11d4-aa51-00a024ee30bd", "Ivi.Visa.Interop.AccessMode")]
    public enum AccessMode
    {
        NO_LOCK = 0,
        EXCLUSIVE_LOCK = 1,
        SHARED_LOCK = 2,
        LOAD_CONFIG = 4,
    }
    #endregion
    #region IFormattedIO488 Interface

    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DB8CBF1A-D6D3-11D4-AA51-00A024EE30BD")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial interface IFormattedIO488
    {
      /// <summary>
      /// Holds the message session that writes and reads go through; Arb assigns it from the
      /// session that Open returns.
      /// </summary>
      IMessage IO {
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [param: System.Runtime.InteropServices.InAttribute()]
        [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
      }

      // Methods...
      
      void 
         WriteString ( 
         [System.Runtime.InteropServices.InAttribute()]
      	[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      	string data,
         [System.Runtime.InteropServices.InAttribute()]
      	bool flushAndEND = true );
      
      /// <summary>
      /// Sends Command followed by data as an IEEE 488.2 definite-length block. The data is
      /// marshalled as a VARIANT, which is why Arb can pass either short[] or float[].
      /// </summary>
      void 
         WriteIEEEBlock ( 
         [System.Runtime.InteropServices.InAttribute()]
      	[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      	string Command,
         [System.Runtime.InteropServices.InAttribute()]
      	[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
      	object data,
         [System.Runtime.InteropServices.InAttribute()]
      	bool flushAndEND = true );
      
      /// <summary>
      /// Returns one reply from the instrument as a string; Arb reads it right after each query it
      /// sends.
      /// </summary>
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      string ReadString ( );
    }

    #endregion
    #region IMessage Interface

    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DB8CBF05-D6D3-11D4-AA51-00A024EE30BD")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial interface IMessage : IBaseMessage, IVisaSession
    {
      /// <summary>
      /// Timeout in milliseconds for each I/O operation; Arb switches between 10000 and 40000.
      /// </summary>
      int Timeout {
        get;
        [param: System.Runtime.InteropServices.InAttribute()]
        set;
      }
    }

    #endregion
    #region IResourceManager3 Interface

    /// <summary>
    /// Open's defaults match the arguments Arb passes explicitly, and it returns an IVisaSession,
    /// which Arb casts to IMessage.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DB8CBF20-D6D3-11D4-AA51-00A024EE30BD")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IResourceManager3 : IResourceManager
    {
      // Methods...
      
      [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
      IVisaSession Open ( 
         [System.Runtime.InteropServices.InAttribute()]
      	[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      	string ResourceName,
         [System.Runtime.InteropServices.InAttribute()]
      	AccessMode mode = AccessMode.NO_LOCK,
         [System.Runtime.InteropServices.InAttribute()]
      	int openTimeout = 2000,
         [System.Runtime.InteropServices.InAttribute()]
      	[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
      	string OptionString = "" );
    }

    #endregion
}
