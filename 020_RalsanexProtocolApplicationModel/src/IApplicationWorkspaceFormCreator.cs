/*
 * Builds a workspace form of type TForm from an IWorkContext and a WorkspaceBuilder; the workspace
 * form builder overloads take one of these creators.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    using Ralsanex.Protocol.Application.UI;

    public interface IApplicationWorkspaceFormCreator<TForm> where TForm : IApplicationWorkspaceForm {

        TForm CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder);
    }
}
