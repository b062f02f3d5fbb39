/*
 * Extension methods on a view-item presenter factory that build a DbDataThresholdViewItemPresenter
 * for a text view item and return it as IDbDataThresholdViewItemPresenter. There are two
 * overloads: a short form and a long form that also takes an operation handler, a label text and
 * two delegates that create text input managers.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.Pattern
{
    public static class ConnectorsViewItemPresenterFactoryExtensions
    {
        /// <summary>
        /// Short form: builds the presenter from the view item, data-state helper, input blocker
        /// and threshold unit only, with no operation handler.
        /// </summary>
        public static IDbDataThresholdViewItemPresenter CreateDbDataThresholdViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ThresholdUnit thresholdUnit)
        {
            return new DbDataThresholdViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, thresholdUnit);
        }

        /// <summary>
        /// Long form: passes all eight arguments straight through, in the same order, to the longer
        /// presenter constructor.
        /// </summary>
        public static IDbDataThresholdViewItemPresenter CreateDbDataThresholdViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ThresholdUnit thresholdUnit, PresenterOpHandler<IThresholdContainer> operationHandler, string textInputValueLabel, CreateDecimalTextInputManagerDelegate integerTextInputManagerDelegate, CreateDoubleTextInputManagerDelegate exponentialTextInputManagerDelegate)
        {
            return new DbDataThresholdViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, thresholdUnit, operationHandler, textInputValueLabel, integerTextInputManagerDelegate, exponentialTextInputManagerDelegate);
        }
    }
}
