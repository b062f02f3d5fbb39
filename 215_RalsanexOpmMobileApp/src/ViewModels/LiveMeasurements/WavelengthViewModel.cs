/*
 * Pairs an integer wavelength with display text built from the value, a space and the text of
 * Unit.nm.
 */
using Ralsanex.Opm.Kernos;
using Ralsanex.Opm.MobileApp;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class WavelengthViewModel
    {
        public WavelengthViewModel(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public string Display => Value + " " + Convert.ToString(Unit.nm);
    }
}
