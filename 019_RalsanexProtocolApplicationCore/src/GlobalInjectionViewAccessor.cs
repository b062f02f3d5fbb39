#region

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Define the GlobalInjectionViewAccessor class.
    /// </summary>
    public sealed class GlobalInjectionViewAccessor
        : IGlobalInjectionViewAccessor,
          IGlobalInjectionViewSetter,
          IViewAccessor
    {
        /// <summary>
        ///   Gets the global injection popup workspace workspace root.
        /// </summary>
        public IWorkspaceRoot GlobalInjectionPopupWorkspaceRoot { get; set; }

        /// <summary>
        ///   Gets or sets the global injection config deck workspace view id.
        /// </summary>
        public ViewID GlobalInjectionConfigDeckWorkspaceViewId { get; set; }
    }
}
