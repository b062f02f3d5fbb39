using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    // Bool string base view item presenter.
    public interface IDbDataBoolBooleanViewItemPresenter : IDbDataStateViewItemPresenter
    {
        /// <summary>
        /// Return the current boolean setting.
        /// </summary>
        bool GetCurrentValue();
    }
}
