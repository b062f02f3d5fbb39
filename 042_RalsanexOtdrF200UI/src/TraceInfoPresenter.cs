/*
 * Connects the trace information view to the trace manager and to the graphic presenter. The trace
 * manager supplies the current view mode and active trace file, read live on each access. Marker
 * requests are sent on to a graphic presenter that is fetched from the presenter factory on first
 * use and then kept. Page refresh and first-failed selection go straight to the view.
 */
using System;

using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Configuration;
using Ralsanex.Kernos.Optical.PowerMeter;
using Ralsanex.Kernos.Optical.PowerMeter.Test;
using Ralsanex.Kernos.Optical.PowerMeter.Test.Endoscope;
using Ralsanex.Kernos.Optical.VisualFaultLocator;
using Ralsanex.Kernos.Optical.VisualFaultLocator.Test;
using Ralsanex.Kernos.Optical.Visualizer;
using Ralsanex.Kernos.Optical.Visualizer.Configuration;
using Ralsanex.Kernos.Optical.Visualizer.Test;
using Ralsanex.Kernos.Diagnostic;
using Ralsanex.Kernos.Diagnostic.Presenter;
using Ralsanex.Kernos.Diagnostic.Test;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.Configuration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Data;
using Ralsanex.Kernos.Graphics;
using Ralsanex.Kernos.Helper;
using Ralsanex.Kernos.IO;
using Ralsanex.Kernos.Math.LinearAlgebra;
using Ralsanex.Kernos.Net;
using Ralsanex.Kernos.Plugin;
using Ralsanex.Kernos.Plugin.Configuration;
using Ralsanex.Kernos.Service;
using Ralsanex.Kernos.Service.Configuration;
using Ralsanex.Kernos.Service.Security;
using Ralsanex.Kernos.Service.Session;
using Ralsanex.Kernos.Service.Setup;
using Ralsanex.Kernos.Service.VFL;
using Ralsanex.Kernos.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Diagnostics;
using Ralsanex.Kernos.UI.Framework.KeyboardShortcut;
using Ralsanex.Kernos.UI.Framework.Service;
using Ralsanex.Kernos.Windows.Forms;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Configuration;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.Otdr.Windows.Forms.Wizard;

namespace Ralsanex.Otdr.F200.UI {
    /// <summary>
    /// Defines the connection between the trace information and the graphic component
    /// </summary>
    public class TraceInfoPresenter : ITraceInfoPresenter {
        #region Attributes
        /// <summary>
        /// Stays null until GetGraphicPresenter first gets a non-null result from the factory.
        /// </summary>
        private IGraphicPresenter graphicPresenter;
        /// <summary>
        /// Taken from the work context services in the constructor and used only to find the
        /// graphic presenter.
        /// </summary>
        private Factory presenterFactory;
        private ITraceInfoView view;
        private readonly TraceManager traceManager;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor of the TraceInfoPresenter class
        /// </summary>
        /// <param name="workContext">The work context of the application</param>
        /// <param name="view">The view associated with this presenter</param>
        /// <param name="traceManager">The trace manager module</param>
        [CLSCompliant(false)]
        public TraceInfoPresenter(IWorkContext workContext, ITraceInfoView view, TraceManager traceManager) {
            if (workContext == null) {
                throw new ArgumentNullException("workContext");
            }
            if (view == null) {
                throw new ArgumentNullException("view");
            }
            if (traceManager == null) {
                throw new ArgumentNullException("traceManager");
            }
            this.traceManager = traceManager;
            // Only the factory is kept from the work context; the graphic presenter is looked up
            // later, when a marker method needs it.
            this.presenterFactory = workContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            this.view = view;
        }
        #endregion

        #region Public accessors/mutators
        public ApplicationView ApplicationView {
            get {
                return this.traceManager.ApplicationView;
            }
        }

        /// <summary>
        /// Returns whichever file is active at the time of the call, so it follows changes in the
        /// trace manager.
        /// </summary>
        public TraceFile TraceFile {
            get {
                return this.traceManager.ActiveTraceFile;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// When the factory gives no IGraphicPresenter, the call is skipped silently.
        /// </summary>
        public void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB) {
            IGraphicPresenter tmpGraphicPresenter = GetGraphicPresenter();
            if (tmpGraphicPresenter != null) {
                graphicPresenter.EnableMarkersForSelection(subMarkerA, markerA, markerB, subMarkerB);
            }
        }

        public void RefreshPage() {
            view.RefreshPage();
        }

        public void SelectFirstFailed() {
            this.view.SelectFirstFailed();
        }

        /// <summary>
        /// Uses the same lazy lookup as EnableMarkersForSelection and is also skipped when no
        /// graphic presenter is available.
        /// </summary>
        public void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB) {
            IGraphicPresenter tmpGraphicPresenter = GetGraphicPresenter();
            if (tmpGraphicPresenter != null) {
                graphicPresenter.ShowMarkers(subMarkerA, markerA, markerB, subMarkerB);
            }
        }

        /// <summary>
        /// A null result is not kept, so the factory is asked again on the next call; after one
        /// success the cached presenter is reused.
        /// </summary>
        private IGraphicPresenter GetGraphicPresenter() {
            if (graphicPresenter == null) {
                graphicPresenter = presenterFactory.GetPresenter(Presenter.Name.Graphic) as IGraphicPresenter;
            }
            return graphicPresenter;
        }
        #endregion
    }
}
