using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation.Framework;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Builds an instance of the <see cref="AppControls.ErrorInjectionDeckWorkspace"/>
    /// class.
    /// </summary>
    public sealed class ErrorInjectionDeckWorkspaceBuilder : ZoneWorkspaceBuilder
    {
        /// <summary>
        /// Initializes an instance of the <see cref="AppControls.ErrorInjectionDeckWorkspaceBuilder"/>
        /// class.
        /// </summary>
        /// <param name="ID">
        /// The instance-identifier.
        /// </param>
        public ErrorInjectionDeckWorkspaceBuilder(ViewID ID)
            : this(ID, false, new FixedSizeFreeFormZoneLayout(), null)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="AppControls.ErrorInjectionDeckWorkspaceBuilder"/>
        /// class.
        /// </summary>
        /// <param name="ID">
        /// The instance-identifier.
        /// </param>
        /// <param name="keepAlive">
        /// Whether the view is to be kept alive or not. If <c>true</c>, the
        /// contained views are never auto-disposed when the enclosing workspace
        /// is deactivated.
        /// </param>
        public ErrorInjectionDeckWorkspaceBuilder(ViewID ID, bool keepAlive)
            : this(ID, keepAlive, new FixedSizeFreeFormZoneLayout(), null)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="AppControls.ErrorInjectionDeckWorkspaceBuilder"/>
        /// class.
        /// </summary>
        /// <param name="ID">
        /// The instance-identifier.
        /// </param>
        /// <param name="keepAlive">
        /// Whether the view is to be kept alive or not. If <c>true</c>, the
        /// contained views are never auto-disposed when the enclosing workspace
        /// is deactivated.
        /// </param>
        /// <param name="rememberSelectedView">
        /// Not used by this builder.
        /// </param>
        public ErrorInjectionDeckWorkspaceBuilder(
            ViewID ID, bool keepAlive, bool rememberSelectedView)
            : this(ID, keepAlive, new FixedSizeFreeFormZoneLayout(), null)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="AppControls.ErrorInjectionDeckWorkspaceBuilder"/>
        /// class.
        /// </summary>
        /// <param name="ID">
        /// The instance-identifier.
        /// </param>
        /// <param name="zoneLayout">
        /// The layout of <see cref="ZoneView">ZoneViews</see> in the workspace.
        /// </param>
        /// <param name="keepAlive">
        /// Whether the view is to be kept alive or not. If <c>true</c>, the
        /// contained views are never auto-disposed when the enclosing workspace
        /// is deactivated.
        /// </param>
        /// <param name="viewTag">
        /// The view-tag.
        /// </param>
        public ErrorInjectionDeckWorkspaceBuilder(
            ViewID ID, bool keepAlive, ZoneLayout zoneLayout, object viewTag)
            : base(ID, keepAlive, zoneLayout, viewTag)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="AppControls.ErrorInjectionDeckWorkspaceBuilder"/>
        /// class.
        /// </summary>
        /// <param name="ID">
        /// The ViewID
        /// </param>
        /// <param name="keepAlive">
        /// Whether the view is to be kept alive or not. If <c>true</c>, the
        /// contained views are never auto-disposed when the enclosing workspace
        /// is deactivated.
        /// </param>
        /// <param name="zoneLayout">
        /// The layout of <see cref="ZoneView">ZoneViews</see> in the workspace.
        /// </param>
        /// <param name="viewTag">
        /// The view-tag.
        /// </param>
        /// <param name="borderStyle">
        /// The border-style.
        /// </param>
        public ErrorInjectionDeckWorkspaceBuilder(
            ViewID ID, bool keepAlive, ZoneLayout zoneLayout, object viewTag,
            BorderStyle borderStyle)
            : base(ID, keepAlive, zoneLayout, viewTag, borderStyle)
        {
        }

        /// <summary>
        /// Creates an instance of <see cref="AppControls.ErrorInjectionDeckWorkspace"/>.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="AppControls.ErrorInjectionDeckWorkspace"/>.
        /// </returns>
        public override T CreateView<T>()
        {
            // Always builds an ErrorInjectionDeckWorkspace, whatever T is; the requested type only
            // matters for the cast below, so T must be that workspace type or one of its bases or
            // interfaces.
            ErrorInjectionDeckWorkspace view = new ErrorInjectionDeckWorkspace(this);
            // The view is initialised with this builder's ViewID and ViewTag before the cast, so a
            // failed cast still leaves a created view behind.
            view.OnCreateView(ViewID, ViewTag);
            T typedView = view as T;
            // The as-cast yields null rather than throwing when T does not fit, so the mismatch is
            // turned into an explicit InvalidCastException naming both types.
            if (typedView == null)
            {
                string message = string.Format(
                    "Cannot cast from {0} to {1}",
                    typeof(ErrorInjectionDeckWorkspace).FullName,
                    typeof(T).FullName);
                // If Guard.Throw returned instead of throwing, the method would go on to return
                // null.
                Guard.Throw(new System.InvalidCastException(message));
            }
            return typedView;
        }
    }
}
