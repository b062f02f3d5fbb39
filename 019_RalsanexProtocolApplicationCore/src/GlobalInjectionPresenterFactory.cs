/*
 * Creates presenters of type T for an error injection strip view by resolving T from the work
 * context's container, supplying the given view as the typed argument for
 * IErrorInjectionStripControlView.
 */
using System.Collections;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public class GlobalInjectionPresenterFactory<T> : IGlobalInjectionPresenterFactory where T: IGlobalInjectionPresenter
    {
        private IWorkContext WorkContext { get; set; }

        public GlobalInjectionPresenterFactory(IWorkContext workContext)
        {
            this.WorkContext = workContext;
        }

        #region IGlobalInjectionPresenterFactory

        public IApplicationViewPresenter CreatePresenter(IErrorInjectionStripControlView view)
        {
            Hashtable injectionMap = new Hashtable();
            injectionMap.Add(typeof(IErrorInjectionStripControlView), view);
            // The view is read back from injectionMap by its interface type and passed to Resolve
            // as a typed argument; the resolved T is then cast to IApplicationViewPresenter.
            return (IApplicationViewPresenter)WorkContext.Container().Resolve<T>(new Castle.MicroKernel.Arguments().AddTyped(typeof(IErrorInjectionStripControlView), injectionMap[typeof(IErrorInjectionStripControlView)]));
        }

        #endregion
    }
}
