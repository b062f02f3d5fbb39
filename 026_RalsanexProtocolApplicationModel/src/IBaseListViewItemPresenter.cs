using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    // Base list view item presenter.
    public interface IBaseListViewItemPresenter<DataType> : IDbDataStateViewItemPresenter
    {
        /// <summary>
        /// Return the current data associated with current selected value.
        /// </summary>
        DataType GetCurrentSelection();
    }
}
