/*
 * Layout parameter that supplies a page folder item's view ID, read-only.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.UI.Framework;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IPageFolderItemLayoutParamGetter

        : ILayoutParameterProvider

    {

        ViewID ViewID { get; }

    }

}
