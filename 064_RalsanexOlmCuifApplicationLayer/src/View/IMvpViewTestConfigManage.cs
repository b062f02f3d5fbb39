/*
 * Internal view contract for managing test configurations: a DataTable list, selection by file
 * name, sort order and column, a button caption, and Apply and Delete enable states.
 */
using System.Data;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewTestConfigManage : IMvpView
    {
        void SetTestConfigurationList(VariableDataElement<DataTable> testConfigList);
        void SetSelection(string selectedFile);
        void SetSorting(bool sortAscending, string sortColumn);
        void SetButtonCaption(string caption);
        void EnableDisableApplyButton(bool enable);
        void EnableDisableDeleteButton(bool enable);
    }
}
