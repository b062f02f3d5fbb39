using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.SonetSdhTypes;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// OH Byte Button view item presenter class
    /// </summary>
    /// <typeparam name="TByteEnum">OH Byte Enum</typeparam>
    public class OhByteButtonViewItemPresenter<TByteEnum> : DbDataStateViewItemPresenter<IOhByteButtonViewItem, byte>, IOhByteButtonViewItemPresenter<TByteEnum>
    {
        #region properties
        private OhByteType OhByteType { get; set; }

        private TByteEnum ByteIdentifier { get; set; }

        private IVirtualKeyboardFactory VirtualKeyboardFactory { get; set; }

        private OhByteButtonOperationDelegate<TByteEnum> OperationHandler { get; set; }
        
        private SonetSdhMode SonetSdhMode { get; set; }

        protected ValueTranslatorHexadecimal ValueTranslator { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="byteIdentifier">OH Bye Type Enum</param>
        /// <param name="viewItem">IOhByteButtonViewItem view item type</param>
        /// <param name="dataStateManagementHelper">IViewItemPresenterDataStateManagementHelper</param>
        /// <param name="virtualKeyboardFactory">IVirtualKeyboardFactory</param>
        /// <param name="sonetSdhMode">Sonet or Sdh OH</param>
        /// <param name="userInputBlocker">IUserInputBlocker</param>
        public OhByteButtonViewItemPresenter(TByteEnum byteIdentifier,
                                             IOhByteButtonViewItem viewItem,
                                             IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                             IVirtualKeyboardFactory virtualKeyboardFactory,
                                             SonetSdhMode sonetSdhMode,
                                             IUserInputBlocker userInputBlocker)
            : base(viewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(virtualKeyboardFactory, "virtualKeyboardFactory");
            // byteIdentifier is a generic value; for value-type enums this check never fails.
            Guard.ThrowIfParamNull(byteIdentifier, "byteIdentifier");


            VirtualKeyboardFactory = virtualKeyboardFactory;
            SonetSdhMode = sonetSdhMode;
            ByteIdentifier = byteIdentifier;

            ValueTranslator = new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal2);
        }
        #endregion

        #region overriding region


        /// <summary>
        /// overriding of THe "DbDatasStateViewItemPresenter.SetupForUnAvailableState" for OH byte setting.
        /// </summary>
        protected override void OnSetupForUnavailableState()
        {
            //
            // If you need more specific information according to BGrid Module, please override and implement this function on class which is inherited this class
            //

            var viewItem = ViewItem;

            if (viewItem != null)
            {
                // Unavailable clears the text, while pending shows a dash; both disable the
                // button.
                viewItem.ByteValue = string.Empty;

                ViewItem.Enabled = false;
            }
        }

        /// <summary>
        /// overriding of THe "DbDatasStateViewItemPresenter.SetupForPendingState" for OH byte setting.
        /// </summary>
        protected override void OnSetupForPendingState()
        {
            //
            // If you need more specific information according to BGrid Module, please override and implement this function on class which is inherited this class
            //

            var viewItem = ViewItem;

            if (viewItem != null)
            {
                viewItem.ByteValue = LanguageResources.Dash;
                ViewItem.Enabled = false;
            }
        }

        /// <summary>
        /// Setting of the DB value by using OhByteButtonViewItemPresenter class
        /// 
        /// Data state setting of ViewItem. This calls OnSetupForTextReadOnlyState and SetupText function.
        /// </summary>
        /// <param name="dbData">DbData of Byte</param>
        protected sealed override void OnSetupForReadOnlyState(IDbData<byte> dbData)
        {
            // Text is set before the subclass hook runs, so overrides see the value already shown.
            SetupText(dbData);

            ViewItem.Enabled = false;

            OnSetupForTextReadOnlyState(dbData);
        }

        /// <summary>
        /// Setting of the DB value by using OhByteButtonViewItemPresenter class
        /// 
        /// Data state setting of ViewItem. This calls OnSetupForTextEditableState and SetupText function.
        /// </summary>
        /// <param name="dbData">DbData of Byte</param>
        protected sealed override void OnSetupForEditableState(IDbData<byte> dbData)
        {
            SetupText(dbData);
            
            ViewItem.Enabled = true;

            OnSetupForTextEditableState(dbData);
        }

        /// <summary>
        /// virtual function for specific OhByteButtonViewItemPresenter Presenter using Setting of the DB value
        /// 
        /// Data state setting of ViewItem after OnSetupForReadOnlyState has set the Db value
        /// </summary>
        /// <param name="dbData">DbData of Byte</param>
        protected virtual void OnSetupForTextReadOnlyState(IDbData<byte> dbData)
        {
        }

        /// <summary>
        /// virtual function for specific OhByteButtonViewItemPresenter Presenter using Setting of the DB value
        /// 
        /// Data state setting of ViewItem after OnSetupForEditableState has set the Db value
        /// </summary>
        /// <param name="dbData">DbData of Byte</param>
        protected virtual void OnSetupForTextEditableState(IDbData<byte> dbData)
        {
        }
        #endregion

        #region OhByteButtonViewItemPresenter<TByteEnum> interface

        /// <summary>
        /// OhByteButtonViewItemPresenter using setting of the DbDatas.
        /// </summary>
        /// <param name="dbData">DbData of the Byte</param>
        /// <param name="defaultValue">Default value of the byte</param>
        /// <param name="virtualKeyboardType">Type of the OH byte, selecting the virtual keyboard</param>
        /// <param name="operationHandler">Lock and unlock delegate handler</param>
        public void SetDbDataInfo(IDbData<byte> dbData, byte defaultValue, OhByteType virtualKeyboardType, OhByteButtonOperationDelegate<TByteEnum> operationHandler)
        {
            OhByteType = virtualKeyboardType;

            OperationHandler = operationHandler;

            // Converts the default to uppercase hex; 10 gives "A", padded below to "0A" so the
            // keypad gets two digits.
            String value = System.Convert.ToString(defaultValue, 16).ToUpper();

            //To prevent receving error from profilier
            if (value.Length == 1)
            {
                value = "0" + value;
            }

            // An OhByteType outside these five sets no input manager, leaving any earlier one on
            // the button.
            switch(OhByteType)
            {
                case OhByteType.Generic:
                    ViewItem.SetTextInputManager(VirtualKeyboardFactory.CreateOhByteTextInputManager("00",
                                                                                                     "FF",
                                                                                                     value,
                                                                                                     ViewItem.ByteName,
                                                                                                     ValidateTextInput));
                    break;
                case OhByteType.G1:
                    ViewItem.SetTextInputManager(VirtualKeyboardFactory.CreateG1ByteTextInputManager(value, ValidateTextInput));
                    break;
                case OhByteType.H1:
                    ViewItem.SetTextInputManager(VirtualKeyboardFactory.CreateH1ByteTextInputManager(value, ValidateTextInput));
                    break;
                case OhByteType.S1:
                    ViewItem.SetTextInputManager(VirtualKeyboardFactory.CreateS1ByteEntryTextInputManager(value, SonetSdhMode, ValidateTextInput));
                    break;
                case OhByteType.V5:
                    ViewItem.SetTextInputManager(VirtualKeyboardFactory.CreateV5ByteEntryTextInputManager(value, SonetSdhMode, ValidateTextInput));
                    break;
            }
            

            // Runs after the input manager is set so the state setup that follows finds the keypad
            // in place.
            base.SetDbData(dbData);
        }

        /// <summary>
        /// Delegate for textInputManager. 
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">Datas related to Text input</param>
        protected void ValidateTextInput(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            //DB Setting
            try
            {
                // A throw from the handler marks the entry invalid and shows an error;
                // OperationHandler is only set by SetDbDataInfo, so validating before that call
                // fails through the same path.
                OperationHandler(ByteIdentifier, textInputValidationArgs.EnteredValue);
            }
            catch (Exception)
            {
                textInputValidationArgs.IsValid = false;
                MessageBox.ShowWithKeypadNavigation(Ralsanex.Protocol.Application.ModelServices.Properties.LanguageResources.InvalidValueWasEntered, Ralsanex.Protocol.Application.ModelServices.Properties.LanguageResources.Error, Ralsanex.Protocol.Application.ModelServices.Properties.LanguageResources.InvalidValue, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            textInputValidationArgs.IsValid = true;
        }
        #endregion

        #region SetupText

        /// <summary>
        /// Reads the Db value from the database and sets ViewItem.ByteValue accordingly.
        /// </summary>
        /// <param name="dbDdata">DbData of Byte</param>
        private void SetupText(IDbData<byte> dbDdata)
        {
            if (ViewItem != null)
            {
                // Always formats the value, whatever the data state; callers reach here only from
                // read-only or editable states.
                ViewItem.ByteValue = ValueTranslator.ValueToString(dbDdata.Value);
            }
        }
        #endregion
    }
}
