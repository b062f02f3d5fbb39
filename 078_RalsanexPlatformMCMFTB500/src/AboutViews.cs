using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LicenseInstrument.FTB500;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.MCM.FTB500.Properties;

namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// The About page: logo, product name and version and copyright (from the FTB-Care registry
    /// key that LicensingWrapper reads), and the support web site and mail links.
    /// </summary>
    public class AboutViews : Page
    {
        public AboutViews()
            : this(LicensingWrapper.DORLEREXSupportWebSite, LicensingWrapper.DORLEREXSupportMailId)
        {
        }

        protected AboutViews(string supportWebSite, string supportMailId)
        {
            Dock = DockStyle.Fill;
            BackColor = Color.FromArgb(242, 242, 242);

            string from, to, product, version;
            // Without the registry key the resource product name stays and no version is shown.
            if (!LicensingWrapper.UpdateAboutWindow(out from, out to, out product, out version) || string.IsNullOrEmpty(product))
            {
                product = Resources.About_ProductName;
            }

            PictureBox logo = new PictureBox();
            logo.Image = Resources.DorlerexLogo;
            logo.Location = new Point(14, 11);
            logo.SizeMode = PictureBoxSizeMode.AutoSize;
            Controls.Add(logo);

            AddLabel(product, 50, FontStyle.Bold);
            AddLabel(Resources.About_Version + " " + version, 72, FontStyle.Regular);
            AddLabel(Resources.About_Copyright + (string.IsNullOrEmpty(from) ? string.Empty : " " + from) + (string.IsNullOrEmpty(to) ? string.Empty : "-" + to) + ". " + Resources.About_RightsReserved, 94, FontStyle.Regular);
            AddLink(Resources.Website + ": " + supportWebSite, supportWebSite, 130);
            AddLink(Resources.Email + ": " + supportMailId.Replace("Mailto:", string.Empty), supportMailId, 152);
        }

        private void AddLabel(string text, int y, FontStyle style)
        {
            XLabel label = new XLabel();
            label.AutoSize = true;
            label.Font = new Font("Tahoma", 9F, style, GraphicsUnit.Point, 0);
            label.Location = new Point(14, y);
            label.Text = text;
            Controls.Add(label);
        }

        private void AddLink(string text, string target, int y)
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Location = new Point(14, y);
            link.Text = text;
            link.LinkClicked += delegate
            {
                try
                {
                    Process.Start(target);
                }
                catch (Exception)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.UnableToOpenURL);
                }
            };
            Controls.Add(link);
        }
    }
}
