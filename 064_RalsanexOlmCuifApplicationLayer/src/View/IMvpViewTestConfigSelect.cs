/*
 * Public view contract for choosing a test configuration: a DataTable list, selection by file
 * name, and a sort direction with its column.
 */
using System.Data;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public interface IMvpViewTestConfigSelect : IMvpView
    {
        void SetTestConfigurationList(VariableDataElement<DataTable> testConfigList);
        void SetSelection(string selectedFile);
        void SetSorting(bool sortAscending, string sortColumn);
    }
}
