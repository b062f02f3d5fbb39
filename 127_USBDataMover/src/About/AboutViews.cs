namespace USBDataMover.About
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.Windows.Controls;
    using global::USBDataMover.DialogAndMessageBox;
    using global::USBDataMover.Properties;
    using global::USBDataMover.Service;

    /// <summary>
    /// Page of the About dialog: the application name and version, the company and its support
    /// addresses (mail and web links). OK closes the dialog through IApplicationService.AboutClose.
    /// </summary>
    public class AboutViews : NavigableZonePage
    {
        private PictureBox m_logo;
        private Label m_lblApplication;
        private Label m_lblCompany;
        private LinkLabel m_lnkEmail;
        private LinkLabel m_lnkWeb;
        private XButton m_btnOK;

        public AboutViews()
        {
            InitializeComponent();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationInfoServiceName).Fire_AboutClose();
        }

        private void m_lnkEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("mailto:" + Resources.AboutEmailSupport);
            }
            catch (Win32Exception)
            {
                MsgBox.Show(this, Resources.NoEmailClient, Resources.About_USBDataMover, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
                MsgBox.Show(this, Resources.MailToError, Resources.About_USBDataMover, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_lnkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(Resources.AboutWebSupport);
            }
            catch (Exception)
            {
                MsgBox.Show(this, Resources.WebError, Resources.About_USBDataMover, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            m_logo = new PictureBox();
            m_lblApplication = new Label();
            m_lblCompany = new Label();
            m_lnkEmail = new LinkLabel();
            m_lnkWeb = new LinkLabel();
            m_btnOK = new XButton();
            SuspendLayout();

            m_logo.Image = Resources.DORLEREX_Logo;
            m_logo.Location = new Point(15, 15);
            m_logo.Size = new Size(64, 64);
            m_logo.SizeMode = PictureBoxSizeMode.Zoom;

            m_lblApplication.Location = new Point(95, 15);
            m_lblApplication.Size = new Size(300, 40);
            m_lblApplication.Text = Resources.ApplicationName + "\n" + Resources.Version + " " + USBDataMoverConstants.ApplicationVersion;

            m_lblCompany.Location = new Point(15, 95);
            m_lblCompany.Size = new Size(380, 75);
            m_lblCompany.Text = Resources.AboutCompanyName + " (" + Resources.AboutCompanyShortname + ")\n"
                                + Resources.AboutAddress1 + "\n" + Resources.AboutAddress2 + "\n" + Resources.AboutCountry;

            m_lnkEmail.Location = new Point(15, 175);
            m_lnkEmail.Size = new Size(380, 20);
            m_lnkEmail.Text = Resources.AboutEmailSupport;
            m_lnkEmail.LinkClicked += new LinkLabelLinkClickedEventHandler(m_lnkEmail_LinkClicked);

            m_lnkWeb.Location = new Point(15, 200);
            m_lnkWeb.Size = new Size(380, 20);
            m_lnkWeb.Text = Resources.AboutWebSupport;
            m_lnkWeb.LinkClicked += new LinkLabelLinkClickedEventHandler(m_lnkWeb_LinkClicked);

            m_btnOK.Location = new Point(295, 230);
            m_btnOK.Size = new Size(100, 32);
            m_btnOK.Text = Resources.About_OK;
            m_btnOK.Click += new EventHandler(m_btnOK_Click);

            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_logo);
            Controls.Add(m_lblApplication);
            Controls.Add(m_lblCompany);
            Controls.Add(m_lnkEmail);
            Controls.Add(m_lnkWeb);
            Controls.Add(m_btnOK);
            Name = "AboutViews";
            Size = new Size(410, 275);
            ResumeLayout(false);
        }
    }
}
