/*
 * Builds the tabbed area that holds the event, edit trace, spans and trace info pages, and lets
 * other code enable or disable each tab. The constructor registers the object as the
 * IEventWorkZone service. Create must then be called to add a tab workspace under the parent view
 * and register the four pages into it. Each Enable method swaps a page's view info between a
 * prebuilt enabled and a disabled TabViewInfo through the view info service.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Menu;
using Ralsanex.Kernos.UI.Framework.Controls;

using System.Windows.Forms;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
	public class EventWorkZone : IEventWorkZone 
	{
		#region constructor
		/// <summary>
		/// Throws ArgumentNullException for a null context or parent view id. The view info service
		/// is fetched once here, before Create runs, and is reused by every Enable method.
		/// </summary>
		[CLSCompliant(false)]
		public EventWorkZone(IWorkContext mainContext, ViewID parentViewId)
		{
			if (mainContext == null)
			{
				throw new ArgumentNullException("mainContext");
			}
			if (parentViewId == null)
			{
				throw new ArgumentNullException("parentViewId");
			}

			this.mainContext = mainContext;
			this.parentViewId = parentViewId;

			this.viewInfoService = this.mainContext.Services.GetService<IViewInfoService>(ApplicationServices.ViewInfoService);

			// Register workspace service here
			this.mainContext.Services.RegisterService(this, typeof(IEventWorkZone), Name.IEventWorkZone);
		}
		#endregion constructor

		public void Create()
		{
			IViewRegistrationService viewRegistrationService
					= this.mainContext.Services.GetService<IViewRegistrationService>(ApplicationServices.ViewRegistrationService);

			IPrimaryApplicationWorkspaceService primaryWorkspaceService
                = this.mainContext.Services.GetService<IPrimaryApplicationWorkspaceService>();

			// Each page below is added with eventTabViewId as its container, which is the id given
			// to this tab workspace.
			primaryWorkspaceService.WorkspaceRegistration.Add(
				new TabWorkspaceBuilder(this.eventTabViewId, true, true, TabBarPosition.Top, TabBarStyle.Normal, null,
				BorderStyle.FixedSingle, primaryWorkspaceService.ZoneActivationManager, 4), new ZoneViewInfo("EventWorkZone"), this.parentViewId);

            // The page view ids are assigned only here, so until Create runs they are null and the
            // Enable methods return without effect.
            this.eventViewId = new ViewID(typeof(EventPage), new ViewContext("eventPageViewId"));
            // Each page is registered with its ...Enabled view info, so all four tabs start
            // enabled after Create until an Enable method is called with false.
            viewRegistrationService.Add(
				new NavigableZonePageBuilder<EventPage>(this.mainContext, this.eventViewId, primaryWorkspaceService.ZoneActivationManager, 5, true),
				this.eventTabViewInfoEnabled, this.eventTabViewId);

            this.editTraceViewId = new ViewID(typeof(EditTracePage), new ViewContext("editTracePageViewId"));
            viewRegistrationService.Add(
                new NavigableZonePageBuilder<EditTracePage>(this.mainContext, this.editTraceViewId, primaryWorkspaceService.ZoneActivationManager, 5, true),
                this.editTraceTabViewInfoEnabled, this.eventTabViewId);

            this.spanViewId = new ViewID(typeof(SpansPage), new ViewContext("spansPageViewId"));
            viewRegistrationService.Add(
                new NavigableZonePageBuilder<SpansPage>(this.mainContext, this.spanViewId, primaryWorkspaceService.ZoneActivationManager, 5, true),
                this.spanTabViewInfoEnabled, this.eventTabViewId);

            this.traceInfoViewId = new ViewID(typeof(TraceInfoPage), new ViewContext("traceInfoPageViewId"));
            viewRegistrationService.Add(
				new NavigableZonePageBuilder<TraceInfoPage>(this.mainContext, this.traceInfoViewId, primaryWorkspaceService.ZoneActivationManager, 5, true),
				this.traceInfoTabViewInfoEnabled, this.eventTabViewId);
		}

        /// <summary>
        /// Switches the event page between its enabled and disabled view info. Both share the same
        /// title resource and the number 1, so only the flag differs.
        /// </summary>
        public void EnableEventTab(bool enable)
        {
            if (null == this.eventViewId)
            {
                return;
            }

            if (enable)
            {
                this.viewInfoService.SetViewInfo(this.eventViewId, this.eventTabViewInfoEnabled);
            }
            else
            {
                this.viewInfoService.SetViewInfo(this.eventViewId, this.eventTabViewInfoDisabled);
            }
        }

        /// <summary>
        /// Follows the same pattern as EnableEventTab for the trace info page, and does nothing
        /// before Create.
        /// </summary>
        public void EnableTraceInfoTab(bool enable)
        {
            if (null == this.traceInfoViewId)
            {
                return;
            }

            if (enable)
            {
                this.viewInfoService.SetViewInfo(this.traceInfoViewId, this.traceInfoTabViewInfoEnabled);
            }
            else
            {
                this.viewInfoService.SetViewInfo(this.traceInfoViewId, this.traceInfoTabViewInfoDisabled);
            }
        }

        /// <summary>
        /// Follows the same pattern as EnableEventTab for the edit trace page, and does nothing
        /// before Create.
        /// </summary>
        public void EnableEditTraceTab(bool enable)
        {
            if (null == this.editTraceViewId)
            {
                return;
            }

            if (enable)
            {
                this.viewInfoService.SetViewInfo(this.editTraceViewId, this.editTraceTabViewInfoEnabled);
            }
            else
            {
                this.viewInfoService.SetViewInfo(this.editTraceViewId, this.editTraceTabViewInfoDisabled);
            }
        }

        /// <summary>
        /// Follows the same pattern as EnableEventTab for the spans page, whose title comes from
        /// Resources.TabAlignment, and does nothing before Create.
        /// </summary>
        public void EnableSpanTab(bool enable)
        {
            if (null == this.spanViewId)
            {
                return;
            }

            if (enable)
            {
                this.viewInfoService.SetViewInfo(this.spanViewId, this.spanTabViewInfoEnabled);
            }
            else
            {
                this.viewInfoService.SetViewInfo(this.spanViewId, this.spanTabViewInfoDisabled);
            }
        }

		#region private fields

		private IWorkContext mainContext;
		private ViewID parentViewId;
        /// <summary>
        /// A fixed id for the tab workspace created in Create, shared as the container of all four
        /// pages.
        /// </summary>
        private ViewID eventTabViewId = new ViewID(typeof(TabWorkspace), 2);
		private ViewID eventViewId;
        private ViewID editTraceViewId;
        private ViewID spanViewId;
		private ViewID traceInfoViewId;

        /// <summary>
        /// Each page has a pair of view infos that differs only in the boolean; within a pair the
        /// title resource and the trailing number, 1 to 4, are the same.
        /// </summary>
        private readonly TabViewInfo eventTabViewInfoEnabled = new TabViewInfo(Resources.TabEvent, String.Empty, true, 1);
        private readonly TabViewInfo eventTabViewInfoDisabled = new TabViewInfo(Resources.TabEvent, String.Empty, false, 1);
        private readonly TabViewInfo editTraceTabViewInfoEnabled = new TabViewInfo(Resources.TabEditTrace, String.Empty, true, 2);
        private readonly TabViewInfo editTraceTabViewInfoDisabled = new TabViewInfo(Resources.TabEditTrace, String.Empty, false, 2);
        private readonly TabViewInfo spanTabViewInfoEnabled = new TabViewInfo(Resources.TabAlignment, String.Empty, true, 3);
        private readonly TabViewInfo spanTabViewInfoDisabled = new TabViewInfo(Resources.TabAlignment, String.Empty, false, 3);
        private readonly TabViewInfo traceInfoTabViewInfoEnabled = new TabViewInfo(Resources.TabTraceInfo, String.Empty, true, 4);
        private readonly TabViewInfo traceInfoTabViewInfoDisabled = new TabViewInfo(Resources.TabTraceInfo, String.Empty, false, 4);

		private readonly IViewInfoService viewInfoService;


		#endregion private fields
	}
}
