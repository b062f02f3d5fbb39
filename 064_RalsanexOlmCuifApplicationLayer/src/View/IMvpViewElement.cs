/*
 * Internal view contract for element details: a wrapped table for the selected link, a type table,
 * a sub-element flag, auto-diagnostics text and a grid switch.
 */
using System;
using System.Data;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewElement : IMvpView
    {
        void SetElementDetails(VariableDataElement<DataTable> selectedLinkElementDataTable,  DataTable typeElementDataTable, Boolean isSubElement);

        void SetAutoDiagnostics(VariableDataElement<String> autoDiagnostics);

        void EnableElementGrid(bool enable);
    }
}
