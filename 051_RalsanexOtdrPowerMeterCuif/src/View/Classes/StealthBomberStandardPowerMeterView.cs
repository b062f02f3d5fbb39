/*
 * Supplies the sizes, positions and fonts used to lay out a power meter view that shows one or two
 * wavelength readings. Most properties pass a layout resource value straight through, read fresh
 * on each access. A few positions and the first status panel size instead check
 * PlugOperations.ProcessingMeasurements.Count on every read and pick a one-measurement or
 * two-measurement resource. Callers should therefore read them after that collection holds the
 * current measurements. Both power-value font properties hand out the same Font field.
 */
using System.Drawing;
using Ralsanex.Kernos.Instrument.PowerMeter;
using LayoutResources = Ralsanex.Otdr.PowerMeter.Cuif.Resources.StealthBomberStandardPowerMeterView.StealthBomberStandardPowerMeterView;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View.Classes
{
    /// <summary>
    /// Class to handle Powermeter general view information
    /// This class provides information related to all powermeter views including measuring one wavelength or two wavelengths.
    /// </summary>
    internal class StealthBomberStandardPowerMeterView : IPowerMeterControlsInformation
    {
        /// <summary>
        /// Both power-value font properties return this one Font object, a 30 pt bold Tahoma.
        /// Changing or disposing it through one property also affects the other, and this class
        /// never disposes it.
        /// </summary>
        Font powerLabelFont = new Font("Tahoma", 30f, FontStyle.Bold);

        public Size PowerMeterViewSize
        {
            // Each plain property here returns the resource value unchanged; nothing is scaled or
            // offset in this class.
            get { return LayoutResources.PowerMeterViewSize; }
        }

        public Size IdentifierLabelSize
        {
            get { return LayoutResources.IdentifierLabelSize; }
        }

        public Size FirstWavelengthLabelSize
        {
            get { return LayoutResources.FirstWavelengthLabelSize; }
        }

        public Size SecondWavelengthLabelSize
        {
            get { return LayoutResources.SecondWavelengthLabelSize; }
        }

        public Size PowerValueForFirstWavelengthLabelSize
        {
            get { return LayoutResources.PowerValueForFirstWavelengthLabelSize; }
        }

        public Size PowerValueForSecondWavelengthLabelSize
        {
            get { return LayoutResources.PowerValueForSecondWavelengthLabelSize; }
        }

        public Size ThresholdCaptionForFirstWavelengthLabelSize
        {
            get { return LayoutResources.ThresholdCaptionForFirstWavelengthLabelSize; }
        }

        public Size PowerUnitForFirstWavelengthLabelSize
        {
            get { return LayoutResources.PowerUnitForFirstWavelengthLabelSize; }
        }

        public Size PowerCaptionLabelSize
        {
            get { return LayoutResources.PowerCaptionLabelSize; }
        }

        public Size ThresholdCaptionForSecondWavelengthLabelSize
        {
            get { return LayoutResources.ThresholdCaptionForSecondWavelengthLabelSize; }
        }

        public Size PowerUnitForSecondWavelengthLabelSize
        {
            get { return LayoutResources.PowerUnitForSecondWavelengthLabelSize; }
        }

        public Size QuickSaveButtonSize
        {
            get { return LayoutResources.QuickSaveButtonSize; }
        }

        public Size WavelengthsComboSize
        {
            get { return LayoutResources.WavelengthsComboSize; }
        }

        public Size WavelengthCaptionLabelSize
        {
            get { return LayoutResources.WavelengthCaptionLabelSize; }
        }

        public Size MaximumPowerThresholdForFirstWavelengthLabelSize
        {
            get { return LayoutResources.MaximumPowerThresholdForFirstWavelengthLabelSize; }
        }

        public Size MinimumPowerThresholdForFirstWavelengthLabelSize
        {
            get { return LayoutResources.MinimumPowerThresholdForFirstWavelengthLabelSize; }
        }

        public Size MaximumPowerThresholdForSecondWavelengthLabelSize
        {
            get { return LayoutResources.MaximumPowerThresholdForSecondWavelengthLabelSize; }
        }

        public Size MinimumPowerThresholdForSecondWavelengthLabelSize
        {
            get { return LayoutResources.MinimumPowerThresholdForSecondWavelengthLabelSize; }
        }

        public Size StatusPanelForFirstMeasureSize
        {
            get
            {
                // Counts other than 1 or 2 leave this at Size.Empty, so the panel gets zero width
                // and height. For example, a count of 3 returns 0 x 0.
                Size powerMeasureStatusPanelSize = Size.Empty;

                if(PlugOperations.ProcessingMeasurements.Count == 1)
                {                 
                    powerMeasureStatusPanelSize = LayoutResources.StatusPanelForFirstMeasureSizeFor1Meas;
                }
                else if(PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    powerMeasureStatusPanelSize = LayoutResources.StatusPanelForFirstMeasureSizeFor2Meas;
                }

                return powerMeasureStatusPanelSize;
            }
        }

        public Size StatusPanelForSecondMeasureSize
        {
            // Unlike the first panel, this size does not depend on the measurement count, so the
            // same value is returned even when only one measurement is running.
            get { return LayoutResources.StatusPanelForSecondMeasureSize; }
        }

        public Point IdentifierLabelLocation
        {
            get { return LayoutResources.IdentifierLabelLocation; }
        }

        public Point FirstWavelengthLabelLocation
        {
            get { return LayoutResources.FirstWavelengthLabelLocation; }
        }

        public Point SecondWavelengthLabelLocation
        {
            get { return LayoutResources.SecondWavelengthLabelLocation; }
        }

        public Point PowerValueForFirstWavelengthLabelLocation
        {
            get
            {
                Point powerValueForFirstWlLocation = Point.Empty;

                // Only a count of exactly 1 selects the one-measurement location. Every other
                // count, including 0 or 3, falls through to the two-measurement location.
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    powerValueForFirstWlLocation = LayoutResources.PowerValueForFirstWavelengthLabelLocationFor1Meas;
                }
                else 
                {
                    powerValueForFirstWlLocation = LayoutResources.PowerValueForFirstWavelengthLabelLocationFor2Meas;
                }

                return powerValueForFirstWlLocation;
            }
        }

        public Point PowerValueForSecondWavelengthLabelLocation
        {
            get
            {
                Point powerValueForSecondWlLocation = Point.Empty;

                // The second power value has a position only with two measurements. For a count of
                // 1 this returns Point.Empty, which is (0, 0), the top-left corner of the
                // container.
                if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    powerValueForSecondWlLocation = LayoutResources.PowerValueForSecondWavelengthLabelLocationFor2Meas;
                }

                return powerValueForSecondWlLocation;
            }
        }

        public Point ThresholdCaptionForFirstWavelengthLabelLocation
        {
            get { return LayoutResources.ThresholdCaptionForFirstWavelengthLabelLocation; }
        }

        public Point ThresholdCaptionForSecondWavelengthLabelLocation
        {
            get { return LayoutResources.ThresholdCaptionForSecondWavelengthLabelLocation; }
        }

        public Point PowerCaptionLabelLocation
        {
            get { return LayoutResources.PowerCaptionLabelLocation; }
        }

        public Point PowerUnitForFirstWavelengthLabelLocation
        {
            get
            {
                Point powerUnitForFirstWlLocation = Point.Empty;
                // This tests for 2 rather than 1, so the fallback runs the other way from the
                // power value location. A count of 0 gives the one-measurement unit location here
                // but the two-measurement value location above.
                if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    powerUnitForFirstWlLocation = LayoutResources.PowerUnitForFirstWavelengthLabelLocationFor2Meas;
                }
                else
                {
                    powerUnitForFirstWlLocation = LayoutResources.PowerUnitForFirstWavelengthLabelLocationFor1Meas;
                }

                return powerUnitForFirstWlLocation;
            }
        }

        public Point PowerUnitForSecondWavelengthLabelLocation
        {
            get { return LayoutResources.PowerUnitForSecondWavelengthLabelLocation; }
        }

        public Point QuickSaveButtonLocation
        {
            get { return LayoutResources.QuickSaveButtonLocation; }
        }

        public Point WavelengthsComboLocation
        {
            get { return LayoutResources.WavelengthsComboLocation; }
        }

        public Point WavelengthCaptionLabelLocation
        {
            get { return LayoutResources.WavelengthCaptionLabelLocation; }
        }

        public Point MaximumPowerThresholdForFirstWavelengthLabelLocation
        {
            get { return LayoutResources.MaximumPowerThresholdForFirstWavelengthLabelLocation; }
        }

        public Point MinimumPowerThresholdForFirstWavelengthLabelLocation
        {
            get { return LayoutResources.MinimumPowerThresholdForFirstWavelengthLabelLocation; }
        }

        public Point MaximumPowerThresholdForSecondWavelengthLabelLocation
        {
            get { return LayoutResources.MaximumPowerThresholdForSecondWavelengthLabelLocation; }
        }

        public Point MinimumPowerThresholdForSecondWavelengthLabelLocation
        {
            get { return LayoutResources.MinimumPowerThresholdForSecondWavelengthLabelLocation; }
        }

        public Point StatusPanelForFirstMeasureLocation
        {
            get
            {
                Point powerMeasureStatusPanelLocation = Point.Empty;

                // This uses the same rule as the first panel size: 1 and 2 select their resources
                // and any other count returns Point.Empty. Size and location therefore stay
                // matched for any given count.
                if (PlugOperations.ProcessingMeasurements.Count == 1)
                {
                    powerMeasureStatusPanelLocation = LayoutResources.StatusPanelForFirstMeasureLocationFor1Meas;
                }
                else if (PlugOperations.ProcessingMeasurements.Count == 2)
                {
                    powerMeasureStatusPanelLocation = LayoutResources.StatusPanelForFirstMeasureLocationFor2Meas;
                }

                return powerMeasureStatusPanelLocation;
            }
        }

        /// <summary>
        /// Like the second panel size, this location is fixed and ignores the measurement count.
        /// </summary>
        public Point StatusPanelForSecondMeasureLocation
        {
            get { return LayoutResources.StatusPanelForSecondMeasureLocation; }
        }

        /// <summary>
        /// Both readings are drawn with the one shared font, so they always render at identical
        /// size and weight.
        /// </summary>
        public Font FontOfPowerValueForFirstWavelength
        {
            get { return powerLabelFont; }
        }

        public Font FontOfPowerValueForSecondWavelength
        {
            get { return powerLabelFont; }
        }
    }
}
