/*
 * Shows an IPv4 address from the database as text. When editing, it gives the text item an
 * IP-address keyboard whose allowed range comes from the data's Min and Max. Display, translation
 * and the optional operation handler are inherited, and only the input manager setup is specific.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class DbDataIpv4AddressViewItemPresenter : DbDataValueTextViewItemPresenter<IIpv4Address>,
                                                               IDbDataIpv4AddressViewItemPresenter
    {
        /// <summary>
        /// Display-only: no operation handler is passed on.
        /// </summary>
        public DbDataIpv4AddressViewItemPresenter(ITextViewItem textViewItem,
                                                  IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                  IUserInputBlocker userInputBlocker,
                                                  ValueTranslator<IIpv4Address> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        } 
        
        public DbDataIpv4AddressViewItemPresenter(ITextViewItem textViewItem,
                                                  IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                  IUserInputBlocker userInputBlocker,
                                                  ValueTranslator<IIpv4Address> translator,
                                                  PresenterOpHandler<IIpv4Address> operationHandler)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator, operationHandler)
        {
        }

        protected override void SetupInputManager(IDbData<IIpv4Address> dbData)
        {
            // The direct cast throws InvalidCastException unless the data carries a valid range,
            // so this presenter needs range-limited address data; null data passes the cast and
            // then fails on Min.
            var limitedDbData = (IDbDataValidRange<IIpv4Address>)dbData;

            var virtualKeyboardFactory = new VirtualKeyboardFactory();
            var textInputManager =
                virtualKeyboardFactory.CreateIpAddressTextInputManager(limitedDbData.Min.AddressString,
                                                                       limitedDbData.Max.AddressString,
                                                                       "Enter a Ipv4 Address", ValidateTextInput);

            // The factory result is cast, so it must implement ITextInputManager.
            ViewItem.SetInputManager((ITextInputManager)textInputManager);
        }
        
    }
}
