/*
 * Internal view contract for file-name preferences: a component table, a plain-string preview and
 * the Apply state.
 */
using System.Data;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewPreferencesFileName : IMvpView
    {
        void SetFileNameComponentTable(VariableDataElement<DataTable> fileNameComponentTable);
        void SetFileNamePreview(string fileName);
        void SetEnableStateOfApply(bool isEnable);
    }
}
