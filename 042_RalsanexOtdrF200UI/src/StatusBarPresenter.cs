/*
 * Supplies the status bar view with the file name and wavelength text of a trace file. Both
 * strings are computed on each read from the TraceFile property. Setting TraceFile makes the view
 * refresh at once, and the view pulls the new text through Filename and Wavelength. Both strings
 * are empty when there is no file or when the file has no active trace.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    public class StatusBarPresenter : IStatusBarPresenter
    {
        #region Fields

        private IWorkContext workContext;
        private IStatusBarView view;
        private readonly TraceManager traceManager;
        private Factory presenterFactory;

        /// <summary>
        /// Null until a caller sets it; it is not read from the TraceManager.
        /// </summary>
        private TraceFile traceFile;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public StatusBarPresenter(
            IWorkContext workContext,
            IStatusBarView view,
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
        }

        #endregion

        #region Public properties

        public TraceFile TraceFile
        {
            get
            {
                return traceFile;
            }
            set
            {
                traceFile = value;
                view.RefreshPage();
            }
        }

        public string Filename
        {
            get
            {
                // A file with no active trace shows an empty name, even though its Filename is
                // known.
                if (traceFile == null || traceFile.ActiveTrace == null)
                {
                    return string.Empty;
                }

                // FileInfo.Name keeps only the last path segment, so "traces/run1.sor" is shown as
                // "run1.sor".
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(traceFile.Filename);
                return fileInfo.Name;
            }
        }

        public string Wavelength
        {
            get
            {
                if (traceFile == null || traceFile.ActiveTrace == null)
                {
                    return string.Empty;
                }

                // The fiber code comes from the first physical fiber characteristic. That is the
                // trace's own for a single pulse trace, or its AB trace's for a bidirectional one;
                // the BA trace is never consulted.
                FiberCode fiberCode = FiberCode.Unknown;
                BidirectionalTrace bidirectionalTrace = traceFile.ActiveTrace as BidirectionalTrace;
                if (bidirectionalTrace == null)
                {
                    SinglePulseTrace singlePulseTrace = traceFile.ActiveTrace as SinglePulseTrace;
                    if (singlePulseTrace.PhysicalFiberCharacteristics.Count > 0)
                    {
                        fiberCode = singlePulseTrace.PhysicalFiberCharacteristics[0].FiberCode;
                    }
                }
                else if (bidirectionalTrace.TraceAB.PhysicalFiberCharacteristics.Count > 0)
                {
                    fiberCode = bidirectionalTrace.TraceAB.PhysicalFiberCharacteristics[0].FiberCode;
                }

                // With no fiber characteristics, FiberCode.Unknown remains, and the wavelength is
                // formatted without a fiber code.
                if (fiberCode == FiberCode.Unknown)
                {
                    return OtdrFormatter.FormatWavelength(traceFile.ActiveWavelength, true);
                }
                else
                {
                    // Both branches format the file's ActiveWavelength rather than a wavelength
                    // read from the trace.
                    return OtdrFormatter.FormatWavelengthByFiberCode(traceFile.ActiveWavelength, fiberCode, true);
                }
            }
        }

        #endregion
    }
}
