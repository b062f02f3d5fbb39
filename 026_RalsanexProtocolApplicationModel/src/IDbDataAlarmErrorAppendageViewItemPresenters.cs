namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Alarm appendage presenters support the seconds mode only.
    /// </summary>
    public interface IDbDataAlarmAlarmErrorAppendageViewItemPresenter : IDbDataStateViewItemPresenter
    {
        /// <summary>
        /// Apply text input management bounds checking for seconds.
        /// </summary>
        void EnableSecondsManagement(MaskValueTranslator<decimal> secondValueTranslator);
    }

    /// <summary>
    /// Error appendages offer three display modes, and only the rate mode uses a double translator.
    /// </summary>
    public interface IDbDataErrorAlarmErrorAppendageViewItemPresenter : IDbDataStateViewItemPresenter
    {
        /// <summary>
        /// Apply text input management bounds checking for seconds display mode.
        /// </summary>
        void EnableSecondsManagement(MaskValueTranslator<decimal> secondValueTranslator);

        /// <summary>
        /// Apply text input management bounds checking for count display mode.
        /// </summary>
        void EnableCountManagement(MaskValueTranslator<decimal> countValueTranslator);

        /// <summary>
        /// Apply text input management bounds checking for rate display mode.
        /// </summary>
        void EnableRateManagement(MaskValueTranslator<double> rateValueTranslator);

        /// <summary>
        /// Reset any seconds, count or rate management state.
        /// </summary>
        void DisableSecondsCountRateManagement();
    }
}
