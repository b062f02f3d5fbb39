/*
 * Runs the help action given at construction whenever the form raises HelpButtonPressed. When no
 * action was given (null), pressing help does nothing.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;
    using Action = Ralsanex.Kernos.Framework.Core.Action;

    internal class TextInputFormPresenter
    {
        private Action m_helpAction;

        public TextInputFormPresenter(ITextInputForm textInputForm, Action helpAction)
        {
            m_helpAction = helpAction;
            // Subscribed for the life of the form, with no unsubscription here.
            textInputForm.HelpButtonPressed += textInputForm_HelpButtonPressed;
        }

        private void textInputForm_HelpButtonPressed(object sender, EventArgs e)
        {
            if (m_helpAction != null)
            {
                m_helpAction.Execute();
            }
        }
    }
}
