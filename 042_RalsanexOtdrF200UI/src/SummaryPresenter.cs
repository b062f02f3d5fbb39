/*
 * Connects the summary view to the shared TraceManager. Direction and wavelength choices made in
 * the view become the manager's application view and selected wavelength. Locate requests lead the
 * user to the first failure in a trace file. The handlers are attached once, in the constructor.
 * Read-only properties expose the manager's application view, active file and wavelength, and
 * RefreshPage and UpdateSelection forward to the view.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    public class SummaryPresenter : ISummaryPresenter
    {
        #region Fields

        private Factory presenterFactory;
        private ISummaryView view;
        private IWorkContext workContext;
        private TraceManager traceManager;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public SummaryPresenter(
            IWorkContext workContext,
            ISummaryView view,
            TraceManager traceManager)
        {
            if (workContext == null)
            {
                throw new ArgumentNullException("workContext");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (traceManager == null)
            {
                throw new ArgumentNullException("traceManager");
            }

            this.workContext = workContext;
            this.view = view;
            this.traceManager = traceManager;

            presenterFactory = workContext.Services.GetService<Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);

            // These subscriptions stay in place for the presenter's lifetime; nothing here
            // detaches them.
            this.view.DirectionChanged += new EventHandler<DirectionChangedEventArgs>(view_DirectionChanged);
            this.view.LocateRequested += new EventHandler<LocateRequestedEventArgs>(view_LocateRequested);
            this.view.WavelengthChanged += new EventHandler<WavelengthChangedEventArgs>(view_WavelengthChanged);
        }

        #endregion

        #region Event handlers

        private void view_DirectionChanged(object sender, DirectionChangedEventArgs e)
        {
            traceManager.ApplicationView = e.NewDirection;
        }

        private void view_LocateRequested(object sender, LocateRequestedEventArgs e)
        {
            // A request without trace file info does nothing.
            if (e.TraceFileInfoToLocate == null)
            {
                return;
            }

            Event failedEvent = null;

            // Entries are scanned in order, and the first one with any failed check wins. Within
            // an entry, attenuation, connector loss, reflectance and splice loss are tested in
            // that order, and each leads to the same associated event. Attenuation and reflectance
            // may be null, in which case their checks are skipped.
            foreach (EventThresholdInfo infos in e.TraceFileInfoToLocate.EventsThresholdInfos)
            {
                if (infos.Attenuation != null
                    && infos.Attenuation.Status == MeasureState.Fail)
                {
                    failedEvent = infos.AssociatedEvent;
                    break;
                }
                else if (infos.ConnectorLoss.Status == MeasureState.Fail)
                {
                    failedEvent = infos.AssociatedEvent;
                    break;
                }
                else if (infos.Reflectance != null
                    && infos.Reflectance.Status == MeasureState.Fail)
                {
                    failedEvent = infos.AssociatedEvent;
                    break;
                }
                else if (infos.SpliceLoss.Status == MeasureState.Fail)
                {
                    failedEvent = infos.AssociatedEvent;
                    break;
                }
            }

            IViewActivationService viewActivationService = workContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService);
            // When no event failed, a trace whose overall ThresholdStatus is Fail opens the trace
            // info page and asks its presenter to select the first failed item. Otherwise nothing
            // is shown.
            if (failedEvent == null)
            {
                if (e.TraceFileInfoToLocate.ThresholdStatus == MeasureState.Fail)
                {
                    viewActivationService.LoadView(new ViewID(typeof (TraceInfoPage),
                        new ViewContext("traceInfoPageViewId")));

                    ITraceInfoPresenter traceInfoPresenter = presenterFactory.GetPresenter(Presenter.Name.TraceInfo) as ITraceInfoPresenter;
                    // If the factory does not return an ITraceInfoPresenter, the page stays loaded
                    // but nothing is selected.
                    if (traceInfoPresenter != null)
                    {
                        traceInfoPresenter.SelectFirstFailed();
                    }
                }
            }
            else
            {
                // The event page loads before the graphic page. The failed event then becomes the
                // active event and is zoomed onto, with true as the second argument.
                viewActivationService.LoadView(new ViewID(typeof (EventPage),
                    new ViewContext("eventPageViewId")));

                viewActivationService.LoadView(new ViewID(typeof (GraphicPage),
                    new ViewContext("graphicPageViewId")));

                traceManager.ActiveEvent = failedEvent;
                traceManager.ZoomOnEvent(failedEvent, true);
            }
        }

        private void view_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            traceManager.SelectWavelength(e.NewWavelength);
        }

        #endregion

        #region Public properties

        public ApplicationView ApplicationView
        {
            get
            {
                return traceManager.ApplicationView;
            }
        }

        public TraceFile TraceFile
        {
            get
            {
                return traceManager.ActiveTraceFile;
            }
        }

        public double Wavelength
        {
            get
            {
                // Reads through ActiveTraceFile, so it requires an active trace file.
                return traceManager.ActiveTraceFile.ActiveWavelength;
            }
        }

        #endregion

        #region Public methods

        public void RefreshPage()
        {
            view.RefreshPage();
        }

        public void UpdateSelection()
        {
            view.UpdateSelection();
        }

        #endregion

    }
}
