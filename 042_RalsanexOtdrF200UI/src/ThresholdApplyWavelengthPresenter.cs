/*
 * Copies the threshold settings of one wavelength onto other wavelengths of a threshold
 * configuration. Wavelength and ThresholdConfiguration are set by the caller and echoed to the
 * view. ApplyConfiguration then reads the target wavelengths from the view's selection and
 * rewrites the configuration in place.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    public class ThresholdApplyWavelengthPresenter : IThresholdApplyWavelengthPresenter
    {
        #region Fields

        private IThresholdApplyWavelengthView view;
        private readonly TraceManager traceManager;
        private double wavelength;
        private Configuration.Threshold thresholdConfiguration;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public ThresholdApplyWavelengthPresenter(
            IWorkContext workContext,
            IThresholdApplyWavelengthView view,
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

            this.view = view;
            this.traceManager = traceManager;
        }

        #endregion

        #region Public properties

        public double Wavelength
        {
            get
            {
                return wavelength;
            }
            set
            {
                wavelength = value;
                view.Wavelength = value;
            }
        }

        public Configuration.Threshold ThresholdConfiguration
        {
            get
            {
                return thresholdConfiguration;
            }
            set
            {
                thresholdConfiguration = value;
                view.ThresholdConfiguration = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// ThresholdConfiguration has to be set before this is called.
        /// </summary>
        public void ApplyConfiguration()
        {
            // The lookup result is cloned only after the null check below. A wavelength with no
            // threshold therefore skips the copy.
            Ralsanex.Otdr.Threshold.BasicThreshold sourceThreshold =
                thresholdConfiguration.BasicThresholds.FindByWavelength(wavelength) as Ralsanex.Otdr.Threshold.BasicThreshold;

            if (sourceThreshold != null)
            {
                // One clone serves as a working template that is changed for each target. Each Add
                // below receives its own clone, so entries added earlier keep their values.
                sourceThreshold = sourceThreshold.Clone() as Ralsanex.Otdr.Threshold.BasicThreshold;
                // Selecting the source wavelength itself replaces its entry with an equal copy.
                foreach (double selectedWavelength in view.SelectedWavelengths)
                {
                    Ralsanex.Otdr.Threshold.BasicThreshold destinationThreshold =
                        thresholdConfiguration.BasicThresholds.FindByWavelength(selectedWavelength);

                    if (destinationThreshold == null)
                    {
                        continue;
                    }

                    // The copy takes the target's wavelength and keeps the target's fiber code.
                    // With the source at 1310 and 1550 selected, the 1550 entry gets the 1310
                    // values but keeps its own wavelength and fiber code.
                    sourceThreshold.Wavelength = selectedWavelength;
                    sourceThreshold.FiberCode = destinationThreshold.FiberCode;

                    // Remove followed by Add replaces the threshold in place. A selected
                    // wavelength with no threshold is skipped above.
                    thresholdConfiguration.BasicThresholds.Remove(destinationThreshold);
                    thresholdConfiguration.BasicThresholds.Add(sourceThreshold.Clone() as Ralsanex.Otdr.Threshold.BasicThreshold);
                }
            }

            // Sorting runs even when no source threshold was found, so the list is reordered on
            // every call.
            thresholdConfiguration.BasicThresholds.Sort();
        }

        #endregion
    }
}
