using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Drawing;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;


namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface Definition for the ApplicationWorkspaceForm
    /// </summary>
    public interface IApplicationWorkspaceForm : IApplicationForm
    {
        #region Properties

        /// <summary>
        /// Gets the reference to the Workspace Root
        /// </summary>
        IWorkspaceRoot WorkspaceRoot { get; }

        /// <summary>
        /// Sets the current View Size of the Work Space
        /// </summary>
        Size WorkspaceViewSize { set; }

        #endregion
    }
}
