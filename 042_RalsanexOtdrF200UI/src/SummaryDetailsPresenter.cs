/*
 * Feeds the summary details view with display items built from the TraceManager's active trace
 * file. The items are rebuilt on each read of DisplayItems from the active file, its active
 * wavelength and the application view. RefreshView hands control to the view, which can then read
 * them.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    public class SummaryDetailsPresenter : ISummaryDetailsPresenter
    {
        #region Fields

        private ISummaryDetailsView view;
        private readonly TraceManager traceManager;

        /// <summary>
        /// Only stored and returned through TraceFileInfo; DisplayItems builds its list without it.
        /// </summary>
        private TraceFileInfo traceFileInfo;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public SummaryDetailsPresenter(
            IWorkContext workContext,
            ISummaryDetailsView view,
            TraceManager traceManager)
        {
            // workContext is checked for null but is not kept.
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

            this.view = view;
            this.traceManager = traceManager;
        }

        #endregion

        #region Public properties

        public TraceFileInfo TraceFileInfo
        {
            get
            {
                return traceFileInfo;
            }
            set
            {
                traceFileInfo = value;
            }
        }

        public List<SummaryDetailsItem> DisplayItems
        {
            get
            {
                // Requires an active trace file, because its ActiveWavelength is read here.
                return SummaryDetailsFormatter.BuildSummaryDetails(
                    traceManager.ActiveTraceFile,
                    traceManager.ActiveTraceFile.ActiveWavelength,
                    traceManager.ApplicationView);
            }
        }

        #endregion

        #region Public methods

        public void RefreshView()
        {
            view.RefreshView();
        }

        #endregion

    }
}
