/*
 * Layout parameter whose only member hands out an IOkCancelWorkspaceForm through a getter, with no
 * way to set it.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Kernos.UI.Framework;

    public interface IModifyStructureFormGetterLayoutParam : ILayoutParameterProvider
    {
        IOkCancelWorkspaceForm ModifyStructureForm { get; }
    }
}
