/*
 * Presents a MAC address database value in a text view item and gives it a MAC address keyboard
 * bounded by the value's valid range. Both constructors pass straight to the shared text presenter
 * base, and the second one adds an operation handler. The class's only behaviour of its own is
 * building the input manager when the base asks for one.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Presenter for a text view item which displays a MAC
    /// Address parameter.
    /// </summary>
    internal sealed class DbDataMacAddressViewItemPresenter : DbDataValueTextViewItemPresenter<IMacAddress>, IDbDataMacAddressViewItemPresenter
    {
        public DbDataMacAddressViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ValueTranslator<IMacAddress> translator)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator)
        {
        }

        public DbDataMacAddressViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, ValueTranslator<IMacAddress> translator, 
                                                 PresenterOpHandler<IMacAddress> operationHandler)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, translator, operationHandler)
        {
        }

        /// <summary>
        /// Method called internally when the presenter requires setting up the
        /// MAC address input manager.
        /// </summary>
        /// <param name="dbData">Data to be presented</param>
        protected override void SetupInputManager(IDbData<IMacAddress> dbData)
        {
            // The data must also carry a valid range; any other IDbData object makes this cast
            // throw InvalidCastException.
            IDbDataValidRange<IMacAddress> dataRange = (IDbDataValidRange<IMacAddress>)dbData;
            VirtualKeyboardFactory keyboardFactory = new VirtualKeyboardFactory();
            // The range's Min and Max address strings become the keyboard's bounds, and the base's
            // ValidateTextInput is passed in as the validation callback.
            IConfigurableTextInputManager<IMaskRangeTextInputSettings> textInputManager = keyboardFactory.CreateMacAddressTextInputManager(dataRange.Min.AddressString, dataRange.Max.AddressString, "Enter a Mac Address", ValidateTextInput);
            ViewItem.SetInputManager(textInputManager);
        }
    }
}
