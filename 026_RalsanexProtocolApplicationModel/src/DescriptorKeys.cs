/*
 * Two presenters for string values shown in text view items. The base presenter formats values
 * with a string translator and can attach an on-screen text input manager, built by a
 * caller-supplied delegate from a character limit, a label and the presenter's own
 * ValidateTextInput callback. The clickable presenter adds click handling on top of this. When it
 * holds an operation handler, it subscribes to the item's Click event on connect and unsubscribes
 * on disconnect. Each click marks the text as clicked and then runs the handler through the
 * inherited ExecuteOperation.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Windows.Controls.Keyboards;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.ValueController;
using System;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    //==========================================================================
    //
    //  IDbDataStringTextViewItemPresenter
    //
    //==========================================================================
    internal class DbDataStringTextViewItemPresenter : DbDataValueTextViewItemPresenter<string>, IDbDataStringTextViewItemPresenter
    {
        //==========================================================================
        //
        //  Member Variables.
        //
        //==========================================================================
        private readonly CreateStringTextInputManagerDelegate m_createTextInputManagerDelegate;
        /// <summary>
        /// Character limit handed to the input-manager delegate; it stays 0 when one of the shorter
        /// constructors is used.
        /// </summary>
        private readonly int m_maxChar;
        /// <summary>
        /// Label handed to the input-manager delegate along with the limit; it stays null unless
        /// the full constructor sets it.
        /// </summary>
        private readonly string m_textInputValueLabel;

        //==========================================================================
        //
        //  Constructors.
        //
        //==========================================================================
        public DbDataStringTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, new ValueTranslatorString())
        {
        }

        /// <summary>
        /// Adds an operation handler but still no input-manager delegate, so SetupInputManager
        /// returns without attaching a keyboard.
        /// </summary>
        public DbDataStringTextViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, PresenterOpHandler<string> operationHandler)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, new ValueTranslatorString(), operationHandler)
        {
        }

        /// <summary>
        /// The only constructor that stores a delegate, a character limit and a label, and the only
        /// one that lets the caller choose the value translator.
        /// </summary>
        public DbDataStringTextViewItemPresenter(
            ITextViewItem textViewItem, 
            IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, 
            IUserInputBlocker userInputBlocker,
            ValueTranslator<string> valueTranslator,
            PresenterOpHandler<string> operationHandler,
            int maxChar,
            string textInputValueLabel,
            CreateStringTextInputManagerDelegate createTextInputManagerDelegate)
            : base(textViewItem, dataStateManagementHelper, userInputBlocker, valueTranslator, operationHandler)
        {
            // The delegate is checked before any field is assigned, so a presenter built here
            // always has one to call in SetupInputManager.
            Guard.ThrowIfParamNull(createTextInputManagerDelegate, "createTextInputManagerDelegate");
            m_createTextInputManagerDelegate = createTextInputManagerDelegate;
            m_textInputValueLabel = textInputValueLabel;
            m_maxChar = maxChar;
        }

        /// <summary>
        /// Builds the on-screen text keyboard on each setup. This needs the constructor that
        /// supplies a delegate; the shorter constructors leave it null, and no keyboard is
        /// set up then.
        /// </summary>
        protected override void SetupInputManager(IDbData<string> dbData)
        {
            if (m_createTextInputManagerDelegate == null)
            {
                return;
            }
            // The delegate gets the stored limit and label plus the inherited ValidateTextInput,
            // so text typed on the keyboard is checked by this presenter's validation.
            var inputManager = m_createTextInputManagerDelegate.Invoke(m_maxChar, m_textInputValueLabel, ValidateTextInput);
            ViewItem.SetInputManager(inputManager);
        }
    }
    //==========================================================================
    //
    //  IDbDataStringClickableTextViewItemPresenter
    //
    //==========================================================================
    internal class DbDataStringClickableTextViewItemPresenter : DbDataStringTextViewItemPresenter, IDbDataStringClickableTextViewItemPresenter
    {
        /// <summary>
        /// Set only by the first constructor; when it is null, OnApplicationConnectView never
        /// subscribes to Click and clicks do nothing.
        /// </summary>
        private readonly PresenterOpHandler m_operationHandler;
        private readonly IClickableTextViewItem m_clickableTextViewItem;
        /// <summary>
        /// The handler is checked and kept along with the clickable item, so connect, disconnect
        /// and the click handler can reach both.
        /// </summary>
        public DbDataStringClickableTextViewItemPresenter(IClickableTextViewItem clickableTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, PresenterOpHandler operationHandler)
            : base(clickableTextViewItem, dataStateManagementHelper, userInputBlocker)
        {
            Guard.ThrowIfParamNull(operationHandler, "operationHandler");
            m_operationHandler = operationHandler;
            m_clickableTextViewItem = clickableTextViewItem;
        }

        /// <summary>
        /// Leaves both the handler and the clickable item null, which turns the click path off
        /// entirely.
        /// </summary>
        public DbDataStringClickableTextViewItemPresenter(IClickableTextViewItem clickableTextViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker)
            : base(clickableTextViewItem, dataStateManagementHelper, userInputBlocker)
        {

        }

        /// <summary>
        /// Subscription depends on the same handler check as the removal in
        /// OnApplicationDisconnectView, so each added handler is matched by exactly one removal.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            if (m_operationHandler != null)
            {
                m_clickableTextViewItem.Click += ViewItemClick;
            }
        }

        /// <summary>
        /// Removing the handler on disconnect stops the view item from calling into this presenter
        /// after it has been detached.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            if (m_operationHandler != null)
            {
                m_clickableTextViewItem.Click -= ViewItemClick;
            }
        }

        private void ViewItemClick(object sender, EventArgs e)
        {
            if (m_clickableTextViewItem != null)
            {
                // TextClickState is set before the operation runs, so the item shows the clicked
                // state while the handler executes.
                m_clickableTextViewItem.TextClickState = true;
                var results = OnExecuteOperation();
            }
        }

        /// <summary>
        /// Subclasses can override this to run a different operation on click; by default it runs
        /// the stored handler through the base ExecuteOperation.
        /// </summary>
        protected virtual ActionExecutionResults OnExecuteOperation()
        {
            return ExecuteOperation(m_operationHandler);
        }
    }
}
