namespace Agilent.AgM938x.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides access to the settings used to configure the internal ALC.
    /// </summary>
    [ComImport, Guid("CF959ABA-89A1-467A-B45C-DC46FC038E6A"), TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM938xALC
    {

        /// <summary>
        /// <para>Gets or sets enabling of ALC</para>
        /// <para>Enabling ALC will lock the VSG output level when it also begins tuning.</para>
        /// <para>Disabling ALC will unlock the VSG output level, enabling power sweeps at steady RF frequencies in Arb Gen mode.</para>
        /// <para>ALC is enabled by default when instrument is in Arb Gen mode.</para>
        /// <para>ALC is disabled by default when instrument is in Modulated Loop Back mode.</para>
        /// <para>ALC is disabled when instrument is in Signal Playback mode.</para>
        /// </summary>
        bool Enabled { get; [param: In] set; }
    }

    /// <summary>
    /// Extends utility functions and settings from IAgM938x Class
    /// </summary>
    [ComImport]
    [Guid("83308F9A-3FBA-498D-A462-F1BD4E86DF27")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAgM938xEx : IAgM938x, Ivi.Driver.Interop.IIviDriver
    {

        /// <summary>
        /// <para>Apply is a utility method that shadows the setup dialog Apply and OK buttons. All modified parameters will
        /// be written to the instrument when this method is called.</para>
        /// </summary>
        void Apply();

        /// <summary>
        /// <para>Gets provides access to settings that control the RF output of the instrument.</para>
        /// </summary>
        IAgM938xRF RF { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// <para>Gets provides access to the settings used to configure the internal Modulation Engine.</para>
        /// </summary>
        IAgM938xModulation Modulation { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// <para>Gets provides access to the settings used to configure the internal ALC.</para>
        /// </summary>
        IAgM938xALC ALC { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// <para>Gets provides access to the settings used to configure the internal Modulation Engine.</para>
        /// </summary>
        IAgM938xModulation2 Modulation2 { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("65FE5E25-FE45-438A-B453-347A8CD9F3B6"), TypeIdentifier]
    public interface IAgM938xModulation
    {

        /// <summary>
        /// <para>Defines the enabled state of various Modulation Engine mechanisms. When Modulation is enabled, baseband and fractional phase operations
        /// become active and the instrument will perform differently.</para>
        /// </summary>
        bool Enabled { get; [param: In] set; }

        /// <summary>
        /// <para>Sets the center frequency used to tune the internal Agilent 933xx VSG.</para>
        /// </summary>
        double BasebandFrequency { get; [param: In] set; }

        /// <summary>
        /// <para>Sets the baseband power level of the signal passed to the internal VSG.</para>
        /// </summary>
        double BasebandPower { get; [param: In] set; }
   }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [ComImport]
    [Guid("50BB3E53-7FDE-4F58-AA6E-42BF813694C2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IAgM938xModulation2 : IAgM938xModulation
    {

        /// <summary>
        /// <para>Sets the delay between the 89600 VSA analysis acquisition trigger and the internal Agilent VSG
        /// baseband playback. Adjusting this delay, often only tenths of sample periods, can improve latency issues
        /// associated with Agilent FPGA transactions.</para>
        /// </summary>
        double BasebandDelay { get; [param: In] set; }
    }

    /// <summary>
    /// <para>Defines a class that is compatible with the VSA Programming View. All properties and/or methods supported by this driver are listed.</para>
    /// </summary>
    [Guid("7440D778-DAA1-43CF-8947-DE6B129B72EC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport, TypeIdentifier]
    public interface IAgM938xRF
    {

        /// <summary>
        /// <para>Sets the Agilent VSG RF Frequency.</para>
        /// </summary>
        double Frequency { get; [param: In] set; }

        /// <summary>
        /// <para>Sets the Agilent VSG RF Level or power.</para>
        /// </summary>
        double Level { get; [param: In] set; }

        /// <summary>
        /// <para>Sets the Agilent VSG RF Output enabled state.</para>
        /// </summary>
        bool OutputEnabled { get; [param: In] set; }
    }
}
