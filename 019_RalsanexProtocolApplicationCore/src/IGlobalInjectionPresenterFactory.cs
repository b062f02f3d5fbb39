/*
 * Factory that builds an application view presenter for a caller-supplied error injection strip
 * control view.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionPresenterFactory

    {

        IApplicationViewPresenter CreatePresenter(IErrorInjectionStripControlView view);

    }

}
