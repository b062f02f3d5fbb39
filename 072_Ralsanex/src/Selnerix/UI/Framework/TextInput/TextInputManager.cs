using System;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.Framework.Core;
using System.ComponentModel;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// Text input manager base class, a TextInputManager is created as an object that can be show several times
    /// [actually it gets singleton behavior]. It serves as a wrapper for a TextInputForm and a ControlPresenter.
    /// </summary>
    public abstract class TextInputManager : ITextInputManager
    {
        #region fields

        private ITextInputSettings m_textInputSettings;
        private ITextInputForm m_textInputForm;
        private TextInputValidationMethod m_textInputValidationMethod;
        private Ralsanex.Kernos.Framework.Core.Action m_helpAction;

        // The mask tree stays alive between displays
        private MaskTree                            m_maskTree;             
        private TextInputFormPresenter              m_textInputFormPresenter;
        private IEditionControlPresenter            m_editionControlPresenter;

        #endregion

        #region construction / destruction

        /// <summary>
        /// CreateViewsAndPresenters runs on every ShowDialog, and ReleaseViewsAndPresenter runs
        /// after it returns. The mask tree and settings outlive each display.
        /// </summary>
        protected abstract MaskTree                CreateMaskTree();
        protected abstract ITextInputSettings      CreateTextInputSettings();
        protected abstract ITextInputForm CreateViewsAndPresenters( out IEditionControlPresenter editionControlPresenter );
        protected abstract void            ReleaseViewsAndPresenter();

        protected TextInputManager(TextInputValidationMethod textInputValidationMethod)
            : this(textInputValidationMethod, null)
        {
        }
        /// <summary>
        /// Creates a TextInputManager
        /// </summary>
        /// <param name="textInputValidationMethod">
        /// A TextInputValidationMethod delegate that takes a TextInputValidationArgs, a class that has an IsValid bool property
        /// that describes a valid string that can be builded out of the mask content, and an IsComplete bool property
        /// describing whether the string that the mask has contents is complete.
        /// </param>
        /// <param name="helpAction">
        /// The action for the help button - can be null for not showing a help button.
        /// </param>
        protected TextInputManager(TextInputValidationMethod textInputValidationMethod, Ralsanex.Kernos.Framework.Core.Action helpAction)
        {
            // A null validation method is rejected; every OK close depends on it.
            Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");
            m_textInputValidationMethod = textInputValidationMethod;
            m_helpAction = helpAction;
        }

        #endregion

        #region methods

        /// <summary>
        /// Settings are created before the mask tree because a derived CreateMaskTree may read
        /// them. Derived constructors must store their arguments before calling this.
        /// </summary>
        protected virtual void Initialize()
        {
            m_textInputSettings = CreateTextInputSettings();
            m_maskTree = CreateMaskTree();
        }
        /// <summary>
        /// Only an OK close is validated; Cancel closes without calling the validation method. An
        /// invalid entry cancels the close and returns focus to the edition control.
        /// </summary>
        protected virtual void OnTextInputFormClosing(CancelEventArgs e)
        {
            // Validate input
            TextInputValidationArgs args = new TextInputValidationArgs(m_maskTree.GetString());
            if (TextInputForm.DialogResult == DialogResult.OK)
            {
                // NOTE: internal validation code is called BEFORE END.               
                TextInputValidationMethod(this, args);
                // Only IsValid decides; IsComplete is not consulted here.
                e.Cancel = !args.IsValid;
                if (e.Cancel)
                {
                    // Re-set focus on editionControl
                    TextInputForm.SetFocusOnEditionControl();
                }
            }
        }

        private void TextInputFormClosing( object sender, CancelEventArgs e )
        {
            OnTextInputFormClosing( e );
        }

        protected ITextInputSettings TextInputSettings
        {
            get { return m_textInputSettings;}
            set { m_textInputSettings = value; }
        }

        protected ITextInputForm TextInputForm
        {
            get { return m_textInputForm; }
            set { m_textInputForm = value; }
        }

        protected TextInputValidationMethod TextInputValidationMethod
        {
            get { return m_textInputValidationMethod; }
            set { m_textInputValidationMethod = value; }
        }

        protected MaskTree MaskTree
        {
            get { return m_maskTree; }
        }

        #region ITextInputManager Members

        /// <summary>
        /// Each call builds a fresh form and presenters, subscribes to Closing, shows the form
        /// modally, then unsubscribes and releases them.
        /// </summary>
        public virtual DialogResult ShowDialog(IWin32Window owner)
        {
            TextInputForm = CreateViewsAndPresenters(out m_editionControlPresenter);
            m_textInputFormPresenter = new TextInputFormPresenter(TextInputForm, m_helpAction);
            TextInputForm.Closing += new CancelEventHandler(TextInputFormClosing);

            // Return the dialog result of calling ShowDialog
            DialogResult ret = TextInputForm.ShowDialog(owner);
            // A new delegate instance still removes the handler, since delegates compare by target
            // and method.
            TextInputForm.Closing -= new CancelEventHandler(TextInputFormClosing);
            ReleaseViewsAndPresenter();
            return ret;
        }

        public void Close()
        {
            TextInputForm.Close();
        }

        public bool IsDialogDisplayed
        {
            get 
            {
                // The form is null until the first ShowDialog.
                if (TextInputForm == null)
                {
                    return false;
                }
                return TextInputForm.Visible;
            }
        }

        public virtual string Text
        {
            get { return MaskTree.GetString(); }
            set 
            {
                // The mask tree is updated first, and a string it rejects goes to Guard.Throw.
                // Before any dialog has been shown, the presenter is null and only the mask tree
                // changes.
                if (!MaskTree.SetString(value))
                {
                    Guard.Throw(new ApplicationException("The provided string does not fit the control presenter's mask"));
                }
                if (m_editionControlPresenter != null)
                {
                    m_editionControlPresenter.Text = value; 
                }
            }
        }
        #endregion

        #endregion
    }
}
