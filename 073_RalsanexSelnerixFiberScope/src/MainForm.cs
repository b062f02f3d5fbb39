using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using System.Reflection;

using Ralsanex.DirectShow.Capture;
using Ralsanex.Selnerix.Diagnostics;
using Ralsanex.Selnerix.FiberScope.Properties;

using ConfigInfo = Ralsanex.Kernos.Windows.Forms.ConfigInfo;
using GraphicHelper = Ralsanex.Kernos.Windows.Forms.GraphicHelper;
using MenuItem = Ralsanex.Kernos.Windows.Forms.MenuItem;



namespace Ralsanex.Selnerix.FiberScope
{
	public partial class MainForm : Form
	{
		// Trace category
		private const string TRACE_CATEGORY = "Ralsanex";

		// Data folder
		private const string DATA_FOLDER = "Probe";

		// User message
		private const int WM_APP = 0x8000;

		// A message from DirectShow
		private const int WM_GRAPHNOTIFY = WM_APP + 0x0001;
		private const int WM_POWERBROADCAST = 0x0218;
		private const int PBT_APMQUERYSUSPEND = 0x0000;
		private const int PBT_APMSUSPEND = 0x0004;
		private const int PBT_APMRESUMEAUTOMATIC = 0x0012;

		//USB 2.0 port of SELNERIX input video adapter and USB 1.1 port of SELNERIX input video adapter
		private const string USB20_EXTERNAL_ADAPTER_NAME = "USB 28";		//Full name - "USB 2861 Grabber"
		private const string USB11_EXTERNAL_ADAPTER_NAME = "USB Vi";		//Full name - "USB Vidqeosensor"
		

		#region Properties
		/// <summary>
		/// Gets the current contrast value
		/// </summary>
		public int CurrentContrastValue
		{
			get
			{				
				return currentContrastValue;
			}
		}
	
		/// <summary>
		/// Gets the current brightness value
		/// </summary>
		public int CurrentBrightnessValue
		{
			get
			{
				return currentBrightnessValue;
			}
		}

		/// <summary>
		/// Gets the image captured before the application mode changed from StillImage to LiveVideo
		/// </summary>
		public Image CapturedImage
		{
			get
			{
				return capturedImage;

			}
			set
			{
				capturedImage = value;
			}
		}					

		#endregion

		#region Fields

		/// <summary>
		/// Define the current operation mode (Live, Still Image)
		/// </summary>
		private ApplicationMode appMode = ApplicationMode.StillImage;

		/// <summary>
		/// File format of the current image
		/// </summary>
		private ImageFormat outputFileFormat = ImageFormat.Bmp;

		/// <summary>
		/// Help file
		/// </summary>
		private readonly string help_filename = "Probe.chm";

		/// <summary>
		/// Show or hide the warning message if Selnerix is not detected
		/// </summary>
		private bool showNotConnectedMessage = true;

		#endregion



		/// <summary>
		/// Main form constructor
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			Location = new Point(0, 0);

			// Set before BuildMenu so menu captions and messages read from Resources afterwards
			// follow the chosen language.
			if (!Ralsanex.Selnerix.FiberScope.Properties.Settings.Default.UseSystemLanguage)
			{
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(
					Ralsanex.Selnerix.FiberScope.Properties.Settings.Default.AlternativeLanguage.LCID);
			}

			SetColors();

			ApplyConfig();


			// Reading Handle creates the window handle early. A failed registration throws and
			// aborts construction of the form.
			RegisterHotKeys();

			inputPanel = new Panel();

			Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbePower = true;
			
			AssignMargins();

			//For correct work of Selnerix probe
			tmrStart = new System.Windows.Forms.Timer();
			tmrStart.Enabled = false;
			tmrStart.Interval = 10;
			tmrStart.Tick += new EventHandler(tmrStart_Tick);

			//Timer for detection of Selnerix probe connection in automatic mode
			tmrIsProbeConnected = new System.Timers.Timer(750);
			tmrIsProbeConnected.Enabled = false;
			tmrIsProbeConnected.Elapsed += new System.Timers.ElapsedEventHandler(tmrProbeConnected_Elapsed);

			//Timer for the message about a non-connected probe
			timerDetectProbe = new System.Windows.Forms.Timer();
			timerDetectProbe.Enabled = false;
			timerDetectProbe.Interval = 5000;
			timerDetectProbe.Tick += new EventHandler(timerDetectProbe_Tick);
			
			outputDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DATA_FOLDER);

			CreateOutputDir();

			string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);

			helpFilePath = Path.Combine(assemblyFolder, help_filename).Substring(@"file:\".Length);
			

			btnHelp.Enabled = (File.Exists(helpFilePath) || File.Exists(GetLocalizedHelpPath(helpFilePath)));


			BuildMenu();
			SubscribeToEvents();
			SetVideoPosition();

			// Enabled last because the ticks use the menu items and the timers created above.
			tmrStart.Enabled = true;

			timerDetectProbe.Enabled = true;

		}

		/// <summary>
		/// Closing form
		/// </summary>
		/// <param name="sender">Generic object that send event</param>
		/// <param name="e">Event data arguments</param>
		private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbePower = false;
			Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbeConverter = false;
		}

		/// <summary>
		/// Timer process
		/// </summary>
		/// <param name="sender">Generic object that send event</param>
		/// <param name="e">Event data arguments</param>
		private void tmrProbeConnected_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			adaptProbeLayout();
		}

		/// <summary>
		/// Update layout application
		/// </summary>
		private void adaptProbeLayout()
		{
			// tmrIsProbeConnected raises Elapsed on a thread-pool thread, so the work is
			// marshalled to the UI thread. Invoke blocks that thread until it finishes.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(adaptProbeLayout));
			}
			else
			{
				// On disconnect the graph is released and isDeconnectOnce is set, so that the next
				// tick that sees the probe connected restarts video exactly once.
				if (!Ralsanex.Kernos.Platform.Ftb200EC.Instance.IsProbeConnected)
				{
					isProbeDetected = false;
					UpdateMenu();
					SetupOverlayWindow();
					if (capture != null)
					{
						//Release resources & Stop DirectShow's filter graph
						capture.PreviewWindow = null;
						capture.Dispose();
						capture = null;

					}
					isDeconnectOnce = true;
				}
				else
				{
					if (isDeconnectOnce) 
					{
						StartVideo();
						SetupOverlayWindow();
						UpdateMenu();
						UpdateVideoControls();
						isDeconnectOnce = false;
					}
				}
			}
		}

		/// <summary>
		/// Timer process
		/// </summary>
		/// <param name="sender">Generic object that send event</param>
		/// <param name="e">Event data arguments</param>
		private void tmrStart_Tick(object sender, EventArgs e)
		{
			// One-shot: the timer disposes itself on the first tick.
			tmrStart.Enabled = false;
			tmrStart.Dispose();
			tmrStart = null;

			StartVideo();

			SetupOverlayWindow();
			UpdateMenu();
			UpdateVideoControls();
		}
		/// <summary>
		/// Start video routine
		/// </summary>
		private void StartVideo()
		{
			if (Ralsanex.Kernos.Platform.Ftb200EC.Instance.IsProbeConnected)
			{
				// The converter is switched on and then 3000 ms pass before video devices are
				// enumerated. The sleep blocks the UI thread.
				Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbeConverter = true;
				Thread.Sleep(3000);
				Filter deviceAdapter = GetOptimalVideoSource();

				if (deviceAdapter != null)
				{
					SetupVideoSource(deviceAdapter);
					DetectProbeConnection();
				}
			}
			else
			{
				// While no probe is present, polling starts, and isDeconnectOnce makes the first
				// connected tick call StartVideo.
				tmrIsProbeConnected.Enabled = true;
				isDeconnectOnce = true;
			}
		}

		
		/// <summary>
		/// Message about non detectecd Selnerix
		/// </summary>
		/// <param name="sender">Generic object that send event</param>
		/// <param name="e">Event data arguments</param>
		private void timerDetectProbe_Tick(object sender, EventArgs e)
		{
			// One-shot; the flag stays false while the modal box is open.
			timerDetectProbe.Enabled = false;
			if ((!Ralsanex.Kernos.Platform.Ftb200EC.Instance.IsProbeConnected) && (showNotConnectedMessage))
			{
				showNotConnectedMessage = false;
				MessageBox.Show(this, global::Ralsanex.Selnerix.FiberScope.Properties.Resources.Msg_ProbeNotConnectedOnVideoPort, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				showNotConnectedMessage = true;
			}
		}

		/// <summary>
		/// Detect probe connection
		/// </summary>
		private void DetectProbeConnection()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(DetectProbeConnection));
			}
			else
			{
				if (Ralsanex.Kernos.Platform.Ftb200EC.Instance.IsProbeConnected)
				{
					DetectAndStart();
					tmrIsProbeConnected.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Detect usb video adapter
		/// </summary>
		private void DetectAndStart()
		{
			Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbeConverter = true;
			// StartVideo calls DetectProbeConnection, which comes back here. Once SetupVideoSource
			// has set capture, the else branch runs and the cycle ends. If no adapter is found,
			// DetectProbeConnection is never reached.
			if (capture == null)
			{
				StartVideo();
			}
			else
			{
				UpdateMenu();
				// A still capture or opened file on screen is not replaced by live video here;
				// only other modes switch back to live.
				if ((captureMode != CaptureMode.FileOpened) && (captureMode != CaptureMode.StillImage))
				{
					GoLive();
				}
			}
		}
	
		/// <summary>
		/// Register the probe hotkey
		/// </summary>
		/// <remarks>
		/// VK_F15 (0x7E)	= probe hotkey
		/// </remarks>
		private void RegisterHotKeys()
		{
			const uint MOD_NONE = 0x0000; // no modifier
			const uint VK_F15 = 0x7E;

			// The id HotKeys.Probe is what WndProc checks in WM_HOTKEY.
			if (!SafeNativeMethods.RegisterHotKey( this.Handle, (int)HotKeys.Probe, MOD_NONE, VK_F15))
				throw new Ralsanex.Kernos.WindowsApiException(Marshal.GetLastWin32Error(), "RegisterHotKeyProbeButton");
		}

		/// <summary>
		/// Message handler
		/// </summary>
		/// <param name="m">System.Windows.Forms.Message</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			if (m.Msg == WM_POWERBROADCAST)
			{
				switch ((int)m.WParam)
				{
					// Before suspend, polling stops and the filter graph is released so no stale
					// graph survives the sleep.
					case PBT_APMSUSPEND:
						tmrIsProbeConnected.Enabled = false;
						if (capture != null)
						{
							//Release resources & Stop DirectShow's filter graph
							capture.PreviewWindow = null;
							capture.Dispose();
							capture = null;
						}
						break;
					// On resume the probe is power-cycled: graph released, power and converter
					// off, a 5000 ms wait on the UI thread, then power back on.
					case PBT_APMRESUMEAUTOMATIC:
						tmrIsProbeConnected.Enabled = false;
						if (capture != null)
						{
							//Release resources & Stop DirectShow's filter graph
							capture.PreviewWindow = null;
							capture.Dispose();
							capture = null;
						}
						Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbePower = false;
						Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbeConverter = false;
						
						if (!menuLiveVideo.Enabled)
						{
							panProbeStatus.Text = string.Empty;
						}
						// Repaints before the blocking sleep so the cleared status text is visible
						// during the wait.
						Refresh();
						
						Thread.Sleep(5000);


						Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbePower = true;
						// Polling restarts only when Live Video is unavailable. Otherwise a still
						// image with a detected probe is showing, and the user returns to live
						// video from the menu.
						if (!menuLiveVideo.Enabled)
						{
							isDeconnectOnce = true;
							tmrIsProbeConnected.Enabled = true;
						}
						break;
				}
			}

			if ( m.Msg == SafeNativeMethods.WM_HOTKEY ) {
				int id = m.WParam.ToInt32();

				if (id == (int)HotKeys.Probe
					&&  isProbeDetected)
				{
					if (appMode == ApplicationMode.LiveVideo)
						CaptureFromProbe();
					else
						SwitchToLiveVideoMode();
				}
		
			}        
			// Call the parent window procedure
			base.WndProc(ref m);			
		}

		/// <summary>
		/// Set capture video size & position
		/// </summary>
		private void SetVideoPosition()
		{
			// Inset by one pixel on each side, matching panVideo's 1-pixel ImageMargins. For
			// example, a panel at (10,20) of size 300x200 gives left 11, top 21, right 309, bottom
			// 219.
			posVideo.left = panVideo.Left + 1;
			posVideo.top = panVideo.Top + 1;
			posVideo.right = posVideo.left + panVideo.Width - 2;
			posVideo.bottom = posVideo.top + panVideo.Height - 2;
		}

		/// <summary>
		/// Build top level menu
		/// </summary>
		private void BuildMenu()
		{
			menuBar.MainMenu.Clear();
			menuBar.MainMenu.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuTitle;
			//File
			menuFile = new MenuItem();
			menuFile.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuFile;
			//File->Open image
			menuFileOpen = new MenuItem();
			menuFileOpen.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuFileOpen;
			menuFileOpen.Click += new EventHandler(menuFileOpen_Click);
			//File->Save as...
			menuFileSave = new MenuItem();
			menuFileSave.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuFileSaveAs;
			menuFileSave.Click += new EventHandler(menuFileSave_Click);
			menuFileSave.Enabled = false;
			//File->About...
			menuFileAbout = new MenuItem();
			menuFileAbout.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuFileAbout;
			menuFileAbout.Click += new EventHandler(menuFileAbout_Click);

			//Add to root
			menuFile.MenuItems.Add(menuFileOpen);
			menuFile.MenuItems.Add(menuFileSave);
			menuFile.MenuItems.Add(menuFileAbout);

			//Capture->Live Video
			menuLiveVideo = new MenuItem();
			menuLiveVideo.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuLiveVideo;
			menuLiveVideo.Enabled = false;
			menuLiveVideo.Click += new EventHandler(menuLiveVideo_Click);
			//Capture->Capture screen
			menuCapture = new MenuItem();
			menuCapture.Text = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuCapture;
			menuCapture.Enabled = false;
			menuCapture.Click += new EventHandler(menuCapture_Click);

			//Build menus
			menuBar.BeginUpdate();
			menuBar.ButtonBorderStyle = BorderStyle.FixedSingle;
			menuBar.BackButtonCaption = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuBack;
			menuBar.MainMenuButtonCaption = global::Ralsanex.Selnerix.FiberScope.Properties.Resources.MainMenuBackMainMenu;
			menuBar.MainMenu.MenuItems.Add(menuFile);
			menuBar.MainMenu.MenuItems.Add(menuLiveVideo);
			menuBar.MainMenu.MenuItems.Add(menuCapture);
			menuBar.EndUpdate();
		}

		/// <summary>
		/// Enabled or disabled menu items
		/// </summary>
		private void UpdateMenu()
		{
			menuFileSave.Enabled = probeCaptured;
			// == binds tighter than &, so this is isProbeDetected & (appMode == LiveVideo).
			// Capture and Live Video are never enabled together.
			menuCapture.Enabled = isProbeDetected & appMode == ApplicationMode.LiveVideo;
			menuLiveVideo.Enabled = isProbeDetected & appMode == ApplicationMode.StillImage;			
			menuBar.Refresh();
		}

		/// <summary>
		/// Sets the colors
		/// </summary>
		private void SetColors()
		{
			batteryIndicator1.BackColor = GraphicHelper.HlsTransform(panTitle.BackColor, .7f, 0);

			menuBar.BeginUpdate();
			menuBar.BackColor = ConfigInfo.MenuBackColor;
			menuBar.ButtonBackColor = ConfigInfo.MenuButtonBackColor;
			menuBar.ButtonBorderColor = ConfigInfo.MenuButtonBorderColor;
			menuBar.ButtonForeColor = ConfigInfo.MenuButtonForeColor;
			menuBar.ButtonDisabledBackColor = ConfigInfo.MenuButtonDisabledBackColor;
			menuBar.ButtonDisabledBorderColor = ConfigInfo.MenuButtonBorderColor;
			menuBar.ButtonDisabledForeColor = ConfigInfo.MenuButtonDisabledForeColor;
			menuBar.ButtonActiveBackColor = ConfigInfo.MenuButtonActiveBackColor;
			menuBar.ButtonActiveForeColor = ConfigInfo.MenuButtonActiveForeColor;
			menuBar.HeaderPanelBorderColor = ConfigInfo.PanelBorderColor;
			menuBar.HeaderPanelColor = menuBar.BackColor;
			menuBar.HeaderPanelTextColor = ConfigInfo.PanelForeColor;
			menuBar.HeaderPanelHeaderColor1 = ConfigInfo.PanelHeaderTopColor;
			menuBar.HeaderPanelHeaderColor2 = ConfigInfo.PanelHeaderBottomColor;			
			menuBar.EndUpdate();

			panMenuZone.BackColor = menuBar.BackColor;
			panMenuZone.FlatBorderColor = menuBar.BackColor;

			btnExit.ActiveBackColor = ConfigInfo.ExitButtonActiveBackColor;
			btnExit.ActiveForeColor = ConfigInfo.ExitButtonActiveForeColor;
			btnExit.BackColor = ConfigInfo.ExitButtonBackColor;
			btnExit.BorderColor = ConfigInfo.ExitButtonBorderColor;
			btnExit.DisabledBackColor = ConfigInfo.ExitButtonDisabledBackColor;
			btnExit.DisabledBorderColor = btnExit.BorderColor;
			btnExit.DisabledForeColor = ConfigInfo.ExitButtonDisabledForeColor;
			btnExit.ForeColor = ConfigInfo.ExitButtonForeColor;

			btnHelp.BackColor = menuBar.ButtonBackColor;
			btnHelp.ActiveBackColor = menuBar.ButtonActiveBackColor;
			btnHelp.ActiveForeColor = menuBar.ButtonActiveForeColor;
			btnHelp.ForeColor = menuBar.ButtonForeColor;
			btnHelp.BorderColor = menuBar.ButtonBorderColor;
			btnHelp.DisabledBackColor = menuBar.ButtonDisabledBackColor;
			btnHelp.DisabledForeColor = menuBar.ButtonDisabledForeColor;
			btnHelp.DisabledBorderColor = menuBar.ButtonDisabledBorderColor;

			btnKbd.BackColor = menuBar.ButtonBackColor;
			btnKbd.ActiveBackColor = menuBar.ButtonActiveBackColor;
			btnKbd.ActiveForeColor = menuBar.ButtonActiveForeColor;
			btnKbd.ForeColor = menuBar.ButtonForeColor;
			btnKbd.BorderColor = menuBar.ButtonBorderColor;
			btnKbd.DisabledBackColor = menuBar.ButtonDisabledBackColor;
			btnKbd.DisabledForeColor = menuBar.ButtonDisabledForeColor;
			btnKbd.DisabledBorderColor = menuBar.ButtonDisabledBorderColor;
		}

		/// <summary>
		/// Apply config
		/// </summary>
		private void ApplyConfig()
		{
			Configuration config = new Configuration();
			config.Load();
			// The configuration levels must lie in the trackbars' 0–100 range, because
			// TrackBar.Value throws outside it. The ValueChanged handlers are not attached yet, so
			// these assignments do not reach the device.
			trkBrightness.Value = config.BrightnessLevel;
			currentBrightnessValue = trkBrightness.Value;
			trkContrast.Value = config.ContrastLevel;
			currentContrastValue = trkContrast.Value;
		}

		/// <summary>
		/// Save config
		/// </summary>
		private void SaveConfig()
		{
			Configuration config = new Configuration();
			config.BrightnessLevel = trkBrightness.Value;
			config.ContrastLevel = trkContrast.Value;

			try
			{
				// A save failure is only traced; closing continues.
				config.Save();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex, TRACE_CATEGORY);
			}
		}

		#region usb28xxBDADevice

		/// <summary>
		/// Handles a capture button click on the probe
		/// </summary>
		/// <param name="sender">An instance of Usb28xxBDA</param>
		private void usb28xxBDADevice_ButtonPressed(object sender)
		{
			// Re-enters on the UI thread when the button event is raised from another thread.
			if (this.InvokeRequired)
			{
				object[] arguments = new object[] { sender };
				this.Invoke(new Usb28xxBDAButtonPressedEventHandler(usb28xxBDADevice_ButtonPressed), arguments);
				return;
			}

			// The probe button only returns to live video from a still capture or an opened file;
			// in live mode it is ignored.
			switch (captureMode)
			{ 
				case CaptureMode.LiveVideo:
					break;
				case CaptureMode.StillImage:
				case CaptureMode.FileOpened:
					if (capture != null)
						GoLive();
					break;
			}			
		}
		#endregion

		/// <summary>
		/// Dispose resources
		/// </summary>
		/// <param name="e">Event Argument</param>
		protected override void OnClosed(EventArgs e)
		{
			SaveConfig();

			base.OnClosed(e);
			// Dispose also switches probe power and converter off.
			base.Dispose();
		}

		/// <summary>
		/// Load document
		/// </summary>
		/// <param name="fileToOpen">Document to load</param>
		private void LoadFromFile(string fileToOpen)
		{
			// Set first so the trackbars are disabled even when the name is empty or loading
			// fails.
			AppMode = ApplicationMode.StillImage;
			try
			{
				if (String.IsNullOrEmpty(fileToOpen))
					return;
				if (capture != null)
				{
					capture.Stop();
					capture.Dispose();
				}
				Ralsanex.Selnerix.FiberScope.Properties.Settings.Default.LastOpenSaveFolder = Path.GetDirectoryName(fileToOpen);
				filename = fileToOpen;
				// Opening and disposing a Bitmap first makes an unreadable file throw before
				// CapturedImage or captureMode are touched, so the catch leaves the previous image
				// in place.
				using (Bitmap fromDiskBitmap = new Bitmap(fileToOpen))
				{
				}

				// Image.FromFile keeps the file locked for as long as this image is alive.
				CapturedImage = Image.FromFile(fileToOpen);
				capturedImageFormat = CapturedImage.RawFormat;
				captureMode = CaptureMode.FileOpened;
				SetStillImage(CapturedImage);
				picStillImage.SizeMode = PictureBoxSizeMode.StretchImage;
				AppMode = ApplicationMode.StillImage;
			}
			catch (System.Exception)
			{
				using (ErrorMessage errorMsg = new ErrorMessage())
				{
					errorMsg.Text = panTitle.Text;
					errorMsg.ShowDialog(this);
				}
			}
			finally
			{
				// Runs on every path, so Save As stays disabled for opened files and after errors.
				probeCaptured = false;
				picStillImage.Refresh();
				UpdateMenu();
			}
		}

		/// <summary>
		/// Open a file dialog requesting a file to open
		/// </summary>
		private void OpenFile()
		{
			OpenFileDialog fileDlg = new OpenFileDialog();
			fileDlg.Filter = "Images (bmp, jpeg, gif, png)|*.bmp;*.gif;*.jpg;*.png|Bitmap (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|GIF (*.gif)|*.gif|PNG (*.png)|*.png";
			fileDlg.InitialDirectory = outputDir;
			DialogResult res = fileDlg.ShowDialog();

			if (res == DialogResult.OK)
				LoadFromFile(fileDlg.FileName);
		}

		/// <summary>
		/// Update Control's internal value from DirectShow property
		/// </summary>
		public void UpdateVideoControls()
		{
			if (capture != null)
			{
				trkBrightness.Enabled = capture.VideoProperties.Brightness.IsSupported;
				if (capture.VideoProperties.Brightness.IsSupported)
					capture.VideoProperties.Brightness.CurrentValue = Absolute(capture.VideoProperties.Brightness.Minimum,
						capture.VideoProperties.Brightness.Maximum, trkBrightness.Value);

				trkContrast.Enabled = capture.VideoProperties.Contrast.IsSupported;
				if (capture.VideoProperties.Contrast.IsSupported)
					capture.VideoProperties.Contrast.CurrentValue = Absolute(capture.VideoProperties.Contrast.Minimum,
						capture.VideoProperties.Contrast.Maximum, trkContrast.Value);			
			}
			else
				if (!isDeconnectOnce)
				{
					trkBrightness.Value = 50;
					trkContrast.Value = 50;
				}
		}

		// File->Open image
		private void menuFileOpen_Click(object sender, EventArgs e)
		{
			OpenFile();
		}

		//File->Save as...
		private void menuFileSave_Click(object sender, EventArgs e)
		{
			SaveCapturedImage();
		}

		//Capture->Live Video
		private void menuLiveVideo_Click(object sender, EventArgs e)
		{
			SwitchToLiveVideoMode();
		}

		//Capture->Capture screen
		private void menuCapture_Click(object sender, EventArgs e)
		{
			CaptureFromProbe();
		}

		//File->About...
		private void menuFileAbout_Click(object sender, EventArgs e)
		{
			AboutForm aboutForm = new AboutForm(panTitle.Text);
			aboutForm.ShowDialog(this);
			aboutForm.Dispose();
		}

		//Brightness value changed
		private void trkBrightness_ValueChanged(object sender, EventArgs e)
		{
			// Levels reach the device and settings only while a probe is live; the setting is
			// stored in percent.
			if (isProbeDetected && (capture!=null))
			{
				Brightness b = capture.VideoProperties.Brightness;
				int value = Absolute(b.Minimum, b.Maximum, trkBrightness.Value);
				b.CurrentValue = value;
				Properties.Settings.Default.Brightness = trkBrightness.Value;
			}
		}

		//Contrast value changed
		private void trkContrast_ValueChanged(object sender, EventArgs e)
		{
			if (isProbeDetected && (capture != null))
			{
				Contrast c = capture.VideoProperties.Contrast;
				int value = Absolute(c.Minimum, c.Maximum, trkContrast.Value);
				c.CurrentValue = value;
				Properties.Settings.Default.Contrast = trkContrast.Value;
			}
		}

		//Key pressed
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Same behaviour as the probe hotkey; F24 and Print Screen save only after a
				// capture.
				case Keys.F15:
				case Keys.F21:
				case Keys.Scroll:
					if (isProbeDetected)
					{
						if (appMode == ApplicationMode.LiveVideo)
						{
							CaptureFromProbe();
						}
						else
						{
							SwitchToLiveVideoMode();
						}
					}
					break;
				case Keys.F24:
				case Keys.Snapshot:
					if (probeCaptured)
					{
						SaveCapturedImage();
					}
					break;
			}
		}

		/// <summary>
		/// Draws the current file name on the picture box
		/// </summary>
		/// <param name="sender">Generic object that send event</param>
		/// <param name="e">Event data arguments</param>
		private void picStillImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			string str;
			switch (captureMode)
			{
				case CaptureMode.FileOpened:
					str = filename;
					break;
				default:
				case CaptureMode.LiveVideo:
				case CaptureMode.StillImage:
					str = string.Empty;
					break;
			}
			
			
			if (!string.IsNullOrEmpty(str))
			{
				using (Font fnt = new Font("Tahoma", 10.0f, FontStyle.Regular, GraphicsUnit.Point))
				{
					using (StringFormat sf = new StringFormat())
					{
						SizeF textSizeF = g.MeasureString(str, fnt);

						RectangleF rcf = new RectangleF(4, 4, picStillImage.ClientRectangle.Width - 8, textSizeF.Height);

						sf.Alignment = StringAlignment.Near; //Text is displayed from left
						sf.Trimming = StringTrimming.EllipsisPath; //Ellipsis is displayed in a middle of the text line

						// Draws the text in white at every offset from (5,5) to (7,7), then in red
						// at (6,6), the centre of that 3x3 block. The result is a red name with a
						// white outline that stays readable on any image.
						for (float y = 0; y < 3; ++y)
						{
							rcf.Y += 1;
							for (float x = 0; x < 3; ++x)
							{
								rcf.X += 1;
								g.DrawString(str, fnt, Brushes.White, rcf, sf);
							}
							rcf.X = 4;
						}
						rcf.X = 6;
						rcf.Y = 6;
						g.DrawString(str, fnt, Brushes.Red, rcf, sf);
					}
				}
			}
		}


		/// <summary>
		/// Start the on-screen keyboard
		/// </summary>
		private void btnKbd_Click(object sender, EventArgs e)
		{
			String ttipPath = @"D:\Program Files\Chessware\TouchIt\TouchIt.exe";
			if (File.Exists(ttipPath))
			{
				System.Diagnostics.Process.Start(ttipPath);
			}
		}


		/// <summary>
		/// Start HELP system
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			string helpPath = GetLocalizedHelpPath(help_filename);

			if (File.Exists(helpPath))
			{
				Help.ShowHelp(this, helpPath);
			}
		}

		/// <summary>
		/// Close the application
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e)
		{
			if (inputPanel != null) inputPanel.Enabled = false;

			// The native buffer is freed once and zeroed so it is never freed twice.
			if (capturedBmp.bits != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(capturedBmp.bits);
				capturedBmp.bits = IntPtr.Zero;
			}
			Close();			
		}
		/// <summary>
		/// Convert a percentage value to the absolute value
		/// </summary>
		/// <param name="min">Minimum valid value</param>
		/// <param name="max">Maximum valid value</param>
		/// <param name="valPercent">Value in percent</param>
		/// <returns>The minimum value plus the interval, times the percentage value</returns>
		private static int Absolute(int min, int max, int valPercent)
		{
			int interval = max - min;
			// Integer arithmetic that truncates toward zero. For example, min -10, max 10 and 50
			// percent give -10 + 50*20/100 = 0. The percent is not clamped, so values outside
			// 0..100 map outside [min, max].
			int val = min + valPercent * interval / 100;
			return val;
		}

		/// <summary>
		/// Calculate min-max range percentage representation
		/// </summary>
		/// <param name="min">Minimum valid value</param>
		/// <param name="max">Maximum valid value</param>
		/// <param name="val">Actual value to calculate the percentage</param>
		/// <returns>The percent value of the value parameters between the min and max interval</returns>
		private static int Percent(int min, int max, int val)
		{
			int interval = max - min;
			if (interval != 0)
				return (val - min) * 100 / interval;

			// int.MinValue is the result when min equals max, because no percentage can be formed.
			return int.MinValue;
		}

		/// <summary>
		/// Get help filename
		/// </summary>
		/// <param name="helpFilename"></param>
		/// <returns></returns>
		private static string GetLocalizedHelpPath(string helpFilename)
		{
				// Lookup order under the startup folder: full culture name (e.g. "fr-CA"), parent
				// ("fr"), two-letter ("fr"), three-letter ("fra"), then the folder itself. Only
				// the file name part of the argument is used. The returned path may not exist, and
				// it is empty only for null or empty input.
				string helpName = string.Empty;

				if (!string.IsNullOrEmpty(helpFilename))
				{
					string helpPath;
					string assemblyFolder = Application.StartupPath;
                
					string helpFilenameOnly = Path.GetFileName(helpFilename);
				
					string helpLanguage = CultureInfo.CurrentUICulture.Name;
					string localizedFolder = Path.Combine(assemblyFolder, helpLanguage);
					helpPath = Path.Combine(localizedFolder, helpFilenameOnly);
					bool isHelpMissing = !File.Exists(helpPath);
				
					if (isHelpMissing)
					{ 
						helpLanguage = CultureInfo.CurrentUICulture.Parent.Name;
						localizedFolder = Path.Combine(assemblyFolder, helpLanguage);
						helpPath = Path.Combine(localizedFolder, helpFilenameOnly);				
						isHelpMissing = !File.Exists(helpPath);
					}
			
					if (isHelpMissing)
					{
						helpLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
						localizedFolder = Path.Combine(assemblyFolder, helpLanguage);
						helpPath = Path.Combine(localizedFolder, helpFilenameOnly);				
						isHelpMissing = !File.Exists(helpPath);
					}
					
					if (isHelpMissing)
					{
						helpLanguage = CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
						localizedFolder = Path.Combine(assemblyFolder, helpLanguage);
						helpPath = Path.Combine(localizedFolder, helpFilenameOnly);				
						isHelpMissing = !File.Exists(helpPath);
					}
				
					if (isHelpMissing)
					{
						helpPath = Path.Combine(assemblyFolder, helpFilenameOnly);
					}
			
					helpName = helpPath;
				}

				return helpName;
		}

		/// <summary>
		/// Gets the image format.
		/// </summary>
		/// <param name="format">The format.</param>
		/// <returns>A System.Drawing.Imaging.ImageFormat instance.</returns>
		private static ImageFormat GetImageFormat(FileFormat format)
		{
			// Any other value maps to MemoryBmp.
			switch (format)
			{
				case FileFormat.Jpeg:
					return ImageFormat.Jpeg;
				case FileFormat.Bmp:
					return ImageFormat.Bmp;
				default:
					return ImageFormat.MemoryBmp;
			}
		}
		/// <summary>
		/// Subscribe to events
		/// </summary>
		private void SubscribeToEvents()
		{
			// Subscribed after ApplyConfig so loading stored levels does not push values to the
			// device.
			trkBrightness.ValueChanged += new System.EventHandler(trkBrightness_ValueChanged);
			trkContrast.ValueChanged += new System.EventHandler(trkContrast_ValueChanged);
		}

		/// <summary>
		/// Create exam data path
		/// </summary>
		private void CreateOutputDir()
		{
			if (!Directory.Exists(outputDir))
			{
				try
				{
					Directory.CreateDirectory(outputDir);
				}
				catch
				{
					// If the subfolder cannot be created, files go directly to the Personal
					// folder.
					outputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
			}
		}

		// Assign margins
		private void AssignMargins()
		{
			panBrightness.ImageMargins.Left = 4;
			panBrightness.ImageMargins.Top = 0;
			panBrightness.ImageMargins.Right = 0;
			panBrightness.ImageMargins.Bottom = 0;

			panContrast.ImageMargins.Left = 4;
			panContrast.ImageMargins.Top = 0;
			panContrast.ImageMargins.Right = 0;
			panContrast.ImageMargins.Bottom = 0;

			panVideo.ImageMargins.Left = 1;
			panVideo.ImageMargins.Top = 1;
			panVideo.ImageMargins.Right = 1;
			panVideo.ImageMargins.Bottom = 1;
		}

		/// <summary>
		/// Gets or sets the current operational state
		/// </summary>
		/// <value>
		/// The app mode.
		/// </value>
		internal ApplicationMode AppMode
		{
			get
			{
				return appMode;
			}

			set
			{
				appMode = value;

				// The trackbars work only in live video; the keyboard button only in still-image
				// mode.
				bool isLiveVideo = value == ApplicationMode.LiveVideo;

				trkBrightness.Enabled = isLiveVideo;
				trkContrast.Enabled = isLiveVideo;
				btnKbd.Enabled = !isLiveVideo;
				if (isLiveVideo)
				{
					panBrightness.Image = Ralsanex.Selnerix.FiberScope.Properties.Resources.Brightness;
					panContrast.Image = Ralsanex.Selnerix.FiberScope.Properties.Resources.Contrast;
				}
				else
				{
					panBrightness.Image = Ralsanex.Selnerix.FiberScope.Properties.Resources.BrightnessDisabled;
					panContrast.Image = Ralsanex.Selnerix.FiberScope.Properties.Resources.ContrastDisabled;
				}
			}
		}


		/// <summary>
		/// This function detects best video adapter and initializes a device
		/// </summary>
		/// <returns>The suitable device, or null if none was found</returns>
		private Filter GetOptimalVideoSource()
		{
			Filters videoInputDevices = new Filters();
			Filter deviceAdapter = null;

			// A USB11 match is taken only if nothing was chosen yet. Any USB20 match always
			// overrides it, so the USB20 adapter is preferred, the last USB20 match wins, and only
			// that adapter gets the button wrapper.
			foreach (Filter f in videoInputDevices.VideoInputDevices)
			{

				if ((f.Name.Contains(USB11_EXTERNAL_ADAPTER_NAME))
					&& (deviceAdapter == null))//Only once
				{
					deviceAdapter = f;
				}
				if (f.Name.Contains(USB20_EXTERNAL_ADAPTER_NAME))
				{
					deviceAdapter = f;
					InitUsb28xxBDADevice();
				}
			}
			return deviceAdapter;
		}

		/// <summary>
		/// Stops the video capture if busy and sets the CaptureMode to LiveVideo
		/// </summary>
		private void GoLive()
		{
			// Without a running graph, or when already live, nothing is restarted; the probe is
			// only marked detected.
			if ((capture == null) || (captureMode == CaptureMode.InitNotDoneOrNoVideoGrabber) || (captureMode == CaptureMode.LiveVideo))
			{
				isProbeDetected = true;
			}
			else
			{
				if (captureMode == CaptureMode.FileOpened)
				{
					panProbeStatus.Text = string.Empty;
				}
				captureMode = CaptureMode.LiveVideo;
				filename = string.Empty;
				SetStillImage(null);
				capture.Start();
				AppMode = ApplicationMode.LiveVideo;
				UpdateMenu();
			}
		}

		/// <summary>
		/// Sets the mode of the application
		/// </summary>
		private void SetupOverlayWindow()
		{
			if (isProbeDetected)
			{
				AppMode = ApplicationMode.LiveVideo;
				picStillImage.Image = null;
			}
			else
			{
				AppMode = ApplicationMode.StillImage;
			}

			panProbeStatus.Text = ((isProbeDetected)
				? global::Ralsanex.Selnerix.FiberScope.Properties.Resources.ProbeStatusConnected
				: global::Ralsanex.Selnerix.FiberScope.Properties.Resources.ProbeStatusNotConnected);
		}

		/// <summary>
		/// Configure the video source for usage. It should point to a USB video device
		/// </summary>
		/// <param name="device">A filter containting the capture device</param>
		private void SetupVideoSource(Filter device)
		{
			capture = new Capture(device);

			// Initialize DirectX Graph & Set Event Window
			int hr = capture.MediaEventEx.SetNotifyWindow(this.Handle, WM_GRAPHNOTIFY, IntPtr.Zero);
			DirectShowLib.DsError.ThrowExceptionForHR(hr);

			// The first source whose name contains "Video Composite" is used; without a match the
			// device's default source stays.
			foreach (Source s in capture.VideoSources)
			{
				if (s.Name.Contains("Video Composite"))
				{
					capture.VideoSource = s;
					break;
				}
			}

			Size videoSize = capture.VideoCaps.InputSize;

			// Snaps to the largest of 1024x768, 640x480, 320x240 and 160x120 that fits the input
			// size in both dimensions. For example, 720x576 becomes 640x480. An input smaller than
			// 160x120 falls back to the device's MaxFrameSize.
			if ((videoSize.Width >= 1024) && (videoSize.Height >= 768))
				videoSize = new Size(1024, 768);
			else if ((videoSize.Width >= 640) && (videoSize.Height >= 480))
				videoSize = new Size(640, 480);
			else if ((videoSize.Width >= 320) && (videoSize.Height >= 240))
				videoSize = new Size(320, 240);
			else if ((videoSize.Width >= 160) && (videoSize.Height >= 120))
				videoSize = new Size(160, 120);
			else
				videoSize = capture.VideoCaps.MaxFrameSize;

			capture.FrameRate = 24;
			capture.FrameSize = videoSize;

			// Assign display window
			capture.PreviewWindow = picStillImage;

			Brightness b = capture.VideoProperties.Brightness;
			// The stored setting is in percent. A value below the device minimum counts as unset
			// and is replaced by the device default in percent. For example, min 0, max 255 and
			// default 128 give 128*100/255 = 50.
			if (Properties.Settings.Default.Brightness < capture.VideoProperties.Brightness.Minimum)
            {
					Properties.Settings.Default.Brightness = Percent(b.Minimum, b.Maximum, b.DefaultValue);
            }
					
			
			Contrast c = capture.VideoProperties.Contrast;
			if (Properties.Settings.Default.Contrast < capture.VideoProperties.Contrast.Minimum)
            {
					Properties.Settings.Default.Contrast = Percent(c.Minimum, c.Maximum, c.DefaultValue);
			}
					

		    capture.VideoProperties.Brightness.CurrentValue = Absolute(b.Minimum,
				                                                        b.Maximum,
				                                                        Properties.Settings.Default.Brightness);
			
    			
		    capture.VideoProperties.Contrast.CurrentValue = Absolute(c.Minimum,
					                                                    c.Maximum,
					                                                    Properties.Settings.Default.Contrast);

			// Go!
			capture.Start();
			captureMode = CaptureMode.LiveVideo;
			UpdateMenu();
		}
		
		/// <summary>
		/// Sets the displayed image
		/// </summary>
		/// <param name="image">Image to display</param>
		private void SetStillImage(ICloneable image)
		{
			if (image != null)
			{
				// The picture box gets its own clone. A non-Bitmap image yields null through "as"
				// and clears the display.
				Bitmap b = image.Clone() as Bitmap;
				picStillImage.Image = b;
			}
			else
			{
				picStillImage.Image = null;
			}
		}

		/// <summary>
		/// Save captured image file in selected file
		/// </summary>
		private void SaveCapturedImage()
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp";
                dlg.InitialDirectory = outputDir;
				// FilterIndex is 1-based: 1 is JPEG and 2 is BMP, matching the filter string
				// order.
				dlg.FilterIndex = (outputFileFormat == ImageFormat.Jpeg) ? 1 : 2;
				dlg.FileName = Path.Combine(outputDir, GetNextDefaultFilename());
			
				bool NeedAction = false;
				bool needSave = true;
			
				while (!NeedAction)
				{
					try
					{

						DialogResult result = dlg.ShowDialog();

						if (result == DialogResult.OK)
						{
							string extensionNew=null;
							switch (dlg.FilterIndex) 
							{
								case 2:
									capturedImageFormat = ImageFormat.Bmp;
									extensionNew = ".bmp";
									break;
								case 1:
									capturedImageFormat = ImageFormat.Jpeg;
									extensionNew = ".jpg";
									break;
							}


							// Adds the extension of the chosen filter when the typed name lacks
							// it. For example, "Probe003" with JPEG becomes "Probe003.jpg", and
							// "a.bmp" with JPEG becomes "a.bmp.jpg". Only such a changed name gets
							// this extra overwrite prompt, which defaults to No.
							if (string.Compare(Path.GetExtension(dlg.FileName), extensionNew, true, CultureInfo.CurrentCulture) != 0)
							{
								dlg.FileName += extensionNew;
								if (File.Exists(dlg.FileName))
								{
									DialogResult answer = MessageBox.Show(Ralsanex.Selnerix.FiberScope.Properties.Resources.MessageFileExistsReplace,
																		  Ralsanex.Selnerix.FiberScope.Properties.Resources.MessageFileExistsTitle,
																		  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
																		  MessageBoxDefaultButton.Button2);
									if (answer != DialogResult.Yes)
										needSave = false;
								}																
							}
							if (needSave)
							{
								try
								{
									if (CapturedImage != null)
										CapturedImage.Save(dlg.FileName, capturedImageFormat);
								}
								catch
								{
									MessageBox.Show(Ralsanex.Selnerix.FiberScope.Properties.Resources.MessageSaveToFileError,
													Text,
													MessageBoxButtons.OK,
													MessageBoxIcon.Error,
													MessageBoxDefaultButton.Button1);
								}

								// The folder and format are remembered for the next save even if
								// writing the file failed.
								outputDir = Path.GetDirectoryName(dlg.FileName);
								outputFileFormat = capturedImageFormat;

								NeedAction = true;
							}

						}
						else
						{
							NeedAction = true;
						}
					}
					catch (System.Exception exc)
					{
						MessageBox.Show(exc.ToString());
					}
					finally
					{
						// Ends the loop after one pass, including when needSave is false or an
						// exception was shown.
						NeedAction = true;
					}
				}
			}
		}

		/// <summary>
		///  Captures an image from the video capture device and sets the 
		///  application object members equal to the images width, height,
		///  current filename to empty and completed to true.
		/// </summary>
		private void CaptureFromProbe()
		{
			if (capture == null)
			{
				return;
			}
			if (!Ralsanex.Kernos.Platform.Ftb200EC.Instance.IsProbeConnected)
			{
				return;
			}

			// The frame is grabbed before the graph is stopped and disposed.
			Image img = capture.CaptureImage();
			captureMode = CaptureMode.StillImage;
			SetStillImage(img);
			CapturedImage = img;

			capture.Stop();
			capture.Dispose();

			captureMode = CaptureMode.StillImage;
			AppMode = ApplicationMode.StillImage;
			probeCaptured = true;
			UpdateMenu();
		}

		/// <summary>
		/// Switch to the video mode
		/// </summary>
		private void SwitchToLiveVideoMode()
		{

			// probeCaptured is cleared before StartVideo so Save As is disabled while live.
			if (inputPanel != null) inputPanel.Enabled = false;

			AppMode = ApplicationMode.LiveVideo;
			picStillImage.Image = null;
			probeCaptured = false;
			StartVideo();

			SetupOverlayWindow();

			UpdateMenu();
			UpdateVideoControls();

		}

		/// <summary>
		/// Handles the events sent by DirectShow to this window.
		/// </summary>
		private void HandleDirectShowEvents()
		{
			DirectShowLib.EventCode evCode;
			IntPtr evParam1, evParam2;
			bool isDisconnect = false;

			if (capture.MediaEventEx == null)
				return;

			// A timeout of 0 drains all queued events without blocking; GetEvent returns 0 while
			// events remain.
			while (capture.MediaEventEx.GetEvent(out evCode, out evParam1, out evParam2, 0) == 0)
			{
				// Free event parameters to prevent memory leaks associated with
				// event parameter data. While this application is not interested
				// in the received events, applications should always process them.
				int hr = capture.MediaEventEx.FreeEventParams(evCode, evParam1, evParam2);
				DirectShowLib.DsError.ThrowExceptionForHR(hr);

				if (evCode == DirectShowLib.EventCode.DeviceLost)
				{
					isDisconnect = true;
				}
			}
			if(isDisconnect) 
			{
				// After DeviceLost, InitNotDoneOrNoVideoGrabber makes GoLive only mark the probe
				// detected instead of restarting a released graph.
				disposeCapture();
				if (usb28xxBDADevice != null)
				{
					usb28xxBDADevice.StopCheckButtonState();
					usb28xxBDADevice.Dispose();
					usb28xxBDADevice = null;
				}
				captureMode = CaptureMode.InitNotDoneOrNoVideoGrabber;
				picStillImage.Image = null;
				UpdateMenu();
			}
		}

		//Release resources & DirectShow
		private void disposeCapture()
		{
			if (capture != null)
			{
				// Stop Streaming
				capture.Stop();

				// Release WDM resources
				if (capture.MediaEventEx != null)
					capture.MediaEventEx.SetNotifyWindow(IntPtr.Zero, WM_GRAPHNOTIFY, IntPtr.Zero);

				capture.Dispose();
				capture = null;
			}
		}

		/// <summary>
		/// Init usb28xxBDADevice
		/// </summary>
		private void InitUsb28xxBDADevice()
		{
			if (usb28xxBDADevice == null)
			{
				try
				{
					usb28xxBDADevice = new Usb28xxBDAWrapper();
					usb28xxBDADevice.ButtonPressed += new Usb28xxBDAButtonPressedEventHandler(usb28xxBDADevice_ButtonPressed);
					// The polling interval comes from user settings.
					usb28xxBDADevice.StartCheckButtonState(global::Ralsanex.Selnerix.FiberScope.Properties.Settings.Default.Usb28xxBDAButtonDetectionInterval);
				}
				catch (DllNotFoundException)
				{
					// Only a missing native library is tolerated. The probe button is then
					// unavailable, and other exceptions propagate.
					usb28xxBDADevice = null;
				}
			}
		}

		/// <summary>
		/// Gets the next available default filename for output
		/// </summary>
		/// <returns>The next available filename</returns>
		private string GetNextDefaultFilename()
		{
			// Tries Probe000 to Probe998 and takes the first number with neither a .jpg nor a .bmp
			// file. For example, with Probe000.jpg and Probe001.bmp present it returns Probe002.
			// If all 999 names are taken it returns "Probe".
			for (int i = 0; i < 999; ++i)
			{
				string fnameNoExt = Path.Combine(outputDir, string.Format(CultureInfo.InvariantCulture, "Probe{0:000}", i));
				if ((File.Exists(fnameNoExt + ".jpg")) ||
					(File.Exists(fnameNoExt + ".bmp")))
				{
					continue;
				}

				return string.Format(CultureInfo.InvariantCulture, "Probe{0:000}", i);
			}

			return DATA_FOLDER;
		}
	}
	
}
