/*
 * Pairs a measurement Unit with its display text; ToString returns that text, so the object
 * renders as its label, not the unit.
 */
using Ralsanex.Opm.Kernos;

namespace Ralsanex.Opm.MobileApp.ViewModels.Settings
{
    public class UnitInfo
    {
        public UnitInfo(Unit value, string display)
        {
            Value = value;
            Display = display;
        }

        public Unit Value { get; }
        public string Display { get; }

        public override string ToString()
        {
            return Display;
        }
    }
}
