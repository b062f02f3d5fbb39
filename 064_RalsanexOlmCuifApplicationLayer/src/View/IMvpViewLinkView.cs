/*
 * Public view contract for the link view. Measurement data arrives through a wrapped
 * OlmMeasurementDataBuilder, and the distance unit, splitter ratio, selected element and element
 * status each change through their own wrapped value. ClearLinkView takes no data.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewLinkView : MvpBase.IMvpView
    {
        void SetLinkViewData(MvpBase.VariableDataElement<OlmMeasurementDataBuilder> targetMeasurement);
        void SetDistanceUnit(VariableDataElement<Unit> distanceUnit);
        void ChangeSplitterRatio(VariableDataElement<String> splitterRatio);
        void ChangeSelectedElement(VariableDataElement<bool> preserveLastSelected);
        void ChangeElement(VariableDataElement<String> element);
        void ChangeElementStatus(VariableDataElement<bool> elementChanged);

        void ClearLinkView();
    }
}
