using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Extension methods that let callers create DSn/PDH presenters through an IViewItemPresenterFactory, as the
    /// SONET/SDH and connector features do for theirs.
    /// </summary>
    // Declared nowhere; written from the telecom multiplexing presenters (052) that create the channel entry through the
    // factory.
    public static class DsnPdhViewItemPresenterFactoryExtensions
    {
        /// <summary>
        /// With an operation handler the channel entry opens the DSn/PDH position keypad; the overload below only shows
        /// the channel.
        /// </summary>
        public static IDbDataDsnPdhChannelViewItemPresenter CreateDbDataDsnPdhChannelViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, PresenterOpHandler<ITFDsnPdhPositionContainer> operationHandler)
        {
            return new DbDataDsnPdhChannelViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, operationHandler);
        }

        public static IDbDataDsnPdhChannelViewItemPresenter CreateDbDataDsnPdhChannelViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
        {
            return new DbDataDsnPdhChannelViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker);
        }
    }
}
