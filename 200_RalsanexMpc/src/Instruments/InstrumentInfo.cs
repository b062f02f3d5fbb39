/*
 * Holds the model and detector details of an MPC-100, built on the revision data. The constructor
 * fills generic placeholders with an unknown detector. ApplyRevisionInfo then copies the revision
 * fields and derives the detector kind, model name and dBm power range from the high-power flag.
 * The watt range is rebuilt from the dBm range after each change, so both describe the same
 * limits.
 */
using Ralsanex.Common.Models;
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Opm.Kernos;

namespace Ralsanex.Mpc.Instruments
{
    class InstrumentInfo : RevisionInfo, IInstrumentInfo
    {
        internal const string Mpm100DeviceName = "mpm-100";
        internal const string Mpc100GenericShortName = "MPC-100";
        internal const string Mpc100GenericLongName = "MPC-100 Power Checker";

        public InstrumentInfo()
        {
            ModelName = Mpc100GenericShortName;
            RevisionNumber = 33;
            DetectorKind = DetectorKind.Unknown;
            HighPowerDetector = false;
            PowerValueRangedBm = DetectorKindExtensions.GetMpc100PowerRangedBm(DetectorKind);
            UpdatePowerValueRangeWatts();
        }

        public DetectorKind DetectorKind { get; private set; }

        /// <summary>
        /// User friendly instrument (eg.: MPC-100)
        /// </summary>
        public string ModelName { get; private set; }

        public Range<double> PowerValueRangedBm { get; private set; }

        public Range<double> PowerValueRangeWatts { get; private set; }

        internal void ApplyRevisionInfo(RevisionInfo revInfo)
        {
            RevisionNumber = revInfo.RevisionNumber;
            HighPowerDetector = revInfo.HighPowerDetector;
            // High-power units map to GeX and all others to InGaAs, so Unknown lasts only until
            // the first revision is applied.
            DetectorKind = HighPowerDetector ? DetectorKind.GeX : DetectorKind.InGaAs;
            ModelName = DetectorKindExtensions.GetMpc100ModelName(DetectorKind);
            PowerValueRangedBm = DetectorKindExtensions.GetMpc100PowerRangedBm(DetectorKind);
            UpdatePowerValueRangeWatts();
        }

        private void UpdatePowerValueRangeWatts()
        {
            // Each end of the current dBm range is converted on its own, so this must run after
            // PowerValueRangedBm is set.
            PowerValueRangeWatts = new Range<double>(
                Convert.ToUnit(PowerValueRangedBm.Minimum, Unit.dBm, Unit.W),
                Convert.ToUnit(PowerValueRangedBm.Maximum, Unit.dBm, Unit.W));
        }
    }
}
