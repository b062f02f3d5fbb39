namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// The about dialog the about action shows: the vendor logo, and the application, version, copyright and contact
    /// lines the about presenter sets, with a button for the license agreement when it is shown.
    /// </summary>
    public class AboutPageView : Form, IAboutPageView
    {
        private readonly PictureBox logo = new PictureBox { Dock = DockStyle.Top, Height = 60, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly TextBox details = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button license = new Button { Dock = DockStyle.Bottom, Text = "License Agreement" };
        private readonly Button ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
        private readonly SortedDictionary<int, string> lines = new SortedDictionary<int, string>();

        /// <summary>
        /// Creates the dialog; the license agreement button shows when <paramref name="showLicenseAgreement"/>.
        /// </summary>
        public AboutPageView(bool showLicenseAgreement, IWorkContext workContext)
        {
            ClientSize = new Size(420, 320);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            AcceptButton = ok;
            Controls.Add(details);
            Controls.Add(logo);
            Controls.Add(license);
            Controls.Add(ok);
            license.Visible = showLicenseAgreement;
            license.Click += (s, e) => { if (ViewLicenseAgreement != null) ViewLicenseAgreement(this, EventArgs.Empty); };
        }

        public event EventHandler ViewLicenseAgreement;

        private void setLine(int order, string text)
        {
            lines[order] = text;
            details.Text = string.Join(Environment.NewLine, lines.Values);
        }

        public Image ProductVendorLogo { set { logo.Image = value; } }
        public string ApplicationName { set { setLine(0, value); } }
        public string ApplicationVersionDetails { set { setLine(1, value); } }
        public List<string> ProductVersionDetails { set { setLine(2, value == null ? string.Empty : string.Join(Environment.NewLine, value)); } }
        public string CopyRightInformation { set { setLine(3, value); } }
        public string ProductVendorName { set { setLine(4, value); } }
        public string ProductVendorAddress { set { setLine(5, value); } }
        public string PhoneNumber1Caption { set { setLine(6, value); } }
        public string PhoneNumber1Value { set { setLine(7, value); } }
        public string PhoneNumber2Caption { set { setLine(8, value); } }
        public string PhoneNumber2Value { set { setLine(9, value); } }
        public string FaxNumber { set { setLine(10, value); } }
        public string Website { set { setLine(11, value); } }
        public string Email { set { setLine(12, value); } }
        public string AboutWindowTitle { set { Text = value; } }
        public bool ShowHideViewLicenseAgreement { set { license.Visible = value; } }
    }
}
