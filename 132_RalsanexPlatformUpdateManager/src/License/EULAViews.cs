/*
 * Displays the license text, loaded from a file beside the running assembly, in a read-only rich
 * text box and lets the user accept or decline it. Each radio button change enables or disables
 * the host's m_btnNext button and sets IsEulaAccepted on the global setting service, which is
 * looked up only in OnLoad. Printing reloads the same file once per page and moves a character
 * offset stored in checkPrint forward until the whole text has been sent.
 */
using System;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
    
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.Services;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager.License
{
    /// <summary>
    /// Defines the design of EULAViews
    /// </summary>
    public partial class EULAViews : Page
    {
        #region Members

        private PrintDocument m_printDocument;
        private IAppGlobalSettingService globalSettingService;
        /// <summary>
        /// Static, so every instance shares the path set by the most recent constructor; printing
        /// reads this path rather than the text box.
        /// </summary>
        private static string LicenseAppPath;
        /// <summary>
        /// Character offset where the next printed page starts.
        /// </summary>
        private Int32 checkPrint;
        #endregion

        #region Events

        /// <summary>
        /// Prints the View while you click the button "print" on View
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Contains the information of the Event</param>
        private void m_btnPrint_Click(object sender, EventArgs e)
        {
            m_printDocument = new PrintDocument();
            PrintDialog printDialog = new PrintDialog();

            m_printDocument.PrintPage += new PrintPageEventHandler(m_printDocument_PrintPage);

            printDialog.Document = m_printDocument;

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                // Reset so each print job starts from the first character; PrintPage then moves it
                // forward page by page.
                checkPrint = 0;
                m_printDocument.Print();
            }
        }
        
        private void m_printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            //for converting RichTextctrl to PrintCtrl
            RichTextBoxPrintCtrl richTextBoxPrintCtrl = new RichTextBoxPrintCtrl();
            richTextBoxPrintCtrl.LoadFile(LicenseAppPath);
            // The value returned by Print becomes the start of the next page, and another page is
            // requested while it is below TextLength. A 5000-character text printing 2000
            // characters per page therefore takes three pages.
            checkPrint = richTextBoxPrintCtrl.Print(checkPrint, richTextBoxPrintCtrl.TextLength, e);
            if (checkPrint < richTextBoxPrintCtrl.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            richTextBoxPrintCtrl.Dispose();
        }

        private void m_rbtnDoAcceptLicense_CheckedChanged(object sender, EventArgs e)
        {
            // Parent is null while the constructor sets the radio buttons, so those changes skip
            // both the Next button and the flag; this also keeps them away from
            // globalSettingService, which stays null until OnLoad.
            if (Parent != null)
            {
                // Get the Next button from View Controller
                Parent.Parent.Controls["m_btnNext"].Enabled = !m_rbtnDoNotAccept.Checked;
                globalSettingService.IsEulaAccepted = false;
            }
        }

        private void m_rbtnAcceptLicense_CheckedChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                // Get the Next button from View Controller
                Parent.Parent.Controls["m_btnNext"].Enabled = m_rbtnAcceptLicense.Checked;
                globalSettingService.IsEulaAccepted = true;
            }
        }

        #endregion

        #region Constructor

        public EULAViews()
        {
            InitializeComponent();
            // Starts declined, overriding the designer's checked accept button; the CheckedChanged
            // events this raises do nothing yet because the view has no parent.
            m_rbtnDoNotAccept.Checked = true;
            m_rbtnAcceptLicense.Checked = false;

            //Get the location of the executing assembly
            string StartupPath = Assembly.GetExecutingAssembly().Location;

            // Read the license file to show it in the UI Screen.
            try
            {
                // Swaps the module file name in the assembly path for the license file name, so
                // C:\App\Tool.exe becomes C:\App\ followed by that name.
                LicenseAppPath = StartupPath.Replace(Assembly.GetExecutingAssembly().ManifestModule.Name, UpdateManagerUIConstants.UpdateManagerLicense);
                m_tbLicense.LoadFile(LicenseAppPath);
            }
            catch (System.IO.FileNotFoundException)
            {
                // Only a missing file is caught; the text box then stays empty and the view still
                // loads.
                MessageBox.Show(Properties.Resources.Eula_ErrorMessage, Properties.Resources.Eula_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
        }

    }
}
