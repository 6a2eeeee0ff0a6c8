namespace Agilent.AgM9018.Interop {
    
    
    /// <summary>
    /// Trigger bus configuration for AgM9018TriggerBus.Connect.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("5f15f407-b866-4389-b506-f4d632d94c9e", "Agilent.AgM9018.Interop.AgM9018TrigBusEnum")]
    [System.Runtime.InteropServices.GuidAttribute("A513A511-674E-4C99-8AF4-28FAD5CE87C1")]
    public enum AgM9018TrigBusEnum {
        
        /// <summary>
        /// No internal triggering between sources on the trigger bus.
        /// </summary>
        AgM9018TrigBusIsolateAll = 0,
        
        /// <summary>
        /// Trigger output from source 1 is driven to source 2.
        /// </summary>
        AgM9018TrigBus1To2 = 1,
        
        /// <summary>
        /// Trigger output from source 1 is driven to source 2, and passed to source 3.
        /// </summary>
        AgM9018TrigBus1To2To3 = 2,
        
        /// <summary>
        /// Trigger output from source 2 is driven to source 1.
        /// </summary>
        AgM9018TrigBus2To1 = 3,
        
        /// <summary>
        /// Trigger output from source 2 is driven to source 3.
        /// </summary>
        AgM9018TrigBus2To3 = 4,
        
        /// <summary>
        /// Trigger output from source 2 is driven to sources 1 and 3.
        /// </summary>
        AgM9018TrigBus2To1And3 = 5,
        
        /// <summary>
        /// Trigger output from source 3 is driven to source 2.
        /// </summary>
        AgM9018TrigBus3To2 = 6,
        
        /// <summary>
        /// Trigger output from source 3 is driven to source 2, and passed to source 1.
        /// </summary>
        AgM9018TrigBus3To2To1 = 7,
    }
    
    /// <summary>
    /// This instrument driver is for the Agilent M9018A PXIe Chassis.  It enables you to configure the internal
    /// trigger bus in an M9018A chassis.
    /// 
    /// For C and C++ users:
    /// Most LabWindows/CVI instrument drivers are dual-threaded, but the AgM9018 instrument driver is not thread
    /// safe.  Therefore, it is recommended that you always read and write to the instrument using the same
    /// thread.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("48CED44B-F7CC-4612-966B-246B32FC58DD")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM9018 : Ivi.Driver.Interop.IIviDriver {
        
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
        /// 
        /// N9020A: N9020A release 4.5 or later is required for selecting either :DIRect or :SCPI interface.
        /// 
        /// Interface Settings
        /// 
        /// 
        /// 
        /// InterfaceMode = {SCPI, Direct}
        /// 
        /// default: Direct
        /// 
        /// Sets interface mode between :SCPI and :Direct commands
        /// 
        /// 
        /// 
        /// Simulate = {0 (False), 1 (True)}
        /// 
        /// default: 0 (False)
        /// 
        /// Enables or disables simulation 
        /// 
        /// 
        /// 
        /// DriverSetup= Model = {PXIe, AXIe, Modular, N9020A}
        /// 
        /// default: PXIe 
        /// 
        /// Mainframe type
        /// 
        /// 
        /// 
        /// TimeOut = &amp;lt;integer&amp;gt;
        /// 
        /// default: 10000 (ms)
        /// 
        /// Sets default timeout (only applicable in &amp;quot;SCPI&amp;quot; interface mode)
        /// 
        /// 
        /// 
        /// IoType = &amp;lt;interface name&amp;gt;
        /// 
        /// default: GPIB
        /// 
        /// Specifies the name of the interface I/O library to use when communicating with the instrument.
        /// Interface name should be VXI, GPIB, RS232, or TCPIP.
        /// 
        /// 
        /// 
        /// ReduceMSO = {0 (False), 1 (True)}
        /// 
        /// default: 0 (False)
        /// 
        /// For DRP (dynamic range periodicity detection) and URP (unique range periodicity detection) modes, this
        /// option will reduce the time necessary complete a measurement by about 20%, at the cost of some loss
        /// of measurement accuracy.
        /// 
        /// 
        /// 
        /// HiSLIP = {0 (False), 1 (True)}
        /// 
        /// default: 1 (True)
        /// 
        /// Enables or disables the HiSLIP protocol. NOTE: A USB or GPIB connection supersedes HiSLIP connection,
        /// and overrides the setting of this option string.
        /// 
        /// 
        /// 
        /// Quiet = {0 (False), 1 (True)}
        /// 
        /// default: 1 (False)
        /// 
        /// When True, all interface and error messages are suppressed. They will not be reported in errors or
        /// logs.
        /// 
        /// 
        /// 
        /// ContinueOnOverLoad = &amp;lt;value&amp;gt;
        /// 
        /// default: 0
        /// 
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
        /// 
        /// ContinueOnOverLoad should be set to 2 (Continue) to use A3080 series power sensors with full accuracy
        /// around 11 dB below its selected range value.
        /// 
        /// 
        /// 
        /// DriverSetup= ForceArrayMeas = {0 (False), 1 (True)}
        /// 
        /// default: 0 (False)
        /// 
        /// Allows fetching traces even if the desired trace is turned off (trace name field value contains &amp;ldquo;,
        /// OFF&amp;rdquo;); (For example, ReadTrace(&amp;quot;Meas,OFF&amp;quot;), where Meas is a valid trace name)
        /// 
        /// 
        /// 
        /// DriverSetup= ValueFetchPerTrial = {0 (False), 1 (True)}
        /// 
        /// default: 0 (False)
        /// 
        /// Interface command efficiency enhancement. This setting set to &amp;ldquo;True&amp;rdquo; could improve
        /// performance of specific operations but not applicable to all use models. When unsure about the settings,
        /// it is recommended to keep this at the default value.
        /// 
        /// 
        /// 
        /// DriverSetup= AndoAQ1375 = {0 (False), 1 (True)}
        /// 
        /// default: 0 (False), &amp;ldquo;AQ1351&amp;rdquo;
        /// 
        /// Supports Ando power meter remote device
        /// 
        /// 
        /// 
        /// DriverSetup = VirtualOutputPowerTable = &amp;lt;table name&amp;gt;
        /// 
        /// 
        /// 
        /// Loads virtual output power table on the GPIB connected Agilent power meters
        /// </param>
        void Initialize([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ResourceName, [System.Runtime.InteropServices.In()] bool IdQuery, [System.Runtime.InteropServices.In()] bool Reset, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.Optional()] string OptionString);
        
        /// <summary>
        /// Closes the instrument I/O session.
        /// </summary>
        void Close();
        
        /// <summary>
        /// Gets a reference to the trigger bus object.
        /// </summary>
        IAgM9018TriggerBus TriggerBus {
            // The chassis driver hands back the trigger bus as a COM interface pointer, so the
            // getter is marshaled as an interface rather than as a variant or a generic object.
            // Because the interface is declared InterfaceIsIUnknown, every member is called by its
            // slot in the vtable, in declaration order. Adding, removing or moving a member above
            // this getter would make calls land on the wrong method.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Provides access to the chassis trigger bus.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("FD352589-47E4-470C-8919-4EFB1729FE26")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM9018TriggerBus {
        
        /// <summary>
        /// Configures a trigger bus line.
        /// </summary>
        /// <param name="Trig">
        /// The trigger source to configure.  Valid parameters range from 1 through 3.
        /// </param>
        /// <param name="BusConfiguration">
        /// The configuration to use for the selected trigger bus line.
        /// </param>
        void Connect([System.Runtime.InteropServices.In()] int Trig, [System.Runtime.InteropServices.In()] Agilent.AgM9018.Interop.AgM9018TrigBusEnum BusConfiguration);
    }
}
