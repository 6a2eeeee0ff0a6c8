namespace Agilent.AgM90XA.Interop {
    
    
    /// <summary>
    /// This instrument driver is for the Agilent 90xA&amp;#181;Wave products. It enables you to control the spectrum
    /// analyzers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F87CA9BA-27B2-426E-AAEA-16BE937D83E6")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM90XA : Ivi.Driver.Interop.IIviDriver {
        
        /// <summary>
        /// Creates a new IVI session to the instrument and optionally performs an identification query on the
        /// instrument. You run the Initialize functions to perform these tasks.
        /// </summary>
        /// <param name="ResourceName">
        /// Specifies the resource descriptor that identifies which instrument to initialize.
        /// </param>
        /// <param name="IdQuery">
        /// Specifies whether to perform an ID Query during initialization. This operation queries the instrument
        /// and verifies that the instrument is in the Supported Instrument Models list and is a valid instrument
        /// to initialize. If you skip this query when you initialize the instrument, you can use the library as
        /// a general IVI device driver. *Initialize does not verify that the instrument is in the Supported
        /// Instrument Models list when you skip this query.
        /// </param>
        /// <param name="Reset">
        /// Specifies whether to reset the instrument during the initialization procedure. Specify VI_TRUE to reset
        /// the instrument or VI_FALSE to not reset the instrument.
        /// </param>
        /// <param name="OptionString">
        /// This control specifies initialization commands. Tokens should be separated with a comma (,). Example:
        /// &amp;quot;forcenew,Simulate=1, trace=c:\logs\new.txt, DriverSetup= Model= E9850A&amp;quot;  The
        /// following is a list of valid Option String commands: 
        /// 
        /// Interface Settings 
        /// 
        /// InterfaceMode = {SCPI, Direct}
        /// default: Direct
        /// Sets interface mode between :SCPI and :Direct commands
        /// 
        /// 
        /// HiSLIP = {Enable, Disable, NotUsed}
        /// default: NotUsed
        /// instrument connection mode
        /// When &amp;quot;NotUsed&amp;quot;, the driver will auto-detect the connection based on the
        /// available I/O
        /// 
        /// 
        /// Simulate = {0 (False), 1 (True)}
        /// default: 0 (False)
        /// Enables or disables simulation
        /// 
        /// 
        /// DriverSetup= Model = {PXIe, AXIe, Modular, N9020A}
        /// default: PXIe
        /// Mainframe type
        /// 
        /// TimeOut = &amp;lt;integer&amp;gt;
        /// default: 10000 (ms)
        /// Sets default timeout (only applicable in &amp;quot;SCPI&amp;quot; interface mode)
        /// 
        /// 
        /// IoType = &amp;lt;interface name&amp;gt;
        /// default: GPIB
        /// Specifies the name of the interface I/O library to use when communicating with the instrument.
        /// Interface name should be VXI, GPIB, RS232, or TCPIP.
        /// 
        /// ReduceMSO = {0 (False), 1 (True)}
        /// default: 0 (False)
        /// For DRP (dynamic range periodicity detection) and URP (unique range periodicity detection) modes, this
        /// option will reduce the time necessary complete a measurement by about 20%, at the cost of some loss
        /// of measurement accuracy.
        /// 
        /// 
        /// Measurement and Sweep Settings
        /// 
        /// 
        /// Quiet = {0 (False), 1 (True)}
        /// default: 1 (False)
        /// When True, all interface and error messages are suppressed. They will not be reported in errors or
        /// logs.
        /// 
        /// 
        /// ContinueOnOverLoad = &amp;lt;value&amp;gt;
        /// default: 0
        /// where value =
        /// 
        /// 
        /// 
        /// 0 or fail: Fail. Stops the current sweep/measurement if signal level exceeds the selected range
        /// 
        /// 
        /// 
        /// 1 or warning: Warn. Continue the sweep/measurement, but return warning (IVI_ERROR_LEVEL_OVERLOAD,
        /// 0xBFFA7008)
        /// 
        /// 
        /// 
        /// 2 or continue: Continue. Continue measurement without any warning or error 
        /// 
        /// 
        /// ContinueOnOverLoad should be set to 2 (Continue) to use A3080 series power sensors with full accuracy
        /// around 11 dB below its selected range value.
        /// 
        /// 
        /// 
        /// 
        /// DriverSetup= ForceArrayMeas = {0 (False), 1 (True)}
        /// default: 0 (False)
        /// Allows fetching traces even if the desired trace is turned off (trace name field value contains &amp;ldquo;,
        /// OFF&amp;rdquo;); (For example, ReadTrace(&amp;quot;Meas,OFF&amp;quot;), where Meas is a valid trace name)
        /// 
        /// 
        /// 
        /// DriverSetup= ValueFetchPerTrial = {0 (False), 1 (True)}
        /// default: 0 (False)
        /// Interface command efficiency enhancement. This setting set to &amp;ldquo;True&amp;rdquo; could improve
        /// performance of specific operations but not applicable to all use models. When unsure about the settings,
        /// it is recommended to keep this at the default value.
        /// 
        /// 
        /// 
        /// DriverSetup= AndoAQ1375 = {0 (False), 1 (True)}
        /// default: 0 (False), &amp;ldquo;AQ1351&amp;rdquo;
        /// Supports Ando power meter remote device
        /// 
        /// 
        /// 
        /// DriverSetup = VirtualOutputPowerTable = &amp;lt;table name&amp;gt;
        /// Loads virtual output power table on the GPIB connected Agilent power meters
        /// 
        /// 
        /// 
        /// </param>
        void Initialize([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResourceName, [System.Runtime.InteropServices.In()] bool IdQuery, [System.Runtime.InteropServices.In()] bool Reset, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.Optional()] string OptionString);
        
        /// <summary>
        /// Closes the instrument I/O session.
        /// </summary>
        void Close();
        
        /// <summary>
        /// Returns the VISA address for HiSLIP connections.
        /// </summary>
        string HiSLIPVisaAddress {
            // The address comes back as a COM BSTR, and the marshaler turns it into a managed
            // string. A null BSTR arrives as null, so callers should not assume a non-empty
            // address.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Sets and Gets the current measurement. If this instrument is operating in multi-window mode, this
        /// property is a shortcut to interacting with the parent window.
        /// </summary>
        string ActiveMode {
            // ActiveMode is read as a BSTR. The getter must stay declared before the setter,
            // because the vtable order of the property accessors has to match the COM layout.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the managed string in as a BSTR. In marks it as input only, so the
            // marshaler never copies any change back to the caller.
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Controls the visibility of the window of the instrument.
        /// </summary>
        bool Visible {
            // A COM bool property with no MarshalAs falls back to the default boolean marshaling.
            // The getter is still declared before the setter so that the two accessors keep their
            // vtable slots.
            get;
            // The value is passed in only; the marshaler copies nothing back out.
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
