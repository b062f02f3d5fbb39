using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Keeps the zones registered with one form, sorted by priority, and tracks which one is
    /// active. F6 on the form moves activation to the next zone that can be activated and draws a
    /// highlight around it.
    /// </summary>
    public class ZoneActivationManager : System.ComponentModel.Component, IZoneActivationManager
    {
        #region Internal types

        private class ZoneComparer : IComparer<IActivableZone>
        {
            #region IComparer<IActivableZone> Members

            public int Compare(IActivableZone x, IActivableZone y)
            {
                // A lower priority sorts first, so the zone with the smallest ZonePriority becomes
                // zones[0] and is the one ActivateFirstZone picks.
                return x.ZonePriority - y.ZonePriority;
            }

            #endregion
        }

        #endregion

        #region Constants

        const Keys NavigateButtonKey = Keys.F6;

        #endregion

        #region Private data members
        /// <summary>
        /// Null until a zone is activated, and reset to null when the active zone is unregistered
        /// or ActivateFirstZone runs.
        /// </summary>
        IActivableZone m_activatedZone;
        /// <summary>
        /// Kept sorted by ZonePriority by RegisterZone. Indexes into this list are only valid until
        /// the next register or unregister.
        /// </summary>
        List<IActivableZone> m_zones = new List<IActivableZone>();
        Form m_parentForm;
        /// <summary>
        /// Starts false, so every activation method does nothing until Enabled is set to true.
        /// </summary>
        bool m_enabled;
        ZoneHighlightForm m_zoneHighlightForm = new ZoneHighlightForm();
        #endregion

        #region Constructors

        public ZoneActivationManager()
        {
            // This call is required by the Windows.Forms Component Designer.
            InitializeComponent();
        }

        public ZoneActivationManager(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        public ZoneActivationManager(Form parentForm)
        {
            InitializeComponent();
            // Going through the property hooks KeyUp on the form, so F6 works as soon as this
            // constructor returns.
            ParentForm = parentForm;

        }

        #endregion

        #region Event handlers

        private void m_parentForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The key is handled on KeyUp, which means the form only sees it if it reaches the
            // form, for example when KeyPreview is set or no child consumes it.
            if( e.KeyCode == NavigateButtonKey )
            {
                ActivateNextZone();
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Walks forward from the active zone and wraps around, returning the index of the first
        /// following zone whose CanBeActivated is true. With four zones and the active one at index
        /// 2, it tests 3, 0 and 1 in that order. If no other zone qualifies, the loop stops back at
        /// the starting index and returns it, so the current zone stays selected. With no active
        /// zone the walk tests every zone from index 0 and returns -1 if none qualifies.
        /// </summary>
        private int GetNextAvailableZoneIndex()
        {
            int activatedZoneIndex = m_zones.Count - 1;
            if (m_activatedZone != null)
            {
                activatedZoneIndex = m_zones.IndexOf(m_activatedZone);
            }
            bool found = false;
            int index = activatedZoneIndex;
            while (!found)
            {
                // The counter is advanced before the test, so the starting zone is only reached
                // again after every other zone has been tried.
                index++;

                if (index >= m_zones.Count)
                    index = 0;
                // This check guarantees the loop ends even when no zone can be activated.
                if (index == activatedZoneIndex)
                {
                    // Back to the originnal index: can't go further
                    found = true; 

                    // Special case: search for the first zone
                    if (m_activatedZone == null && !m_zones[index].CanBeActivated)
                    {
                        // The last zone cannot be activated either: no zone is available
                        index = -1;
                    }
                    
                
                }
                else if (m_zones[index].CanBeActivated)
                {
                    found = true;
                }
            }

            // The value returned here is the loop index, or -1 when no zone is available.
            return index;
        }
        #endregion

        #region IZoneActivationManager Members

        public void ActivateZone(IActivableZone zone)
        {
            // A disabled manager ignores the request silently. It does not validate the argument
            // or throw.
            if (!m_enabled)
                return;

            if (zone == null)
                throw new ArgumentNullException("zone");
            if (!m_zones.Contains(zone))
                throw new ArgumentException("The zone is not registered");

            if (m_activatedZone != null)
            {
                // The old zone is deactivated before the new one is activated, so at most one zone
                // is active at a time. Calling this with the zone that is already active
                // deactivates it and then activates it again.
                m_activatedZone.Deactivate();
            }
            m_activatedZone = zone;
            // The argument false is passed here, while keyboard navigation passes true. No
            // highlight is drawn on this path.
            m_activatedZone.Activate(false);
        }

        public void RegisterZone(IActivableZone zone)
        {
            if (zone == null)
                throw new ArgumentNullException("zone");
            if (m_zones.Contains(zone))
                throw new ArgumentException("The zone is already registered.");

            m_zones.Add(zone);
            // The list is re-sorted after every add, so registration order does not matter;
            // priority order does. Zones with equal priority have no guaranteed relative order,
            // because List.Sort is not stable.
            m_zones.Sort(new ZoneComparer());
        }

        public void UnregisterZone(IActivableZone zone)
        {
            if (zone == null)
                throw new ArgumentNullException("zone");

            // The comparison is by reference, so an active zone that is being removed is
            // deactivated first and never left marked as active.
            if ((object)zone == (object)m_activatedZone)
            {
                zone.Deactivate();
                m_activatedZone = null;
            }

            // Unregistering a zone that was never registered is allowed and does nothing.
            if (m_zones.Contains(zone))
                m_zones.Remove(zone);
        }

        public Form ParentForm
        {
            get
            {
                return m_parentForm;
            }
            set
            {
                // Unregister the event of the current parent form
                if (m_parentForm != null)
                {
                    // The old handler is removed before the form is replaced, so reassigning the
                    // same form does not subscribe the handler twice.
                    m_parentForm.KeyUp -= new KeyEventHandler(m_parentForm_KeyUp);
                }

                // Register the event of the new form
                m_parentForm = value;
                if (m_parentForm != null)
                {
                    m_parentForm.KeyUp += new KeyEventHandler(m_parentForm_KeyUp);
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }

        public void ActivateNextZone()
        {
            if (!m_enabled)
                return;

            // With a single zone nothing happens, not even activating that zone, so at least two
            // zones are needed before F6 has any effect.
            if (m_zones.Count > 1)
            {
                // Find next activable zone
                int index = GetNextAvailableZoneIndex();
                // This branch is reached when no zone is active and none can be activated.
                if( index == -1 )
                    throw new InvalidOperationException("No zone are available");

                // Deactivate the current zone
                if (m_activatedZone != null)
                {
                    m_activatedZone.Deactivate();
                }

                // Activate the next zone
                m_activatedZone = m_zones[index];
                // Passing true separates keyboard navigation from direct activation.
                m_activatedZone.Activate(true);

                // Highlight the border of the zone container
                if (m_zoneHighlightForm != null)
                {
                    // A new highlight form is created for every move, and the previous one is
                    // disposed first, so only one outline is on screen at a time.
                    m_zoneHighlightForm.Dispose();
                }
                m_zoneHighlightForm = new ZoneHighlightForm();
                m_zoneHighlightForm.HighlightZone(m_activatedZone);
            }
        }

        public void ActivateFirstZone()
        {
            if (!m_enabled)
                return;

            if (m_activatedZone != null)
            {
                m_activatedZone.Deactivate();
                m_activatedZone = null;
            }

            if (m_zones.Count > 0)
            {
                m_activatedZone = m_zones[0];
                // The first zone is activated without checking CanBeActivated, and no highlight is
                // drawn.
                m_zones[0].Activate(false);
            }
        }
        #endregion

        #region Helper Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ParentForm = null;
                if (components != null)
                {
                    components.Dispose();
                    // The highlight form is hidden before it is disposed. This only runs when
                    // components is non-null, which InitializeComponent always ensures.
                    m_zoneHighlightForm.Visible = false;
                    m_zoneHighlightForm.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // ZoneActivationManager
            // 
            components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
