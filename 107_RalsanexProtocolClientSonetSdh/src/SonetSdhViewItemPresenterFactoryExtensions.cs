/*
 * Extension methods let code holding an IViewItemPresenterFactory create the SONET/SDH text and
 * OhByte button presenters. Each method passes the view item, data-state helper, input blocker and
 * SonetSdhMode straight to the presenter's constructor. The timeslot and number presenters each
 * come in two overloads: one also forwards a PresenterOpHandler and one leaves it out. For the
 * OhByte button, the input blocker is read from the factory's UserBlocker instead of being passed
 * in.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes.ViewItems;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public static class SonetSdhViewItemPresenterFactoryExtensions
    {
        /// <summary>
        /// Forwards operationHandler, typed for ITFSonetSdhHoPositionContainer, to the presenter
        /// along with the mode.
        /// </summary>
        public static IDbDataHopTimeslotViewItemPresenter CreateDbDataHopTimeslotTextViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, SonetSdhMode mode, PresenterOpHandler<ITFSonetSdhHoPositionContainer> operationHandler)
        {
            return new DbDataHopTimeslotViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, mode, operationHandler);
        }

        /// <summary>
        /// Same as the overload above, but builds the presenter without an operation handler.
        /// </summary>
        public static IDbDataHopTimeslotViewItemPresenter CreateDbDataHopTimeslotTextViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, SonetSdhMode mode)
        {
            return new DbDataHopTimeslotViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, mode);
        }

        /// <summary>
        /// The handler here is typed for ITFSonetSdhLoPositionContainer, unlike the timeslot
        /// variant.
        /// </summary>
        public static IDbDataLopNumberViewItemPresenter CreateDbDataLopNumberTextViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, SonetSdhMode mode, PresenterOpHandler<ITFSonetSdhLoPositionContainer> operationHandler)
        {
            return new DbDataLopNumberViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, mode, operationHandler);
        }

        public static IDbDataLopNumberViewItemPresenter CreateDbDataLopNumberTextViewItemPresenter(this IViewItemPresenterFactory viewItemPresenterFactory, ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, SonetSdhMode mode)
        {
            return new DbDataLopNumberViewItemPresenter(textViewItem, dataStateManagementHelper, userInputBlocker, mode);
        }

        /// <summary>
        /// TByteEnum has no constraint and byteIdentifier reaches the presenter unchanged; the
        /// blocker comes from viewItemPresenterFactory.UserBlocker, so the factory must expose one.
        /// </summary>
        public static IOhByteButtonViewItemPresenter<TByteEnum> CreateOhByteButtonViewItemPresenter<TByteEnum>(this IViewItemPresenterFactory viewItemPresenterFactory, TByteEnum byteIdentifier, IOhByteButtonViewItem viewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IVirtualKeyboardFactory virtualKeyboardFactory, SonetSdhMode sonetSdhMode)
        {
            return new OhByteButtonViewItemPresenter<TByteEnum>(byteIdentifier, viewItem, dataStateManagementHelper, virtualKeyboardFactory, sonetSdhMode, viewItemPresenterFactory.UserBlocker);
        }
    }
}
