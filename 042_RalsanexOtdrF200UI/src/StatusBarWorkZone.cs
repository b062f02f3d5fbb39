/*
 * Registers the status bar area of the UI: a deck workspace placed under the given parent view,
 * and the status bar page inside that deck. Create performs both registrations through the main
 * context's workspace and view registration services. The constructor only checks and stores its
 * arguments.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI
{
    public class StatusBarWorkZone
    {
        #region Fields

        /// <summary>
        /// A fixed deck ID shared by both registrations, so the page is placed in this deck.
        /// </summary>
        private ViewID statusBarDeckViewId = new ViewID(typeof(DeckWorkspace), 2);

        private IWorkContext mainContext;
        private ViewID parentViewId;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public StatusBarWorkZone(IWorkContext mainContext, ViewID parentViewId)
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
        }

        #endregion

        #region Public methods

        public void Create()
        {
            // The deck is registered first, and the page registration below names the deck's ID as
            // its parent.
            mainContext.Services.GetService<IWorkspaceRegistrationService>(ApplicationServices.WorkspaceRegistrationService)
                .Add(new DeckWorkspaceBuilder(statusBarDeckViewId, false, false),
                    new ZoneViewInfo("StatusBarWorkZone"),
                    parentViewId);

            IViewRegistrationService viewRegistrationService = mainContext.Services.GetService<IViewRegistrationService>(ApplicationServices.ViewRegistrationService);
            ViewID statusBarViewId = new ViewID(typeof(StatusBarPage), 1);
            viewRegistrationService.Add(new PageBuilder<StatusBarPage>(mainContext, statusBarViewId, false), new ViewInfo(),
                statusBarDeckViewId);
        }

        #endregion

    }
}
