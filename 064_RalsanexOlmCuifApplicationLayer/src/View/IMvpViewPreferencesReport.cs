/*
 * Internal view contract for report preferences: the Apply state and a wrapped OTDR graphic
 * switch.
 */
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewPreferencesReport : IMvpView
    {
        void SetEnableStateOfApply(bool isEnable);

        void SetOTDRGraphic(VariableDataElement<bool> enableOtdrGraphic);
    }
}
