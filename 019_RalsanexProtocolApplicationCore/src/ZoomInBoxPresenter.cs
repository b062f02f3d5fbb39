/*
 * Presents a zoom-in box view. On connect it gives the control the show-view action from its
 * layout parameter, and on disconnect it clears that action. The base lifecycle hooks are sealed,
 * and each one forwards to a virtual hook that does nothing here, so subclasses add behavior only
 * through those hooks. The action is set before the subclass connect hook runs and cleared after
 * the subclass disconnect hook, so it is in place whenever subclass code runs between the two.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public class ZoomInBoxPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly IZoomInBoxControl m_control;
        private readonly IZoomInBoxLayoutParam m_showViewActionLayoutParam;

        #endregion

        #region Constructor/Destructor

        public ZoomInBoxPresenter(
			IZoomInBoxControl control,
			IZoomInBoxLayoutParam showViewActionLayoutParam,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
            : base(control, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received the control before these null checks run.
            Guard.ThrowIfParamNull(control, "control");
            Guard.ThrowIfParamNull(showViewActionLayoutParam, "showViewActionLayoutParam");
            m_control = control;
            m_showViewActionLayoutParam = showViewActionLayoutParam;
        }
        #endregion

        protected sealed override void OnRegisterViewItemPresenter()
        {
            OnZoomInBoxRegisterViewItemPresenter();
        }

        protected sealed override void OnApplicationConnectView()
        {
            m_control.Action = m_showViewActionLayoutParam.ShowViewAction;
            OnZoomInBoxConnectView();
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            OnZoomInBoxDisconnectView();
            m_control.Action = null;
        }

        [CoverageExclude]
        protected virtual void OnZoomInBoxRegisterViewItemPresenter()
        {
            // Do Nothing.
        }

        [CoverageExclude]
        protected virtual void OnZoomInBoxConnectView()
        {
            // Do Nothing.
        }

        [CoverageExclude]
        protected virtual void OnZoomInBoxDisconnectView()
        {
            // Do Nothing.
        }
    }
}
