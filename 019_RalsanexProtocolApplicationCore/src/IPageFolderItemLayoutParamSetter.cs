/*
 * Set-only counterpart of IPageFolderItemLayoutParamGetter's view ID.
 */
using Ralsanex.Kernos.UI.Framework;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IPageFolderItemLayoutParamSetter

    {

        ViewID ViewID { set; }

    }

}
