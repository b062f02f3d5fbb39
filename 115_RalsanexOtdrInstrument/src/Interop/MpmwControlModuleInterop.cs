/*
 * Declares COM interfaces, imported with ComImport, through which managed code drives an OTDR
 * module: acquisition settings, start and stop control, results and traces, module identity and
 * location, laser control and EEPROM calibration. Interfaces marked InterfaceIsIUnknown are called
 * through vtable slots that follow member declaration order, so their members must not be
 * reordered, inserted or removed, and a read-write property takes a getter slot then a setter
 * slot. Interfaces marked InterfaceIsIDispatch are called late-bound by DispId, so there the
 * DispId values must match the module. Each GUID is what the runtime queries the COM object for.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument.Interop {

    /// <summary>
    /// Wavelength, Range and Pulse are read-only here; Settings is the one member of this interface
    /// that changes them, and it sets all three together.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("A71D1D25-C9C7-447B-9141-E031D8D1D245"), ComImport()]
    internal interface IAcquisitionConfig {
        [DispId(0x60010000)]
        double[] Wavelengths { get; }
        [DispId(0x60010001)]
        double[] Ranges { get; }
        [DispId(0x60010002)]
        double[] Pulses { get; }
        /// <summary>
        /// Valid ranges depend on the wavelength, and valid pulses on both wavelength and range, so
        /// query them in that order before choosing the values passed to Settings.
        /// </summary>
        double[] ValidRanges([In] double Wavelength);
        double[] ValidPulses([In] double Wavelength, [In] double Range);
        [DispId(0x60010005)]
        double Wavelength { get; }
        [DispId(0x60010006)]
        double Range { get; }
        [DispId(0x60010007)]
        double Pulse { get; }
        [DispId(0x60010008)]
        int Time { get; set; }
        [DispId(0x6001000A)]
        int NumberOfAverages { get; set; }
        [DispId(0x6001000C)]
        double ConnectorLoss { get; set; }
        [DispId(0x6001000E)]
        EAcquisitionMode Mode { get; set; }
        void Settings([In] double Wavelength, [In] double Range, [In] double Pulse);
    }

    /// <summary>
    /// Repeats every IAcquisitionConfig member in the same order before adding its own, because an
    /// imported IUnknown interface gets no vtable slots from a managed base interface; the repeated
    /// block keeps each later member at its slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BD73197F-C52B-4799-BFA3-4A4B95FFE7B6"), ComImport()]
    internal interface IAcquisitionConfig6 {
        [DispId(0x60010000)]
        double[] Wavelengths { get; }
        [DispId(0x60010001)]
        double[] Ranges { get; }
        [DispId(0x60010002)]
        double[] Pulses { get; }
        double[] ValidRanges([In] double Wavelength);
        double[] ValidPulses([In] double Wavelength, [In] double Range);
        [DispId(0x60010005)]
        double Wavelength { get; }
        [DispId(0x60010006)]
        double Range { get; }
        [DispId(0x60010007)]
        double Pulse { get; }
        [DispId(0x60010008)]
        int Time { get; set; }
        [DispId(0x6001000A)]
        int NumberOfAverages { get; set; }
        [DispId(0x6001000C)]
        double ConnectorLoss { get; set; }
        [DispId(0x6001000E)]
        EAcquisitionMode Mode { get; set; }
        void Settings([In] double Wavelength, [In] double Range, [In] double Pulse);
        /// <summary>
        /// Limits come back through out parameters: the module-wide pair needs no input, while
        /// RangeLimits narrows them for a given wavelength and pulse.
        /// </summary>
        void ModuleRangeLimits(out double Mininum, out double Maximum);
        void RangeLimits([In] double Wavelength, [In] double Pulse, out double Mininum, out double Maximum);
        [DispId(0x60020002)]
        bool HighResolution { get; set; }
        [DispId(0x60020004)]
        double AcquisitionOffset { get; set; }
        [DispId(0x60020006)]
        double EndOfFiberDefinition { get; set; }
        /// <summary>
        /// Like Settings, but also selects the fiber code used with the wavelength, range and
        /// pulse.
        /// </summary>
        void Settings_2([In] double Wavelength, [In] double Range, [In] double Pulse, [In] EFiberCode FiberCode);
        [DispId(0x60030001)]
        EFiberCode FiberCode { get; }
        /// <summary>
        /// Fiber codes come back as int, here and in SupportedFiberCodes, so callers cast them to
        /// EFiberCode; the cast follows that enum's declared order, where 0 is FiberB and 5 is
        /// FiberA.
        /// </summary>
        void WavelengthsAndFiberCodes(out double[] Wavelengths, out int[] FiberCodes);
        /// <summary>
        /// Declared as plain get_ methods with DispIds because these are parameterized property
        /// getters, which C# cannot declare as named properties.
        /// </summary>
        [DispId(0x60030003)]
        double[] get_RangesForFiberCode(EFiberCode FiberCode);
        [DispId(0x60030004)]
        double[] get_PulsesForFiberCode(EFiberCode FiberCode);
        void ModuleRangeLimitsForFiberCode([In] EFiberCode FiberCode, out double Minimum, out double Maximum);
        [DispId(0x60030006)]
        int[] SupportedFiberCodes { get; }
        void RangeLimitsForWavelength([In] double Wavelength, [In] EFiberCode FiberCode, out double Minimum, out double Maximum);
        void WavelengthsAndFiberCodesOutputPorts(out double[] Wavelengths, out int[] FiberCodes, out int[] OutputPorts);
        [DispId(0x60050000)]
        bool AccurateReflectanceInRealTime { get; set; }
        [DispId(0x60060000)]
        int RealTimeModeAcquisitionTime { get; set; }
    }

    [Guid("26340EF9-C124-4C43-BEFB-2FC53477C6D5"), ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAcquisitionControl {
        void StartAcquisition();
        void Stop();
        void StartAutoSettings();
        void StartFirstConnectorCheck();
    }

    /// <summary>
    /// Same four methods in the same slots as IAcquisitionControl, with StartCloneAcquisition
    /// appended; it takes an existing ConvertOtdrData trace object.
    /// </summary>
    [Guid("4AC1EAEF-C00F-43A4-8640-8D5B318110E5"), ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAcquisitionControl2 {
        void StartAcquisition();
        void Stop();
        void StartAutoSettings();
        void StartFirstConnectorCheck();
        void StartCloneAcquisition([In] ConvertOtdrData.ITrace Trace);
    }

    /// <summary>
    /// Samples arrive as doubles and RawSamples as unsigned 16-bit values; Trace's getter is
    /// marshalled explicitly as a plain IUnknown pointer.
    /// </summary>
    [Guid("4D7FA4E6-8E9E-4240-921F-F4D43CB86A52"), ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAcquisitionResults2 {
        [DispId(0x60010000)]
        double[] Samples { get; }
        [DispId(0x60010001)]
        ushort[] RawSamples { get; }
        [DispId(0x60010002)]
        byte[] PropInfo { get; }
        [DispId(0x60010003)]
        double NoiseFloorRms { get; }
        [DispId(0x60010004)]
        double SamplingPeriod { get; }
        [DispId(0x60010005)]
        double DisplayRange { get; }
        [DispId(0x60010006)]
        double SaturationLevel { get; }
        [DispId(0x60010007)]
        double ExpectedInjection { get; }
        [DispId(0x60020000)]
        ConvertOtdrData.ITrace Trace { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(0x60020001)]
        ConvertOtdrData.ITrace TraceWithoutSummedAcquisitionsSamples { get; }
    }

    /// <summary>
    /// Dispatch interface: each member is invoked by its DispId, the pipeline members using the
    /// 0x60060000 block while the inherited D4 and D3 members keep theirs; settings go in as an
    /// IPipelineSettingsCollection and results come out as an IAcquisitionDataCollection.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("F83EB895-AD0E-4FED-94EE-56FFC3FC185F"), ComImport()]
    internal interface IModule7000D5 : IModule7000D4, IModule7000D3 {
        [DispId(0x60060000)]
        void StartPipelineAcquisition();
        [DispId(0x60060001)]
        void AddPipelineAcquisition(IPipelineSettingsCollection pipelineSettings);
        [DispId(0x60060002)]
        ConvertOtdrData.IAcquisitionDataCollection GetPipelineResults(bool waitForResult);
        [DispId(0x60060003)]
        IPipelineSettingsCollection GetPipelineRxSpecifications();
        [DispId(0x60060004)]
        EFiberCode PipelineFiberCode { get; set; }
    }

    /// <summary>
    /// Lists D5, D4 and D3 as bases; with dispatch calls, LinearisePipelineOutput needs only its
    /// own new DispId.
    /// </summary>
    [Guid("29ACE25F-CF92-457F-844E-FA1C492E9610"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport()]
    internal interface IModule7000D6 : IModule7000D5, IModule7000D4, IModule7000D3 {
        [DispId(0x60070000)]
        bool LinearisePipelineOutput { get; set; }
    }

    [Guid("4F72D324-E572-4443-ACAD-1FBC66D193FE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport()]
    internal interface IModule7000D3 {
        [DispId(0x60040000)]
        double LastSamplesTransferTime { get; }
        [DispId(0x60040001)]
        double LastTraceProcessingTime { get; }
        [DispId(0x60040002)]
        double TimeBetweenAcqReady { get; }
        /// <summary>
        /// The pulsor position is a 16-bit short, so passing an int variable needs an explicit
        /// cast.
        /// </summary>
        [DispId(0x60040003)]
        double ReadLaserTemperature(short PulsorPosition);
    }

    [Guid("A42E1FD9-40D9-4D0E-A569-7EE6BE0DC255"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport()]
    internal interface IModule7000D4 : IModule7000D3 {
        [DispId(0x60050000)]
        double ReadLaserTecCurrent();
        [DispId(0x60050001)]
        void Initialize(string address);
        [DispId(0x60050002)]
        byte[] SoftwareOptions { get; }
    }

    [Guid("AD3FAF4D-1A9E-4BE4-B4E1-9369D664E1A5"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IModuleController {
        /// <summary>
        /// The location is four 16-bit values, and GetLocation returns them through out parameters
        /// in the same order Initialize takes them.
        /// </summary>
        void Initialize([In] short Card, [In] short Link, [In] short Unit, [In] short Slot, [In] bool Asynchronous);
        void GetLocation(out short Card, out short Link, out short Unit, out short Slot);
        void RestoreDefaultConfig();
        [DispId(0x60010003)]
        string SerialNumber { get; }
        [DispId(0x60010004)]
        int Identifier { get; }
        /// <summary>
        /// EModuleState numbers its members from Uninitialized at 0 to Defective at 5.
        /// </summary>
        [DispId(0x60010005)]
        EModuleState State { get; }
        void PrepareForRemoval();
        [DispId(0x60010007)]
        bool Lights { get; set; }
        [DispId(0x60010009)]
        string FirmwareVersion { get; }
    }

    [Guid("D06C1A19-84B2-408B-B815-CF5BECEB94AE"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IModuleInfo {
        [DispId(0x60010000)]
        string Name { get; }
        [DispId(0x60010001)]
        string Type { get; }
        [DispId(0x60010002)]
        int ModelNumber { get; }
        [DispId(0x60010003)]
        DateTime ManufacturingDate { get; }
        [DispId(0x60010004)]
        string AnalogPcbNumber { get; }
        [DispId(0x60010005)]
        string PcbRevision { get; }
        [DispId(0x60010006)]
        string HardwareRevision { get; }
        [DispId(0x60010007)]
        EFiberCode FiberCode { get; }
    }

    [Guid("F3832CD4-9001-41BE-9E70-0E6B4BBE2F5D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport()]
    internal interface ILaser2 {
        [DispId(0x60010000)]
        bool Enable { get; set; }
        [DispId(0x60010002)]
        bool Modulation { get; set; }
        [DispId(0x60010004)]
        double ModulationValue { get; set; }
        [DispId(0x60010006)]
        double[] Wavelengths { get; }
        [DispId(0x60010007)]
        double Wavelength { get; set; }
        [DispId(0x60020000)]
        bool BlinkModulation { get; set; }
        [DispId(0x60020002)]
        double BlinkModulationValue { get; set; }
    }

    [Guid("8C9F5F05-5BFD-467E-B00A-CC7F8DE3F0AE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport()]
    internal interface IEepromCalibration7 {
        /// <summary>
        /// Calibration moves as bytes both ways: ReadCalibration takes an array, and
        /// WriteCalibration returns one for the requested version number.
        /// </summary>
        [DispId(0x60080000)]
        void ReadCalibration(byte[] data);
        [DispId(0x60080001)]
        byte[] WriteCalibration(int versionToWrite);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D01EBC20-8EBD-43BF-BBAB-F091B9B64411"), ComImport()]
    internal interface IEeproms2 {
        /// <summary>
        /// Calibration is typed as IEepromCalibration7, while Identification is an untyped object
        /// marshalled as IUnknown in both directions, so callers cast it to the interface they
        /// need.
        /// </summary>
        [DispId(0x60010000)]
        IEepromCalibration7 Calibration { get; [param: In] set; }
        [DispId(0x60010002)]
        object Identification { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        void ReadCalibration();
        void WriteCalibration();
        void WriteCalibrationLastVersion();
        void WriteCalibrationVersion([In] int VersionToWrite);
    }
}
