using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using System.ComponentModel;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// FileNameModifyView.
    /// </summary>
    public partial class FileNameModifyView : Ralsanex.Kernos.UI.Framework.Page, IMvpViewFileNameModify
    {
        #region IMvpView Members

        /// <summary>
        /// IMvpPresenter MvpPresenter.
        /// </summary>
        public Ralsanex.Olm.Cuif.MvpBase.IMvpPresenter MvpPresenter
        {
            get { return this.presenter; }
            set { this.presenter = value as IMvpPresenterFileNameModify; }
        }

        public Control Control
        {
            get { return this; }
        }

        #endregion

        #region Event handler

        /// <summary>
        /// FileNameModifyView.
        /// </summary>
        public FileNameModifyView()
        {
            InitializeComponent();

            setLabels();

            this.xtxtFileName.Validating += new CancelEventHandler(xtxtFileName_Validating);
        }

        /// <summary>
        /// Set the labels.
        /// </summary>
        private void setLabels()
        {
            this.xlblEdit.Text = Properties.Resources.TC_FILE_NAME_WITH_SPACE + Properties.Resources.SYMBOL_COLON;
            this.xbtnSave.Text = Properties.Resources.TOOL_SAVE;
            this.xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
            
        }

        /// <summary>
        /// Validate the file name input.
        /// </summary>
        /// <param name="sender">Invoker UI</param>
        /// <param name="e">CancelEventArgs</param>
        private void xtxtFileName_Validating(object sender, CancelEventArgs e)
        {
            // Check the input field is input valid or not.
            VariableDataElement<string> element = this.xtxtFileName.Tag as VariableDataElement<string>;
            string errorMessage = string.Empty;

            if (element != null)
            {
                string data = this.xtxtFileName.Text;

                // Validation runs only when SetFileName has placed a VariableDataElement in the
                // text box Tag; with no element attached, any text passes unchecked.
                if (!element.ValidateAndSaveData(element, data, out errorMessage))
                {
                    // Invalid data!
                    MessageBox.ShowWithKeypadNavigation(errorMessage,
                                                        Properties.Resources.APPLICATION_TITLE,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);
                                                       
                    // Cancelling keeps focus in the text box until the name is valid. Cancel and
                    // the navigable zone have CausesValidation off, so they can still be used
                    // while the name is invalid.
                    e.Cancel = true;    // Fail change control
                }
            }
        }

        /// <summary>
        /// Handle the event of save button.
        /// </summary>
        /// <param name="sender">Invoker UI</param>
        /// <param name="e">EventArgs</param>
        private void xbtnSave_Click(object sender, EventArgs e)
        {
            // Save duplicate file
            string errorMessage = string.Empty;
            // Save does not read the text box here; it relies on the name already saved into the
            // element by the Validating handler.
            bool returnValue = this.presenter.SaveDuplicateFile(out errorMessage);

            // The dialog closes whether or not the save succeeded; on failure the error message is
            // shown first.
            if (!returnValue)
            {
                // Show title of file saved error
                MessageBox.ShowWithKeypadNavigation(errorMessage,
                                                        Properties.Resources.APPLICATION_NAME,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
            }

            // The name is done with: Mono's Form validates every child again on Close, which would
            // refuse the name just saved (and Cancel), so the text box is left out of that.
            this.xtxtFileName.CausesValidation = false;
            this.ParentForm.Close();            
        }

        /// <summary>
        /// Handle the event handler of form load
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event arguments</param>
        private void fileNameModifyView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handle the event of cancel button.
        /// </summary>
        /// <param name="sender">Invoker UI</param>
        /// <param name="e">EventArgs.</param>
        private void xbtnCancel_Click(object sender, EventArgs e)
        {
            this.xtxtFileName.CausesValidation = false;
            this.ParentForm.Close();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// Process the dialog key.
        /// </summary>
        /// <param name="keyData">Key data.</param>
        /// <returns>Process status.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the dialog only when the text box does not have focus, leaving Escape
            // inside the text box to the control itself. The key is still passed to the base
            // handler after closing.
            if ((keyData == Keys.Escape) && !this.xtxtFileName.Focused)
            {
                this.ParentForm.Close();
            }

            return base.ProcessDialogKey(keyData);
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Destroy the FileNameModifyView.
        /// </summary>
        public override void DestroyView()
        {
            base.DestroyView();
        }

        /// <summary>
        /// FileNameModifyView creation.
        /// </summary>
        /// <param name="ID">View ID.</param>
        /// <param name="tag">tag</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);

            // window controller specific handling
            this.navigableZone.ZonePriority = 1;
            // Depends on FileNameModifyDialog having been constructed first, since the static
            // workspace root is null until then.
            this.navigableZone.ZoneActivationManager = FileNameModifyDialog.FileNameModifyDialogWorkspaceRoot.ZoneActivationManager;            
        }

        #endregion

        #region IMvpViewFileNameModify Members

        /// <summary>
        /// The element is kept in Tag so the Validating handler can validate and store edits back
        /// into it.
        /// </summary>
        public void SetFileName(VariableDataElement<string> fileName)
        {
            this.xtxtFileName.Text = fileName.Value;
            this.xtxtFileName.Tag = fileName;
        }

        #endregion
    }
}
