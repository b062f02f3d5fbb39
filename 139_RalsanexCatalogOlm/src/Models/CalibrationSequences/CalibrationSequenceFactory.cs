using System;
using Ralsanex.Catalog.Olm.Models.CalibrationSequences.Mpo;
using Ralsanex.Catalog.Olm.Property;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences
{
    /// <summary>
    /// Picks the multifiber switch sequence or the standard one; the switch-check result is kept in
    /// a static field, so concurrent calls to Create would share it.
    /// </summary>
    public class CalibrationSequenceFactory
    {
        private static OlmMessage error;

        /// <summary>
        /// Create the relevant calibration sequence.
        /// This method will check if the multifiber swith is really connected in order
        /// to use the MPO calibration sequence.
        /// The check is only needed when in MPO mode, but not when in loop fiber.
        /// Note: The check is not performed in test flow mode.
        /// </summary>
        /// <param name="olmTestParametersService">The olm test parameters service.</param>
        /// <param name="opticalSwitchInstrumentService">The optical switch instrument service.</param>
        /// <param name="optionService">The olm option service.</param>
        /// <param name="olmMessage">The OLM message if the multifiber switch is not properly detected.</param>
        /// <returns>The relevant calibration sequence.</returns>
        public static CalibrationSequence Create(IOlmTestParametersService olmTestParametersService, IOpticalSwitchInstrumentService opticalSwitchInstrumentService, IOlmOptionService optionService, out OlmMessage olmMessage)
        {
            // Cleared on each call so a message from an earlier check is not returned again.
            error = null;

            // The switch check runs only when the switch option is on, loop fiber is off and test
            // flow mode is not active; in every other case the standard sequence is built.
            if (olmTestParametersService.IsUseMpoSwitchChecked &&
                !olmTestParametersService.TestParameters.IsLoopFiberChecked &&
                !IsTestFlowModeActivated)
            {
                // Check if the switch is properly detected.
                try
                {
                    // The handlers are attached before Connect because detection failures are
                    // reported through these events, not by return value.
                    opticalSwitchInstrumentService.IncompatibleSwitch += OpticalSwitchInstrumentService_IncompatibleSwitch;
                    opticalSwitchInstrumentService.SwitchNotDetected += OpticalSwitchInstrumentService_SwitchNotDetected;
                    opticalSwitchInstrumentService.Connect();
                    opticalSwitchInstrumentService.Disconnect();
                }
                finally
                {
                    // Detached in finally so the static handlers do not stay on the service if
                    // Connect or Disconnect throws.
                    opticalSwitchInstrumentService.IncompatibleSwitch -= OpticalSwitchInstrumentService_IncompatibleSwitch;
                    opticalSwitchInstrumentService.SwitchNotDetected -= OpticalSwitchInstrumentService_SwitchNotDetected;
                }

                olmMessage = error;
                // The MPO sequence is returned even when a switch error was raised; the caller
                // must check olmMessage to know the switch failed.
                return new Ralsanex.Catalog.Olm.Models.CalibrationSequences.Mpo.MpoCalibrationSequence(olmTestParametersService.TestParameters);
            }

            olmMessage = error;
            return new StandardCalibrationSequence(olmTestParametersService.TestParameters, optionService);
        }

        /// <summary>
        /// True when the registered instrument service is the test flow implementation.
        /// </summary>
        public static bool IsTestFlowModeActivated
        {
            get
            {
                return Context.Get<IOlmInstrumentService>() is OlmInstrumentServiceTestFlow;
            }
        }

        private static void OpticalSwitchInstrumentService_IncompatibleSwitch(object sender, EventArgs e)
        {
            error = new OlmMessage(
                Resources.MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED,
                Resources.MSG_INCOMPATIBLE_MULTIFIBER_SWITCH_SUBTITLE,
                Resources.INVARIANT_IOLM,
                OlmMessage.MessageType.Error);
        }

        private static void OpticalSwitchInstrumentService_SwitchNotDetected(object sender, EventArgs e)
        {
            error = new OlmMessage(
                Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION,
                Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE,
                Resources.INVARIANT_IOLM,
                OlmMessage.MessageType.Error);
        }
    }
}
