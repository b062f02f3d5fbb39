/*
 * Shows the platform's detected hardware modules in a list. For the selected module it shows a row
 * of buttons that launch its applications, and it keeps the battery, Bluetooth, Wi-Fi and TightVnc
 * status up to date. StartDetection runs ThreadDetection on a worker thread, which probes the
 * platform, the module catalog and an inboard power meter. Every control change goes back through
 * Invoke to BeginDetection, DetectionDone and the power-meter menu builders. Selecting a module,
 * or an application exiting, rebuilds the buttons through BuildApplicationList and
 * ShowApplicationList. Suspend tears the lists and power-meter menu items down, resume reruns
 * detection, and a loop from StartBackgroundThread refreshes the status icons until Dispose stops
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.EepromSections;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.IO.Serial;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Platform.OpticalPowerMeter;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Cfw.DrawingControls;
using Ralsanex.Cfw.UIFramework;
using System.IO.Ports;
using Convert = System.Convert;

namespace Ralsanex.MiniToolbox.Views
{

	public class ModulesPage
		: NavigableZonePage
	{
		#region Singleton Factory
		/// <summary>
		/// Looks the page up through WorkspaceView.GetView under ViewIds.ModulesView rather than
		/// constructing a new instance.
		/// </summary>
		public static ModulesPage Get(IWorkContext workContext)
		{
			return WorkspaceView.GetView<ModulesPage>(ViewIds.ModulesView, workContext);
		}
		#endregion

		private IContainer components;
		private XLabel lblAppRunning;
		private Ralsanex.Kernos.Windows.Forms.ListBox listModules;
		private Panel panelBorder;
		private XPanel panelApplications;
		private Panel panel1;
		/// <summary>
		/// Held for the whole of ThreadDetection, so two overlapping detection runs execute one
		/// after the other. One example is a resume that arrives while a cold-start detection is
		/// still running.
		/// </summary>
		private readonly object syncDetection = new object();
		/// <summary>
		/// True when the platform EEPROM reports an integrated wireless module. While it is true,
		/// RefreshBluetoothIcon(bool) keeps the Bluetooth icon enabled even when no radio is found.
		/// </summary>
		private bool builtinWirelessPresent;
		/// <summary>
		/// Used by LogBatteryState and LogStartup; both skip writing while it is null.
		/// </summary>
		private PlatformLog f200Log;

		/// <summary>
		/// The last thread started by StartDetection; null until detection has been started once.
		/// </summary>
		public Thread DetectThread
		{
			get
			{
				return detectThread;
			}
		}

		/// <summary>
		/// Fixed position 2 in the main form's status strip, looked up on every access, so the
		/// strip's item order must stay as it is.
		/// </summary>
		ToolStripItem IconBlueTooth
		{
			get
			{
				IStatusStripService svc = WorkContext.Services.GetService<IStatusStripService>(ApplicationServices.StatusStripService);
				return svc.MainFormStatusStrip.Items[2];
			}
		}

		/// <summary>
		/// Fixed position 3 in the same status strip; the same item-order rule as IconBlueTooth
		/// applies.
		/// </summary>
		ToolStripItem IconWifi
		{
			get
			{
				IStatusStripService svc = WorkContext.Services.GetService<IStatusStripService>(ApplicationServices.StatusStripService);
				return svc.MainFormStatusStrip.Items[3];
			}
		}

		#region Application instance
		/// <summary>
		/// Id returned by RegisterWindowMessage for the startup-application-changed message; the
		/// constructor throws if registration yields zero.
		/// </summary>
		readonly uint messageStartupApplicationChanged;
		#endregion

		#region Platform Detection resources
		Detection platformDetect;
		internal PlatformManifest platformManifest;
		internal ProductManifestCollection productManifestCol;
		/// <summary>
		/// Cached delegate for appLauncher_ApplicationExitedInvoke, so each exit notification is
		/// marshalled with Invoke without allocating a new delegate.
		/// </summary>
		readonly EventHandler applicationExitedInvoke;
		#endregion

		#region Power notifications
		PowerNotification powerNotif;
		/// <summary>
		/// Set to true on resume and never reset in this class. Every detection after the first
		/// resume therefore skips GetPlatform, waits five seconds, skips the startup applications
		/// and logs a resume startup.
		/// </summary>
		bool fromSuspend;
		CriticalBattery frmCriticalBattery;
		BatteryIndicator batteryIndicator;
		#endregion

		#region Constructor & Destructor

		public ModulesPage()
			: base()
		{
			// FORM INITIALIZATION
			InitializeComponent();

			// MODULES AND APPLICATIONS INITIALIZATION
			listModules.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

			// BATTERY INDICATOR INITIALIZATION
			batteryIndicator = new BatteryIndicator();
			batteryIndicator.Interval = 4000;
			batteryIndicator.BatteryCritical += new EventHandler(batteryIndicator_BatteryCritical);
			batteryIndicator.BatteryLow += new EventHandler(batteryIndicator_BatteryLow);
			batteryIndicator.ResetCriticalNotification();
			// The section is looked up by its numeric id and read as a
			// StandardConnectorEepromSection; any nonzero IntegratedWireless value counts as
			// present.
			StandardConnectorEepromSection s = Program.PlatformEeprom.GetSectionById(12370) as StandardConnectorEepromSection;
			if (s.IntegratedWireless != 0) // 0 : Module not present
				builtinWirelessPresent = true;

			// A target that does not support the log throws NotSupportedException here, which
			// leaves f200Log null.
			try
			{ 
				f200Log = new PlatformLog();
			}
			catch (NotSupportedException)
			{
				// Do not write any log if the file doesn't exists
			}

			// Refreshes the process-wide user-default culture before the localized texts are set,
			// so culture-dependent formatting afterwards follows the current system locale.
			UpdateCurrentCulture();
			// LANGUAGE ADAPTATION INITIALIZATION
			AdaptTextForLanguage();

			// RegisterWindowMessage returns zero on failure. The constructor then throws with the
			// Win32 error code, so the page is never built without a valid message id.
			messageStartupApplicationChanged = SafeNativeMethods.RegisterWindowMessage("RALSANEX_KERNOS_CONTROLPANELS_STARTUPAPPLICATION_CHANGED");
			if (messageStartupApplicationChanged == 0)
			{
				int error = Marshal.GetLastWin32Error();
				throw new WindowsApiException(error, "RegisterWindowMessage");
			}

			// Power Notification Registration
			powerNotif = new PowerNotification(PowerNotificationTypes.Power
			   | PowerNotificationTypes.Resume, new PowerEvent(PowerEventTarget));

			// Platform detection
			platformDetect = new Detection();

			applicationExitedInvoke = appLauncher_ApplicationExitedInvoke;

			// Initialize the display
			BackColor = RalsanexColors.WindowBackground;
            DoubleBuffered = true;

			try
			{
				wlanClient = new WlanClient();
			}
			catch (Win32Exception)
			{
			}
			// Runs after BackColor is set above, so the label copies the page background rather
			// than the white set in InitializeComponent.
			lblAppRunning.BackColor = lblAppRunning.Parent.BackColor;

			vncFloatingWindow = new VncFloatingWindow();
            // Subscribed before Show, so the style change runs as soon as the floating window
            // first appears.
            vncFloatingWindow.Shown += vncFloatingWindow_Shown;

            refreshBluetoothIconDelegate = RefreshBluetoothIcon;
			refreshWIFIIconDelegate = RefreshWIFIIcon;

			vncFloatingWindow.Show();
			// Reading Handle creates this control's window if needed. Bringing it to the
			// foreground takes focus back from the floating window just shown.
			SafeNativeMethods.SetForegroundWindow(Handle);
		}

        /// <summary>
        /// Reads the window long at index -20 of the floating window, ORs in bit 0x80 and writes it
        /// back. It runs on Shown because the window handle exists by then.
        /// </summary>
        void vncFloatingWindow_Shown(object sender, EventArgs e)
        {
            int ex = SafeNativeMethods.GetWindowLong(vncFloatingWindow.Handle, -20);
            ex = ex | 0x80;
            SafeNativeMethods.SetWindowLong(vncFloatingWindow.Handle, -20, ex);
        }

		/// <summary>
		/// Replaces the private static m_userDefaultCulture field of CultureInfo through
		/// reflection. The new value is a culture built from GetUserDefaultLCID, adjusted by
		/// UpdateShortTimePattern and made read-only before it is stored. If the runtime has no
		/// such field, GetField returns null and nothing changes.
		/// </summary>
		void UpdateCurrentCulture()
		{
			FieldInfo fieldCurrentUserDefaultCulture = typeof(CultureInfo).GetField("m_userDefaultCulture", BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic);
			if (fieldCurrentUserDefaultCulture != null)
			{
				CultureInfo ci = new CultureInfo(SafeNativeMethods.GetUserDefaultLCID(), true);
				SafeNativeMethods.UpdateShortTimePattern(ci);
				ci = CultureInfo.ReadOnly(ci);
				fieldCurrentUserDefaultCulture.SetValue(null, ci);
			}
		}

		void AdaptTextForLanguage()
		{
			// Localization of some dynamic texts
			this.lblAppRunning.Text = Properties.Resources.MainFormLabelAppRunningText;
		}

		/// <summary>
		/// Callback for PowerNotification; UI work is pushed through Invoke so it runs on this
		/// control's thread whatever thread calls in. Suspend empties the lists, navigates home,
		/// removes the power-meter menu items, then drops the platform connection. The three resume
		/// statuses reconnect, mark fromSuspend, restart detection and close any critical-battery
		/// form. The method returns true for every status.
		/// </summary>
		bool PowerEventTarget(PowerBroadcastStatus status)
		{
			switch (status)
			{
				case PowerBroadcastStatus.Suspend:
					this.Invoke((MethodInvoker)delegate
					{
					// Release the list of application
					this.listModules.Items.Clear();
					this.panelApplications.Controls.Clear();

					// Release list of application link in the menu
					IMenuBrowserService menuBrowserSvc = WorkContext.Services.GetService<IMenuBrowserService>(ApplicationServices.MenuBrowserService);
					// Swith the current view to the gallery view
					menuBrowserSvc.NavigateHome();

					// listMenuPM holds every menu item inserted by the power-meter handlers. Items
					// are removed in reverse insertion order, children before their parent item,
					// and the list is then emptied so the next detection starts fresh.
					if (listMenuPM.Count > 0)
					{
						IMenuBuilderService mnuBuilder = WorkContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);
						for (int i = listMenuPM.Count - 1; i >= 0; --i)
							mnuBuilder.Remove(listMenuPM[i]);

						this.listMenuPM.Clear();
					}
					});

					// Releae the current platform
					this.platformDetect.Connected = false;
					break;
				case PowerBroadcastStatus.ResumeAutomatic:
				case PowerBroadcastStatus.ResumeCritical:
				case PowerBroadcastStatus.ResumeSuspend:
					// Reconnects before StartDetection, so the worker thread queries a connected
					// platform.
					this.platformDetect.Connected = true;
					this.fromSuspend = true;
					// Start the platform detection thread
					this.StartDetection();
					// Invoking the Closed handler directly disposes the critical-battery form and
					// clears the field. A new form is then created if the battery turns critical
					// again.
					if (this.frmCriticalBattery != null)
						this.Invoke(new EventHandler(frmCriticalBattery_Closed));
					this.batteryIndicator.ResetCriticalNotification();
					break;
				default:
					// Ignore those event
					break;
			}
			return true;
		}

		/// <summary>
		/// Builds a text block with the battery level and the AC state, then writes it to f200Log
		/// if one exists. A level outside 0 to 100 is written as Unknown. Without a battery, the AC
		/// state is written as True rather than read from the indicator.
		/// </summary>
		void LogBatteryState()
		{
			StringBuilder logState = new StringBuilder();
			logState.Append("\r\nBattery State Changed\r\n");
			logState.Append("*********************************\r\n");

			if (this.batteryIndicator.BatteryPresent)
			{
				if (batteryIndicator.PowerLevel >= 0 && batteryIndicator.PowerLevel <= 100)
					logState.Append(String.Format(CultureInfo.InvariantCulture, "  Battery Level: {0}%\r\n", this.batteryIndicator.PowerLevel));
				else
					logState.Append("  Battery Level: Unknown\r\n");
				logState.Append(String.Format(CultureInfo.InvariantCulture, "  AC Power: {0}\r\n", this.batteryIndicator.Plugged));
			}
			else
			{
				logState.Append("  Battery: None\r\n");
				logState.Append("  AC Power: True\r\n");
			}
			logState.Append("*********************************");
			try
			{
				if (f200Log != null)
					f200Log.Write(logState.ToString());
			}
			catch (NotSupportedException)
			{
				// Target do not support this log
			}
		}

		void batteryIndicator_BatteryLow(object sender, EventArgs e)
		{
			LogBatteryState();
		}

		/// <summary>
		/// Registers a help page with an empty title for ViewIds.ModulesView. It also subscribes to
		/// the launcher's ApplicationExited event, which appLauncher_ApplicationExited forwards to
		/// the UI thread with Invoke.
		/// </summary>
		public override void OnCreateView(ViewID ID, object tag)
		{
			base.OnCreateView(ID, tag);

			IHelpService helpSvc = base.WorkContext.Services.GetService<IHelpService>();
			// Create the help page for this application
			IHelpPage helpPage = helpSvc.GetHelpPageFactory().CreateHelpPage(String.Empty);
			IHelpRegistrationService helpRegistration = WorkContext.Services.GetService<IHelpRegistrationService>();
			helpRegistration.Register(ViewIds.ModulesView, helpPage);
			// Attach the application closed event
			MainView.Get(WorkContext).AppLauncher.ApplicationExited += appLauncher_ApplicationExited;
		}

		/// <summary>
		/// Logs the state, then shows a single critical-battery form. The form is created once and
		/// reused while open; frmCriticalBattery_Closed disposes it and clears the field, so the
		/// next alert creates a fresh form.
		/// </summary>
		void batteryIndicator_BatteryCritical(object sender, EventArgs e)
		{
			LogBatteryState();

			if (frmCriticalBattery == null)
			{
				frmCriticalBattery = new CriticalBattery(WorkContext);
				frmCriticalBattery.Closed += new EventHandler(frmCriticalBattery_Closed);
			}

			if (!frmCriticalBattery.Visible)
				frmCriticalBattery.Show();
		}

		#endregion

		#region Hardware Detection

        List<PushButtonLabel> listApplication;
		Font labelFont;
		WlanClient wlanClient;
		VncFloatingWindow vncFloatingWindow;

        /// <summary>
        /// Setting eventCloseBackgroudThread makes WaitOne in BackgroundThread return true, which
        /// ends its loop. The power notification and detection objects are then disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // get rid of managed resources
                if (components != null)
                    components.Dispose();

                this.vncFloatingWindow.Dispose();

                this.eventCloseBackgroudThread.Set();

                if (powerNotif != null)
                    // Unregister power notifications
                    powerNotif.Dispose();

                if (platformDetect != null)
                    // Stop the detection not required after that
                    platformDetect.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
            this.lblAppRunning = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.listModules = new Ralsanex.Kernos.Windows.Forms.ListBox();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.panelApplications = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblAppRunning
            // 
            this.lblAppRunning.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblAppRunning.AvsRegistrationName = null;
            this.lblAppRunning.BackColor = System.Drawing.Color.White;
            this.lblAppRunning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppRunning.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblAppRunning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAppRunning.Location = new System.Drawing.Point(141, 274);
            this.lblAppRunning.Name = "lblAppRunning";
            this.lblAppRunning.Size = new System.Drawing.Size(228, 93);
            this.lblAppRunning.TabIndex = 0;
            this.lblAppRunning.Text = "An application for this module is currently running.";
            this.lblAppRunning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAppRunning.Visible = false;
            // 
            // listModules
            // 
            this.listModules.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listModules.BackColor = System.Drawing.Color.White;
            this.listModules.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listModules.CheckBox = false;
            this.listModules.DrawFirstLineCentered = false;
            this.listModules.FirstLineStyle = System.Drawing.FontStyle.Bold;
            this.listModules.IconSize = new System.Drawing.Size(48, 48);
            this.listModules.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listModules.ItemHeight = 120;
            this.listModules.Location = new System.Drawing.Point(3, 5);
            this.listModules.MouseWheelMode = Ralsanex.Kernos.Windows.Forms.MouseWheelMode.Mouse;
            this.listModules.Multiline = true;
            this.listModules.Name = "listModules";
            this.listModules.NextLineStyle = System.Drawing.FontStyle.Regular;
            this.listModules.SelectableItems = true;
            this.listModules.SelectedIndex = -1;
            this.listModules.Size = new System.Drawing.Size(504, 233);
            this.listModules.TabIndex = 0;
            this.listModules.VerticalScrollBarWidth = 20;
            this.listModules.VerticalScrollValue = 0;
            this.listModules.SelectedIndexChanged += new System.EventHandler(this.listModules_SelectedIndexChanged);
            // 
            // panelBorder
            // 
            this.panelBorder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBorder.Location = new System.Drawing.Point(3, 33);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Size = new System.Drawing.Size(11, 10);
            this.panelBorder.TabIndex = 2;
            this.panelBorder.Visible = false;
            // 
            // panelApplications
            // 
            this.panelApplications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelApplications.AutoScroll = true;
            this.panelApplications.BackColor = System.Drawing.Color.White;
            this.panelApplications.Location = new System.Drawing.Point(3, 244);
            this.panelApplications.Name = "panelApplications";
            this.panelApplications.Size = new System.Drawing.Size(504, 153);
            this.panelApplications.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(58, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(11, 10);
            this.panel1.TabIndex = 3;
            this.panel1.Visible = false;
            // 
            // ModulesPage
            // 
            this.Controls.Add(this.lblAppRunning);
            this.Controls.Add(this.listModules);
            this.Controls.Add(this.panelBorder);
            this.Controls.Add(this.panelApplications);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ModulesPage";
            this.Size = new System.Drawing.Size(510, 400);
            this.Resize += new System.EventHandler(this.ModulesPage_Resize);
            this.ResumeLayout(false);

		}

		#endregion
        #endregion

		#region Platform and Module detection
        
        Thread detectThread;
        /// <summary>
        /// Signalled only by Dispose; BackgroundThread waits on it with a four-second timeout and
        /// exits once it is set.
        /// </summary>
        readonly ManualResetEvent eventCloseBackgroudThread = new ManualResetEvent(false);
		Thread backgroundThread;

		/// <summary>
		/// Serial address 1, the port probed for the inboard power meter. PowerMeterInboardPresent
		/// binds its menu action to an address of the same number.
		/// </summary>
		Address serialAddress = new Address(1);
		/// <summary>
		/// Receives a new stream, reader and writer on each InboardPowerMeterPresent probe.
		/// </summary>
		CommunicationArgs communicationArgs = new CommunicationArgs();
		/// <summary>
		/// Menu item ids created by the two power-meter menu builders, in insertion order.
		/// BeginDetection clears the list, and the suspend handler removes the items from the menu.
		/// </summary>
		List<MenuItemID> listMenuPM = new List<MenuItemID>();

		/// <summary>
		/// Starts the icon refresh loop as a background thread, so the loop does not keep the
		/// process alive at exit. The loop uses Invoke, which needs this control's window handle.
		/// </summary>
		public void StartBackgroundThread()
		{
			backgroundThread = new Thread(new ThreadStart(this.BackgroundThread));
			backgroundThread.IsBackground = true;
			backgroundThread.Start();
		}

		private void BackgroundThread()
		{
			try
			{
				// WaitOne returns false on each 4000 ms timeout, so the three refreshes run about
				// every four seconds. It returns true once Dispose sets the event, and the loop
				// ends.
				while (!eventCloseBackgroudThread.WaitOne(4000, true))
				{
					RefreshBluetoothIcon();
					RefreshWIFIIcon();
					RefreshTightVncIcon();
				}
			}
			catch (ObjectDisposedException)
			{
                // The form has been closed and, in the mean time, the control has been deallocated
                // No need to care about this exception because we are in the destroying of the form
                // That's not a bug
			}
			catch (COMException)
			{
                // The wait handle has been closed
                // Not bug as well as in the ObjectDisposedException
			}
            catch (InvalidOperationException)
            {
                // Fatal error before the close of the MiniToolbox
                // Not bug as well
            }
        }

        #region Power meter inboard
        /// <summary>
        /// Probes the inboard power meter over the serial port named from serialAddress, at 115200
        /// baud, 8 data bits, no parity, one stop bit, with 100 ms timeouts. If opening throws
        /// UnauthorizedAccessException, the meter is counted as present. Otherwise the port is
        /// closed and disposed in finally whatever the outcome.
        /// </summary>
        bool InboardPowerMeterPresent
		{
			get
			{
				// Open the serial port
				SerialPort comPort = new SerialPort();
				comPort.BaudRate = 115200;
				comPort.DataBits = 8;
				comPort.DtrEnable = false;
				comPort.RtsEnable = false;
				comPort.Parity = Parity.None;
				comPort.StopBits = StopBits.One;
				comPort.WriteTimeout = 100;
				comPort.ReadTimeout = 100;
				comPort.Handshake = Handshake.None;
				comPort.PortName = this.serialAddress.ComPortPrefix + this.serialAddress.ComPortNumber;
				try
				{
					comPort.Open();
				}
				catch (UnauthorizedAccessException)
				{
					comPort.Close();
					comPort.Dispose();
					return true;
				}
				try
				{
				comPort.DtrEnable = false;
				comPort.RtsEnable = false;
				comPort.DiscardInBuffer();
				comPort.DiscardOutBuffer();
				
				// Set comm args
				this.communicationArgs.Stream = new OpticalPowerMeterStream(comPort.BaseStream);
				this.communicationArgs.BinaryReader = new BinaryReader(communicationArgs.Stream, Encoding.ASCII);
				this.communicationArgs.BinaryWriter = new BinaryWriter(communicationArgs.Stream, Encoding.ASCII);

				// Get model and version.
				bool isPresent = false;
				bool responseSuccess = false;
				int timeCount = 0;
				// Loop to detect the OPM at the serial port
				// 300 ms to verify if the OPM is there
				do
				{
					// Each attempt writes a zero byte, reads the bytes already buffered and drops
					// the last character before splitting on commas; field 1 is the model and
					// field 2 the version. For a reply "X,M1,V2" plus one trailing character, the
					// model is "M1" and the meter counts as present. An empty model field means no
					// meter, and it also ends the loop.
					try
					{
						this.communicationArgs.Stream.WriteByte(0);
						this.communicationArgs.Stream.Flush();
						char[] info = this.communicationArgs.BinaryReader.ReadChars(this.communicationArgs.Stream.BytesToRead);
						string versionResp = new string(info, 0, info.Length - 1);
						string[] strings = versionResp.Split(',');
						string version = strings[2];
						// The model
						//  strings[1] will be empty when there is no OPM connected.
						string model = strings[1];

						// Verify if the OPM is available on the serial port
						isPresent = !String.IsNullOrEmpty(model);
						responseSuccess = true;
					}
					catch (TimeoutException)
					{
						// Continue
						Thread.Sleep(100);
						// Each TimeoutException costs 100 ms of sleep. With the 300 ms limit, the
						// loop makes at most three attempts before reporting not present.
						timeCount += 100;
					}
				}
				while (timeCount < 300 && responseSuccess == false);
				return isPresent;
				}
				finally
				{
					// Close the serial port
					comPort.Close();
					comPort.Dispose();
				}
			}
		}
		#endregion

        /// <summary>
        /// To detect hardware in backgroundworker
        /// </summary>
        public void StartDetection()
        {
            // Each call starts a new foreground thread and overwrites detectThread; concurrent
            // runs are serialized by the syncDetection lock inside ThreadDetection.
            detectThread = new Thread(this.ThreadDetection);
            detectThread.Start();
        }

		/// <summary>
		/// The backgroundworker thread detection
		/// </summary>
		void ThreadDetection()
		{
			// The whole run holds syncDetection. BeginDetection shows the detecting placeholder
			// first. DetectionDone fills the lists only after the catalog has been handed to the
			// launcher.
			try
			{
				lock (syncDetection)
				{
					Invoke(new EventHandler(BeginDetection));

					// The platform manifest is read only on a non-resume detection. After a resume
					// the stored manifest is kept, and the thread first sleeps 5000 ms.
					if (!fromSuspend)
					{
						// Get the platform description
						platformManifest = platformDetect.GetPlatform();
					}
					else
					{
						// When we resume from suspend, give some time to the system to refresh USB
						Thread.Sleep(5000);
					}

					// Get the modules catalog
					this.productManifestCol = platformDetect.GetProductCatalog();

					//Detect Inboard Power Meter
					PowerMeterDetectionInboard();

					// A re-enumeration is needed (PnP problem)
					if (productManifestCol.Count == 0)
					{
						// When the catalog comes back empty, the device tree is re-enumerated from
						// its root node and the catalog is read once more. CM_Locate_DevNodeA with
						// a null device id returns that root node. A second empty result is
						// accepted as is.
						int devInstance = 0;
						SafeNativeMethods.CM_Locate_DevNodeA(ref devInstance, null, 0);
						SafeNativeMethods.CM_Reenumerate_DevNode(devInstance, 0);
						// Try once more
						this.productManifestCol = platformDetect.GetProductCatalog();
					}

					// Update workcontext   
					MainView.Get(this.WorkContext).AppLauncher.UpdateProductCatalog(productManifestCol);
					Invoke(new EventHandler(DetectionDone));
				}
			}
			catch (ObjectDisposedException)
			{
                // The form has been closed and, in the mean time, the control has been deallocated
                // No need to care about this exception because we are in the destroying of the form
				// That's not a bug
			}
			catch (COMException)
			{
                // The wait handle has been closed
                // Not bug as well as in the ObjectDisposedException
			}
            catch (InvalidOperationException)
            {
                // Fatal error before the close of the MiniToolbox
                // Not bug as well
            }
		}

		/// <summary>
		/// Runs on the UI thread through Invoke. It forgets the stored power-meter menu ids and
		/// empties both lists. While detection runs, the disabled module list holds only a single
		/// centered, regular-weight placeholder.
		/// </summary>
		void BeginDetection(object sender, EventArgs e)
		{
			listMenuPM.Clear();

			// Clear module list and application list
			panelApplications.Controls.Clear();
			listModules.Items.Clear();

			// Disable list
			listModules.Enabled = false;
			listModules.FirstLineStyle = FontStyle.Regular;
			listModules.DrawFirstLineCentered = true;
			listModules.Items.Add(Properties.Resources.DetectingModules);
			lblAppRunning.Visible = false;
		}

		/// <summary>
		/// Runs on the UI thread once the catalog is known. Bold, left-aligned first lines are
		/// restored only when modules were found. With none, the NoModuleDetected text replaces the
		/// list, which stays disabled from BeginDetection. Startup applications are launched only
		/// outside a resume, and the startup is logged in both cases.
		/// </summary>
		void DetectionDone(object sender, EventArgs e)
		{
			#region Modules detection
			// Clear current list
			panelApplications.Controls.Clear();
			listModules.Items.Clear();
			if (productManifestCol.Count > 0)
			{
				listModules.FirstLineStyle = FontStyle.Bold;
				listModules.DrawFirstLineCentered = false;
			}

			// Enumerate detected modules
			BuildModuleList();
			if (listModules.Items.Count == 0)
				listModules.Items.Add(Properties.Resources.NoModuleDetected);
			else
				listModules.Enabled = true;

			#endregion

			#region Logging
			if (!fromSuspend)
			{
				#region Application Starting
				// Start the startup application
				LaunchStartupApplications();
				#endregion
			}

			// If an application is running
            SetAppListAvailability();

			// Log the startup of the application
			this.LogStartup(fromSuspend);
			#endregion
		}

		/// <summary>
		/// Returns without changing visibility when no module is selected. Otherwise it searches,
		/// under the launcher's SyncRoot, for a running application bound to the selected module's
		/// address, ignoring the two applications excluded by name. A match hides the application
		/// buttons and shows lblAppRunning in their place.
		/// </summary>
		void SetAppListAvailability()
		{
			bool appRunning = false;
			if (listModules.Items.Count == 0 || listModules.SelectedIndex < 0)
				return;

			ProductManifest product = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;
			lock (MainView.Get(this.WorkContext).AppLauncher.SyncRoot)
			{
				foreach (RunningApplication runningApp in MainView.Get(this.WorkContext).AppLauncher.RunningApplications)
				{
					if (runningApp.ModuleAddress != null &&
						runningApp.ApplicationManifest.Name != "Power Meter" &&
						runningApp.ApplicationManifest.Name != "Ralsanex.Opm.Cuif" &&
						runningApp.ModuleAddress.Equals(product.ModuleManifest.Address))
					{
						appRunning = true;
						break;
					}
				}
			}
			panelApplications.Visible = !appRunning;
			lblAppRunning.Visible = appRunning;
		}

		#endregion

		#region Main Form event handling

		/// <summary>
		/// Also called directly on resume. The handler is unsubscribed before Dispose, and clearing
		/// the field lets batteryIndicator_BatteryCritical create a new form.
		/// </summary>
		void frmCriticalBattery_Closed(object sender, EventArgs e)
		{
			frmCriticalBattery.Closed -= new EventHandler(frmCriticalBattery_Closed);
			frmCriticalBattery.Dispose();
			frmCriticalBattery = null;
		}

		/// <summary>
		/// Forwards the exit notification with the cached delegate, so
		/// RefreshApplicationsForCurrentProduct rebuilds controls on the UI thread.
		/// </summary>
		void appLauncher_ApplicationExited(object sender, EventArgs e)
		{
			this.Invoke(applicationExitedInvoke);
		}

		void appLauncher_ApplicationExitedInvoke(object sender, EventArgs e)
		{
			this.RefreshApplicationsForCurrentProduct();
		}

		void listModules_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.RefreshApplicationsForCurrentProduct();
		}
		#endregion

		#region Module list methods

		/// <summary>
		/// Rebuilds the application buttons for the module selected in listModules, whose item Tag
		/// holds its ProductManifest. It does nothing when the list is empty or nothing is
		/// selected.
		/// </summary>
		void RefreshApplicationsForCurrentProduct()
		{
			if (listModules.Items.Count > 0 && listModules.SelectedIndex >= 0)
			{
				ProductManifest product = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;
				// Clear all application controls
				this.listApplication = BuildApplicationList(product);
                this.ShowApplicationList();
			}
		}		
		
		/// <summary>
		/// Adds one item per detected product, tagged with its ProductManifest so selection
		/// handlers can find the module again. The text has up to four lines: the model name, the
		/// module name, the serial number when present, and a serial port line. The unknown-module
		/// text replaces the model name when the module Name is empty. Index 0 is selected when any
		/// item exists; otherwise the running-application label is hidden.
		/// </summary>
		void BuildModuleList()
		{
			foreach (ProductManifest pm in productManifestCol)
			{
				ListBoxItem lbi = new ListBoxItem();
				lbi.Text = pm.ModuleManifest.ModelName;
				if (pm.ModuleManifest.Name.Length == 0)
					lbi.Text = Properties.Resources.ModuleUnknownModule;
				lbi.Text = lbi.Text + "\r\n" + pm.ModuleManifest.Name;
				if (!String.IsNullOrEmpty(pm.ModuleManifest.SerialNumber))
					lbi.Text = lbi.Text + "\r\n" + String.Format("{0}{1}",
						Properties.Resources.SN, pm.ModuleManifest.SerialNumber);
				// A port line built from prefix and number is added only when the address is
				// exactly the Address type used here, not the RalleLix address type.
				if (pm.ModuleManifest.Address.GetType() != typeof(Ralsanex.Kernos.IO.RalleLix.Address)
					&& pm.ModuleManifest.Address.GetType() == typeof(Address))
				{
					Address kernosModuleAddress = (Address)pm.ModuleManifest.Address;
					lbi.Text = lbi.Text + "\r\n" + String.Format(CultureInfo.CurrentCulture, Properties.Resources.AddressSerial,
						kernosModuleAddress.ComPortPrefix, kernosModuleAddress.ComPortNumber);
				}
				lbi.Tag = pm;
                if (pm.ModuleManifest.Icon != null)
                    lbi.Icon = pm.ModuleManifest.Icon;
                else
                {
                    lbi.Icon = Properties.Resources.Module1Slot;
                }
				lbi.BackColor = listModules.BackColor;
				listModules.Items.Add(lbi);
			}
			
			if (listModules.Items.Count > 0)
				listModules.SelectedIndex = 0;
			else
				lblAppRunning.Visible = false;
		}

		#endregion

		#region Application Starting

		/// <summary>
		/// Writes a startup record to f200Log with the main form title (line feeds replaced by
		/// spaces), cold boot or resume, and platform model, name and serial. It also logs the C:
		/// volume serial as PlatformID, BIOS and EC versions for FTB platforms, each module's id,
		/// model and serial, the culture names and the battery state. The platform block is skipped
		/// while platformManifest is null.
		/// </summary>
		void LogStartup(bool startFromSuspend)
		{
			StringBuilder journal = new StringBuilder();

			IMainFormService mainFormSvc = WorkContext.Services.GetService<IMainFormService>();
			journal.Append(String.Format(CultureInfo.InvariantCulture, "\r\n*** Starting up {0} ***\r\n", mainFormSvc.GetMainForm().Text.Replace("\n", " ")));
			if (startFromSuspend)
				journal.Append("  Startup type: Resume from suspend\r\n");
			else
				journal.Append("  Startup type: Cold Boot\r\n");
			
			journal.Append("  Platform information:\r\n");
			if (platformManifest != null)
			{
				journal.Append(String.Format(CultureInfo.InvariantCulture, "  - Platform      : {0}\r\n", platformManifest.ModelName));
				journal.Append(String.Format(CultureInfo.InvariantCulture, "  - Platform Name : {0}\r\n", System.Windows.Forms.SystemInformation.ComputerName));
				journal.Append(String.Format(CultureInfo.InvariantCulture, "  - Serial number : {0}\r\n", platformManifest.SerialNumber));
				// GetVolumeInformation fills volumeSerialNumber for drive C:. Only that value is
				// logged, in decimal, and the other outputs are discarded.
				uint volumeSerialNumber = 0;
				uint serialNumberLength = 0;
				StringBuilder volumeName = new StringBuilder(256);
				uint unknown = 0;
				StringBuilder systemName = new StringBuilder(256);
				SafeNativeMethods.GetVolumeInformation(
					"C:\\",
					volumeName,
					(uint)volumeName.Capacity,
					ref volumeSerialNumber,
					ref serialNumberLength,
					ref unknown,
					systemName,
					(uint)systemName.Capacity);
				journal.Append(String.Format(CultureInfo.InvariantCulture, "  - PlatformID : {0}\r\n", Convert.ToString(volumeSerialNumber)));
				
				
			}

			// If the platform manifest is an FTB platform
			FtbPlatformManifest ftbManifest = platformManifest as FtbPlatformManifest;
			// Versions are logged only for an FtbPlatformManifest; a missing BIOS or EC version is
			// written as N/A.
			if (ftbManifest != null)
			{
				journal.Append("  Versions:\r\n");
				if (ftbManifest.AslVersion != null)
				{
					journal.Append(String.Format(CultureInfo.InvariantCulture, "  - BIOS        : {0}\r\n", ftbManifest.AslVersion));
				}
				else
				{
					journal.Append(String.Format(CultureInfo.InvariantCulture, "  - BIOS        : {0}\r\n", "N/A"));
				}

				if (ftbManifest.ECVersion != null)
				{
					journal.Append(String.Format(CultureInfo.InvariantCulture, "  - EC          : {0}\r\n", ftbManifest.ECVersion));
				}
				else
				{
					journal.Append(String.Format(CultureInfo.InvariantCulture, "  - EC          : {0}\r\n", "N/A"));
				}
			}

			journal.Append("  Modules information\r\n");
			if (productManifestCol.Count > 0)
			{
				for (int i = 0; i < productManifestCol.Count; i++)
				{
					// The module index uses {0:0} and the id is written in hex, so module 0 with
					// id 255 is logged as "Module #0" and "ID: 0xFF".
					journal.Append(String.Format(CultureInfo.InvariantCulture, "  - Module #{0:0}\r\n", i));
					journal.Append(String.Format(CultureInfo.InvariantCulture, "    ID: 0x{0:X}; ", productManifestCol[i].ModuleManifest.Id));
					journal.Append(String.Format(CultureInfo.InvariantCulture, "Model: {0}; ", productManifestCol[i].ModuleManifest.ModelName));
					journal.Append(String.Format(CultureInfo.InvariantCulture, "Serial #: {0};\r\n", productManifestCol[i].ModuleManifest.SerialNumber));
				}
			}
			else
				journal.Append("    No modules detected\r\n");

			journal.Append(String.Format(CultureInfo.InvariantCulture, "  Locale: {0}\r\n", CultureInfo.CurrentCulture.EnglishName));
			journal.Append(String.Format(CultureInfo.InvariantCulture, "  UI Language: {0}\r\n", CultureInfo.CurrentUICulture.EnglishName));

			if (this.batteryIndicator.BatteryPresent)
			{
				int powerLevel = batteryIndicator.PowerLevel;
				if (powerLevel >= 0 && powerLevel <= 100)
					journal.Append(String.Format(CultureInfo.InvariantCulture, "  Battery Level: {0}%\r\n", powerLevel));
				else
					journal.Append("  Battery Level: Unknown\r\n");
				journal.Append(String.Format(CultureInfo.InvariantCulture, "  AC Power: {0}\r\n", this.batteryIndicator.Plugged));
			}
			else
			{
				journal.Append("  Battery: None\r\n");
				journal.Append("  AC Power: True\r\n");
			}
			journal.Append("*********************************");
			try
			{
				if (f200Log != null)
					f200Log.Write(journal.ToString());
			}
			catch (NotSupportedException)
			{
				// Target do not support the log
			}
		}

		/// <summary>
		/// Launches every application in the configured startup collection without checks. It then
		/// launches each configured module application whose manifest matches an application of a
		/// detected product. A match is launched when the product address parses as a PnP device
		/// address, whatever the configured address, or when it equals the configured module
		/// address.
		/// </summary>
		void LaunchStartupApplications()
		{
			FTB1Configuration ftbCfg = new FTB1Configuration();
			ModuleApplicationCollection modCol = ftbCfg.StartupApplicationCollection;
			if (modCol != null)
			{
				foreach (ModuleApplication mApp in modCol)
				{
					MainView.Get(WorkContext).AppLauncher.LaunchApplication(mApp.ApplicationManifest);
				}
			}
			modCol = ftbCfg.StartupModuleApplicationCollection;
			if (modCol != null)
			{
				// Check the module application physically present
				foreach (ModuleApplication modApp in modCol)
				{
					foreach (ProductManifest product in this.productManifestCol)
					{
						foreach (ApplicationManifest appManifest in product.Applications)
						{
							if (appManifest.Equals(modApp.ApplicationManifest))
							{
							    // Enumeration parsing for USB devices
								if (PnpDeviceAddress.Parse(product.ModuleManifest.Address.ToString()) != null
									|| product.ModuleManifest.Address.Equals(modApp.ModuleAddress))
								{
									try
									{
										MainView.Get(WorkContext).AppLauncher.LaunchApplication(modApp.ApplicationManifest, product.ModuleManifest.Address);
										// break leaves only the loop over this product's
										// applications, so the search goes on with the next
										// detected product. A launch error is reported in a
										// message box and ends that inner loop too.
										break;
									}
									catch (FileNotFoundException)
									{
										System.Windows.Forms.MessageBox.Show(this, Properties.Resources.MainFormFileNotFoundException, this.Text);
										break;
									}
									catch (Exception ex)
									{
										System.Windows.Forms.MessageBox.Show(this, String.Format(
											CultureInfo.CurrentCulture,
											Properties.Resources.MainFormErrorWhileLaunching, ex), this.Text);
										break;
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion

		#region Wifi/Bluetooth
		/// <summary>
		/// Delegates used by BackgroundThread to run the icon setters on the UI thread through
		/// Invoke.
		/// </summary>
		delegate void RefreshBluetoothIconDelegate(bool on);
		delegate void RefreshWIFIIconDelegate(Bitmap image);
		RefreshBluetoothIconDelegate refreshBluetoothIconDelegate;
		RefreshWIFIIconDelegate refreshWIFIIconDelegate;

		/// <summary>
		/// Background-thread half of the Bluetooth refresh: a nonzero handle from
		/// BluetoothFindFirstRadio means a local radio exists. A missing Bluetooth library counts
		/// as no radio. Both handles are passed to their close calls in finally, even when they are
		/// still zero.
		/// </summary>
		void RefreshBluetoothIcon()
		{
			IntPtr hRadio = IntPtr.Zero;
			IntPtr hFind = IntPtr.Zero;
			try
			{
				SafeNativeMethods.BLUETOOTH_FIND_RADIO_PARAMS radioParams;
				radioParams.dwSize = 4;
				hRadio = SafeNativeMethods.BluetoothFindFirstRadio(ref radioParams, ref hFind);

				if (hRadio != IntPtr.Zero)
					this.Invoke(refreshBluetoothIconDelegate, true);
				else
					this.Invoke(refreshBluetoothIconDelegate, false);
			}
			catch (DllNotFoundException)
			{
				this.Invoke(refreshBluetoothIconDelegate, false);
			}
			finally
			{
				SafeNativeMethods.BluetoothFindRadioClose(hRadio);
				SafeNativeMethods.CloseHandle(hFind);
			}
		}

		/// <summary>
		/// UI-thread half: when on, enables the icon and shows the ON image. When off, it shows the
		/// OFF image and disables the icon only if the EEPROM reports no integrated wireless
		/// module.
		/// </summary>
		void RefreshBluetoothIcon(bool on)
		{
			if (on)
			{
				if (!IconBlueTooth.Enabled)
					IconBlueTooth.Enabled = true;
				IconBlueTooth.Image = Properties.Resources.BlueToothON;
			}
			else
			{
				if (!builtinWirelessPresent)
					IconBlueTooth.Enabled = false;
				IconBlueTooth.Image = Properties.Resources.BlueToothOFF1;
			}
		}

		/// <summary>
		/// Picks the Wi-Fi image from the first WLAN interface only. Discovering gives the
		/// connecting image, AdHocNetworkFormed the detected image and Connected a signal level.
		/// Any other state, or no interface, gives the off image. A Win32Exception leaves the
		/// current icon as it is, and the method returns at once when WlanClient could not be
		/// created.
		/// </summary>
		void RefreshWIFIIcon()
		{
			if (wlanClient == null)
				return;
			Bitmap image = Properties.Resources.WiFi_Off;
			try
			{
				int numberOfWifi = wlanClient.Interfaces.Length;
				if (numberOfWifi == 0)
				{
					Invoke(refreshWIFIIconDelegate, image);
					return;
				}
				WlanClient.WlanInterface wifiInterface = wlanClient.Interfaces[0];
				Wlan.WlanInterfaceState state = wifiInterface.InterfaceState;
				if (numberOfWifi > 0 && state == Wlan.WlanInterfaceState.Discovering)
				{
					image = Properties.Resources.WiFi_Connecting;
				}
				else if (numberOfWifi > 0 && state == Wlan.WlanInterfaceState.AdHocNetworkFormed)
				{
					image = Properties.Resources.WiFi_Detected;
				}
				else if (numberOfWifi > 0 && state == Wlan.WlanInterfaceState.Connected)
				{
                    bool sucess;
                    int signalStrdbm = GetSignalStrengthDbm(out sucess);
                    if (sucess)
                    {
                        // Buckets are 10 dBm wide with inclusive upper bounds: -95 or lower gives
                        // level 0, and -70 falls in (-75, -65] and gives level 3. Anything above
                        // -55 gives level 5.
                        if (signalStrdbm <= -95)
                        { 
                            image = Properties.Resources.WiFi_Level_0; 
                        }
                        else if ((signalStrdbm > -95) & (signalStrdbm <= -85))
                        {
                            image = Properties.Resources.WiFi_Level_1;
                        }
                        else if ((signalStrdbm > -85) & (signalStrdbm <= -75))
                        {
                            image = Properties.Resources.WiFi_Level_2;
                        }
                        else if ((signalStrdbm > -75) & (signalStrdbm <= -65))
                        {
                            image = Properties.Resources.WiFi_Level_3;
                        }
                        else if ((signalStrdbm > -65) & (signalStrdbm <= -55))
                        {
                            image = Properties.Resources.WiFi_Level_4;
                        }
                        else
                        { 
                            image = Properties.Resources.WiFi_Level_5;
                        }
                    }
                    else
                    {
                        image = Properties.Resources.WiFi_Off;
                    }
				}
				else
				{
					image = Properties.Resources.WiFi_Off;
				}
				Invoke(refreshWIFIIconDelegate, image);
			}
			catch (Win32Exception)
			{
			}

		} 

        /// <summary>
        /// Queries the WMI namespace root\wmi for MSNdis_80211_ReceivedSignalStrength instances and
        /// returns the strength of the first one whose Active flag is true. Any exception sets
        /// sucess to false. If the query succeeds with no active instance, sucess stays true and 0
        /// is returned, which RefreshWIFIIcon maps to level 5.
        /// </summary>
        int GetSignalStrengthDbm(out bool sucess)
        {
            sucess = true;
            int dbmSignalStr = 0;
            ManagementObjectSearcher searcher = null;

            try
            {
                ObjectQuery query = new ObjectQuery("SELECT * FROM MSNdis_80211_ReceivedSignalStrength " +
                                                   "Where active = true");

                ManagementScope scope = new ManagementScope("root\\wmi");

                searcher = new ManagementObjectSearcher(scope, query);

                // Only one of supported devices is active , access it.
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if ((bool)queryObj["Active"] == true)
                    {
                        dbmSignalStr = Convert.ToInt32(queryObj["Ndis80211ReceivedSignalStrength"]);
                        break;
                    }
                }
            }
            catch
            {
                sucess = false;
            }
            finally
            {
                if (searcher != null)
                {
                    searcher.Dispose();
                }
            }

            return dbmSignalStr;
        }

		/// <summary>
		/// Runs on the UI thread through refreshWIFIIconDelegate.
		/// </summary>
		void RefreshWIFIIcon(Bitmap image)
		{
			IconWifi.Image = image;
		}

		delegate void RefreshTightVncIconDelegate();
		/// <summary>
		/// Re-posts itself through Invoke when called off the UI thread. It then asks the
		/// ProgramsPage view, if there is one, to refresh its TightVnc status.
		/// </summary>
		private void RefreshTightVncIcon()
		{
            if (this.InvokeRequired)
            {
                this.Invoke(new RefreshTightVncIconDelegate(this.RefreshTightVncIcon));
                return;
            }
			ProgramsPage programPage = WorkspaceView.GetView<ProgramsPage>(ViewIds.ProgramsView, WorkContext);
            if (programPage != null)
			    programPage.RefreshTightVncStatus();
		}

		#endregion

		#region Applications List

		/// <summary>
		/// Lays the page out from its current size: at the designer's 510 by 400, the module list
		/// is 502 wide and 239 high with 119-pixel items. The application panel starts at 252 with
		/// a fixed height of 142, with lblAppRunning 3 pixels inside it. Each border panel is 1
		/// pixel larger on every side and stays behind its control to draw a frame. The buttons are
		/// rebuilt for the new width.
		/// </summary>
		private void ModulesPage_Resize(object sender, EventArgs e)
		{
			int currentWidth = this.Width - 6;
			int currentHeight = this.Height;
			listModules.Left = 4;
			listModules.Top = 6;
			listModules.Height = currentHeight - 161;
            listModules.Width = currentWidth - 2;
			listModules.ItemHeight = (int)(listModules.Height * 0.5);
			listModules.Refresh();

			// move the placement of the button panel
			panelApplications.Left = 4;
			panelApplications.Width = listModules.Width;
			panelApplications.Top = listModules.Top + listModules.Height + 7;
			panelApplications.Height = 142;
			lblAppRunning.Left = panelApplications.Left + 3;
			lblAppRunning.Top = panelApplications.Top + 3;
			lblAppRunning.Height = panelApplications.Height - 6;
			lblAppRunning.Width = panelApplications.Width - 6;

			panelBorder.BorderStyle = BorderStyle.None;
			panelBorder.BackColor = RalsanexColors.WorkspaceBorderColor;
			panelBorder.Height = listModules.Height + 2;
			panelBorder.Width = listModules.Width + 2;
            panelBorder.Location = new Point(listModules.Location.X - 1,
				listModules.Location.Y - 1);
			panelBorder.Visible = true;
			listModules.BringToFront();

			this.panel1.BorderStyle = BorderStyle.None;
			this.panel1.BackColor = RalsanexColors.WorkspaceBorderColor;
			this.panel1.Height = panelApplications.Height + 2;
			this.panel1.Width = panelApplications.Width + 2;
			this.panel1.Location = new Point(panelApplications.Location.X - 1, panelApplications.Location.Y - 1);
			this.panel1.Visible = true;
			panelApplications.BringToFront();

			RefreshApplicationsForCurrentProduct();
		}

		/// <summary>
		/// Disposes the previous buttons, labels and button images, and every control left in
		/// panelApplications, then creates one button and label per application of the product.
		/// Each PushButtonLabel carries its application index, which StartApplication uses to pick
		/// the manifest. Icons are loaded at 48 by 48 as bitmaps; applications without an icon get
		/// a button with no image.
		/// </summary>
		List<PushButtonLabel> BuildApplicationList(ProductManifest product)
		{
			PushDownButton pdb = null;
			XLabel label = null;
			List<PushButtonLabel> applicationButtonList = new List<PushButtonLabel>();
			if (this.listApplication != null)
			{
				foreach (PushButtonLabel oldPbl in this.listApplication)
				{
					Image oldImage = oldPbl.PushButton.Image;
					oldPbl.PushButton.Dispose();
					oldPbl.LabelButton.Dispose();
					if (oldImage != null)
						oldImage.Dispose();
				}
			}
			for (int c = this.panelApplications.Controls.Count - 1; c >= 0; c--)
				this.panelApplications.Controls[c].Dispose();
			this.panelApplications.Controls.Clear();

			// create a list of buttons
			for (int i = 0; i < product.Applications.Count; i++)
			{
				pdb = new PushDownButton();
				label = new XLabel();
				label.Text = product.Applications[i].Name;
				if (product.Applications[i].Icon != null)
					using (Icon appIcon = new Icon(product.Applications[i].Icon, 48, 48))
						pdb.Image = appIcon.ToBitmap();
				applicationButtonList.Add(new PushButtonLabel(pdb, label, i));
			}

			// Updates the running-application label for the selected module while the buttons are
			// rebuilt.
			SetAppListAvailability();

			return applicationButtonList;
		}

		/// <summary>
		/// Maps the button to its PushButtonLabel and the selected list item to its product. Under
		/// the launcher's SyncRoot, it brings a running instance of that application on that module
		/// address to the foreground, or shows the start message and launches one. On failure the
		/// start message is hidden and a keypad-navigable message box reports the error.
		/// Availability is refreshed in every case.
		/// </summary>
		void StartApplication(PushDownButton pdb)
		{
			PushButtonLabel pbl = FindPushButtonLabel(pdb);
			IMainFormService mainFormSvc = WorkContext.Services.GetService<IMainFormService>();
			string title = mainFormSvc.GetMainForm().Text;
			ProductManifest product = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;
			// Start the application
			try
			{
				RunningApplication runningApp;
				lock (MainView.Get(WorkContext).AppLauncher.SyncRoot)
				{
					runningApp = MainView.Get(WorkContext).AppLauncher.RunningApplications.FindModuleApplication(product.Applications[(int)pbl.Tag], product.ModuleManifest.Address);
					if (runningApp != null)
					{
						runningApp.BringToForeground();
					}
					else
					{
						MainView.Get(WorkContext).DisplayStartMessage();
						MainView.Get(WorkContext).AppLauncher.LaunchApplication(product.Applications[(int)pbl.Tag], product.ModuleManifest.Address);
					}
				}
			}
			catch (FileNotFoundException)
			{
				MainView.Get(WorkContext).HideStartMessage();
				Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Ralsanex.MiniToolbox.Properties.Resources.MainFormFileNotFoundException,
					title, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Exclamation);
			}
			catch (Exception exc)
			{
				MainView.Get(WorkContext).HideStartMessage();
				Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
					String.Format(CultureInfo.CurrentCulture,
					Ralsanex.MiniToolbox.Properties.Resources.MainFormErrorWhileLaunching, exc.Message),
					title, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Exclamation);
			}
			SetAppListAvailability();
		}

		/// <summary>
		/// Builds the visible row: a gradient strip holding the buttons, at least as wide as the
		/// panel minus 10 or 128 pixels per application, whichever is larger. A transparent panel
		/// below it holds the labels. Buttons are 64 wide and spaced 128 apart from x 32, so button
		/// 1 sits at x 160. Each 120-pixel label starts 28 pixels left of its button, sharing its
		/// centre. A strip wider than the panel is placed at y 5 instead of 20.
		/// </summary>
		void ShowApplicationList()
		{
			int pushDownWidth = 32;
			int stripHeight = 80;
			PushDownButton pdb = null;
			XLabel label = null;
			GradientStrip gradientStripLine = null;
			XPanel panelLine = null;

			this.panelApplications.Controls.Clear();
			if (listApplication.Count == 0)
				return;

			// The bold label font is created on first use and reused for later rebuilds.
			Font font = labelFont ?? (labelFont = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));
			
			const int labelOffset = 28;

			gradientStripLine = new GradientStrip();
			gradientStripLine.GradientStartColor = Color.FromArgb(205, 220, 235);
			gradientStripLine.GradientEndColor = Color.White;
			gradientStripLine.Width = (panelApplications.Width - 10 > listApplication.Count * 128)
				? panelApplications.Width - 10 : listApplication.Count * 128;
			gradientStripLine.Name = "grStripLine";
			gradientStripLine.Height = stripHeight;
			gradientStripLine.Click += new EventHandler(SetFocusOnPanel);

			if (gradientStripLine.Width == panelApplications.Width - 10)
				gradientStripLine.Location = new Point(5, 20);
			else
				gradientStripLine.Location = new Point(5, 5);
			this.panelApplications.Controls.Add(gradientStripLine);

			panelLine = new XPanel();
			panelLine.BackColor = Color.Transparent;
			panelLine.Width = gradientStripLine.Width;
			panelLine.Name = "panelLine";
			panelLine.Height = 35;
			panelLine.Location = new Point(5, gradientStripLine.Location.Y + stripHeight + 5);
			this.panelApplications.Controls.Add(panelLine);

			for (int i = 0; i < listApplication.Count; i++)
			{
				#region pushbutton
				pdb = listApplication[i].PushButton;
				pdb.BackColor = Color.Transparent;
				pdb.Size = new Size(64, 64);
				pdb.Name = "pushDown" + i.ToString();
				int x = i * (pdb.Width + pushDownWidth * 2) + pushDownWidth;
				// (80 - 64) / 2 places each 64-pixel button at y 8, centered vertically in the
				// strip.
				pdb.Location = new Point(x, (gradientStripLine.Height - pdb.Height) / 2);
				pdb.TabIndex = i;
				pdb.OnSelection += new EventHandler(pdb_OnSelection);
				pdb.CheckedChanged += new EventHandler(pdb_CheckedChanged);
				pdb.MouseUp += new MouseEventHandler(pdb_MouseUp);
				pdb.KeyUp += new KeyEventHandler(pdb_KeyUp);
				gradientStripLine.Controls.Add(pdb);
				pdb.BringToFront();
				#endregion

				#region label
				label = listApplication[i].LabelButton;
				label.BackColor = Color.Transparent;
				label.Width = 120;
				label.Height = 35;
				label.Font = font;
				label.Name = "pushDown" + i.ToString() + "Label";
				label.TextAlign = ContentAlignment.TopCenter;
				label.Location = new Point(x - labelOffset, 0);
				label.Click += new EventHandler(SetFocusOnPanel);
				panelLine.Controls.Add(label);
				label.BringToFront();
				#endregion

			}

		}

		/// <summary>
		/// When a button becomes checked, clears the selection painting of the first other button
		/// that still shows it, then selects and repaints the checked one.
		/// </summary>
		void pdb_CheckedChanged(object sender, EventArgs e)
		{
			PushDownButton pdb = sender as PushDownButton;

			if (pdb == null)
				return;

			if (pdb.Checked)
			{
				foreach (PushButtonLabel pbl in listApplication)
				{
					if (pbl.PushButton.PaintSelection && pbl.PushButton != pdb)
					{
						pbl.PushButton.PaintSelection = false;
						pbl.PushButton.Refresh();
						break;
					}
				}

				pdb.Select();
				pdb.Refresh();
			}
		}

		/// <summary>
		/// Return on a checked button starts its application and then unchecks the button.
		/// </summary>
		void pdb_KeyUp(object sender, KeyEventArgs e)
		{
			PushDownButton pdb = sender as PushDownButton;
			if (e.KeyCode == Keys.Return)
			{
				if (pdb == null)
					return;
				if (pdb.Checked)
				{
					pdb.Select();
					pdb.Refresh();
					StartApplication(pdb);
					pdb.Checked = false;

				}
			}
		}

		/// <summary>
		/// Starts the application only when the mouse is released inside the button's bounds, so
		/// releasing outside it launches nothing. The button is unchecked either way.
		/// </summary>
		void pdb_MouseUp(object sender, MouseEventArgs e)
		{

			PushDownButton pdb = sender as PushDownButton;
			if (pdb == null)
				return;
			if (pdb.Checked)
			{
				pdb.Select();
				pdb.Refresh();
				// Try to start the application only when we click on the button
				if (e.X >= 0 && e.X <= pdb.Width && e.Y >= 0 && e.Y <= pdb.Height)
				{
					this.StartApplication(pdb);
				}
			}
			pdb.Checked = false;
		}

		/// <summary>
		/// Scrolls both the button and its label into view, so a strip wider than the panel keeps
		/// the selected entry and its name visible.
		/// </summary>
		void pdb_OnSelection(object sender, EventArgs e)
		{
			PushDownButton pdb = sender as PushDownButton;

			panelApplications.ScrollControlIntoView(pdb);
			panelApplications.ScrollControlIntoView(FindPushButtonLabel(pdb).LabelButton);
		}
		#region Helper methods

		/// <summary>
		/// Matches by control Name, which ShowApplicationList sets to "pushDown" plus the index;
		/// List.Find returns null when nothing matches.
		/// </summary>
		PushButtonLabel FindPushButtonLabel(PushDownButton pushDownButton)
		{
			return listApplication.Find(delegate(PushButtonLabel pbl)
			   {
				   return (pbl.PushButton.Name == pushDownButton.Name);
			   });
		}

		PushButtonLabel FindPushButtonLabel(FileInfo tag)
		{
			return listApplication.Find(delegate(PushButtonLabel pbl)
			   {
				   return (((FileInfo)pbl.Tag).FullName == tag.FullName);
			   });
		}

		#endregion

		/// <summary>
		/// Clicks on the strip or on a label move focus to the application panel.
		/// </summary>
		void SetFocusOnPanel(object sender, EventArgs e)
		{
			panelApplications.Focus();
		}

		#endregion

		#region Power Meter inboard
		/// <summary>
		/// Runs on the detection thread. It switches the power meter on through FTB1EC and waits
		/// 200 ms before probing the port. It then builds the matching power-meter menu on the UI
		/// thread and disposes the EC object after that update returns.
		/// </summary>
		void PowerMeterDetectionInboard()
		{
			FTB1EC tssEC = new FTB1EC();
			tssEC.SetECPowerMeter(true);
			Thread.Sleep(200);
			if (InboardPowerMeterPresent)
			{
				Invoke(new EventHandler(PowerMeterInboardPresent));
			}
			else
			{
				Invoke(new EventHandler(PowerMeterInboardNotPresent));
			}
			tssEC.Dispose();
		}

		/// <summary>
		/// With no module power meters, inserts one top-level menu item at position 0, bound to
		/// serial address 1. Otherwise it inserts a parent item with the multi-meter text, a first
		/// child for address 1, and a child numbered from 2 for each module power meter. Every id
		/// created goes into listMenuPM, and the parent id is also stored in
		/// MenuIds.MenuItemPowerMeterId.
		/// </summary>
		void PowerMeterInboardPresent(object sender, EventArgs e)
		{
			IMenuBuilderService builder = WorkContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);

			List<ModuleApplication> listOfModulePowerMeter = this.GetModulePowerMeters();
			if (listOfModulePowerMeter.Count == 0)
			{
				// Only the inboard power meter is present
				MenuIds.MenuItemPowerMeterId = builder.Insert("MenuItemPowerMeter", 0, Properties.Resources.MainFormButtonPowerMeterText,
					new PowerMeterAction(this.WorkContext, new Address(1)));
				listMenuPM.Add(MenuIds.MenuItemPowerMeterId);
			}
			else
			{
				MenuIds.MenuItemPowerMeterId = builder.Insert("MenuItemPowerMeter", 0, Properties.Resources.MainFormButtonPowerMeterTextMulti);
				listMenuPM.Add(MenuIds.MenuItemPowerMeterId);
				MenuItemID modId = builder.Add("MenuItemPowerMeter 1", Properties.Resources.MainFormButtonPowerMeterText,
					MenuIds.MenuItemPowerMeterId, new PowerMeterAction(this.WorkContext, new Address(1)));
				listMenuPM.Add(modId);
				int i = 2;
				foreach (ModuleApplication modPm in GetModulePowerMeters())
				{
					modId = builder.Add("MenuItemPowerMeter" + i, modPm.ApplicationManifest.Name,
						MenuIds.MenuItemPowerMeterId, new PowerMeterAction(this.WorkContext, modPm.ModuleAddress));
					i++;
					listMenuPM.Add(modId);
				}

			}

			
		}

		/// <summary>
		/// Without an inboard meter, zero module meters add nothing. One meter adds a single
		/// top-level item named after it and bound to its module address. Two or more add a parent
		/// with children numbered from 1, and every id created goes into listMenuPM.
		/// </summary>
		void PowerMeterInboardNotPresent(object sender, EventArgs e)
		{
			IMenuBuilderService builder = WorkContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);

			// check for existence of application manifest for ftbOSA.Applications.PowerMeter application
			List<ModuleApplication> listOfModulePowerMeter = this.GetModulePowerMeters();
			if (listOfModulePowerMeter.Count == 0)
				return;

			if (listOfModulePowerMeter.Count > 1)
			{
				MenuIds.MenuItemPowerMeterId = builder.Insert("MenuItemPowerMeter", 0, Properties.Resources.MainFormButtonPowerMeterTextMulti);
				listMenuPM.Add(MenuIds.MenuItemPowerMeterId);
				int i = 1;
				foreach (ModuleApplication modPm in GetModulePowerMeters())
				{
					MenuItemID modId = builder.Add("MenuItemPowerMeter" + i, modPm.ApplicationManifest.Name,
						MenuIds.MenuItemPowerMeterId, new PowerMeterAction(this.WorkContext, modPm.ModuleAddress));
					i++;
					listMenuPM.Add(modId);
				}
			}
			else
			{
				MenuIds.MenuItemPowerMeterId = builder.Insert("MenuItemPowerMeter", 0,
					listOfModulePowerMeter[0].ApplicationManifest.Name, new PowerMeterAction(this.WorkContext, listOfModulePowerMeter[0].ModuleAddress));
				listMenuPM.Add(MenuIds.MenuItemPowerMeterId);
			}
		}

		/// <summary>
		/// Builds a power-meter entry for each module whose manifest type full name matches one of
		/// the two listed names, compared case-insensitively. The PowerMeterPresent property, read
		/// by reflection, must also be true; types without it are skipped. The entry name is the
		/// first two dash-separated parts of the model name, a line break and the inline power
		/// meter text, so "AB-12-C" gives "AB-12". Model names therefore need at least one dash.
		/// </summary>
		List<ModuleApplication> GetModulePowerMeters()
		{
			List<ModuleApplication> appList = new List<ModuleApplication>();
			foreach (ProductManifest manifest in this.productManifestCol)
			{
				// If the physical module is Otdr, look for a power meter
				if (String.Equals(manifest.ModuleManifest.GetType().FullName, "Ralsanex.Otdr.ModuleManifest",
					StringComparison.OrdinalIgnoreCase) || String.Equals(manifest.ModuleManifest.GetType().FullName,
					"Ralsanex.Otdr.Detection.ModuleManifest", StringComparison.OrdinalIgnoreCase))
				{
					PropertyInfo powerMeterPresent = manifest.ModuleManifest.GetType().GetProperty("PowerMeterPresent");
					if (powerMeterPresent != null)
					{
						if ((bool)powerMeterPresent.GetValue(manifest.ModuleManifest, null))
						{
							ApplicationManifest applicationManifest = new ApplicationManifest();
							string[] modelNumberParts = manifest.ModuleManifest.ModelName.Split('-');
							applicationManifest.Name = String.Format("{0}{1}{2}{3}{4}", modelNumberParts[0], "-", modelNumberParts[1],
								"\r\n", Properties.Resources.InlinePowerMeter);
							applicationManifest.SingleInstance = true; // No two instance of the same application can start at the same time
							// The module address the power meter is on
							appList.Add(new ModuleApplication(manifest.ModuleManifest.Address, applicationManifest));
						}
					}
				}
			}
			return appList;
		}
		#endregion
	}
}
