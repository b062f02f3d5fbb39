/*
 * Maps a detector kind to the MPC-103 model name and to its power range, in dBm or in watts. GeX
 * is the only kind that gets the X suffix and the -45 to 27 dBm range. Every other kind, Unknown
 * included, gets -60 to 20 dBm.
 */
using Ralsanex.Common.Models;
using Ralsanex.Opm.Kernos;
using Convert = Ralsanex.Opm.Kernos.Convert;

namespace Ralsanex.Mpc.Instruments.Optical
{
    public static class DetectorKindExtensions
    {
        public const DetectorKind Mpc100LowKind  = DetectorKind.InGaAs;
        public const DetectorKind Mpc100HighKind = DetectorKind.GeX;

        #region Methods

        public static string GetMpc100ModelName(this DetectorKind kind)
        {
            string modelName = "MPC-103";

            if (kind == DetectorKind.GeX)
                modelName += "X";

            return modelName;
        }

        public static Range<double> GetMpc100PowerRangedBm(this DetectorKind kind)
        {
            if (kind == DetectorKind.GeX)
                return new Range<double>(-45, 27);
            return new Range<double>(-60, 20);
        }

        /// <summary>
        /// Each bound of the dBm range is passed separately through Convert.ToUnit from dBm to W.
        /// </summary>
        public static Range<double> GetMpc100PowerRangeWatts(this DetectorKind kind)
        {           
            var rangedBm = GetMpc100PowerRangedBm(kind);
            return new Range<double>(
                Convert.ToUnit(rangedBm.Minimum, Unit.dBm, Unit.W),
                Convert.ToUnit(rangedBm.Maximum, Unit.dBm, Unit.W)
                );
        }

        #endregion
    }
}
