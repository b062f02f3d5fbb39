namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Olm.Instrument;
    using Ralsanex.Kernos;
    using static Ralsanex.Otdr.FileConverter;
    using static Ralsanex.Otdr.Trace;

    /// <summary>
    /// Holds the public interface for the instrument manager.
    /// </summary>
    public interface IInstrumentManager
    {
        /// <summary>
        /// Gets the measurement completion status.
        /// </summary>
        CompletionStatus MeasurementCompletionStatus { get; }
        
        /// <summary>
        /// Gets all the wavelengths that are completed
        /// </summary>
        List<double> WavelengthsCompleted { get; }

        /// <summary>
        /// Gets or sets a value indicating whether acquisition is started or not.
        /// </summary>
        bool IsAcquisitionStarted { get; set; }

        /// <summary>
        /// Gets a value indicating whether power meter option is supported
        /// </summary>
        bool IsPowerMeterSupported { get; }

        /// <summary>
        /// Gets the Name of the module used in the platform.
        /// </summary>
        string ModuleName { get; }

        /// <summary>
        /// Gets the test module serial number.
        /// </summary>
        string ModuleSerialNumber { get; }

        /// <summary>
        /// Gets the test module calibration date.
        /// </summary>
        DateTime ModuleCalibrationDate { get; }

        /// <summary>
        /// Gets a value indicating whether instrument is set to use dark port or not.
        /// </summary>
        bool IsDarkPort { get; }

        /// <summary>
        /// Gets a value indicating whether instrument is set to use live port or not.
        /// </summary>
        bool IsLivePort { get; }

        /// <summary>
        /// Gets the list of supported wavelengths of dark port in a sorted list with MUI strings as key.
        /// </summary>
        SortedList<double, string> DarkPortSupportedWavelengths { get; }

        /// <summary>
        /// Gets the list of supported wavelengths of live port in a sorted list with MUI strings as key.
        /// </summary>
        SortedList<double, string> LivePortSupportedWavelengths { get; }

        /// <summary>
        /// Gets the list of supported wavelengths in a sorted list with MUI strings as key.
        /// </summary>
        SortedList<double, string> SupportedWavelengths { get; }

        /// <summary>
        /// Gets the list of selected wavelengths of live port.
        /// </summary>
        List<string> LivePortSelectedWavelengths { get; }

        /// <summary>
        /// Gets the list of selected wavelengths of dark port.
        /// </summary>
        List<string> DarkPortSelectedWavelengths { get; }

        /// <summary>
        /// Gets the state of the instrument
        /// </summary>
        State InstrumentState { get; }
        
        /// <summary>
        /// Gets a value indicating whether app is initialized or not.
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// Gets a value indicating whether acquisition is complete or not.
        /// </summary>
        bool IsAcquisitionCompleted { get; }

        /// <summary>
        /// Gets a value indicating whether acquisition is in progress or not.
        /// </summary>
        bool IsAcquisitionInProgress { get; }

        /// <summary>
        /// Gets a value indicating whether acquisition is stopped by user or not
        /// </summary>
        bool IsAcquisitionStoppedByUser { get; }

        /// <summary>
        /// Gets a value indicating whether olm option is activated or not.
        /// </summary>
        bool IsOlmOptionActivated { get; }

        /// <summary>
        /// Releases the instrument
        /// </summary>
        void ReleaseInstrument();

        /// <summary>
        /// Initializes the instrument.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Starts the Optical Link Mapper Acquisition. 
        /// </summary>
        void StartAcquisition();

        /// <summary>
        /// Stops the Optical Link Mapper acquisition.
        /// </summary>
        void StopAcquisition();

        /// <summary>
        /// Starts calibration. This method will may dispatch calibration according to
        /// the calibration type.
        /// </summary>
        /// <param name="calibrationType">specified calibration Type</param>
        void StartCalibration(CalibrationType calibrationType);
    }
}
