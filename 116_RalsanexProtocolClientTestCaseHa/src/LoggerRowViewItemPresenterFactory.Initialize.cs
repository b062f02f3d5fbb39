using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    // The other half of the partial class, which is not in the tree: written from CreateViewItemPresenter's calls
    // and DestroyViewItemPresenter, which disconnects what this connects.
    internal sealed partial class LoggerRowViewItemPresenterFactory
    {
        /// <summary>
        /// Connects the row presenter to its view item, then hands it the event, which fills the row's cells.
        /// </summary>
        private void InitializeViewItemPresenter<T>(ILogEventContainerViewItemPresenter<T> presenter, T logEventContainer)
            where T : ILogEventContainer
        {
            presenter.ConnectView();
            presenter.LogEventContainer = logEventContainer;
        }
    }
}
