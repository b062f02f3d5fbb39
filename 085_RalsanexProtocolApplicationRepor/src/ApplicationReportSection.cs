/*
 * Adapts ReportSection's view lifecycle for application-level sections. The sealed overrides of
 * create, show and destroy forward to OnApplication* hooks that subclasses override, and they
 * surround those hooks with the ViewShowing and ViewClosing events. A subclass registers its child
 * report controls through RegisterApplicationReportControl, and wrapping or unwrapping view items
 * then runs over those children in registration order. Show runs the subclass hook before raising
 * ViewShowing, while destroy raises ViewClosing before the subclass hook.
 */
namespace Ralsanex.Protocol.Application.Report
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraReports.UI;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public class ApplicationReportSection : ReportSection, IApplicationReportSection
    {
        #region Members

        /// <summary>
        /// Label formats for one or two objects: formatting "Speed" gives "Speed:", and "Max" with
        /// "Speed" gives "MaxSpeed:".
        /// </summary>
        public static string OneObjectLabelStringFormat = "{0}:";
        public static string TwoObjectLabelStringFormat = "{0}{1}:";

        /// <summary>
        /// Filled only by RegisterApplicationReportControl. Duplicates are kept, so a control
        /// registered twice is wrapped and unwrapped twice.
        /// </summary>
        private readonly List<IApplicationReportControl> m_listOfChildReportControls = new List<IApplicationReportControl>();

        #endregion

        #region Constructors

        public ApplicationReportSection()
            : base()
        {
        }

        #endregion

        #region IApplicationReportSection Members

        protected sealed override void OnCreateView(ViewID ID, object tag)
        {
            OnApplicationCreateView(ID, tag);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
        }

        protected sealed override void OnShowView()
        {
            OnApplicationShowView();

            OnShow();
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationShowView()
        {
        }
        /// <summary>
        /// Unlike the create, show and destroy overrides, this one is not sealed, so a subclass may
        /// override it directly instead of OnApplicationApplyViewInfo.
        /// </summary>
        protected override void OnApplyViewInfo(IReportSectionViewInfo oldDisplayInfo, IReportSectionViewInfo newDisplayInfo)
        {
            OnApplicationApplyViewInfo(oldDisplayInfo, newDisplayInfo);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationApplyViewInfo(IReportSectionViewInfo oldDisplayInfo, IReportSectionViewInfo newDisplayInfo)
        {
        }

        protected sealed override void OnDestroyView()
        {
            OnClose();

            OnApplicationDestroyView();
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationDestroyView()
        {
        }
        #endregion

        #region IApplicationView Members
        /// <summary>
        /// Explicit implementation whose add and remove both pass an ApplicationException to
        /// Guard.Throw, so any subscribe or unsubscribe is treated as an error and no handler is
        /// stored.
        /// </summary>
        event EventHandler IApplicationViewEvents.ViewHiding
        {
            add
            {
                Guard.Throw(new ApplicationException("This event is never fired !!! Handler " + value + " will never be called !!!"));
            }
            remove
            {
                Guard.Throw(new ApplicationException("This event is never fired !!! Handler " + value + " will never be called !!!"));
            }
        }
        private event EventHandler m_closingEvent;
        public event EventHandler ViewClosing
        {
            add
            {
                // Handlers are added and removed while a lock on this instance is held.
                lock (this)
                {
                    m_closingEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_closingEvent -= value;
                }
            }
        }
        private void OnClose()
        {
            // Handlers run synchronously with EventArgs.Empty; when there are no subscribers,
            // nothing happens.
            if (m_closingEvent != null)
            {
                m_closingEvent(this, EventArgs.Empty);
            }
        }

        private event EventHandler m_showingEvent;
        public event EventHandler ViewShowing
        {
            add
            {
                lock (this)
                {
                    m_showingEvent += value;
                }
            }
            remove
            {
                lock (this)
                {
                    m_showingEvent -= value;
                }
            }
        }

        private void OnShow()
        {
            if (m_showingEvent != null)
            {
                m_showingEvent(this, EventArgs.Empty);
            }
        }
        #endregion

        #region IApplicationViewItemContainer<IApplicationReportViewItemFactory> Members

        /// <summary>
        /// The section's own hook runs first, then each registered child wraps its controls using
        /// the same factory.
        /// </summary>
        public void WrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            OnWrapControlsInViewItems(factory);

            foreach (IApplicationReportControl control in m_listOfChildReportControls)
            {
                control.WrapControlsInViewItems(factory);
            }
        }

        [CoverageExcludeAttribute]
        protected virtual void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
        }

        /// <summary>
        /// Reverses the wrap order: children are unwrapped first, then the section's own hook runs.
        /// </summary>
        public void UnwrapControlsFromViewItems()
        {
            foreach (IApplicationReportControl control in m_listOfChildReportControls)
            {
                control.UnwrapControlsFromViewItems();
            }

            OnUnwrapControlsFromViewItems();
        }

        [CoverageExcludeAttribute]
        protected virtual void OnUnwrapControlsFromViewItems()
        {
        }

        #endregion

        [CoverageExcludeAttribute]
        protected void RegisterApplicationReportControl(IApplicationReportControl control)
        {
            // A null control is rejected before it can reach the child list.
            Guard.ThrowIfParamNull(control, "control");
            m_listOfChildReportControls.Add(control);
        }
    }
}
