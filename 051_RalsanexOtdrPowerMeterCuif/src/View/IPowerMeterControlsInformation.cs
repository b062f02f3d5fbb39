/*
 * Declares read-only sizes and locations from System.Drawing for the controls of the power meter
 * view, plus fonts for the two power value labels. Members are grouped into a first and second
 * wavelength or measure set: labels for wavelength, power value, unit, threshold caption, and
 * maximum and minimum threshold, and a status panel. Beside these sets there are shared placements
 * for the identifier label, power caption, wavelength caption, quick-save button and wavelengths
 * combo. Callers can read the whole layout without reaching into the view's controls.
 */
using System.Drawing;

namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    interface IPowerMeterControlsInformation
    {
        /// <summary>
        /// Size of the whole view, separate from the per-control Size and Point pairs below.
        /// </summary>
        Size PowerMeterViewSize { get; }

        Size IdentifierLabelSize { get; }
        Point IdentifierLabelLocation { get; }

        Size FirstWavelengthLabelSize { get; }
        Point FirstWavelengthLabelLocation { get; }

        Size SecondWavelengthLabelSize { get; }
        Point SecondWavelengthLabelLocation { get; }

        Size PowerValueForFirstWavelengthLabelSize { get; }
        Point PowerValueForFirstWavelengthLabelLocation { get; }
        /// <summary>
        /// Only the two power value labels also expose a Font; every other control here exposes
        /// placement alone.
        /// </summary>
        Font FontOfPowerValueForFirstWavelength { get; }

        Size PowerValueForSecondWavelengthLabelSize { get; }
        Point PowerValueForSecondWavelengthLabelLocation { get; }
        Font FontOfPowerValueForSecondWavelength { get; }

        Size ThresholdCaptionForFirstWavelengthLabelSize { get; }
        Point ThresholdCaptionForFirstWavelengthLabelLocation { get; }

        Size ThresholdCaptionForSecondWavelengthLabelSize { get; }
        Point ThresholdCaptionForSecondWavelengthLabelLocation { get; }

        /// <summary>
        /// The power caption has a single placement shared by both measures, unlike the
        /// per-wavelength unit labels that follow.
        /// </summary>
        Size PowerCaptionLabelSize { get; }
        Point PowerCaptionLabelLocation { get; }

        Size PowerUnitForFirstWavelengthLabelSize { get; }
        Point PowerUnitForFirstWavelengthLabelLocation { get; }

        Size PowerUnitForSecondWavelengthLabelSize { get; }
        Point PowerUnitForSecondWavelengthLabelLocation { get; }

        /// <summary>
        /// The quick-save button, wavelengths combo and wavelength caption each have one placement,
        /// not a first and second copy.
        /// </summary>
        Size QuickSaveButtonSize { get; }
        Point QuickSaveButtonLocation { get; }

        Size WavelengthsComboSize { get; }
        Point WavelengthsComboLocation { get; }

        Size WavelengthCaptionLabelSize { get; }
        Point WavelengthCaptionLabelLocation { get; }

        Size MaximumPowerThresholdForFirstWavelengthLabelSize { get; }
        Point MaximumPowerThresholdForFirstWavelengthLabelLocation { get; }

        Size MinimumPowerThresholdForFirstWavelengthLabelSize { get; }
        Point MinimumPowerThresholdForFirstWavelengthLabelLocation { get; }

        Size MaximumPowerThresholdForSecondWavelengthLabelSize { get; }
        Point MaximumPowerThresholdForSecondWavelengthLabelLocation { get; }

        Size MinimumPowerThresholdForSecondWavelengthLabelSize { get; }
        Point MinimumPowerThresholdForSecondWavelengthLabelLocation { get; }

        /// <summary>
        /// Each measure has its own status panel, given as a Size and Point pair like the labels.
        /// </summary>
        Size StatusPanelForFirstMeasureSize { get; }
        Point StatusPanelForFirstMeasureLocation { get; }

        Size StatusPanelForSecondMeasureSize { get; }
        Point StatusPanelForSecondMeasureLocation { get; }
    }
}
