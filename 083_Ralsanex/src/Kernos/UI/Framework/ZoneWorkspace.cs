using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Places its views in the named zones of its builder's layout, one view per zone. A view
    /// registered with a ZoneViewInfo goes to that zone, any other to the layout's first zone.
    /// When shown, it loads the first registered view of each zone.
    /// </summary>
    public class ZoneWorkspace : UserControlWorkspace
    {
        private readonly Dictionary<string, ViewID> m_zoneViews = new Dictionary<string, ViewID>();

        public ZoneWorkspace(UserControlWorkspaceBuilder workspaceBuilder)
            : base(workspaceBuilder)
        {
        }

        public ZoneWorkspace(ZoneWorkspaceBuilder workspaceBuilder, IZoneActivationManager zoneActivationManager, int zonePriority)
            : this(workspaceBuilder)
        {
            ZoneActivationManager = zoneActivationManager;
            ZonePriority = zonePriority;
        }

        private ZoneLayout Layout
        {
            get { return ((ZoneWorkspaceBuilder)Builder).Layout; }
        }

        public override ViewInfo ConvertFrom(IViewInfo source)
        {
            Guard.ThrowIfParamNull(source, "source");
            ZoneViewInfo zoneInfo = source as ZoneViewInfo;
            if (zoneInfo != null)
            {
                return new ZoneViewInfo(zoneInfo.Title, zoneInfo.Description, zoneInfo.Zone);
            }
            IList<string> zones = Layout.GetZones();
            Guard.ThrowIfTrue(zones.Count == 0, new InvalidOperationException("The zone layout has no zone to show the view in."));
            return new ZoneViewInfo(source.Title, source.Description, zones[0]);
        }

        /// <summary>
        /// The zone of a registered view; a derived workspace whose ConvertFrom gives no zone
        /// info holds its views as a deck, one shown at a time, placed by its OnShow.
        /// </summary>
        private string GetZone(ViewID viewID)
        {
            ZoneViewInfo zoneInfo = ConvertFrom(Controller.GetRegisteredViewInfo(viewID)) as ZoneViewInfo;
            return zoneInfo == null ? string.Empty : zoneInfo.Zone;
        }

        public override void LoadView(ViewID viewID)
        {
            string zone = GetZone(viewID);
            ViewID current;
            if (m_zoneViews.TryGetValue(zone, out current) && current != viewID)
            {
                ReleaseView(current);
            }
            IView view = EnsureView(viewID);
            m_zoneViews[zone] = viewID;
            if (zone.Length > 0)
            {
                view.GetControl().Bounds = Layout.GetInterpretedZoneBounds(zone, ClientRectangle);
            }
            ShowLoadedView(viewID, view);
        }

        protected override void OnShowWorkspace()
        {
            if (Controller == null)
            {
                return;
            }
            foreach (ViewID viewID in new List<ViewID>(Controller.RegisteredViews))
            {
                string zone = GetZone(viewID);
                if (!m_zoneViews.ContainsKey(zone))
                {
                    LoadView(viewID);
                }
            }
        }

        public override void OnAddViewID(ViewID viewID)
        {
            if (IsShown && !m_zoneViews.ContainsKey(GetZone(viewID)))
            {
                LoadView(viewID);
            }
        }

        protected override void OnViewRemoving(ViewID viewID)
        {
            foreach (KeyValuePair<string, ViewID> pair in new List<KeyValuePair<string, ViewID>>(m_zoneViews))
            {
                if (pair.Value == viewID)
                {
                    m_zoneViews.Remove(pair.Key);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (KeyValuePair<string, ViewID> pair in m_zoneViews)
            {
                IView view = GetLoadedView(pair.Value);
                if (view != null && pair.Key.Length > 0)
                {
                    view.GetControl().Bounds = Layout.GetInterpretedZoneBounds(pair.Key, ClientRectangle);
                }
            }
        }
    }
}
