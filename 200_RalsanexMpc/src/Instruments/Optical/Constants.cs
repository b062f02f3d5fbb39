namespace Ralsanex.Mpc.Instruments.Optical
{
    /// <summary>
    /// This class holds the limits and defaults for power and loss thresholds. Power values are
    /// absolute levels in dBm and loss values are relative, in dB. Every default lies inside its
    /// range, for example -45 dBm inside -60 to 30. The minimum and maximum thresholds share one
    /// range, so nothing here keeps the minimum below the maximum.
    /// </summary>
    public sealed class Constants
    {
        #region Constants

        /// <summary>
        ///     The minimum value in index dBm of the minimum power value. (= -60 dBm)
        /// </summary>
        public const double MinPowerMinValueIndBm = -60;

        /// <summary>
        ///     The maximum value in index dBm of the minimum power value. (= 30 dBm)
        /// </summary>
        public const double MinPowerMaxValueIndBm = 30;

        /// <summary>
        ///     The minimum value in index dBm of the maximum power value. (= -60 dBm)
        /// </summary>
        public const double MaxPowerMinValueIndBm = -60;

        /// <summary>
        ///     The maximum value in index dBm of the maximum power value. (= 30 dBm)
        /// </summary>
        public const double MaxPowerMaxValueIndBm = 30;

        /// <summary>
        ///     The minimum value in index dBm of the minimum loss value. (= 0 dB)
        /// </summary>
        public const double MinLossMinValueIndB = 0;

        /// <summary>
        ///     The maximum value in index dBm of the minimum loss value. (= 60 dB)
        /// </summary>
        public const double MinLossMaxValueIndB = 60;

        /// <summary>
        ///     The minimum value in index dBm of the maximum loss value. (= 0 dB)
        /// </summary>
        public const double MaxLossMinValueIndB = 0;

        /// <summary>
        ///     The maximum value in index dBm of the maximum loss value. (= 60 dB)
        /// </summary>
        public const double MaxLossMaxValueIndB = 60;

        /// <summary>
        ///     The default value in dBm of the minimum power.
        /// </summary>
        public const double MinPowerDefaultValueIndBm = -45;

        /// <summary>
        ///     The default value in dBm of the maximum power.
        /// </summary>
        public const double MaxPowerDefaultValueIndBm = 15;

        /// <summary>
        ///     The default value in dBm of the minimum loss.
        /// </summary>
        public const double MinLossDefaultValueIndBm = 0;

        /// <summary>
        ///     The default value in dBm of the maximum loss.
        /// </summary>
        public const double MaxLossDefaultValueIndBm = 60;

        #endregion
    }
}
