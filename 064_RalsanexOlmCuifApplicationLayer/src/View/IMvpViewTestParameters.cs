/*
 * Public view contract for test parameters. Port and wavelength filters arrive as FixedDataElement
 * choices, and launch and receive fiber activation and length arrive as wrapped values. The two
 * length text boxes take their state from an EDataElementState.
 */
using System;
using Ralsanex.Olm.Cuif.MvpBase;
using SignalProcessing;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewTestParameters : IMvpView
    {
        void setPortFilter(FixedDataElement<OLMTestParameters.EPort> portFilter);
        void setOlmWavelengthFilter(FixedDataElement<string> olmWavelengthFilter, Boolean livePort);
        void SetLaunchFiberActivationState(VariableDataElement<Boolean> launchFiberState);
        void SetRecieveFiberActivationState(VariableDataElement<Boolean> recieveFiberState);
        void SetLaunchFiberValue(VariableDataElement<Double> launchFiberValue);
        void SetRecieveFiberValue(VariableDataElement<Double> recieveFiberValue);
        void updateLaunchFiberLengthTextBoxState(EDataElementState dataElementState);
        void updateRecieveFiberLengthTextBoxState(EDataElementState dataElementState);
        /// <summary>
        /// Takes no argument, so any unit it applies comes from the implementation's own state and
        /// not from the caller.
        /// </summary>
        void SetDistanceUnit();
    }
}
