using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The main form's application buttons at the bottom of its side bar: exit (closes the form), help,
    /// information and virtual keyboard, each running its action when clicked. The information button shows
    /// while it has an action, the keyboard button also by the mode; the exit and help buttons stay hidden
    /// until an application shows them.
    /// </summary>
    public class ApplicationButtonsManager : IApplicationButtonsService
    {
        private readonly ActionExecutingToolBarItem m_exitButton;
        private readonly ActionExecutingToolBarItem m_helpButton;
        private readonly ActionExecutingToolBarItem m_informationButton;
        private readonly ActionExecutingToolBarItem m_keyboardButton;
        private ApplicationButtonsMode m_mode = ApplicationButtonsMode.InformationButtonEnabled;

        public ApplicationButtonsManager(Form form, Control parent)
        {
            m_exitButton = AddButton(parent, "m_exitButton", "Exit", new CloseFormAction(form));
            m_helpButton = AddButton(parent, "m_helpButton", "?", null);
            m_informationButton = AddButton(parent, "m_informationButton", "i", null);
            m_keyboardButton = AddButton(parent, "m_keyboardButton", "Keyboard", null);
        }

        private static ActionExecutingToolBarItem AddButton(Control parent, string name, string text, Ralsanex.Kernos.Framework.Core.Action action)
        {
            ActionExecutingToolBarItem button = new ActionExecutingToolBarItem(name, action);
            button.Text = text;
            button.Dock = DockStyle.Bottom;
            button.Height = 40;
            button.Visible = false;
            parent.Controls.Add(button);
            return button;
        }

        public Ralsanex.Kernos.Framework.Core.Action InformationButtonAction
        {
            get { return m_informationButton.Action; }
            set
            {
                m_informationButton.Action = value;
                m_informationButton.Visible = value != null;
            }
        }

        public Ralsanex.Kernos.Framework.Core.Action KeyboardButtonAction
        {
            get { return m_keyboardButton.Action; }
            set
            {
                m_keyboardButton.Action = value;
                UpdateKeyboardButton();
            }
        }

        public ApplicationButtonsMode Mode
        {
            get { return m_mode; }
            set
            {
                m_mode = value;
                UpdateKeyboardButton();
            }
        }

        private void UpdateKeyboardButton()
        {
            m_keyboardButton.Visible = m_keyboardButton.Action != null &&
                (m_mode == ApplicationButtonsMode.ApplicationAndKeyboardIcons || m_mode == ApplicationButtonsMode.VirtualKeyboardButtonEnabled);
        }

        private sealed class CloseFormAction : Ralsanex.Kernos.Framework.Core.Action
        {
            private readonly Form m_form;

            public CloseFormAction(Form form)
            {
                m_form = form;
            }

            public override void Execute()
            {
                m_form.Close();
            }
        }
    }
}
