/*
 * Lists the visible windows a user could switch to, in a top-most dialog, and brings the chosen
 * one forward. The constructor fills listProcesses once by enumerating windows through
 * WindowEnumProc. That callback walks owner chains, filters by extended style and visibility,
 * reads each title with a time-limited WM_GETTEXT and attaches a ProcessItem and an icon from
 * GetWindowIcon. Switching (button, double-click or Return) shows the selected item's handle.
 * Cancel, Escape, losing activation and each action button dispose the form; the keyboard and
 * snapshot buttons only raise events for subscribers to act on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Ralsanex.Kernos.Windows.Forms;

namespace Ralsanex.Kernos.MiniShell
{
	public partial class AppSelector : System.Windows.Forms.Form
	{
		#region events


		public event EventHandler ShowKeyboardRequest;
		public event EventHandler SnapShotRequest;

		#endregion

		#region Attributs


		/// <summary>
		/// Owner-chain walks in WindowEnumProc stop at this handle, so the shell window itself is
		/// never taken as a window's owner.
		/// </summary>
		private IntPtr hwndShell = SafeNativeMethods.GetShellWindow();


		#endregion Attributs

		#region Construction

		/// <summary>
		/// Constructeur
		/// </summary>
		public AppSelector()
		{
			InitializeComponent();

			// The list reflects the windows that exist when the selector is constructed.
			this.BuildWindowList();
		}

		#endregion

		#region  Methods

		protected override void OnShown(EventArgs e)
		{
			// Taking the foreground and focusing the list lets Return and Escape reach OnKeyUp
			// (KeyPreview is on) without a click first.
			SafeNativeMethods.SetForegroundWindow(this.Handle);
			listProcesses.Focus();
			base.OnShown(e);
		}

		protected virtual void OnShowKeyboardRequest(EventArgs e)
		{
			if (this.ShowKeyboardRequest != null)
			{
				this.ShowKeyboardRequest(this, e);
			}
		}

		protected virtual void OnSnapShotRequest(EventArgs e)
		{
			if (this.SnapShotRequest != null)
			{
				this.SnapShotRequest(this, e);
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			// The selector closes as soon as another window takes activation, including the window
			// brought forward by SwitchToSelectedItem.
			this.Dispose();
		}

		#endregion

		#region ProcessLauncher
		//Fenetre globale
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Dispose();
		}

		#endregion

		#region AppSelectorList

		#region Events
		//fenetre globale
		private void btnSwitchTo_Click(object sender, EventArgs e)
		{
			this.SwitchToSelectedItem();
		}

		#endregion

		//fenetre globale
		private void SwitchToSelectedItem()
		{
			if (listProcesses.SelectedIndex < 0)
			{
				return;
			}

			// The direct cast relies on every item's Tag being the ProcessItem created in
			// WindowEnumProc.
			ProcessItem item = (ProcessItem) listProcesses.Items[listProcesses.SelectedIndex].Tag;
			SafeNativeMethods.ShowWindow(item.Handle);
			this.Dispose();
		}

		private void BuildWindowList()
		{
			listProcesses.Items.Clear();

			SafeNativeMethods.WindowEnumDelegate eproc;
			eproc = WindowEnumProc;

			// WindowEnumProc runs for each enumerated window and returns true every time, so
			// enumeration is not cut short.
			SafeNativeMethods.EnumChildWindows(IntPtr.Zero, eproc, 0);
			
			// Preselecting the first entry lets Return switch at once; with no entries the switch
			// button is disabled.
			if(listProcesses.Items.Count > 0 )
			{
				btnSwitchTo.Enabled = true;
				listProcesses.SelectedIndex = 0;
			}
			else
			{
				btnSwitchTo.Enabled = false;
			}
		}

		private bool WindowEnumProc(IntPtr hwndWin, int lParam)
		{
			// hwndW ends as the window to list and hwndOwner as the window whose icon is used;
			// hwndOwner stays zero unless the first style test matches.
			IntPtr hwndU = hwndWin;
			IntPtr hwndW = hwndWin;
			IntPtr hwndOwner = IntPtr.Zero;

			// The whole extended style is compared for equality, so any extra bit makes these
			// dialog and app-window tests fail.
			if (SafeNativeMethods.GetWindowLong(hwndWin, SafeNativeMethods.GWL_EXSTYLE) == (int)(SafeNativeMethods.WindowExStyles.WS_EX_CONTROLPARENT |
				SafeNativeMethods.WindowExStyles.WS_EX_WINDOWEDGE | SafeNativeMethods.WindowExStyles.WS_EX_DLGMODALFRAME) ||
				SafeNativeMethods.GetWindowLong(hwndWin, SafeNativeMethods.GWL_EXSTYLE) == (int)(SafeNativeMethods.WindowExStyles.WS_EX_CONTROLPARENT |
				SafeNativeMethods.WindowExStyles.WS_EX_CONTEXTHELP | SafeNativeMethods.WindowExStyles.WS_EX_WINDOWEDGE | SafeNativeMethods.WindowExStyles.WS_EX_DLGMODALFRAME) ||
				SafeNativeMethods.GetWindowLong(hwndWin, SafeNativeMethods.GWL_EXSTYLE) == (int)(
				SafeNativeMethods.WindowExStyles.WS_EX_APPWINDOW | SafeNativeMethods.WindowExStyles.WS_EX_WINDOWEDGE))
			{
				// hwndOwner ends on the highest owner before a zero handle or the shell window.
				IntPtr hwndO = hwndWin;
				for(;;)
				{
					hwndOwner = hwndO;
					hwndO = SafeNativeMethods.GetWindow(hwndO,SafeNativeMethods.GW.GW_OWNER);
					if(!(hwndO != IntPtr.Zero && hwndO != hwndShell)) break;
				}
			}

			// Except for the exact app-window style, the window is replaced by its highest visible
			// owner, for example a dialog owned by a visible main window lists the main window.
			if(SafeNativeMethods.GetWindowLong(hwndWin, SafeNativeMethods.GWL_EXSTYLE) != (int)(
				SafeNativeMethods.WindowExStyles.WS_EX_APPWINDOW | SafeNativeMethods.WindowExStyles.WS_EX_WINDOWEDGE))
			{
				for(;;)
				{
					hwndW = hwndU;
					hwndU = SafeNativeMethods.GetWindow(hwndU,SafeNativeMethods.GW.GW_OWNER);

					if(!(hwndU != IntPtr.Zero && hwndU != hwndShell && SafeNativeMethods.IsWindowVisible(hwndU)))
						break;
				}
			}

			if(SafeNativeMethods.IsWindowVisible(hwndW) && 
				hwndW != SafeNativeMethods.GetDesktopWindow() && 
				hwndW != this.Handle)
			{
				// Unowned windows without WS_EX_TOOLWINDOW qualify, as do owned windows carrying
				// WS_EX_APPWINDOW, plus the two exact dialog styles.
				bool isAltTabWindow = (SafeNativeMethods.GetWindow(hwndW, SafeNativeMethods.GW.GW_OWNER)==IntPtr.Zero);
				int exStyle = SafeNativeMethods.GetWindowLong(hwndW, SafeNativeMethods.GWL_EXSTYLE);

				if (((exStyle & (int) SafeNativeMethods.WindowExStyles.WS_EX_TOOLWINDOW)==0 && isAltTabWindow) ||
					((exStyle & (int) SafeNativeMethods.WindowExStyles.WS_EX_APPWINDOW)!=0 && !isAltTabWindow) ||
					exStyle == (int)(SafeNativeMethods.WindowExStyles.WS_EX_CONTROLPARENT |
					SafeNativeMethods.WindowExStyles.WS_EX_WINDOWEDGE | SafeNativeMethods.WindowExStyles.WS_EX_DLGMODALFRAME) ||
					exStyle == (int)(SafeNativeMethods.WindowExStyles.WS_EX_CONTROLPARENT |
					SafeNativeMethods.WindowExStyles.WS_EX_CONTEXTHELP | SafeNativeMethods.WindowExStyles.WS_EX_WINDOWEDGE | SafeNativeMethods.WindowExStyles.WS_EX_DLGMODALFRAME) )
				{
					int replyL = 0;
					int rval=0;
					StringBuilder text = new StringBuilder(256);

					// A 256-character buffer and a 500 ms timeout that aborts on hung windows keep
					// a frozen application from stalling the list; untitled windows or failed
					// reads are skipped.
					rval = SafeNativeMethods.SendMessageTimeout(hwndW, SafeNativeMethods.WM_GETTEXT, 
						(IntPtr) 256, text, SafeNativeMethods.SMTO_ABORTIFHUNG | SafeNativeMethods.SMTO_NORMAL,(IntPtr) 500, out replyL);

					if(rval != 0 && replyL >0)
					{
						// Several enumerated windows can resolve to the same owner, so duplicates
						// are found by handle with a linear scan.
						bool found = false;
						for (int i = 0; i < listProcesses.Items.Count; i++)
						{
							ProcessItem item = listProcesses.Items[i].Tag as ProcessItem;
							if (item != null && hwndW == item.Handle)
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							ListBoxItem list = new ListBoxItem();
							string textValue = text.ToString();
							list.Text = textValue;
							list.Tag = new ProcessItem(hwndW, textValue);
							if (hwndOwner!=IntPtr.Zero)
							{
								list.Icon = GetWindowIcon(hwndOwner);
							}
							else
							{
								list.Icon = GetWindowIcon(hwndW);
							}

							listProcesses.Items.Add(list);
						}
					}
				}


			}
			return true;

		}

		private Icon GetWindowIcon(IntPtr handle)
		{
			try
			{
				IntPtr iconHandle;
				// Tries the window's big icon with the same hung-window timeout, then the class
				// big icon, then the class small icon.
				int rval = SafeNativeMethods.SendMessageTimeout(handle,SafeNativeMethods.WM_GETICON,
					new IntPtr(SafeNativeMethods.ICON_BIG), new IntPtr(0),SafeNativeMethods.SMTO_ABORTIFHUNG | SafeNativeMethods.SMTO_NORMAL,
					new IntPtr(500), out iconHandle);

				if (rval == 0 || iconHandle == IntPtr.Zero)
				{
					iconHandle = SafeNativeMethods.GetClassLong(handle,SafeNativeMethods.GCL_HICON);

					if (iconHandle == IntPtr.Zero)
					{
						iconHandle = SafeNativeMethods.GetClassLong(handle,SafeNativeMethods.GCL_HICONSM);
					}
				}

				if (iconHandle!=IntPtr.Zero)
				{
					Icon icon = Icon.FromHandle(iconHandle);
					Icon clonedIcon = (Icon) icon.Clone();
					icon.Dispose();
					// Only 32x32 icons, matching the list's IconSize, are kept; other sizes and
					// any exception fall back to the generic icon.
					if (clonedIcon.Height == 32 && clonedIcon.Width == 32)
					{
						return clonedIcon;
					}
					clonedIcon.Dispose();
				}

			}
			catch{ }

			return Properties.Resources.GenericApplication;
		}

		#endregion

		protected override void OnKeyUp(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					SwitchToSelectedItem();
					break;
				case Keys.Escape:
					this.Dispose();
					break;
			}
			base.OnKeyUp(e);
		}

		private void listProcesses_DoubleClick(object sender, EventArgs e)
		{
			this.SwitchToSelectedItem();
		}

		private void btnShowKeyboard_Click(object sender, EventArgs e)
		{
			OnShowKeyboardRequest(EventArgs.Empty);
			this.Dispose();
		}

		private void btnTakePrintScreen_Click(object sender, EventArgs e)
		{
			// Hiding and repainting first means the selector is off screen when snapshot handlers
			// run.
			this.Hide();
			this.Refresh();
			OnSnapShotRequest(EventArgs.Empty);
			this.Dispose();
		}
	}
}
