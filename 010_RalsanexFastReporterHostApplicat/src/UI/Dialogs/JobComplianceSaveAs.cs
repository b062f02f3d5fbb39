/*
 * Lets the user name a Job Compliance template (.JCTmpl) to save into a given folder. The path and
 * file name constructor proposes a name, and btnOK_Click checks it for emptiness, total path
 * length and clashes with existing templates before closing with OK. FileName holds both the
 * proposed name and the accepted one. The key, paste and validation handlers keep the typed name
 * free of characters a file name cannot hold.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Logging.Filtering;
using Ralsanex.FastReporter.Common.Services.LanguageTranslator;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    public partial class JobComplianceSaveAs : BaseForm
    {
        private readonly string path;

        public JobComplianceSaveAs()
        {
            InitializeComponent();

            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                // Width needed for the label is its text width plus its X offset plus a 5 pixel
                // gap. For example, a label at X 10 whose text is 120 wide needs 135, so a text
                // box at X 120 moves right by 15 and shrinks by 15, keeping its right edge fixed.
                var txtBoxFileNameTextSize = TextRenderer.MeasureText(baseLabel1.Text, Font).Width + baseLabel1.Location.X + 5;
                if (txtBoxFileNameTextSize > txtBoxFileName.Location.X)
                {
                    var diffInTextSize = txtBoxFileNameTextSize - txtBoxFileName.Location.X;
                    txtBoxFileName.Size = new System.Drawing.Size(txtBoxFileName.Size.Width - diffInTextSize, txtBoxFileName.Height);
                    txtBoxFileName.Location = new System.Drawing.Point(txtBoxFileName.Location.X + diffInTextSize, txtBoxFileName.Location.Y);
                }
            }

            // DPI scaling is applied after the text box has been moved, so it scales the adjusted
            // layout.
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
        }

        public JobComplianceSaveAs(string path, string fileName)
            : this()
        {
            if (string.IsNullOrEmpty(fileName))
            {
                // With no current name, the proposal is just the Default resource text; otherwise
                // it is the current name, an underscore and the CopyText resource, e.g. "Audit"
                // becomes "Audit_" plus CopyText.
                FileName = string.Format("{0}{1}", fileName, Ralsanex.FastReporter.HostApplication.Properties.Resources.Default);
            }
            else
            {
                FileName = string.Format("{0}{1}{2}", fileName, "_" , Ralsanex.FastReporter.HostApplication.Properties.Resources.CopyText);
            }
            this.path = path;

            txtBoxFileName.Text = FileName;
        }

        public string FileName { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(path.Trim()) && !string.IsNullOrEmpty(txtBoxFileName.Text.Trim()))
                {
                    // Length is checked on the full target path, with the extension included: a
                    // 240-character folder, the separator, a 12-character name and ".JCTmpl" total
                    // exactly 260 and throw.
                    string fileName = string.Format("{0}{1}{2}{3}", path, Path.DirectorySeparatorChar, txtBoxFileName.Text.Trim(), ".JCTmpl");
                    if (fileName.Length >= 260)
                    {
                        throw new PathTooLongException();
                    }
                    // A clash means a .JCTmpl file in the folder whose name, with the extension
                    // stripped, equals the typed text. Answering Yes accepts the name and
                    // overwrites; answering No appends a copy suffix and keeps the dialog open.
                    if (Directory.GetFiles(path).Any(x => x.EndsWith(".JCTmpl") && Path.GetFileName(x).Remove(Path.GetFileName(x).Length - ".JCTmpl".Length) == txtBoxFileName.Text))
                    {
                        if (MessageBox.Show(this,
                                    string.Format(Resources.Message_FileExistOverWrite, txtBoxFileName.Text),
                                    Application.ProductName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            UpdateSaveAsFileName();
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this,
                                    Resources.Message_JCTemplateName_CannotEmpty,
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    // An empty or blank name is reverted to the last accepted FileName rather than
                    // left blank.
                    txtBoxFileName.Text = FileName;
                    txtBoxFileName.Select();
                    return;
                }
                FileName = txtBoxFileName.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (PathTooLongException ex)
            {
                MessageBox.Show(this, ex.Message, Application.ProductName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Application.ProductName);
            }
        }

        /// <summary>
        /// Appends an underscore and the CopyText resource to the typed name and returns focus to
        /// the box, so the user can confirm or edit the new name.
        /// </summary>
        void UpdateSaveAsFileName()
        {
            txtBoxFileName.Text = string.Format("{0}{1}{2}", txtBoxFileName.Text, "_" , Ralsanex.FastReporter.HostApplication.Properties.Resources.CopyText);
            txtBoxFileName.Select();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        private void txtBoxFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key is swallowed only when it fails the identifier check and is also an invalid
            // path or file name character.
            if (!Utilities.ValidateSpecialCharactersForIdentifiers(e.KeyChar.ToString()))
            {
                if ((Path.GetInvalidPathChars().Contains(e.KeyChar) || Path.GetInvalidFileNameChars().Contains(e.KeyChar)))
                {
                    e.Handled = true;
                }
            }
        }
        /*toolTip*/
        private void txtBoxFileName_MouseHover(object sender, EventArgs e)
        {
            // The tooltip shows the whole name, which may be wider than the box.
            toolTip1.SetToolTip(this.txtBoxFileName, this.txtBoxFileName.Text);
        }

        private void txtBoxFileName_TextChanged(object sender, EventArgs e)
        {
            // Filtering runs on every text change while the clipboard holds text, so pasted input
            // is cleaned too. Mono hands back no data object for an empty clipboard.
            if (Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true && Clipboard.ContainsText())
            {
                char[] invalidChars = "/\\\\\":*?<>|".ToCharArray();
                txtBoxFileName.Text = Utilities.RemoveInvalidCharactersFromString(this.txtBoxFileName.Text, invalidChars);
            }
        }

        private void txtBoxFileName_Validated(object sender, EventArgs e)
        {
            // Text longer than MaxLength is cut to its first 256 characters once focus leaves the
            // box.
            if (txtBoxFileName.Text.Length > txtBoxFileName.MaxLength)
            {
                txtBoxFileName.Text = txtBoxFileName.Text.Remove(256);
            }
        }
    }
}
