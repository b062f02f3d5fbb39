using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The about dialog: the vendor's logo, then one line a value (application, version, copyright,
    /// vendor, phones, fax, web site, e-mail), a licence agreement button and an OK button.
    /// </summary>
    public class AboutPage : Form, IAboutPageView
    {
        private readonly PictureBox m_logo = new PictureBox();
        private readonly Label m_text = new Label();
        private readonly Button m_licenseButton = new Button();
        private readonly Button m_okButton = new Button();
        private string m_applicationName, m_version, m_copyright, m_phone1Caption, m_phone1, m_phone2Caption, m_phone2,
                       m_fax, m_website, m_email, m_vendorName, m_vendorAddress;
        private List<string> m_versionDetails;

        public AboutPage()
        {
            Size = new Size(480, 420);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            m_logo.Dock = DockStyle.Top;
            m_logo.Height = 60;
            m_logo.SizeMode = PictureBoxSizeMode.Zoom;
            m_text.Dock = DockStyle.Fill;
            m_text.Padding = new Padding(10);
            m_text.UseMnemonic = false;
            m_licenseButton.Text = "License agreement";
            m_licenseButton.SetBounds(10, 0, 160, 30);
            m_licenseButton.Click += delegate { if (ViewLicenseAgreement != null) ViewLicenseAgreement(this, EventArgs.Empty); };
            m_okButton.Text = "OK";
            m_okButton.SetBounds(370, 0, 90, 30);
            m_okButton.DialogResult = DialogResult.OK;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            buttons.Controls.Add(m_licenseButton);
            buttons.Controls.Add(m_okButton);
            Controls.Add(m_text);
            Controls.Add(m_logo);
            Controls.Add(buttons);
            AcceptButton = m_okButton;
        }

        public event EventHandler ViewLicenseAgreement;

        public Image ProductVendorLogo { set { m_logo.Image = value; m_logo.Visible = value != null; } }
        public string ApplicationName { set { m_applicationName = value; Refill(); } }
        public string ApplicationVersionDetails { set { m_version = value; Refill(); } }
        public List<string> ProductVersionDetails { set { m_versionDetails = value; Refill(); } }
        public string CopyRightInformation { set { m_copyright = value; Refill(); } }
        public string PhoneNumber1Caption { set { m_phone1Caption = value; Refill(); } }
        public string PhoneNumber1Value { set { m_phone1 = value; Refill(); } }
        public string PhoneNumber2Caption { set { m_phone2Caption = value; Refill(); } }
        public string PhoneNumber2Value { set { m_phone2 = value; Refill(); } }
        public string FaxNumber { set { m_fax = value; Refill(); } }
        public string Website { set { m_website = value; Refill(); } }
        public string Email { set { m_email = value; Refill(); } }
        public string ProductVendorName { set { m_vendorName = value; Refill(); } }
        public string ProductVendorAddress { set { m_vendorAddress = value; Refill(); } }
        public string AboutWindowTitle { set { Text = value; } }
        public bool ShowHideViewLicenseAgreement { set { m_licenseButton.Visible = value; } }

        private void Refill()
        {
            List<string> lines = new List<string>();
            lines.Add(m_applicationName);
            lines.Add(m_version);
            if (m_versionDetails != null)
            {
                lines.AddRange(m_versionDetails);
            }
            lines.Add(m_copyright);
            lines.Add(string.Empty);
            lines.Add(m_vendorName);
            lines.Add(m_vendorAddress);
            lines.Add(m_phone1Caption + " " + m_phone1);
            lines.Add(m_phone2Caption + " " + m_phone2);
            lines.Add(m_fax);
            lines.Add(m_website);
            lines.Add(m_email);
            m_text.Text = string.Join(Environment.NewLine, lines.ToArray());
        }
    }
}
