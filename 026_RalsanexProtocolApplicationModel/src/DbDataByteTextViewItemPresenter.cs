/*
 * Specializes the decimal-based numeric text presenter for byte values by supplying the byte range
 * 0 to 255 and the decimal-to-byte conversion. Parsing, display and editing stay in the base
 * class.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataByteTextViewItemPresenter : DbDataNumericDecimalValueTextViewItemPresenter<byte>, IDbDataByteTextViewItemPresenter
    {
        public DbDataByteTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// The longer constructor also hands the base an operation handler, an input label and a
        /// factory for the decimal text input manager.
        /// </summary>
        public DbDataByteTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<decimal> valueTranslator, PresenterOpHandler<byte> operationHandler, string textInputValueLabel, CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel, createTextInputManagerDelegate)
        {
        }

        protected override byte GetMinLimitForType()
        {
            return 0;
        }

        protected override byte GetMaxLimitForType()
        {
            return 255;
        }

        protected override byte GetConvertedValue(decimal value)
        {
            // Convert.ToByte rounds to the nearest integer with ties to even, so 2.5 becomes 2 and
            // 3.5 becomes 4. A result outside 0 to 255 throws OverflowException.
            return Convert.ToByte(value);
        }
    }
}
