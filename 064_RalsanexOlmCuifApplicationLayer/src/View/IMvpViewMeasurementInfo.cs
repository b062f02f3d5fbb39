/*
 * Internal view contract for measurement info: a DataTable of details, a settings switch and
 * ClearView.
 */
using System.Data;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewMeasurementInfo : IMvpView
    {
        void setSettingsEnabled(bool enabled);

        void SetMeasurementInfoDetails(VariableDataElement<DataTable> measurementInfoDataTable);

        void ClearView();
    }
}
