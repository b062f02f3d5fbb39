/*
 * Presenter for the global injection strip page. Its constructor sizes the view's strip control,
 * points its expand arrow down, and registers a child error injection presenter for that strip in
 * collapsed layout. The three connection hooks are sealed and empty, so this presenter registers
 * no item presenters and connects no models itself, and further subclasses cannot change that.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core {
    public class GlobalInjectionStripPagePresenter : DbModelApplicationViewPresenter{
        #region properties

        private IGlobalInjectionStripPageView View { get; set; }

        private IGlobalInjectionStripPageModelProvider ModelProvider { get; set; }

        #endregion properties

        #region constructors

        public GlobalInjectionStripPagePresenter(IGlobalInjectionStripPageView view, IGlobalInjectionStripPageModelProvider modelProvider,
                                                   IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IErrorInjectionPresenterFactory errorInjectionPresenterFactory, IErrorInjectionConfigCtrlStripSizeGetterParam errorInjectionConfigCtrlStripSizeGetterParam) : base(view, modelDistributionManager, viewItemPresenterFactory) {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;

            view.StripControlSize = errorInjectionConfigCtrlStripSizeGetterParam.Size;
            view.StripControl.ExpandButtonArrowDirection = ArrowDirection.Down;

            // The child presenter is built on the same strip control configured above, so the size
            // and arrow direction are set before it is created.
            RegisterChildPresenter(errorInjectionPresenterFactory.CreatePresenter(view.StripControl, ErrorInjectionStripControlLayoutMode.Collapse));
        }

        #endregion constructors

        #region methods

        protected sealed override void OnRegisterViewItemPresenter() {

        }

        protected sealed override void OnApplicationConnectModels() {
          
        }   

        protected sealed override void OnApplicationDisconnectModels() {

        }

        #endregion methods
    }
}
