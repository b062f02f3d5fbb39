/*
 * Specializes the numeric double-value text presenter for plain double data: the type limits span
 * the whole double range, and values need no conversion. The three constructors cover a plain text
 * item, an operational-range item, and an editable item. The editable one also takes an operation
 * handler, an input label and a factory for the text input manager.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal class DbDataDoubleTextViewItemPresenter : DbDataNumericDoubleValueTextViewItemPresenter<double>,
        IDbDataDoubleTextViewItemPresenter
    {
        public DbDataDoubleTextViewItemPresenter(ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        public DbDataDoubleTextViewItemPresenter(IOperationalRangeViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        /// <summary>
        /// Only this constructor enables editing.
        /// </summary>
        public DbDataDoubleTextViewItemPresenter(ITextViewItem textViewItem,
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, MaskValueTranslator<double> valueTranslator,
            PresenterOpHandler<double> operationHandler, string textInputValueLabel,
            CreateDoubleTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler, textInputValueLabel,
                createTextInputManagerDelegate)
        {
        }

        protected override double GetMinLimitForType()
        {
            // The lowest finite double, so the type itself adds no lower bound beyond what double
            // can hold.
            return double.MinValue;
        }

        protected override double GetMaxLimitForType()
        {
            // Likewise the highest finite double.
            return double.MaxValue;
        }

        /// <summary>
        /// Identity: the stored type is already double, so nothing is rounded.
        /// </summary>
        protected override double GetConvertedValue(double value)
        {
            return value;
        }
    }
}
