/*
 * Edits a BidirectionalFileCreationSettings object supplied by the caller through a modal
 * folder-and-naming dialog. The constructor copies the settings into the controls. The naming
 * radio buttons then enable only the inputs their mode uses, and key and focus handlers constrain
 * the prefix and suffix text. OK validates the inputs and the target directory before writing the
 * control values back into the same settings object. FileDirectory is written during directory
 * validation, and also by SetDefaultText when it starts empty, so that field can change even if
 * the dialog is cancelled.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public sealed partial class BidirectionalForm : Form
    {
        /// <summary>
        /// Last parsed suffix number: Leave pads it to five digits and Enter shows it unpadded for
        /// editing, e.g. typing 42 and leaving shows 00042, re-entering shows 42.
        /// </summary>
        private int suffixCount;
        /// <summary>
        /// Matches any one character that is neither a digit nor backspace (the C# escape \b puts a
        /// literal backspace into the class), so only those two keys reach the suffix box.
        /// </summary>
        private const string PATTERN_TO_MATCH               = "[^0-9\b]";
        /// <summary>
        /// Regex class of the characters / \ " : * ? &lt; &gt; | that the prefix box refuses while
        /// typing.
        /// </summary>
        private const string PATTERN_TO_MATCH_FOR_PREFIX    = "[/\\\\\":*?<>|]";

        /// <summary>
        /// InitializeComponent must run before SetDefaultText, which writes into the controls, and
        /// the settings must be stored first because SetDefaultText reads them.
        /// </summary>
        public BidirectionalForm(BidirectionalFileCreationSettings bidirectionalFileCreator)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            BidirectionalFileCreationSettings = bidirectionalFileCreator;
            SetDefaultText();
        }

        public BidirectionalFileCreationSettings BidirectionalFileCreationSettings { get; }

        private void selectFolder_Click(object sender, EventArgs e)
        {
            // The browser opens at the current path; because txtFilePath is read-only, this dialog
            // is the user's only way to change it.
            var folderBrowser = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                SelectedPath = txtFilePath.Text
            };

            // Text changes only on OK, so cancelling the browser keeps the previous path.
            if (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                txtFilePath.Text = folderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Shared by all four naming radio buttons: everything is disabled first and then only the
        /// chosen mode's inputs are re-enabled, so AB and BA naming leave all three disabled; it
        /// runs for both the unchecked and the checked button with the same end state.
        /// </summary>
        private void fileNameOption_CheckedChanged(object sender, EventArgs e)
        {
            cmbBox_Separatingcharacter.Enabled      = false;
            txtPrefix.Enabled                       = false;
            txtSuffix.Enabled                       = false;

            if (rdb_Identifier.Checked)
            {
                cmbBox_Separatingcharacter.Enabled  = true;
            }
            else if(rbtnAutoNaming.Checked)
            {
                txtPrefix.Enabled                   = true;
                txtSuffix.Enabled                   = true;
            }
        }

        private void txtSuffix_Leave(object sender, EventArgs e)
        {
            // Text that does not parse, such as empty or beyond int range, resets the count to 0
            // and shows 00000.
            if (int.TryParse(txtSuffix.Text, out suffixCount))
            {
                txtSuffix.Text = suffixCount.ToString("D5");
            }
            else
            {
                suffixCount = 0;
                txtSuffix.Text = suffixCount.ToString("D5");
            }
        }

        private void txtSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled suppresses the typed character; digits and backspace pass through.
            if (Regex.IsMatch(e.KeyChar.ToString(), PATTERN_TO_MATCH))
            {
                e.Handled = true;
            }
        }

        private void txtSuffix_Enter(object sender, EventArgs e)
        {
            // suffixCount is 0 until a Leave has parsed a value, so this shows that count rather
            // than the loaded text.
            txtSuffix.Text = suffixCount.ToString();
        }

        private void txtPrefix_Leave(object sender, EventArgs e)
        {
            string msg = ((TextBox)sender).Text;

            // An empty prefix is accepted here; btn_Ok_Click rejects it when auto-naming is
            // selected.
            if (msg == String.Empty)
                return;

            if (IsValidFilename(msg))
            {
                txtPrefix.Text = txtPrefix.Text;
            }
            else
            {
                // An invalid prefix is reported and cleared, which makes the OK check ask for a
                // prefix again.
                MessageBox.Show(this, Resources.InvalidValue, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtPrefix.Text = string.Empty;
            }
        }
        /// <summary>
        /// Returns false if the name contains any of " ? * / &lt; &gt;; other characters are left
        /// to the KeyPress filter.
        /// </summary>
        private bool IsValidFilename(string testName)
        {
            if (testName.Contains('"') || testName.Contains("?") || testName.Contains("*") || testName.Contains("/") || testName.Contains("\"") || testName.Contains("<") || testName.Contains(">"))
            {
                return false;
            }

            return true;
        }

        private void txtPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only typed keys pass through KeyPress, so pasted text is checked later by
            // txtPrefix_Leave.
            if (Regex.IsMatch(e.KeyChar.ToString(), PATTERN_TO_MATCH_FOR_PREFIX))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// btnOk carries DialogResult.OK, so each failing branch resets DialogResult to None to
        /// keep the dialog open. Empty input is checked before the directory, because
        /// ValidateDirectory may create a folder and writes FileDirectory.
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (ExistEmptyInput())
            {
                // The prefix is checked before the suffix, so only one message appears per click.
                if (txtPrefix.Text == String.Empty)
                {
                    MessageBox.Show(this, Resources.Enter_Prefix, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (txtSuffix.Text == String.Empty)
                {
                    MessageBox.Show(this, Resources.Enter_Suffix, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                DialogResult = DialogResult.None;
                return;
            }

            if (!ValidateDirectory())
            {
                MessageBox.Show(this, Resources.Message_DirectoryInvalid, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            DialogResult = DialogResult.OK;
            // Runs only after both checks pass, so the settings receive naming values only from a
            // validated dialog.
            SetBiDirectionalFileCreatorObjectProperties();
        }

        /// <summary>
        /// Accepts only a path with a root, e.g. C:\Reports has root C:\ but a bare Reports has an
        /// empty root and fails. A missing folder is created only if the user confirms, and any
        /// exception from Create counts as invalid.
        /// </summary>
        private bool ValidateDirectory()
        {
            var validDirectory = false;
            var directoryInfo = new DirectoryInfo(txtFilePath.Text);
            if (!String.IsNullOrEmpty(Path.GetPathRoot(txtFilePath.Text)))
            {
                if (!directoryInfo.Exists)
                {
                    if (MessageBox.Show(this, Resources.Message_DirectoryCreate, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        try
                        {
                            directoryInfo.Create();
                            validDirectory = true;
                        }
                        catch (Exception)
                        {
                            validDirectory = false;
                        }
                    }
                }
                else
                {
                    validDirectory = true;
                }
            }

            if (!validDirectory)
                return validDirectory;

            // Stores the path with a trailing backslash, e.g. C:\Reports becomes C:\Reports\.
            BidirectionalFileCreationSettings.FileDirectory = directoryInfo.ToString();
            if (!BidirectionalFileCreationSettings.FileDirectory.EndsWith("\\", StringComparison.Ordinal))
                BidirectionalFileCreationSettings.FileDirectory += "\\";

            return validDirectory;
        }

        /// <summary>
        /// Maps the radio states to string codes, with AutoName as the fallback.
        /// DocumentationTypeSupported stays unchanged when neither copy button is checked.
        /// </summary>
        public void SetBiDirectionalFileCreatorObjectProperties()
        {
            //File naming objects.
            if (rbtnAToBFileName.Checked)
            {
                BidirectionalFileCreationSettings.FileNameType = "ABName";
            }
            else if (rbtnBToAFileName.Checked)
            {
                BidirectionalFileCreationSettings.FileNameType = "BAName";
            }
            else if (rdb_Identifier.Checked)
            {
                BidirectionalFileCreationSettings.FileNameType          = "Identifier";
                // The first separator item is the char '-', whose ToString gives "-".
                BidirectionalFileCreationSettings.IdentifierSeparator   = cmbBox_Separatingcharacter.SelectedItem.ToString();
            }
            else
            {
                BidirectionalFileCreationSettings.FileNameType      = "AutoName";
                BidirectionalFileCreationSettings.AutoNamePrefix    = txtPrefix.Text;
                BidirectionalFileCreationSettings.AutoNameSuffix    = txtSuffix.Text;
            }

            //Copy direction objects.
            if (rbtnCopyAToBDocumentation.Checked)
            {
                BidirectionalFileCreationSettings.DocumentationTypeSupported = "atobdocumentationsupported";
            }
            else if (rbtnCopyBToADocumentation.Checked)
            {
                BidirectionalFileCreationSettings.DocumentationTypeSupported = "btoadocumentationsupported";
            }

            BidirectionalFileCreationSettings.KeepOriginalFilesInProject = chkboxKeepOriginal.Checked; 
        }

        private bool ExistEmptyInput()
        {
            var directoryText = txtFilePath.Text;
            var autoNameChecked = rbtnAutoNaming.Checked;
            var prefix = txtPrefix.Text;
            var suffix = txtSuffix.Text;

            // The null checks come before Trim so Trim never runs on null; prefix and suffix count
            // only in auto-naming mode.
            if (directoryText == null)
            {
                return true;
            }

            if (autoNameChecked)
            {
                if (prefix == null || suffix == null)
                {
                    return true;
                }
            }

            if (directoryText.Trim() == String.Empty)
            {
                return true;
            }

            if (autoNameChecked)
            {
                if (prefix.Trim() == String.Empty || suffix.Trim() == String.Empty)
                {
                    return true;
                }
            }

            return false;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Initialization

        private void AddComboBoxListItems()
        {
            // Index 0, the '-' item, becomes the default selection below.
            cmbBox_Separatingcharacter.Items.Add('-');
            cmbBox_Separatingcharacter.Items.Add(Resources.Space);
            cmbBox_Separatingcharacter.Items.Add(";");
            cmbBox_Separatingcharacter.Items.Add(",");
            cmbBox_Separatingcharacter.SelectedIndex    = 0;
            // Keeps the combo box in line with the identifier radio, as
            // fileNameOption_CheckedChanged does later.
            cmbBox_Separatingcharacter.Enabled          = rdb_Identifier.Checked;
        }

        private void SetDefaultText()
        {
            AddComboBoxListItems();


            // An empty directory is replaced with the user's Personal folder and written back into
            // the settings as well.
            if (BidirectionalFileCreationSettings.FileDirectory == string.Empty)
            {
                BidirectionalFileCreationSettings.FileDirectory = txtFilePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                txtFilePath.Text = BidirectionalFileCreationSettings.FileDirectory;
            }

            txtPrefix.Text                      = BidirectionalFileCreationSettings.AutoNamePrefix;
            txtSuffix.Text                      = BidirectionalFileCreationSettings.AutoNameSuffix;
            cmbBox_Separatingcharacter.SelectedItem = BidirectionalFileCreationSettings.IdentifierSeparator;

            switch (BidirectionalFileCreationSettings.FileNameType)
            {
                // An empty naming type falls through to A-to-B, and any unknown value selects auto
                // naming. Setting Checked also fires fileNameOption_CheckedChanged, which sets the
                // same Enabled states.
                case "":
                case "ABName":
                    rbtnAToBFileName.Checked = true;
                    txtPrefix.Enabled = false;
                    txtSuffix.Enabled = false;
                    break;
                case "BAName":
                    rbtnBToAFileName.Checked = true;
                    txtPrefix.Enabled = false;
                    txtSuffix.Enabled = false;
                    break;
                case "Identifier":
                    rdb_Identifier.Checked = true;
                    txtPrefix.Enabled = false;
                    txtSuffix.Enabled = false;
                    break;
                default:
                    txtPrefix.Enabled = true;
                    txtSuffix.Enabled = true;
                    rbtnAutoNaming.Checked = true;
                    break;
            }

            // Every value other than the A-to-B code, including empty, selects B-to-A.
            if (BidirectionalFileCreationSettings.DocumentationTypeSupported == "atobdocumentationsupported")
            {
                rbtnCopyAToBDocumentation.Checked = true;
            }
            else
            {
                rbtnCopyBToADocumentation.Checked = true;
            }

            chkboxKeepOriginal.Checked = BidirectionalFileCreationSettings.KeepOriginalFilesInProject;
        }

        #endregion
    }
}
