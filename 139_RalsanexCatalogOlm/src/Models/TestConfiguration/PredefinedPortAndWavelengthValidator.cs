/*
 * Checks whether a configuration's predefined port and wavelengths can be served by the instrument
 * that IOlmInstrumentService describes. Port.Unknown passes both checks. Each known port is
 * matched against the dark, live, combined dark-plus-live, or multimode wavelength sets, and any
 * other port value fails. A wavelength list passes only when every entry is supported, so an empty
 * list passes because 0 equals 0.
 */
namespace Ralsanex.Catalog.Olm.Models.TestConfiguration
{
    using Ralsanex.Olm.Instrument;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class PredefinedPortAndWavelengthValidator
    {
        public bool IsPortValid(Port predefinedPort, IOlmInstrumentService instrumentService)
        {
            var hasPort = false;

            if (predefinedPort == Port.Unknown)
            {
                hasPort = true;
            }
            else if (predefinedPort == Port.SM)
            {
                // The port counts as present when the instrument lists at least one wavelength for
                // it; SMPlusSMLive needs both dark and live wavelengths.
                hasPort = instrumentService.DarkPortWavelengths.Length > 0;
            }
            else if (predefinedPort == Port.SMLive)
            {
                hasPort = instrumentService.LivePortWavelengths.Length > 0;
            }
            else if (predefinedPort == Port.SMPlusSMLive)
            {
                hasPort = instrumentService.DarkPortWavelengths.Length > 0 && instrumentService.LivePortWavelengths.Length > 0;
            }
            else if (predefinedPort == Port.MM)
            {
                hasPort = instrumentService.MMDarkPortWavelengths.Length > 0;
            }

            return hasPort;
        }

        public bool AreWavelengthsValid(Port predefinedPort, List<double> predefinedWavelengths, IOlmInstrumentService instrumentService)
        {
            var hasWavelengths = false;

            if (predefinedPort == Port.Unknown)
            {
                hasWavelengths = true;
            }
            else if (predefinedPort == Port.SM)
            {
                hasWavelengths = ArePredefinedWavelengthsSupported(predefinedWavelengths, instrumentService.DarkPortWavelengthsSelections);
            }
            else if (predefinedPort == Port.SMLive)
            {
                hasWavelengths = ArePredefinedWavelengthsSupported(predefinedWavelengths, instrumentService.LivePortWavelengthsSelections);
            }
            else if (predefinedPort == Port.SMPlusSMLive)
            {
                // This case checks against the plain dark and live wavelength arrays rather than
                // selection collections, so only exact values count. For example, dark [1310,
                // 1550] with live [1625] accepts [1310, 1625] but rejects [1490].
                var supportedWavelengths = instrumentService.DarkPortWavelengths.ToList();
                supportedWavelengths.AddRange(instrumentService.LivePortWavelengths);

                hasWavelengths = ArePredefinedWavelengthsSupported(predefinedWavelengths, supportedWavelengths);
            }
            else if (predefinedPort == Port.MM)
            {
                hasWavelengths = ArePredefinedWavelengthsSupported(predefinedWavelengths, instrumentService.MMDarkPortWavelengthsSelections);
            }

            return hasWavelengths;
        }

        /// <summary>
        /// Counts supported entries and compares the count with the list size, so one unsupported
        /// wavelength makes the whole list fail.
        /// </summary>
        private bool ArePredefinedWavelengthsSupported(List<double> predefinedWavelengths, WavelengthSelectionCollection supportedWavelengths)
        {
            var counter = 0;
            foreach (var predefinedWavelength in predefinedWavelengths)
            {
                if (IsPredefinedWavelengthSupported(predefinedWavelength, supportedWavelengths))
                {
                    counter++;
                }
            }

            return counter == predefinedWavelengths.Count;
        }

        private bool ArePredefinedWavelengthsSupported(List<double> predefinedWavelengths, List<double> supportedWavelengths)
        {
            int counter = 0;
            foreach (var predefinedWavelength in predefinedWavelengths)
            {
                if (IsPredefinedWavelengthSupported(predefinedWavelength, supportedWavelengths.ToArray()))
                {
                    counter++;
                }
            }

            return counter == predefinedWavelengths.Count;
        }

        private bool IsPredefinedWavelengthSupported(Double predefinedWavelength, WavelengthSelectionCollection supportedWavelengths)
        {
            var isSupported = false;
            foreach (WavelengthSelection wvlSelection in supportedWavelengths)
            {
                // A range selection accepts any wavelength within its bounds, with both ends
                // included, so a 1600 to 1650 range accepts 1625. Other selections are checked
                // against their discrete Wavelengths array.
                WavelengthSelectionRange selectionRange = wvlSelection as WavelengthSelectionRange;
                if (selectionRange != null)
                {
                    if (predefinedWavelength >= selectionRange.Minimum && predefinedWavelength <= selectionRange.Maximum)
                    {
                        isSupported = true;
                        break;
                    }

                    continue;
                }

                if (IsPredefinedWavelengthSupported(predefinedWavelength, wvlSelection.Wavelengths))
                {
                    isSupported = true;
                    break;
                }
            }

            return isSupported;
        }

        private bool IsPredefinedWavelengthSupported(Double predefinedWavelength, double[] supportedWavelengths)
        {
            var isSupported = false;
            foreach (var item in supportedWavelengths)
            {
                // The 1e-12 tolerance makes this an exact match in practice, so 1550.0 matches
                // 1550.0 but not 1550.1.
                if (Math.Abs(predefinedWavelength - item) < 1e-12)
                {
                    isSupported = true;
                    break;
                }
            }

            return isSupported;
        }
    }
}
