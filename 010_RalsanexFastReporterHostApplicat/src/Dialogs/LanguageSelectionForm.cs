/*
 * Lets the user pick an application language in a dialog. The OK click handler turns the chosen
 * display name into a culture code and stores it in ApplicationLanguage, which the caller reads
 * after the dialog closes. Because the OK button has DialogResult set to OK, the form closes once
 * that handler has run.
 */
namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    using System;
    using System.Windows.Forms;

    public partial class LanguageSelectionForm : Form
    {
        /// <summary>
        /// Keeps the empty default, or whatever a caller assigned, until OK is clicked, when the
        /// click handler always overwrites it.
        /// </summary>
        private string applicationLanguage = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageSelectionForm"/> class.
        /// </summary>
        public LanguageSelectionForm()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;            
           }

        /// <summary>
        /// Gets or sets the application language.
        /// </summary>
        /// <value>
        /// The application language.
        /// </value>
        public string ApplicationLanguage
        {
            get
            {
                return this.applicationLanguage;
            }

            set
            {
                this.applicationLanguage = value;
            }
        }

        private void LanguageSelectionForm_Load(object sender, EventArgs e)
        {
            // Preselects the first item, "Default", so clicking OK without changing it yields
            // "en-Us".
            this.cboSelectLanguage.SelectedIndex = 0;
        }

        /// <summary>
        /// Method for the event to Click on OK button.
        /// </summary>
        /// <param name="sender">Sender for the event.</param>
        /// <param name="e">Information about the handled event.</param>        
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Matches on the combo box's displayed text rather than its index, so these strings
            // must equal the item texts. Any text that matches no case, such as typed input, falls
            // to the default branch. For example, choosing "Japanese" stores "ja".
            switch (this.cboSelectLanguage.Text)
            {
                case "German":
                    this.applicationLanguage = "de";
                    break;

                case "French":
                    this.applicationLanguage = "fr";
                    break;

                case "Russian":
                    this.applicationLanguage = "ru";
                    break;

                case "Spanish":
                    this.applicationLanguage = "es";
                    break;

                case "Chinese (Simplified)":
                    this.applicationLanguage = "zh-CHS";
                    break;

                case "Chinese (Traditional)":
                    this.applicationLanguage = "zh-Hant";
                    break;

                case "Italian":
                    this.applicationLanguage = "it";
                    break;

                case "Japanese":
                    this.applicationLanguage = "ja";
                    break;

                case "Default":
                    this.applicationLanguage = "en-Us";
                    break;

                default:
                    this.applicationLanguage = "en-Us";
                    break;
            }            
        }
    }
}
