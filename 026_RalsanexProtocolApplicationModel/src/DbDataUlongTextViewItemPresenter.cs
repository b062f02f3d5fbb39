using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.Common;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This presenter is the DbDataValueViewItemPresenter that implements <see cref="ulong"/>
    /// as its type. It uses the decimal type because Input Keypads do not have special types
    /// for each of the numeric types available.
    /// </summary>
    /// <remarks>This class only deals with instantiation of the base class in order to bypass
    /// the problem of having two public classes derive the same base class.</remarks> 
    internal class DbDataUlongTextViewItemPresenter
        : DbDataNumericDecimalValueTextViewItemPresenter<ulong>, IDbDataUlongTextViewItemPresenter
    {
        #region constructor

        /// <summary>
        /// See <see cref="DbDataNumericDecimalValueTextViewItemPresenter{TNumericType}"/>
        /// </summary>
        public DbDataUlongTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        { }

        /// <summary>
        /// See <see cref="DbDataNumericDecimalValueTextViewItemPresenter{TNumericType}"/> 
        /// </summary>
        public DbDataUlongTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> valueTranslator, PresenterOpHandler<ulong> operationHandler,
            string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        { }

        #endregion

        #region overrides

        /// <summary>
        /// See <see cref="DbDataNumericDecimalValueTextViewItemPresenter{TNumericType}"/>
        /// </summary>
        /// <returns></returns>
        protected override ulong GetMinLimitForType()
        {
            // Zero, so negative entries fall outside the keypad range that OnConvertDataType
            // builds.
            return ulong.MinValue;
        }

        /// <summary>
        /// See <see cref="DbDataNumericDecimalValueTextViewItemPresenter{TNumericType}"/>
        /// </summary>
        /// <returns></returns>
        protected override ulong GetMaxLimitForType()
        {
            // 18446744073709551615, which decimal represents exactly.
            return ulong.MaxValue;
        }

        /// <summary>
        /// See <see cref="DbDataNumericDecimalValueTextViewItemPresenter{TNumericType}"/>
        /// </summary>
        protected override ulong GetConvertedValue(decimal value)
        {
            // Convert.ToUInt64 rounds fractions to the nearest integer, with ties to even, so 2.5
            // becomes 2. It throws OverflowException when the value is below zero or above
            // ulong.MaxValue, and that exception makes the entry invalid.
            return System.Convert.ToUInt64(value);
        }

        #endregion
    }
}
