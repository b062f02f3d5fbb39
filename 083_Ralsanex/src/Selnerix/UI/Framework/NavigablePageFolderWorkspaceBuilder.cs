using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// This class is a <see cref="PageFolderWorkspace"/> builder.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Rich class.")]
    public sealed class NavigablePageFolderWorkspaceBuilder : PageFolderWorkspaceBuilder
    {
        /// <summary>
        /// Passed into each PageFolderWorkspace that CreateView builds.
        /// </summary>
        private IZoneActivationManager m_zoneActivationManager;
        private int m_zonePriority;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigablePageFolderWorkspaceBuilder"/> class.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="zoneActivationManager">A <see cref="IZoneActivationManager"/> object.</param>
        /// <param name="zonePriority">An <see cref="int"/> value representing the priority of this set of workspaces in the set of all workspaces.</param>
        public NavigablePageFolderWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(ID, zoneActivationManager, zonePriority, 0, 50, string.Empty, false, false, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigablePageFolderWorkspaceBuilder"/> class.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="zoneActivationManager">A <see cref="IZoneActivationManager"/> object.</param>
        /// <param name="zonePriority">An <see cref="int"/> value representing the priority of this set of workspaces in the set of all workspaces.</param>
        /// <param name="top">The top bound.</param>
        /// <param name="height">The height.</param>
        /// <param name="text">The text.</param>
        public NavigablePageFolderWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, int top, int height, string text)
            : this(ID, zoneActivationManager, zonePriority, top, height, text, false, false, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigablePageFolderWorkspaceBuilder"/> class.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="zoneActivationManager">A <see cref="IZoneActivationManager"/> object.</param>
        /// <param name="zonePriority">An <see cref="int"/> value representing the priority of this set of workspaces in the set of all workspaces.</param>
        /// <param name="top">The top bound.</param>
        /// <param name="height">The height.</param>
        /// <param name="text">The text.</param>
        /// <param name="keepAlive">If this view should be kept alive after it goes out of view.</param>
        public NavigablePageFolderWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, int top, int height, string text, bool keepAlive)
            : this(ID, zoneActivationManager, zonePriority, top, height, text, keepAlive, false, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigablePageFolderWorkspaceBuilder"/> class.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="zoneActivationManager">A <see cref="IZoneActivationManager"/> object.</param>
        /// <param name="zonePriority">An <see cref="int"/> value representing the priority of this set of workspaces in the set of all workspaces.</param>
        /// <param name="top">The top bound.</param>
        /// <param name="height">The height.</param>
        /// <param name="text">The text.</param>
        /// <param name="keepAlive">If this view should be kept alive after it goes out of view.</param>
        /// <param name="rememberSelectedView">Remember the last selected view, so when we switch back to this workspace the last viesw will be displayed again.</param>
        public NavigablePageFolderWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, int top, int height, string text, bool keepAlive, bool rememberSelectedView)
            : this(ID, zoneActivationManager, zonePriority, top, height, text, keepAlive, rememberSelectedView, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigablePageFolderWorkspaceBuilder"/> class.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="zoneActivationManager">A <see cref="IZoneActivationManager"/> object.</param>
        /// <param name="zonePriority">An <see cref="int"/> value representing the priority of this set of workspaces in the set of all workspaces.</param>
        /// <param name="top">The top bound.</param>
        /// <param name="height">The height.</param>
        /// <param name="text">The text.</param>
        /// <param name="keepAlive">If this view should be kept alive after it goes out of view.</param>
        /// <param name="rememberSelectedView">Remember the last selected view, so when we switch back to this workspace the last viesw will be displayed again.</param>
        /// <param name="viewTag">Data passed to view when created.</param>
        public NavigablePageFolderWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, int top, int height, string text, bool keepAlive, bool rememberSelectedView, object viewTag)
            : this(ID, zoneActivationManager, zonePriority, top, height, text, keepAlive, rememberSelectedView, viewTag, BorderStyle.FixedSingle)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigablePageFolderWorkspaceBuilder"/> class.
        /// </summary>
        /// <param name="ID">The view ID.</param>
        /// <param name="zoneActivationManager">A <see cref="IZoneActivationManager"/> object.</param>
        /// <param name="zonePriority">An <see cref="int"/> value representing the priority of this set of workspaces in the set of all workspaces.</param>
        /// <param name="top">The top bound.</param>
        /// <param name="height">The height.</param>
        /// <param name="text">The text.</param>
        /// <param name="keepAlive">If this view should be kept alive after it goes out of view.</param>
        /// <param name="rememberSelectedView">Remember the last selected view, so when we switch back to this workspace the last viesw will be displayed again.</param>
        /// <param name="viewTag">Data passed to view when created.</param>
        /// <param name="borderStyle">The border style to use.</param>
        public NavigablePageFolderWorkspaceBuilder(ViewID ID, IZoneActivationManager zoneActivationManager, int zonePriority, int top, int height, string text, bool keepAlive, bool rememberSelectedView, object viewTag, BorderStyle borderStyle)
            : base(ID, top, height, text, keepAlive, rememberSelectedView, viewTag, borderStyle)
        {
            // The manager is stored as given, and null is not rejected here; it is handed to every
            // workspace built later.
            m_zoneActivationManager = zoneActivationManager;
            // Priority is fixed for this builder's lifetime; unlike the manager, no setter exists
            // for it.
            m_zonePriority = zonePriority;
        }

        /// <summary>
        /// Gets or sets the zone activation manager.
        /// </summary>
        public IZoneActivationManager ZoneActivationManager
        {
            get { return m_zoneActivationManager; }
            // Changing the manager only affects workspaces created after the change; ones already
            // built keep the manager they were given.
            set { m_zoneActivationManager = value; }
        }

        /// <summary>
        /// Creates a <see cref="T:Ralsanex.Selnerix.UI.Framework.IWorkspace"/> for this builder.
        /// </summary>
        public override T CreateView<T>()
        {
            // Builds a fresh workspace on every call; nothing is cached, so each caller gets its
            // own instance bound to the manager and priority held at that moment.
            PageFolderWorkspace pageFolderWorkspace = new PageFolderWorkspace(this, m_zoneActivationManager, m_zonePriority);
            // Zone navigation is switched on before OnCreateView so the view is created with
            // navigation already in effect; this is the only step that sets this builder apart in
            // what is shown here.
            pageFolderWorkspace.ZoneNavigationEnabled = true;
            // Pass the builder's stored ViewID and ViewTag so the workspace is created with the
            // same data the constructor received.
            pageFolderWorkspace.OnCreateView(ViewID, ViewTag);

            // The "as" cast gives null when T is not PageFolderWorkspace or one of its base types
            // or interfaces, so the check below turns a bad type argument into an exception with a
            // clear message.
            T returnValue = pageFolderWorkspace as T;
            if (returnValue == null)
            {
                string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "Cannot cast from {0} to {1}", typeof(PageFolderWorkspace).FullName, typeof(T).FullName);
                // The message names both full type names, for example "Cannot cast from
                // ...PageFolderWorkspace to ...SomeOtherView", so the wrong T is clear from the
                // exception alone.
                Guard.Throw(new InvalidCastException(message));
            }
            return returnValue;
        }
    }
    /// <summary>
    /// Defines an event arguments class used for the views ViewLoaded event.
    /// </summary>
    public class ViewLoadedEventArgs : EventArgs
    {
        private readonly ViewID m_ID;

        /// <summary>
        /// Initializes a new instance of the ViewLoadedEventArgs class.
        /// </summary>
        /// <param name="ID">The views ID.</param>
        public ViewLoadedEventArgs(ViewID ID)
        {
            // Keeps the ID of the view that finished loading so handlers can tell which view
            // raised the event.
            m_ID = ID;
        }

        /// <summary>
        /// The views identifier.
        /// </summary>
        public ViewID ViewID
        {
            get { return m_ID; }
        }
    }
}
