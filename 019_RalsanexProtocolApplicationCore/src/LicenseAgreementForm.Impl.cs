/*
 * Code half of the license dialog. The constructor builds the designer layout, then replaces the
 * placeholder captions with localized strings. LoadLicense fills the read-only text box from a
 * stream.
 */
using System.IO;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public partial class LicenseAgreementForm : ApplicationForm, ILicenseAgreementView
    {
        #region Constructors
        public LicenseAgreementForm()
        {
            // This must run first: LoadStrings writes to m_btnClose, which stays null until
            // InitializeComponent creates it.
            InitializeComponent();

            LoadStrings();
        }
        #endregion

        #region ILicenseAgreementView Members
        public void LoadLicense(Stream licenseStream)
        {
            // The stream is read as rich text format, so its content must be RTF rather than plain
            // text.
            m_txtText.LoadFile(licenseStream, RichTextBoxStreamType.RichText);
        }
        #endregion

        #region Control methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods
        private void LoadStrings()
        {
            // This replaces the designer placeholder "[Close]" with the localized caption.
            m_btnClose.Text = LanguageResources.Close;
            Text = LanguageResources.LicenseAgreement;
        }
        #endregion
    }
}
