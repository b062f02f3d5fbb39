using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// We impose that order execution never by bypassed 
    /// therefore we take control to influenced execution parameter.
    /// </summary>
    public interface IDbDataStateViewItemPresenter : IViewItemPresenter
    {
        /// <summary>
        /// Set database data state to apply presentation state.
        /// </summary>
        void SetDbData(IDbDataState dbData);

        /// <summary>
        /// Take under control a view item for state management.
        /// </summary>
        void LinkStateDependantViewItem(IViewItem viewItemToLink);

        /// <summary>
        /// Specify that this instance will not use database data state to manage view item presentation state.
        /// </summary>
        bool IgnoreStateManagement { get; set; }
    }
}
