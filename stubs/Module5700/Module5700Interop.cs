extern alias OtdrDataInterop;
// Stand-in for the CD/PMD (5700) module's COM interop (Ralsanex.Otdr.Module5700.Interop, not in the tree): the
// module interface, its multi-acquisition steps and its events, with the members 068 calls.
using System.Runtime.InteropServices;
using Ralsanex.Otdr.Module7000D.Interop;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;

namespace Ralsanex.Otdr.Module5700.Interop
{
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A001"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModule5700
    {
        IEepromCalibration Calibration { get; set; }
        double MinimumWavelength { get; }
        double MaximumWavelength { get; }
        double MinimumWavelengthSuitableForMeasurement { get; }
        double MaximumWavelengthSuitableForMeasurement { get; }
        double OtdrAcquisitionWavelength { get; set; }
        bool ActivateAttenuatorForOtdrAcquisition { get; set; }
        double ReadModuleTemperature();
        double ReadTbfTemperature();
        void GetRxSpecifications_2(double Wavelength, double Pulse, int GainMode, out double SaturationValueWatt, out double NoiseRmsWatt,
            out double WattPerLsb, out double TypicalLaserToOutputLoss, out double TypicalOutputToApdLoss, out double VoltageGainValue);
        MultiAcquisitionStepCollection MultiAcquisitionSteps { get; set; }
        double MultiAcquisitionWavelength { get; set; }
        double MultiAcquisitionPulse { get; set; }
        double MultiAcquisitionRange { get; set; }
        double MultiAcquisitionAcquisitionOffset { get; set; }
        int MultiAcquisitionGainMode { get; set; }
        int MultiAcquisitionNumberOfPhases { get; set; }
        int MultiAcquisitionNumberOfAddedSamples { get; set; }
        double MultiAcquisitionWaitTimeOtherSteps { get; set; }
        void MultiAcquisitionStart();
        IAcquisitionDataCollection MultiAcquisitionGetCompletedSteps();
    }

    /// <summary>The module's calibration EEPROM, as the module hands it out and takes it back.</summary>
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A010"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEepromCalibration
    {
    }

    /// <summary>The 5700 calibration: its transmitter section (pulsors, their lasers and pulses).</summary>
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A011"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEepromCalibration100
    {
        IEepromTxSection TxSection { get; }
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A012"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEepromLaser100
    {
        double NominalWavelength { get; }
        IEepromPulseCollection Pulses { get; }
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A013"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEepromPulse100
    {
        double Width { get; }
        IEepromRxGainModeCollection RxGainModeList { get; }
    }

    /// <summary>One acquisition of a multi-acquisition: its wavelength and averages, and whether the polarization changes first.</summary>
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A002"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiAcquisitionStep
    {
        double Wavelength { get; set; }
        int NumberOfAverages { get; set; }
        bool ChangePolarization { get; set; }
        bool WaitLastStepTime { get; set; }
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A002"), CoClass(typeof(MultiAcquisitionStepClass))]
    public interface MultiAcquisitionStep : IMultiAcquisitionStep
    {
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A003"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiAcquisitionStepCollection
    {
        int Count { get; }
        /// <summary>The step at the index, as the module reads the steps it is given.</summary>
        MultiAcquisitionStep this[int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
        void Add([In, MarshalAs(UnmanagedType.Interface)] MultiAcquisitionStep Step);
        void Clear();
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A003"), CoClass(typeof(MultiAcquisitionStepCollectionClass))]
    public interface MultiAcquisitionStepCollection : IMultiAcquisitionStepCollection
    {
    }

    public delegate void _IModule5700Events_DisconnectedFromModuleEventHandler();
    public delegate void _IModule5700Events_ConnectedToModuleEventHandler();
    public delegate void _IModule5700Events_ModuleChangedEventHandler();
    public delegate void _IModule5700Events_ModuleNotPresentEventHandler();
    public delegate void _IModule5700Events_ConnectingToModuleEventHandler();
    public delegate void _IModule5700Events_MultiAcquisitionStartedEventHandler();
    public delegate void _IModule5700Events_MultiAcquisitionCompletedEventHandler();
    public delegate void _IModule5700Events_MultiAcquisitionStepCompletedEventHandler(bool LastStep);

    /// <summary>The module's events, as the event interface of its COM connection point.</summary>
    [ComVisible(false), ComEventInterface(typeof(_IModule5700Events), typeof(object))]
    public interface _IModule5700Events_Event
    {
        event _IModule5700Events_DisconnectedFromModuleEventHandler DisconnectedFromModule;
        event _IModule5700Events_ConnectedToModuleEventHandler ConnectedToModule;
        event _IModule5700Events_ModuleChangedEventHandler ModuleChanged;
        event _IModule5700Events_ModuleNotPresentEventHandler ModuleNotPresent;
        event _IModule5700Events_ConnectingToModuleEventHandler ConnectingToModule;
        event _IModule5700Events_MultiAcquisitionStartedEventHandler MultiAcquisitionStarted;
        event _IModule5700Events_MultiAcquisitionCompletedEventHandler MultiAcquisitionCompleted;
        event _IModule5700Events_MultiAcquisitionStepCompletedEventHandler MultiAcquisitionStepCompleted;
    }

    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000A004"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IModule5700Events
    {
        [DispId(1)] void DisconnectedFromModule();
        [DispId(2)] void ConnectedToModule();
        [DispId(3)] void ModuleChanged();
        [DispId(4)] void ModuleNotPresent();
        [DispId(5)] void ConnectingToModule();
        [DispId(6)] void MultiAcquisitionStarted();
        [DispId(7)] void MultiAcquisitionCompleted();
        [DispId(8)] void MultiAcquisitionStepCompleted(bool LastStep);
    }
}
