/*
 * Builds a two-column field/value table describing the machine: identity, IP addresses, physical
 * RAM, flash size, free drive space, firmware and software versions, and battery data.
 * BuildFtbInfo clears and refills the whole table each time it runs. It is triggered when the page
 * is shown and whenever the network address or availability changes. The network handlers are
 * static subscriptions made in the constructor and removed when the control is disposed. Battery
 * values are read once and cached in fields for later rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Microsoft.Win32;
using Ralsanex.Kernos.Platform.Exceptions;
using System.Net;
using System.Drawing.Printing;
using System.Net.NetworkInformation;

namespace Ralsanex.MiniToolbox.Views
{
	public partial class InfoPlatformPage : NavigableZonePage, ISystemInfoView
	{
		/// <summary>
		/// Held for the whole rebuild so that the clearing and re-adding of rows by one rebuild
		/// never interleaves with another.
		/// </summary>
		private readonly object sync = new object();
		private ushort cycleCount;
		/// <summary>
		/// Battery cache. DateTime.MinValue means the battery has not been read yet, and it gates
		/// the slow hardware read in BuildFtbInfo.
		/// </summary>
		private DateTime manufactureDate = DateTime.MinValue;

		public InfoPlatformPage()
		{
			this.InitializeComponent();
			this.BackColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.WindowBackground;
			this.DoubleBuffered = true;

			// NetworkChange events are static, so they hold a reference to this page until they
			// are removed in the Disposed handler below.
			NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(this.NetworkChange_NetworkAddressChanged);
			NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(this.NetworkChange_NetworkAvailabilityChanged);
			this.Disposed += new EventHandler(this.InfoPlatformPage_Disposed);
		}

		private void InfoPlatformPage_Disposed(object sender, EventArgs e)
		{
			NetworkChange.NetworkAddressChanged -= new NetworkAddressChangedEventHandler(this.NetworkChange_NetworkAddressChanged);
			NetworkChange.NetworkAvailabilityChanged -= new NetworkAvailabilityChangedEventHandler(this.NetworkChange_NetworkAvailabilityChanged);
		}

		/// <summary>
		/// Fires on a non-UI thread. BuildFtbInfo marshals itself onto the control's thread.
		/// </summary>
		private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
		{
			BuildFtbInfo(sender, e);
		}

		private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
		{
			BuildFtbInfo(sender, e);
		}

		/// <summary>
		/// Registers the page with the dialog's presenter and platformPage field, then fills the
		/// table before the base class shows the view.
		/// </summary>
		public override void ShowView(IViewInfo displayInfo)
		{
			(this.ZoneActivationManager.ParentForm as SystemInfoDialog).Presenter.ShowView(this);
			(this.ZoneActivationManager.ParentForm as SystemInfoDialog).platformPage = this;
			this.BuildFtbInfo(null, EventArgs.Empty);
			base.ShowView(displayInfo);
		}

		/// <summary>
		/// Looks up the platform manifest from the modules view. If called off the UI thread, it
		/// re-invokes itself on the control's thread and returns, so the table work below only runs
		/// on that thread.
		/// </summary>
		public void BuildFtbInfo(object sender, EventArgs e)
		{
			ModulesPage modulesView = WorkspaceView.GetView<ModulesPage>(ViewIds.ModulesView, base.WorkContext);
			PlatformManifest platform = modulesView.platformManifest;

			//Since this is an event handler, it might be run from a differnt thread.  If this is the case we need to invoke the windows forms control
			if (this.InvokeRequired) { this.Invoke(new EventHandler(BuildFtbInfo)); return; }

			lock (this.sync)
			{
				this.listTable.BeginUpdate();

				// Null when the platform is missing or is not an FTB manifest. In either case the
				// version section below is skipped.
				FtbPlatformManifest ftb = platform as FtbPlatformManifest;

				// Fill the list-view with some initial content
				this.listTable.Items.Clear();
				// Columns are recreated on every rebuild, which resets their widths. Because of
				// this, the 15-pixel shrink near the end never accumulates.
				this.listTable.Columns.Clear();
				this.listTable.Columns.Add(Properties.Resources.SystemInfoPlatformHeaderField, 300, HorizontalAlignment.Left);
				this.listTable.Columns.Add(Properties.Resources.SystemInfoPlatformHeaderValue, 200, HorizontalAlignment.Left);

				ListViewItem item = new ListViewItem();

				// Without a manifest, the computer name, model and serial rows are all omitted.
				if (platform != null)
				{
					item.Text = Properties.Resources.SystemInfoPlatformTablePlatform;
					item.SubItems.Add(SystemInformation.ComputerName);
					this.listTable.Items.Add(item);

					item = new ListViewItem();
					item.Text = Properties.Resources.SystemInfoPlatformTableModel;
					item.SubItems.Add(platform.ModelName);
					this.listTable.Items.Add(item);

					item = new ListViewItem();
					item.Text = Properties.Resources.SystemInfoPlatformTableSN;
					item.SubItems.Add(platform.SerialNumber);
					this.listTable.Items.Add(item);
				}

				// IP Address Information
				List<IPAddress> ipAddresses = this.IpAddresses;

				// A single address gets the singular label. With several, only the first row
				// carries the label, and each row is numbered. For example, three addresses give
				// "1) a", then unlabelled "2) b" and "3) c".
				if (ipAddresses.Count > 0)
				{
					item = new ListViewItem();
					if (ipAddresses.Count > 1)
					{
						item.Text = Properties.Resources.SystemInfoIpAddresses;
						item.SubItems.Add(String.Format("1) {0}", ipAddresses[0]));
						this.listTable.Items.Add(item);

						for (int i = 1; i < ipAddresses.Count; i++)
						{
							item = new ListViewItem(String.Empty);
							item.SubItems.Add(String.Format("{0}) {1}", i + 1, ipAddresses[i]));
							this.listTable.Items.Add(item);
						}
					}
					else
					{
						item.Text = Properties.Resources.SystemInfoIpAddress;
						item.SubItems.Add(ipAddresses[0].ToString());
						this.listTable.Items.Add(item);
					}
				}

				// The RAM row is added even when GlobalMemoryStatusEx fails; it then has no value
				// cell. Total bytes are divided by 1024 twice, so 4294967296 shows as 4096.
				item = new ListViewItem();
				item.Text = Properties.Resources.SystemInfoPlatformTableRam;
				SafeNativeMethods.MEMORYSTATUSEX memoryStatus = new SafeNativeMethods.MEMORYSTATUSEX();
				if (SafeNativeMethods.GlobalMemoryStatusEx(memoryStatus))
				{
					item.SubItems.Add(String.Format(Properties.Resources.GlobalMB, (memoryStatus.ullTotalPhys / 1024 / 1024).ToString()));
				}
				this.listTable.Items.Add(item);

				// Flash Memory Information
				CpuEepromSection cpuSection = Program.PlatformEeprom.GetSectionById(12372) as CpuEepromSection;
				// The flash row appears only when the EEPROM holds that section as a
				// CpuEepromSection.
				if (cpuSection != null)
				{
					item = new ListViewItem();
					item.Text = Properties.Resources.SystemInfoPlatformTableFlash;
					this.listTable.Items.Add(item);
					item.SubItems.Add(String.Format(Properties.Resources.GlobalMB, cpuSection.FlashMemorySize.ToString()));
				}

				foreach (DriveInfo drive in System.IO.DriveInfo.GetDrives())
				{
					//Only display fixed drives and removable drives(CD/DVD, USB, MMC, etc) as per CQ#74200
					if (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable)
					{
						try
						{
							item = new ListViewItem();
							string strDrive;

							// A removable drive with no label shows as, for example, "E:\
							// (Removable)". A labelled drive shows its name and label, and any
							// other drive shows just its name.
							if (drive.DriveType == DriveType.Removable && String.IsNullOrEmpty(drive.VolumeLabel))
							{
								strDrive = String.Format("{0} ({1})", drive.Name, DriveType.Removable.ToString());
							}
							else if (!String.IsNullOrEmpty(drive.VolumeLabel))
							{
								strDrive = String.Format("{0} ({1})", drive.Name, drive.VolumeLabel);
							}
							else
							{
								strDrive = drive.Name;
							}

							item.Text = String.Format(CultureInfo.CurrentCulture, Properties.Resources.SystemInfoPlatformTableAvailableFlash, new object[] { strDrive });
							// Reading drive properties can throw IOException, for instance on a
							// drive that is not ready. That drive's row is then skipped, because
							// the item is added only after both cells are set.
							item.SubItems.Add(GetMegaByteSize(drive.AvailableFreeSpace));

							this.listTable.Items.Add(item);
						}
						catch (IOException)
						{
						}
					}
				}

				// Version infos
				if (ftb != null)
				{
					item = new ListViewItem();
					item.Text = Properties.Resources.SystemInfoMenuVersions;
					this.listTable.Items.Add(item);

					item = new ListViewItem();
					item.Text = "- BIOS";
					// Each firmware version row shows "N/A" when the manifest has no value.
					if (ftb.AslVersion != null)
					{
						item.SubItems.Add(ftb.AslVersion.ToString());
					}
					else
					{
						item.SubItems.Add("N/A");
					}
					this.listTable.Items.Add(item);

					item = new ListViewItem();
					item.Text = "- EC";
					if (ftb.ECVersion != null)
					{
						item.SubItems.Add(ftb.ECVersion.ToString());
					}
					else
					{
						item.SubItems.Add("N/A");
					}
					this.listTable.Items.Add(item);

					HardwareCompatibilityEepromSection hardwareVersionSection = Program.PlatformEeprom.GetSectionById(12293) as HardwareCompatibilityEepromSection;
					if (hardwareVersionSection != null)
					{
						item = new ListViewItem();
						item.Text = "- Hardware";
						// The high byte is the major part and the low byte the minor part, so
						// 0x0203 shows as "2.3".
						string hardwareVersion = String.Format("{0}.{1}",
							(hardwareVersionSection.CompatibilityVersion >> 8).ToString(),
							(hardwareVersionSection.CompatibilityVersion & 0x00FF).ToString());
						item.SubItems.Add(hardwareVersion);
						this.listTable.Items.Add(item);
					}


					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex"))
					{
						// The row appears only when the key exists and the value is non-empty.
						if ((key != null) &&
						    !String.IsNullOrEmpty(key.GetValue("MDI Version", string.Empty).ToString()))
						{
							item = new ListViewItem();
							item.Text = "- " + Properties.Resources.MDIVersion;
							item.SubItems.Add(key.GetValue("MDI Version", string.Empty).ToString());
							this.listTable.Items.Add(item);
						}
					}

					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\SystemUpgrade"))
					{
						if ((key != null) &&
						    !String.IsNullOrEmpty(key.GetValue("Version", string.Empty).ToString()))
						{
							try
							{
								item = new ListViewItem();
								item.Text = "- " + Properties.Resources.SystemUpgrade;
								// Only the major number is shown, so "3.1.0" displays "3". A value
								// that Version cannot parse throws before the row is added, so no
								// row appears.
								Version ver = new Version(key.GetValue("Version", string.Empty).ToString());
								item.SubItems.Add(ver.Major.ToString());
								this.listTable.Items.Add(item);
							}
							catch
							{
							}
						}
					}
				}

				// Battery rows appear only when Windows reports a system battery.
				if (SystemInformation.PowerStatus.BatteryChargeStatus != BatteryChargeStatus.NoSystemBattery)
				{
					if (manufactureDate == DateTime.MinValue)
					{
						// Before the slow read, the dialog shows a wait cursor and the rows built
						// so far are painted, by ending the update and refreshing. The cached
						// values are reused on later rebuilds. A read that returns MinValue is
						// retried on the next rebuild.
						Cursor oldCursor = ((this.ZoneActivationManager.ParentForm as SystemInfoDialog).Cursor);
						(this.ZoneActivationManager.ParentForm as SystemInfoDialog).Cursor = Cursors.WaitCursor;
						this.listTable.EndUpdate();
						(this.ZoneActivationManager.ParentForm as SystemInfoDialog).Refresh();

						FTB1EC batt = new FTB1EC();
						manufactureDate = batt.BatteryManufactureDate;
						cycleCount = batt.BatteryCycleCount;
						batt.Dispose();

						(this.ZoneActivationManager.ParentForm as SystemInfoDialog).Cursor = oldCursor;
					}


					item = new ListViewItem();
					item.Text = Properties.Resources.BattManufactureDate;
					item.SubItems.Add(manufactureDate.ToShortDateString());
					this.listTable.Items.Add(item);
					item = new ListViewItem();
					item.Text = Properties.Resources.BattCycleCount;
					item.SubItems.Add(cycleCount.ToString());
					this.listTable.Items.Add(item);
				}	

				// Beyond 18 rows a vertical scrollbar appears, so the value column is narrowed to
				// make room for it.
				if (this.listTable.Items.Count > 18)
				{
					this.listTable.Columns[1].Width -= 15;          // so we don't get a horiz scrollbar
				}

				this.listTable.EndUpdate();
			}
		}

		/// <summary>
		/// Integer division truncates to whole megabytes, so 1572864 bytes shows as 1. Sizes above
		/// zero but under 1 MB would show as 0, so they are formatted as 1 with a "&gt;" prefix
		/// instead. Zero stays 0.
		/// </summary>
		private static string GetMegaByteSize(Int64 byteSize)
		{
			string fmt = Properties.Resources.GlobalMB;
			const Int64 MB = 1048576;

			Int64 megaByteSize = byteSize / MB;

			if (byteSize > 0 && byteSize < MB)
			{
				return ">" + String.Format(CultureInfo.CurrentCulture, fmt, new object[] { 1 });
			}

			return String.Format(CultureInfo.CurrentCulture, fmt, new object[] { megaByteSize });
		}

		//Get your local IP addresses, but exclude localhost and Link-Local addresses 
		private List<IPAddress> IpAddresses
		{
			// Each read performs a fresh DNS lookup of the local host name. The result keeps the
			// host entry's order and may mix IPv4 and IPv6 addresses.
			get
			{
				string hostName = Dns.GetHostName();

				IPHostEntry ipHostInfo = Dns.GetHostEntry(hostName);
				List<IPAddress> addresses = new List<IPAddress>();

				foreach (IPAddress addr in ipHostInfo.AddressList)
				{
					if (!IPAddress.IsLoopback(addr) && (!addr.IsIPv6LinkLocal))
					{
						addresses.Add(addr);
					}
				}

				return addresses;
			}
		}

		#region ISystemInfoView Members

		public string ViewId
		{
			// The view is identified by the PlatformView id's string form.
			get { return ViewIds.PlatformView.ToString(); }
		}

		#endregion
	}
}
