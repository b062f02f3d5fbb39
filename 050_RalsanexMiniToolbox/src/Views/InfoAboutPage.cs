using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.MiniToolbox.Views
{
	/// <summary>
	/// The About tab of the system information: the toolbox's version and the contact of the
	/// company (HKLM Software\Ralsanex\Info, read by <see cref="AboutInfo"/>), under its logo.
	/// </summary>
	public class InfoAboutPage : NavigableZonePage, ISystemInfoView
	{
		private readonly PictureBox logo;
		private readonly Ralsanex.Kernos.Windows.Controls.XListView listTable;

		public InfoAboutPage()
		{
			this.listTable = new Ralsanex.Kernos.Windows.Controls.XListView();
			this.listTable.Dock = DockStyle.Fill;
			this.listTable.View = View.Details;
			this.listTable.FullRowSelect = true;
			this.logo = new PictureBox();
			this.logo.Dock = DockStyle.Top;
			this.logo.SizeMode = PictureBoxSizeMode.CenterImage;
			this.logo.Height = 80;
			this.Controls.Add(this.listTable);
			this.Controls.Add(this.logo);
			this.BackColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.WindowBackground;
		}

		public string ViewId
		{
			get { return ViewIds.AboutView.ToString(); }
		}

		public override void ShowView(IViewInfo displayInfo)
		{
			(this.ZoneActivationManager.ParentForm as SystemInfoDialog).Presenter.ShowView(this);
			this.BuildAboutInfo();
			base.ShowView(displayInfo);
		}

		internal void BuildAboutInfo()
		{
			AboutInfo info = new AboutInfo();
			Image companyLogo = info.CompanyLogo;
			this.logo.Image = companyLogo ?? Properties.Resources.logo;

			this.listTable.BeginUpdate();
			this.listTable.Items.Clear();
			this.listTable.Columns.Clear();
			this.listTable.Columns.Add(Properties.Resources.SystemInfoPanelSubjectText, 200, HorizontalAlignment.Left);
			this.listTable.Columns.Add(Properties.Resources.SystemInfoPanelInfoText, 300, HorizontalAlignment.Left);
			this.AddRow(Properties.Resources.Version, Application.ProductVersion);
			this.AddRow(Properties.Resources.SystemInfoFrameContactText, info.CompanyName);
			this.AddRow(string.Empty, info.ContactName);
			this.AddRow(string.Empty, info.AddressLine1);
			this.AddRow(string.Empty, info.AddressLine2);
			this.AddRow(string.Empty, info.AddressLine3);
			this.AddRow(string.Empty, info.AddressLine4);
			this.AddRow(Properties.Resources.AboutPhoneTollFree, info.PhoneTollFree);
			this.AddRow(Properties.Resources.AboutPhoneInternational, info.PhoneInternational);
			this.AddRow(Properties.Resources.SystemInfoFax, info.Fax);
			this.AddRow("E-mail", info.Email);
			this.AddRow("Web", info.Website);
			this.AddRow("Copyright", string.IsNullOrEmpty(info.CopyrightFrom) ? info.CopyrightTo : info.CopyrightFrom + "-" + info.CopyrightTo);
			this.listTable.EndUpdate();
		}

		private void AddRow(string field, string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			ListViewItem item = new ListViewItem(field);
			item.SubItems.Add(value);
			this.listTable.Items.Add(item);
		}
	}
}
