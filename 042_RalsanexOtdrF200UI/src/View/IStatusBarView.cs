/*
 * Status bar view contract: it holds its presenter and refreshes.
 */
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface IStatusBarView
    {
          IStatusBarPresenter Presenter { get; set; }
          void RefreshPage();
    }
}
