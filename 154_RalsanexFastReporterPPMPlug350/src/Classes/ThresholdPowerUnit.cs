/*
 * Groups four Unit values for the fail and warning limits on the maximum and minimum side as a
 * value type with sequential, ANSI layout for interop marshaling.
 */
using Ralsanex.Kernos;
using System.Runtime.InteropServices;

namespace Ralsanex.FastReporter.PPMPlug350.Classes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct ThresholdPowerUnit
    {
        /// <summary>
        /// Declaration order fixes the marshaled field layout.
        /// </summary>
        private Unit maxFailUnit;
        private Unit maxWarningUnit;
        private Unit minFailUnit;
        private Unit minWarningUnit;

        public Unit MaxFailUnit
        {
            get => maxFailUnit;
            set => maxFailUnit = value;
        }

        public Unit MaxWarningUnit
        {
            get => maxWarningUnit;
            set => maxWarningUnit = value;
        }

        public Unit MinFailUnit
        {
            get => minFailUnit;
            set => minFailUnit = value;
        }

        public Unit MinWarningUnit
        {
            get => minWarningUnit;
            set => minWarningUnit = value;
        }
    }
}
