/*
 * Builds zone workspace views with zone navigation switched on. The shorter constructors fill in
 * defaults and pass everything to the last constructor. That constructor hands layout, keep-alive,
 * tag and border style to the base builder, and keeps the activation manager and priority for
 * later. CreateView then makes a new ZoneWorkspace from this builder and those two stored values,
 * enables navigation before calling OnCreateView, and returns the workspace as the requested type.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    public class NavigableZoneWorkspaceBuilder : ZoneWorkspaceBuilder
    {
        /// <summary>
        /// Passed to every workspace CreateView builds; replacing it through the property affects
        /// only views created afterwards.
        /// </summary>
        IZoneActivationManager  m_zoneActivationManager;

        /// <summary>
        /// Set only by the constructor, with no property to change it.
        /// </summary>
        int                     m_zonePriority;


        /// <summary>
        /// Defaults to keepAlive false, a new FixedSizeFreeFormZoneLayout, no view tag and a
        /// FixedSingle border.
        /// </summary>
        public NavigableZoneWorkspaceBuilder(ViewID             ID,
                                             IZoneActivationManager  zoneActivationManager,
                                             int                zonePriority)
            : this(ID, zoneActivationManager, zonePriority, false, new FixedSizeFreeFormZoneLayout(), null)
        {
        }

        public NavigableZoneWorkspaceBuilder(ViewID             ID,
                                             IZoneActivationManager  zoneActivationManager,
                                             int                zonePriority,
                                             bool               keepAlive)
            : this(ID, zoneActivationManager, zonePriority, keepAlive, new FixedSizeFreeFormZoneLayout(), null)
        {
        }

        public NavigableZoneWorkspaceBuilder(ViewID             ID,
                                             IZoneActivationManager  zoneActivationManager,
                                             int                zonePriority,
                                             bool               keepAlive,
                                             ZoneLayout         layout)
            : this(ID, zoneActivationManager, zonePriority, keepAlive, layout, null)
        {
        }

        public NavigableZoneWorkspaceBuilder(ViewID             ID,
                                             IZoneActivationManager  zoneActivationManager,
                                             int                zonePriority,
                                             bool               keepAlive,
                                             ZoneLayout         layout,
                                             object             viewTag)
            : this(ID, zoneActivationManager, zonePriority, keepAlive, layout, viewTag, System.Windows.Forms.BorderStyle.FixedSingle)
        {
        }

        /// <summary>
        /// Every other constructor ends here.
        /// </summary>
        public NavigableZoneWorkspaceBuilder(ViewID             ID,
                                             IZoneActivationManager  zoneActivationManager,
                                             int                zonePriority,
                                             bool               keepAlive,
                                             ZoneLayout         layout,
                                             object             viewTag,
                                             BorderStyle        borderStyle)
            : base(ID, keepAlive, layout, viewTag, borderStyle)
        {
            // Runs after the base constructor has already received layout. The activation manager
            // is not checked, so a null manager is stored and passed on unchanged.
            Guard.ThrowIfParamNull(layout, "layout");

            m_zoneActivationManager = zoneActivationManager;

            m_zonePriority = zonePriority;
       }


        /// <summary>
        /// Gets or sets the manager that activates this workspace's zone.
        /// </summary>
        public IZoneActivationManager ZoneActivationManager
        {
            get { return m_zoneActivationManager; }
            set { m_zoneActivationManager = value; }
        }


        /// <summary>
        /// Builds a separate ZoneWorkspace on each call.
        /// </summary>
        public override T CreateView<T>()
        {
            ZoneWorkspace   ws = new ZoneWorkspace(this, m_zoneActivationManager, m_zonePriority);
            ws.ZoneNavigationEnabled = true;
            ws.OnCreateView(ViewID, ViewTag);

            // The as cast gives null instead of throwing when ZoneWorkspace is not a T. The check
            // below turns that case into an InvalidCastException that names both types.
            T   view = ws as T;
            if (view == null)
            {
                string  msg = String.Format("Cannot cast from {0} to {1}",
                                            typeof(ZoneWorkspace).FullName,
                                            typeof(T).FullName);

                Guard.Throw(new InvalidCastException(msg));
            }
            return view;
        }
    }
}
