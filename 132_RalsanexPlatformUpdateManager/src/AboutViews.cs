using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// The About page of AboutForm: logo, product name and version (from the update manager's registry key),
    /// copyright, the company's address and its support web site and mail links.
    /// </summary>
    public class AboutViews : Page
    {
        public AboutViews()
        {
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.FromArgb(242, 242, 242);

            string year = Resources.About_Year, product = Resources.About_UpdateManager, version = string.Empty, from;
            // Without the registry key (its installer writes it) 082 answers empty texts for all four.
            if (RegistryInfo.Instance.UpdateAboutWindow(out from, out year, out product, out version))
            {
                product = product.Replace("DORLEREX", string.Empty);
            }

            PictureBox logo = new PictureBox();
            logo.Image = Resources.DorlerexLOGO;
            logo.Location = new Point(14, 11);
            logo.SizeMode = PictureBoxSizeMode.AutoSize;
            Controls.Add(logo);

            AddLabel(product, 14, 50, FontStyle.Bold);
            AddLabel(Resources.About_Version + " " + version, 14, 72, FontStyle.Regular);
            AddLabel(Resources.About_Copyright + " " + year + ", " + Resources.About_DorlerexName + ". " + Resources.About_RightsReserved, 14, 94, FontStyle.Regular);

            GroupBox address = new GroupBox();
            address.Text = Resources.About_dorlerex;
            address.Location = new Point(14, 124);
            address.Size = new Size(560, 104);
            Controls.Add(address);
            string[] lines = new string[] { Resources.About_DorlerexName, Resources.About_Addrs1, Resources.About_Addrs2, Resources.About_Addrs3 };
            for (int i = 0; i < lines.Length; i++)
            {
                XLabel line = new XLabel();
                line.AutoSize = true;
                line.Location = new Point(12, 18 + (i * 20));
                line.Text = lines[i];
                address.Controls.Add(line);
            }

            AddLink(Resources.Website + ": " + UpdateManagerUIConstants.DORLEREXSupportWebSite, UpdateManagerUIConstants.DORLEREXSupportWebSite, 240);
            AddLink(Resources.About_Email + ": " + UpdateManagerUIConstants.DORLEREXSupportMailId.Replace("Mailto:", string.Empty), UpdateManagerUIConstants.DORLEREXSupportMailId, 262);

        }

        private void AddLabel(string text, int x, int y, FontStyle style)
        {
            XLabel label = new XLabel();
            label.AutoSize = true;
            label.Font = new Font("Tahoma", 9F, style, GraphicsUnit.Point, 0);
            label.Location = new Point(x, y);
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
                    link.LinkVisited = true;
                    Process.Start(target);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.About_UnableToOpenURL);
                }
            };
            Controls.Add(link);
        }
    }

    /// <summary>
    /// The About page of AboutForm_v2 (FTB-200v2) and AboutForm_FTB1: the same content as AboutViews.
    /// </summary>
    public class AboutViews_v2 : AboutViews
    {
    }

    /// <summary>
    /// The About page of AboutForm_FTB1: the same content as AboutViews.
    /// </summary>
    public class AboutViews_FTB1 : AboutViews
    {
    }
}
