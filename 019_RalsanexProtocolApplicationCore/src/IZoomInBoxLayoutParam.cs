/*
 * Layout parameter for a zoom-in box that supplies the ShowViewAction to use.
 */
using Ralsanex.Kernos.UI.Framework;

using Ralsanex.Protocol.Application.ModelViewPresenter;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IZoomInBoxLayoutParam

        : ILayoutParameterProvider

    {

        ShowViewAction ShowViewAction { get; }

    }

}
