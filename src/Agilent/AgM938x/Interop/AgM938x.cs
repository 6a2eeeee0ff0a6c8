namespace Agilent.AgM938x.Interop {
    
    
    /// <summary>
    /// Defines the marker to set or query.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("D444013A-7D00-4493-87BB-2069D10A87FC", "Agilent.AgM938x.Interop.AgM938xMarkerEnum")]
    [System.Runtime.InteropServices.GuidAttribute("34C9F882-1911-4151-A9D2-A7994C6817D8")]
    public enum AgM938xMarkerEnum {
        
        /// <summary>
        /// Indicates none.
        /// </summary>
        AgM938xMarkerNone = 0,
        
        /// <summary>
        /// Specifies marker 1.
        /// </summary>
        AgM938xMarker1 = 1,
        
        /// <summary>
        /// Specifies marker 2.
        /// </summary>
        AgM938xMarker2 = 2,
        
        /// <summary>
        /// Specifies marker 3.
        /// </summary>
        AgM938xMarker3 = 3,
        
        /// <summary>
        /// Specifies marker 4.
        /// </summary>
        AgM938xMarker4 = 4,
    }
    
    /// <summary>
    /// Defines the start event used for waveform playback.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("D444013A-7D00-4493-87BB-2069D10A87FC", "Agilent.AgM938x.Interop.AgM938xStartEventEnum")]
    [System.Runtime.InteropServices.GuidAttribute("93E8EF5C-9552-4452-A0E8-217765AE1E29")]
    public enum AgM938xStartEventEnum {
        
        /// <summary>
        /// Specifies that arb playback starts immediately after PlayArb is invoked.
        /// </summary>
        AgM938xStartEventImmediate = 0,
        
        /// <summary>
        /// Specifies the trigger event as defined by the ExternalTrigger subsystem.  A rising edge of that signal
        /// initiates arb playback.
        /// </summary>
        AgM938xStartEventExternalTrigger = 1,
        
        /// <summary>
        /// Specifies that arb playback starts as soon as a trigger command is issued via the IEEE-488 Group Execute
        /// Trigger (GET) command or the AgM938x.Triggers.trigger method.
        /// </summary>
        AgM938xStartEventSoftwareTrigger = 2,
    }
    
    /// <summary>
    /// Defines the type of output trigger a synchronization output trigger is produced.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("D444013A-7D00-4493-87BB-2069D10A87FC", "Agilent.AgM938x.Interop.AgM938xSynchronizationTriggerTypeEnum")]
    [System.Runtime.InteropServices.GuidAttribute("CA117A28-B67D-4355-907D-187DCA4BAB74")]
    public enum AgM938xSynchronizationTriggerTypeEnum {
        
        /// <summary>
        /// The output trigger fires at the beginning of each ARB.
        /// </summary>
        AgM938xSynchronizationTriggerTypePerArb = 0,
        
        /// <summary>
        /// The output trigger fires at the beginning of every sequence step.
        /// </summary>
        AgM938xSynchronizationTriggerTypePerSequenceStep = 1,
        
        /// <summary>
        /// The output trigger fires at the beginning of each sequence.
        /// </summary>
        AgM938xSynchronizationTriggerTypePerSequence = 2,
        
        /// <summary>
        /// The output trigger fires at the location of each marker in the waveform.
        /// </summary>
        AgM938xSynchronizationTriggerTypeDataMarker = 3,
    }
    
    /// <summary>
    /// Defines the setting for internal synthesizer PLL loop bandwidth.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("D444013A-7D00-4493-87BB-2069D10A87FC", "Agilent.AgM938x.Interop.AgM938xSynthesizerPLLModeEnum")]
    [System.Runtime.InteropServices.GuidAttribute("86768654-30C7-498B-AB28-06C27F71AB8A")]
    public enum AgM938xSynthesizerPLLModeEnum {
        
        /// <summary>
        /// The PLL bandwidth setting will automatically be set by the instrument based on the current frequency
        /// settings
        /// </summary>
        AgM938xSynthesizerPLLModeNormal = 0,
        
        /// <summary>
        /// The PLL bandwidth is optimized for wider frequency offsets
        /// </summary>
        AgM938xSynthesizerPLLModeBestWideOffset = 1,
    }
    
    /// <summary>
    /// Defines the trigger. In the M9381A VectorStar, both ‘Trigger 1’ and ‘PXI 1’ options that are displayed
    /// in the software refer to the front- panel trigger 1 (FP TRIG 1) connection on the M9381A module. Similarly,
    /// in the M9383A BroadbandCore, both 'Trigger 2' and 'PXI 2' options that are displayed in the software
    /// refer to the front-panel trigger 2 (FP TRIG 2) connection on the M9383A module.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("D444013A-7D00-4493-87BB-2069D10A87FC", "Agilent.AgM938x.Interop.AgM938xTriggerEnum")]
    [System.Runtime.InteropServices.GuidAttribute("C4F72E36-6C3F-40ED-B08E-DEDB5830A611")]
    public enum AgM938xTriggerEnum {
        
        /// <summary>
        /// Specifies 'Trigger 1' or 'PXI 1' for the M938x T/R module
        /// </summary>
        AgM938xTriggerFrontPanelTrigger1 = 0,
        
        /// <summary>
        /// Specifies 'Trigger 2' or 'PXI 2' for the M938x module
        /// </summary>
        AgM938xTriggerFrontPanelTrigger2 = 1,
        
        /// <summary>
        /// Specifies PXI 0.
        /// </summary>
        AgM938xTriggerPXITrigger0 = 2,
        
        /// <summary>
        /// Specifies PXI 1.
        /// </summary>
        AgM938xTriggerPXITrigger1 = 3,
        
        /// <summary>
        /// Specifies PXI 2.
        /// </summary>
        AgM938xTriggerPXITrigger2 = 4,
        
        /// <summary>
        /// Specifies PXI 3.
        /// </summary>
        AgM938xTriggerPXITrigger3 = 5,
        
        /// <summary>
        /// Specifies PXI 4.
        /// </summary>
        AgM938xTriggerPXITrigger4 = 6,
        
        /// <summary>
        /// Specifies PXI 5.
        /// </summary>
        AgM938xTriggerPXITrigger5 = 7,
        
        /// <summary>
        /// Specifies PXI 6.
        /// </summary>
        AgM938xTriggerPXITrigger6 = 8,
        
        /// <summary>
        /// Specifies PXI 7.
        /// </summary>
        AgM938xTriggerPXITrigger7 = 9,
        
        /// <summary>
        /// Specifies PXI Auto Trigger.
        /// </summary>
        AgM938xTriggerPXIAutoTrigger = 10,
    }
    
    /// <summary>
    /// Provides access to the auto-level-control subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("CF959ABA-89A1-467A-B45C-DC46FC038E6A")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public partial interface IAgM938xALC {
        
        /// <summary>
        /// Enables and disables the Automatic Level Control (ALC) feature.When enabled, the power level of the
        /// RF source is continuously updated based on periodic detector readings thereby providing a closed loop
        /// leveling system with improved power accuracy.  When disabled, the power level of the RF source is
        /// not corrected based on the current detector readings.
        /// </summary>
        bool Enabled {
            // With ALC turned on, the source corrects its level continuously from the detector.
            // Turning it off leaves the level uncorrected, which is the state power-search
            // calibration is normally compared against.
            get;
            // Input-only setter. The accessor order here has to match the vtable of IAgM938xALC.
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to the calibration subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("00030CFA-A499-40A2-B183-127B610A5D46")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xCalibration {
        
        /// <summary>
        /// Provides access to power calibration search subsystem.
        /// </summary>
        IAgM938xCalibrationPowerSearch PowerSearch {
            // The power-search object is returned as a COM interface pointer. Its methods are then
            // called through that interface's own vtable.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to I/Q align subsystem.
        /// </summary>
        IAgM938xCalibrationIQAlignment IQAlignment {
            // This returns the I/Q alignment sub-object as an interface pointer. The getter keeps
            // its position after PowerSearch so the vtable slots match the COM definition.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Provides access to the calibration power search subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("5D94B9BF-B586-49DC-A877-B4259AF9216B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xCalibrationPowerSearch {
        
        /// <summary>
        /// Performs the digital signal processor power calibration.
        /// </summary>
        void DoPowerSearch([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double RfPowerOffset, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref double ScaleOffset);
        
        /// <summary>
        /// Applies the result of a power search.
        /// </summary>
        /// <param name="RfPowerOffset">
        /// The RF power offset found by the power search.
        /// </param>
        /// <param name="ScaleOffset">
        /// The scale offset found by the power search.
        /// </param>
        void UsePowerSearchResult([System.Runtime.InteropServices.In()] double RfPowerOffset, [System.Runtime.InteropServices.In()] double ScaleOffset);
        
        /// <summary>
        /// Controls whether the RF pre-driver, pre-power amplifier, and power amplifier are disabled during the
        /// power search response measurement.
        /// </summary>
        bool BlankRFDuringSearch {
            // This setting decides whether the RF output stages are blanked while DoPowerSearch
            // measures. It should be set before DoPowerSearch is called for it to affect that
            // search.
            get;
            // Input-only setter. It keeps its slot directly after the getter.
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides the root of the instrument driver hierarchy for the Agilent M938x.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("83308F9A-3FBA-498D-A462-F1BD4E86DF27")]
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public partial interface IAgM938xEx : Agilent.AgM938x.Interop.IAgM938x, Ivi.Driver.Interop.IIviDriver {
        
        /// <summary>
        /// Provides access to the utility methods shared among all IVI drivers.
        /// </summary>
        Ivi.Driver.Interop.IIviDriverUtility Utility {
            // IAgM938xEx inherits both IAgM938x and IIviDriver, but a ComImport interface in .NET
            // only describes its own slots. Members declared here have to follow the inherited
            // ones in exactly the native order, starting with this Utility getter.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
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
        /// Commands:
        /// 
        /// Simulate = {0 (False), 1 (True)}
        /// 
        /// 
        /// FORCENEW = {0 (False), 1 (True)}
        /// 
        /// 
        /// QUERYINSTRSTATUS = {0 (False), 1 (True)}
        /// 
        /// 
        /// CACHE = {0 (False), 1 (True)}
        /// default: True
        /// 
        /// 
        /// RangeCheck = {0 (False), 1 (True)}
        /// 
        /// 
        /// Trace = &amp;lt;filename&amp;gt;
        /// 
        /// 
        /// Driver Setup options: 
        /// 
        /// Model = VSA / VNA / PNA / PNA-X /E8257D
        /// </param>
        void Initialize([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ResourceName, [global::System.Runtime.InteropServices.In()] bool IdQuery, [global::System.Runtime.InteropServices.In()] bool Reset, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.Optional()] string OptionString);
        
        /// <summary>
        /// Indicates whether the driver has been initialized.
        /// </summary>
        bool Initialized {
            // This property is read-only; there is no setter slot. It tells whether Initialize has
            // already opened a session, which lets callers avoid calling Initialize twice or using
            // the subsystems before a session exists.
            get;
        }
        
        /// <summary>
        /// Closes the instrument I/O session.
        /// </summary>
        void Close();
        
        /// <summary>
        /// Applies all pending settings, if any.
        /// </summary>
        void Apply();
        
        /// <summary>
        /// Provides access to all RF operation method subsystem.
        /// </summary>
        IAgM938xRF RF {
            // The RF, System, Calibration, Modulation, Triggers, Modules, ALC, Modulation2,
            // Modules2 and Triggers2 getters below all return interface pointers. Their order
            // fixes their vtable slots, so they must not be sorted or regrouped.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the system operation subsystem.
        /// </summary>
        IAgM938xSystem System {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the calibration subsystem.
        /// </summary>
        IAgM938xCalibration Calibration {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the modulation operation subsystem.
        /// </summary>
        IAgM938xModulation Modulation {
            // This returns the base modulation interface. Modulation2 further down exposes the
            // extended members of the same subsystem through a derived interface.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the trigger operation subsystem.
        /// </summary>
        IAgM938xTriggers Triggers {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the module operation subsystem.
        /// </summary>
        IAgM938xModules Modules {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the automatic level leveling operation subsystem.
        /// </summary>
        IAgM938xALC ALC {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the advanced functionality of the modulation operation subsystem.
        /// </summary>
        IAgM938xModulation2 Modulation2 {
            // IAgM938xModulation2 derives from IAgM938xModulation. A managed cast from Modulation
            // therefore does a QueryInterface on the COM object, while this getter fetches the
            // extended interface directly.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the advanced functionality of the module operation subsystem.
        /// </summary>
        IAgM938xModules2 Modules2 {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the advanced functionality of the trigger operation subsystem.
        /// </summary>
        IAgM938xTriggers2 Triggers2 {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Provides access to the modulation operation subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("65FE5E25-FE45-438A-B453-347A8CD9F3B6")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public partial interface IAgM938xModulation {
        
        /// <summary>
        /// Stops any current modulation playback.
        /// </summary>
        void Stop();
        
        /// <summary>
        /// Plays an arb waveform.
        /// </summary>
        /// <param name="Reference">
        /// The waveform to play.
        /// </param>
        /// <param name="StartEvent">
        /// The event that starts the playback.
        /// </param>
        void PlayArb([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Reference, [System.Runtime.InteropServices.In()] Agilent.AgM938x.Interop.AgM938xStartEventEnum StartEvent);
        
        /// <summary>
        /// Lists the waveforms that are in the waveform catalog.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string CatalogContents();
        
        /// <summary>
        /// Gets and sets a value indicating whether or not modulation mode is turned on.
        /// </summary>
        bool Enabled {
            // This Enabled flag switches modulation mode on and off. It is separate from the RF
            // output enable in IAgM938xRF, so playing an arb needs both of them on.
            get;
            // Input-only setter.
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Provides access to the modulation IQ subsytem.
        /// </summary>
        IAgM938xModulationIQ IQ {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Gets and sets the input I/Q signal scale.
        /// </summary>
        double Scale {
            // The I/Q scale is a double that is passed through unchanged. Power search returns a
            // ScaleOffset that is applied through UsePowerSearchResult, not by writing this
            // property.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Provides access to the modulation sequence subsystem.
        /// </summary>
        IAgM938xModulationSequence Sequence {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Gets and sets the optional baseband frequency offset that will be mixed with the IQ waveform.
        /// </summary>
        double BasebandFrequency {
            // The baseband frequency offset is mixed with the I/Q waveform. A value of 0 adds no
            // frequency offset.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Gets and sets the baseband I/Q output level.
        /// </summary>
        double BasebandPower {
            // This is the baseband I/Q output level, and it is separate from the RF Level in
            // IAgM938xRF.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to advanced functionality of the modulation operation subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("50BB3E53-7FDE-4F58-AA6E-42BF813694C2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public partial interface IAgM938xModulation2 : Agilent.AgM938x.Interop.IAgM938xModulation {
        
        /// <summary>
        /// Plays a subset of an arb waveform.
        /// </summary>
        /// <param name="Reference">
        /// The waveform to play.
        /// </param>
        /// <param name="StartEvent">
        /// The event that starts the playback.
        /// </param>
        /// <param name="SubsetTime">
        /// The length of the subset to play.
        /// </param>
        void PlayArbSubset([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Reference, [System.Runtime.InteropServices.In()] Agilent.AgM938x.Interop.AgM938xStartEventEnum StartEvent, [System.Runtime.InteropServices.In()] double SubsetTime);
        
        /// <summary>
        /// Gets and sets the offset value for the AWG channels in the M931xA modulator.
        /// </summary>
        double BasebandDelay {
            // BasebandDelay is declared only on the derived Modulation2 interface. It is reached
            // through Modulation2 or a cast, never through Modulation.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to advanced functionality of the module operation subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("0933DB72-55F9-4724-AE05-63C37EAB101F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xModules2 : Agilent.AgM938x.Interop.IAgM938xModules {
        
        /// <summary>
        /// Provides access to the M938x VectorStar and PSG modulator module.
        /// </summary>
        IAgM938xModulesModulator2 Modulator2 {
            // Modulator2 exists only on IAgM938xModules2. The Modules getter returns the base
            // interface, which does not have it.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Provides access to the synthesizer module subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("C7A2FF1B-AF81-4818-9AB9-49B167473F81")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xModulesSynthesizer {
        
        /// <summary>
        /// Gets and sets the internal synthesizer PLL loop bandwidth.
        /// </summary>
        Agilent.AgM938x.Interop.AgM938xSynthesizerPLLModeEnum PLLMode {
            // PLLMode takes AgM938xSynthesizerPLLModeEnum, and an enum crosses COM as a 32-bit
            // integer. Normal (0) lets the instrument choose the bandwidth, and BestWideOffset (1)
            // favors wider frequency offsets.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to the RF operation method subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("7440D778-DAA1-43CF-8947-DE6B129B72EC")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public partial interface IAgM938xRF {
        
        /// <summary>
        /// Holds off any further action until the RF source is finished being adjusted.
        /// </summary>
        /// <param name="MaxTimeMilliseconds">
        /// The maximum time to wait, in milliseconds.
        /// </param>
        bool WaitUntilSettled([System.Runtime.InteropServices.In()] int MaxTimeMilliseconds);
        
        /// <summary>
        /// Gets and sets the RF signal source carrier frequency frequency.
        /// </summary>
        double Frequency {
            // The frequency is a plain double. WaitUntilSettled can be used after a change so that
            // later steps do not run while the source is still adjusting.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Gets and sets the RF output level.
        /// </summary>
        double Level {
            // The output level is a plain double. As with Frequency, a change may not have taken
            // effect until the source has settled.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Gets and sets a value indicating whether or not RF output port is enabled.
        /// </summary>
        bool OutputEnabled {
            // This enables the RF output port independently of modulation. Waveform playback
            // reaches the port only when this is also on.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to the system operation subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("CF06B85B-7EC5-4FD2-ADD6-05C5BC65316B")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xSystem {
        
        /// <summary>
        /// Gets and sets a value indicating whether or not Group Count timing optimization is enabled.
        /// </summary>
        bool GcTimingOptimizationEnabled {
            // Input-only bool setter for the Group Count timing optimization flag.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to the trigger operation subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("B61CE695-03CF-4468-8965-D7EDFCEC944D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xTriggers {
        
        /// <summary>
        /// Provides access to the external Trigger subsystem.
        /// </summary>
        IAgM938xTriggersExternalTrigger ExternalTrigger {
            // This returns the external trigger sub-object. Arb playback that uses
            // AgM938xStartEventExternalTrigger starts on the rising edge of the signal configured
            // there.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Provides access to the synchronization output trigger subsystem.
        /// </summary>
        IAgM938xTriggersSynchronizationOutputTrigger SynchronizationOutputTrigger {
            // The synchronization output trigger is returned as the base interface.
            // SetDestinationList exists only on IAgM938xTriggersSynchronizationOutputTrigger2, so
            // a cast to that interface is needed before calling it.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Provides access to the synchronization output trigger subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("613DEBE6-DCC2-4CFC-9DD7-F2B484DF813F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xTriggersSynchronizationOutputTrigger {
        
        /// <summary>
        /// Gets and sets a value indicating whether or not the synchronization Output Trigger signal is turned
        /// on.
        /// </summary>
        bool Enabled {
            // This turns the synchronization output trigger signal on and off. PulseWidth and Type
            // set what it emits once it is on.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Gets and sets the width in seconds of the output trigger pulse
        /// </summary>
        double PulseWidth {
            // The pulse width is given in seconds, so for example 1e-6 means a 1 µs pulse.
            get;
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Gets and sets the type of output trigger.
        /// </summary>
        Agilent.AgM938x.Interop.AgM938xSynchronizationTriggerTypeEnum Type {
            // Type is passed as a 32-bit enum. DataMarker (3) fires at each marker position in the
            // waveform, and PerArb (0) fires once at the start of each arb.
            get;
            // Input-only setter, declared after the getter to keep the vtable order.
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Provides access to advanced functionality of the synchronization output trigger subsystem.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier()]
    [System.Runtime.InteropServices.GuidAttribute("F2954971-AAF5-469F-9892-F83A12CDC14F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IAgM938xTriggersSynchronizationOutputTrigger2 : Agilent.AgM938x.Interop.IAgM938xTriggersSynchronizationOutputTrigger {
        
        /// <summary>
        /// Sets the destinations of the synchronization output trigger.
        /// </summary>
        /// <param name="Destination">
        /// The trigger lines to drive.
        /// </param>
        void SetDestinationList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_I4)] ref Agilent.AgM938x.Interop.AgM938xTriggerEnum[] Destination);
    }
}
