/*
 * Forwards event-table requests to three collaborators. Selection and trace-file refresh go to the
 * event view. Zooming and the zoom-on-activation flag go to the trace manager. Marker positions
 * and visibility go to the graphic presenter. The graphic presenter is not passed in: it is looked
 * up lazily from the presenter factory, which is resolved from the work context at construction,
 * and cached once found. While no graphic presenter can be found, marker calls do nothing.
 */
namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Otdr.DataModel;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
    using Ralsanex.Otdr.F200.UI.View;

    public class EventPresenter : IEventPresenter
    {
        /// <summary>
        /// The zoom flag exposed below lives on this object, so setting it here changes it for any
        /// other code using the same TraceManager instance.
        /// </summary>
        private readonly TraceManager traceManager;
        private Factory           presenterFactory;
        private IEventView        view;
        private IWorkContext      workContext;
        /// <summary>
        /// Stays null until GetGraphicPresenter gets an IGraphicPresenter from the factory, then
        /// keeps that instance.
        /// </summary>
        private IGraphicPresenter graphicPresenter;

        [CLSCompliant(false)]
        public EventPresenter(IWorkContext workContext, IEventView view, TraceManager traceManager)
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
                throw new ArgumentException("traceManager");
            }

            this.workContext  = workContext;
            this.view         = view;
            this.traceManager = traceManager;

            // Resolved once here, but the graphic presenter is not requested until a marker call
            // first needs it.
            presenterFactory  = workContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
        }

        /// <summary>
        /// No copy is kept here; reads and writes pass straight to the view.
        /// </summary>
        public TraceFile TraceFile
        {
            get
            {
                return view.TraceFile;
            }

            set
            {
                view.TraceFile = value;
            }
        }

        public bool ZoomOnEventOnFeatureActivation
        {
            get
            {
                return traceManager.ZoomOnEventOnFeatureActivation;
            }

            set
            {
                traceManager.ZoomOnEventOnFeatureActivation = value;
            }
        }

        #region IEventPresenter members

        public void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            // GetGraphicPresenter fills the field as a side effect, which is why the next line can
            // use the field instead of the return value.
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.EnableMarkersForSelection(subMarkerA, markerA, markerB, subMarkerB);
            }
        }

        public void RefreshTraceFile()
        {
            view.RefreshTraceFile();
        }

        public void SelectEvent(Event eventToSelect)
        {
            view.SelectEvent(eventToSelect);
        }

        public void SelectIndexByDistance(double position)
        {
            view.SelectIndexByDistance(position);
        }

        public void SetMarkerAInGraphic(double markerPosition)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.MarkerAPosition = markerPosition;
            }
        }

        public void SetMarkerBInGraphic(double markerPosition)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.MarkerBPosition = markerPosition;
            }
        }

        public void SetSubMarkerAInGraphic(double markerPosition)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.SubMarkerAPosition = markerPosition;
            }
        }

        public void SetSubMarkerBInGraphic(double markerPosition)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.SubMarkerBPosition = markerPosition;
            }
        }

        public void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.ShowMarkers(subMarkerA, markerA, markerB, subMarkerB);
            }
        }

        public void ZoomOnEvent(Event eventToZoomOn, bool forceZoom)
        {
            traceManager.ZoomOnEvent(eventToZoomOn, forceZoom);
        }

        #endregion

        /// <summary>
        /// Asks the factory only while the cache is null. If the factory returns something that is
        /// not an IGraphicPresenter, the as cast yields null, nothing is cached, and the next call
        /// asks again.
        /// </summary>
        private IGraphicPresenter GetGraphicPresenter()
        {
            if (graphicPresenter == null)
            {
                graphicPresenter = presenterFactory.GetPresenter(Presenter.Name.Graphic) as IGraphicPresenter;
            }

            return graphicPresenter;
        }
    }
}
