/*
 * Holds the OLM test parameters and two settable wavelength selections. It turns an
 * OlmTestConfiguration into an OlmMeasurement prepared for acquisition, for calibration with a
 * CalibrationType and an OlmCalibration, or for SFP recommendation acquisition. AttachToInstrument
 * and DetachFromInstrument are a parameterless pair. ValidateTestFiber and both length-limit
 * getters take a TestFiberType, so each fibre role has its own check.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Catalog.Olm.Models.TestConfiguration;
    using Ralsanex.Olm;
    using Ralsanex.Olm.Instrument;

    #region ----------- IOlmTestParametersService -----------
    public interface IOlmTestParametersService
    {
        /// <summary>
        /// TestParameters and DefaultTestParameters are both read-only, so neither object can be
        /// replaced through this interface.
        /// </summary>
        OlmTestParameters TestParameters { get; }
        /// <summary>
        /// Both selections are settable, and each has its own event:
        /// MandatoryWavelengthSelectionChanged and WavelengthSelectionChanged.
        /// </summary>
        WavelengthSelection CurrentMandatoryWavelengthSelection { get; set; }
        WavelengthSelection CurrentWavelengthSelection { get; set; }
        OlmTestParameters DefaultTestParameters { get; }

        void AttachToInstrument();
        void DetachFromInstrument();
        OlmMeasurement GetPreparedTestConfigurationForAcquisition(OlmTestConfiguration testConfig);
        OlmMeasurement GetPreparedTestConfigurationForCalibration(OlmTestConfiguration testConfig, CalibrationType calibrationType, Models.OlmCalibration olmCalibration);
        OlmMeasurement GetPreparedTestConfigurationForSfpRecommendationAcquisition(OlmTestConfiguration testConfig);
        void UpdateTitleText();

        event EventHandler ParametersPortChanged;
        event EventHandler ParametersUseMpoSwitchChanged;
        event EventHandler WavelengthSelectionChanged;
        event EventHandler MandatoryWavelengthSelectionChanged;

        bool IsUseMpoSwitchChecked { get; }
        bool IsUseMpoSwitchAllowed { get; }
        bool IsLoopFiberChecked { get; }
        bool IsBidirLoopFiberChecked { get; }
        bool IsBidirLoopFiberAllowed { get; }

        bool IsWavelengthSelectionCompatibleWithMeasurementType(string measurementType);
        /// <summary>
        /// The length is a double checked for one TestFiberType; the min and max getters below
        /// return doubles for the same type.
        /// </summary>
        bool ValidateTestFiber(double length, TestFiberType type);
        double GetLengthMaximumValue(TestFiberType type);
        double GetLengthMinimumValue(TestFiberType type);

        /// <summary>
        /// There is one calibrated flag for each TestFiberType member: Launch, Loop and Receive.
        /// ResetFiberCalibratedState takes no fibre type.
        /// </summary>
        bool IsLaunchCalibrated { get; }
        bool IsLoopCalibrated { get; }
        bool IsReceiveCalibrated { get; }

        void ResetFiberCalibratedState();

        /// <summary>
        /// Typed as a sequence of OlmMessage rather than a bool, so a caller receives messages
        /// instead of a single yes or no.
        /// </summary>
        IEnumerable<OlmMessage> MpoParametersValidForAcquisition { get; }
    }
    #endregion
}
