/*
 * Specializes the decimal-backed numeric text presenter for ushort values. It supplies the type's
 * range, 0 to 65535, and the conversion from the edited decimal. Parsing, validation and operation
 * dispatch stay in the base class.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;

    using Ralsanex.Protocol.Application.FrameworkTypes;

    internal class DbDataUShortTextViewItemPresenter :
        DbDataNumericDecimalValueTextViewItemPresenter<ushort>,
        IDbDataUShortTextViewItemPresenter
    {
        /// <summary>
        /// Form without an operation handler or text-input manager.
        /// </summary>
        public DbDataUShortTextViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            MaskValueTranslator<decimal> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// Full form: edits are parsed through the translator, turned into ushort and sent to the
        /// handler.
        /// </summary>
        public DbDataUShortTextViewItemPresenter(
            ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
            IUserInputBlocker userInputBlocker,
            MaskValueTranslator<decimal> valueTranslator,
            PresenterOpHandler<ushort> operationHandler,
            string textInputValueLabel,
            CreateDecimalTextInputManagerDelegate createTextInputManagerDelegate)
            : base(
            textViewItem,
            dataStateManagementHelper,
            userInputBlocker,
            valueTranslator,
            operationHandler,
            textInputValueLabel,
            createTextInputManagerDelegate)
        {
        }

        protected override ushort GetMinLimitForType()
        {
            // Lower bound 0 is handed to the base range logic.
            return ushort.MinValue;
        }

        protected override ushort GetMaxLimitForType()
        {
            // Upper bound 65535 is handed to the base range logic.
            return ushort.MaxValue;
        }

        protected override ushort GetConvertedValue(decimal value)
        {
            // Convert.ToUInt16 rounds a fractional decimal to the nearest integer, ties to even,
            // so 2.5 gives 2 and 3.5 gives 4. It throws OverflowException outside 0 to 65535.
            return Convert.ToUInt16(value);
        }
    }
}
