using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The ApplicationReportControl class is the base application report control class to expose an XRControl as a composite report control.</summary>
    public class ApplicationReportControl : XRControl, IApplicationReportControl, IApplicationViewItemContainer<IApplicationReportViewItemFactory>
    {
        /// <summary>The list of RegisterApplicationReportControl(..) controls that belong to this ApplicationReportControl.</summary>
        private readonly List<IApplicationReportControl> m_listOfChildAppControls = new List<IApplicationReportControl>();

        /// <summary>The contructor of the ApplicationReportControl initializes the control according to underlying DevExpress framework.</summary>
        public ApplicationReportControl()
        {          
        }

        #region IApplicationControl Members

        /// <summary>Returns the underlying XRControl of this report control.</summary>
        public XRControl Control
        {
            // The composite control is itself the XRControl, so this property returns this
            // instance.
            get { return this; }
        }

        #endregion

        #region IApplicationViewContent Members

        /// <summary>Wraps all raw DevExpress controls into the platform specific IViewItem controls.</summary>
        /// <param name="factory">The IApplicationReportViewItemFactory to use for the view item wrapping.</param>
        public void WrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            // The parent's own controls are wrapped first, and then the children are wrapped in
            // the order they were registered.
            OnWrapControlsInViewItems(factory);
            foreach (IApplicationReportControl childControl in m_listOfChildAppControls)
            {
                childControl.WrapControlsInViewItems(factory);
            }
        }

        /// <summary>Resets / clears all IViewItem controls.</summary>
        public void UnwrapControlsFromViewItems()
        {
            // Unwrapping runs in the reverse order: children first, then the parent's own hook,
            // which mirrors the order used when wrapping.
            foreach (IApplicationReportControl childControl in m_listOfChildAppControls)
            {
                childControl.UnwrapControlsFromViewItems();
            }
            OnUnwrapControlsFromViewItems();
        }

        #endregion

        #region Internal/friend members
        /// <summary>Adds the given control to the internal controls list of this report control. The wrapping of all Registered controls is managed by this ApplicationReportControl.</summary>
        /// <param name="control">The IApplicationReportControl control to be added to the internal controls list of this class. The control may no be null.</param>
        /// <exception cref="Ralsanex.Kernos.Framework.Core.GuardException">Thrown when control is null.</exception>
        protected void RegisterApplicationReportControl(IApplicationReportControl control)
        {
            // Null children are rejected here so that the wrap and unwrap loops never meet a null
            // entry.
            Guard.ThrowIfParamNull(control, "control");

            // Nothing prevents duplicates, so a control registered twice is wrapped and unwrapped
            // twice.
            m_listOfChildAppControls.Add(control);
        }
        #endregion

        /// <summary>Hook method for implementations of the ReportControl to be able to wrap all supported controls to the view item equivalents.</summary>
        /// <param name="factory"></param>
        protected virtual void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            //dummy no-op implementation
        }

        /// <summary>Hook method for implementations of the ReportControl to be able to clear/reset all supported controls to the view item equivalents.</summary>
        protected virtual void OnUnwrapControlsFromViewItems()
        {
            //dummy no-op implementation
        }
    }
}
