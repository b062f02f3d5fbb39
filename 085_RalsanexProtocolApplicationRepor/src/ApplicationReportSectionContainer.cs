/*
 * Generic counterpart of the application report section, for sections whose child controls are
 * built from a factory provider of type TFactoryProvider. Lifecycle calls from ReportSection are
 * forwarded to OnApplication* hooks: ViewShowing is raised after the show hook, and ViewClosing is
 * raised before the destroy hook. CreateAndRegisterApplicationReportControls is expected to build
 * and register the children. The wrap and unwrap passes then walk that child list, so a control
 * must be registered before WrapControlsInViewItems is called to be included.
 */
namespace Ralsanex.Protocol.Application.Report
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraReports.UI;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

    public class ApplicationReportSectionContainer<TFactoryProvider> : ReportSection, IApplicationReportSectionContainer<TFactoryProvider>
        where TFactoryProvider : IApplicationReportControlFactoryProvider
    {
        #region Members
        /// <summary>
        /// Filled by RegisterApplicationReportControl, normally from an override of
        /// OnCreateAndRegisterApplicationReportControls. The order of registration is the order of
        /// wrapping.
        /// </summary>
        private readonly List<IApplicationReportControl> m_listOfChildReportControls = new List<IApplicationReportControl>();
        #endregion

        #region Constructors

        public ApplicationReportSectionContainer() : base()
        {
        }

        #endregion

        #region IApplicationReportSectionContainer<TFactoryProvider> Members

        protected sealed override void OnCreateView(ViewID ID, object tag)
        {
            OnApplicationCreateView(ID, tag);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
        }

        /// <summary>
        /// The subclass hook runs before ViewShowing subscribers are notified, so they see the
        /// section after its own show work is done.
        /// </summary>
        protected sealed override void OnShowView()
        {
            OnApplicationShowView();

            OnShow();
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationShowView()
        {
        }

        protected override void OnApplyViewInfo(IReportSectionViewInfo oldDisplayInfo, IReportSectionViewInfo newDisplayInfo)
        {
            OnApplicationApplyViewInfo(oldDisplayInfo, newDisplayInfo);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationApplyViewInfo(IReportSectionViewInfo oldDisplayInfo, IReportSectionViewInfo newDisplayInfo)
        {
        }

        /// <summary>
        /// ViewClosing subscribers are notified before the subclass tears down its view.
        /// </summary>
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
        /// Adding or removing a handler passes an ApplicationException to Guard.Throw instead of
        /// storing the handler.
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
            // Both event accessors lock on this instance while they change the handler list.
            add
            {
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
        /// <summary>
        /// Invokes the closing handlers synchronously with EventArgs.Empty, or does nothing when
        /// none are attached.
        /// </summary>
        private void OnClose()
        {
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
        /// The container's own hook wraps first, then each child in registration order.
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
        /// Children are unwrapped before the container's own hook runs, which mirrors the wrap
        /// order.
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

        #region IApplicationReportControlCreator<TFactoryProvider> Members
        public void CreateAndRegisterApplicationReportControls(TFactoryProvider factoryProvider)
        {
            OnCreateAndRegisterApplicationReportControls(factoryProvider);
        }

        /// <summary>
        /// The base body passes an ApplicationException to Guard.Throw, so every subclass must
        /// override this method and not call the base. CreateAndRegisterApplicationReportControls
        /// has no other behaviour.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnCreateAndRegisterApplicationReportControls(TFactoryProvider factoryProvider)
        {
            Guard.Throw(new ApplicationException("If you are a ReportSectionContainer, you should create and/or register your AppControls !!"));
        }
        #endregion

        /// <summary>
        /// Null controls are rejected. A control added twice stays in the list twice and is wrapped
        /// twice.
        /// </summary>
        protected void RegisterApplicationReportControl(IApplicationReportControl control)
        {
            Guard.ThrowIfParamNull(control, "control");
            m_listOfChildReportControls.Add(control);
        }
    }
}
