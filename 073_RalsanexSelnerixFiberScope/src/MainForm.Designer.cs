namespace Ralsanex.Selnerix.FiberScope
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.IContainer components = null;

		private Ralsanex.Kernos.Windows.Forms.MenuItem menuFile;
		private Ralsanex.Kernos.Windows.Forms.MenuItem menuFileOpen;
		private Ralsanex.Kernos.Windows.Forms.MenuItem menuFileSave;
		private Ralsanex.Kernos.Windows.Forms.MenuItem menuFileAbout;
		private Ralsanex.Kernos.Windows.Forms.MenuItem menuLiveVideo;
		private Ralsanex.Kernos.Windows.Forms.MenuItem menuCapture;

		/// <summary>
		/// Defines if a probe was detected
		/// </summary>
		private bool isProbeDetected = false;

		/// <summary>
		/// Input Panel
		/// </summary>
		private readonly System.Windows.Forms.Panel inputPanel;

		/// <summary>
		/// Exam data path
		/// </summary>
		private string outputDir;

		/// <summary>
		/// Defines if an image was captured from the probe
		/// </summary>
		private bool probeCaptured = false;

		/// <summary>
		/// Full Help File Path
		/// </summary>
		private string helpFilePath;

		/// <summary>
		/// Last captured image
		/// </summary>
		private BITMAP capturedBmp;

		/// <summary>
		/// Flag - detect deconnection once
		/// </summary>
		private bool isDeconnectOnce;

		/// <summary>
		/// Timer - correct work of Selnerix probe
		/// </summary>
		private System.Windows.Forms.Timer tmrStart;

		/// <summary>
		/// Timer
		/// </summary>
		private System.Timers.Timer tmrIsProbeConnected;

		/// <summary>
		/// Current video size & position on display
		/// </summary>
		private RECT posVideo;

		/// <summary>
		/// Current brightness trackbar value
		/// </summary>
		private volatile int currentBrightnessValue;

		/// <summary>
		/// Current contrast trackbar value
		/// </summary>
		private volatile int currentContrastValue;

		/// <summary>
		/// DirectShow video input capture object
		/// </summary>
		private Ralsanex.DirectShow.Capture.Capture capture;

		/// <summary>
		/// Usb28xxBDA wrapper
		/// </summary>
		private Usb28xxBDAWrapper usb28xxBDADevice;

		/// <summary>
		/// Current operational state
		/// </summary>
		private CaptureMode captureMode;

		/// <summary>
		/// Display message about non-connected probe
		/// </summary>
		private readonly System.Windows.Forms.Timer timerDetectProbe;

		/// <summary>
		/// Captured image from DirectShow 
		/// </summary>
		private System.Drawing.Image capturedImage;

		/// <summary>
		/// Current filename
		/// </summary>
		private string filename;

		/// <summary>
		/// Current image format
		/// </summary>
		private System.Drawing.Imaging.ImageFormat capturedImageFormat;

		/// <summary>
		/// Title panel
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panTitle;

		/// <summary>
		/// Battery indicator
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.BatteryIndicator batteryIndicator1;

		/// <summary>
		/// Panel on bottom - used for layout
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panMenuZone;

		/// <summary>
		/// Tools keyboard button
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Button btnKbd;

		/// <summary>
		/// Menu bar
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.ButtonBar menuBar;

		/// <summary>
		/// Exit button
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Button btnExit;

		/// <summary>
		/// Help button
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Button btnHelp;

		/// <summary>
		/// Video window panel
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panVideo;

		/// <summary>
		/// Video or image capture window
		/// </summary>
		private System.Windows.Forms.PictureBox picStillImage;

		/// <summary>
		/// Brightness value panel
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panBrightness;

		/// <summary>
		/// Contrast value panel
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panContrast;

		/// <summary>
		/// Brightness trackbar
		/// </summary>
		private System.Windows.Forms.TrackBar trkBrightness;

		/// <summary>
		/// Contrast trackbar
		/// </summary>
		private System.Windows.Forms.TrackBar trkContrast;

		/// <summary>
		/// Status bar panel
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panStatus;

		/// <summary>
		/// Probe's status bar panel
		/// </summary>
		private Ralsanex.Kernos.Windows.Forms.Panel panProbeStatus;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Dispose InputPanel (no need to check for IsSupported)
				if (inputPanel != null) inputPanel.Dispose();
				Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbePower = false;
				Ralsanex.Kernos.Platform.Ftb200EC.Instance.EnableProbeConverter = false;
				Ralsanex.Kernos.Platform.Ftb200EC.Instance.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.panTitle = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.batteryIndicator1 = new Ralsanex.Kernos.Windows.Forms.BatteryIndicator();
			this.panMenuZone = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.btnExit = new Ralsanex.Kernos.Windows.Forms.Button();
			this.btnHelp = new Ralsanex.Kernos.Windows.Forms.Button();
			this.btnKbd = new Ralsanex.Kernos.Windows.Forms.Button();
			this.menuBar = new Ralsanex.Kernos.Windows.Forms.ButtonBar();
			this.panVideo = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.picStillImage = new System.Windows.Forms.PictureBox();
			this.panBrightness = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.trkBrightness = new System.Windows.Forms.TrackBar();
			this.panContrast = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.trkContrast = new System.Windows.Forms.TrackBar();
			this.panStatus = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.panProbeStatus = new Ralsanex.Kernos.Windows.Forms.Panel();
			this.panTitle.SuspendLayout();
			this.panMenuZone.SuspendLayout();
			this.panVideo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStillImage)).BeginInit();
			this.panBrightness.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkBrightness)).BeginInit();
			this.panContrast.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkContrast)).BeginInit();
			this.SuspendLayout();
			// 
			// panTitle
			// 
			resources.ApplyResources(this.panTitle, "panTitle");
			this.panTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panTitle.Controls.Add(this.batteryIndicator1);
			this.panTitle.FlatBorderColor = System.Drawing.SystemColors.ActiveCaption;
			this.panTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.panTitle.Image = null;
			this.panTitle.Name = "panTitle";
			this.panTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.panTitle.TransparentImage = true;
			// 
			// batteryIndicator1
			// 
			this.batteryIndicator1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.batteryIndicator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.batteryIndicator1.DisplayIcon = true;
			this.batteryIndicator1.DisplayNumeric = false;
			resources.ApplyResources(this.batteryIndicator1, "batteryIndicator1");
			this.batteryIndicator1.IconAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.batteryIndicator1.IconOrientation = Ralsanex.Kernos.Windows.Forms.Orientation.Horizontal;
			this.batteryIndicator1.Interval = 4000;
			this.batteryIndicator1.Name = "batteryIndicator1";
			// 
			// panMenuZone
			// 
			resources.ApplyResources(this.panMenuZone, "panMenuZone");
			this.panMenuZone.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panMenuZone.Controls.Add(this.btnExit);
			this.panMenuZone.Controls.Add(this.btnHelp);
			this.panMenuZone.Controls.Add(this.btnKbd);
			this.panMenuZone.Controls.Add(this.menuBar);
			this.panMenuZone.Controls.Add(this.panTitle);
			this.panMenuZone.FlatBorderColor = System.Drawing.Color.LightSteelBlue;
			this.panMenuZone.Image = null;
			this.panMenuZone.Name = "panMenuZone";
			this.panMenuZone.TransparentImage = true;
			// 
			// btnExit
			// 
			this.btnExit.ActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.btnExit.ActiveForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.BackgroundImageDisabled = null;
			this.btnExit.BackgroundImagePressed = null;
			this.btnExit.BorderColor = System.Drawing.Color.Black;
			this.btnExit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnExit.DisabledBackColor = System.Drawing.SystemColors.Control;
			this.btnExit.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
			this.btnExit.DisabledForeColor = System.Drawing.SystemColors.GrayText;
			this.btnExit.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnExit.DisabledImage")));
			this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
			this.btnExit.ImageMouseDown = null;
			this.btnExit.Name = "btnExit";
			this.btnExit.TransparentImage = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.ActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.btnHelp.ActiveForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.BackgroundImageDisabled = null;
			this.btnHelp.BackgroundImagePressed = null;
			this.btnHelp.BorderColor = System.Drawing.Color.Black;
			this.btnHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnHelp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnHelp.DisabledBackColor = System.Drawing.SystemColors.Control;
			this.btnHelp.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
			this.btnHelp.DisabledForeColor = System.Drawing.SystemColors.GrayText;
			this.btnHelp.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.DisabledImage")));
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			this.btnHelp.ImageMouseDown = null;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.TransparentImage = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnKbd
			// 
			this.btnKbd.ActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.btnKbd.ActiveForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.btnKbd, "btnKbd");
			this.btnKbd.BackgroundImageDisabled = null;
			this.btnKbd.BackgroundImagePressed = null;
			this.btnKbd.BorderColor = System.Drawing.Color.Black;
			this.btnKbd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnKbd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnKbd.DisabledBackColor = System.Drawing.SystemColors.Control;
			this.btnKbd.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
			this.btnKbd.DisabledForeColor = System.Drawing.SystemColors.GrayText;
			this.btnKbd.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnKbd.DisabledImage")));
			this.btnKbd.Image = ((System.Drawing.Image)(resources.GetObject("btnKbd.Image")));
			this.btnKbd.ImageMouseDown = null;
			this.btnKbd.Name = "btnKbd";
			this.btnKbd.TransparentImage = true;
			this.btnKbd.Click += new System.EventHandler(this.btnKbd_Click);
			// 
			// menuBar
			// 
			resources.ApplyResources(this.menuBar, "menuBar");
			this.menuBar.BackButtonCaption = "Back";
			this.menuBar.BackButtonRightMargin = 2;
			this.menuBar.ButtonActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.menuBar.ButtonActiveForeColor = System.Drawing.Color.Silver;
			this.menuBar.ButtonBackColor = System.Drawing.SystemColors.Control;
			this.menuBar.ButtonBorderColor = System.Drawing.Color.Black;
			this.menuBar.ButtonBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.menuBar.ButtonDisabledBackColor = System.Drawing.SystemColors.Control;
			this.menuBar.ButtonDisabledBorderColor = System.Drawing.SystemColors.GrayText;
			this.menuBar.ButtonDisabledForeColor = System.Drawing.SystemColors.GrayText;
			this.menuBar.ButtonFont = new System.Drawing.Font("Tahoma", 9F);
			this.menuBar.ButtonForeColor = System.Drawing.Color.Black;
			this.menuBar.ButtonHeight = 44;
			this.menuBar.HeaderPanelBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.menuBar.HeaderPanelColor = System.Drawing.SystemColors.Control;
			this.menuBar.HeaderPanelFont = new System.Drawing.Font("Tahoma", 8F);
			this.menuBar.HeaderPanelHeaderColor1 = System.Drawing.SystemColors.ControlLightLight;
			this.menuBar.HeaderPanelHeaderColor2 = System.Drawing.SystemColors.ControlDarkDark;
			this.menuBar.HeaderPanelHeaderHeight = 24;
			this.menuBar.HeaderPanelTextColor = System.Drawing.SystemColors.ControlText;
			this.menuBar.Name = "menuBar";
			// 
			// panVideo
			// 
			resources.ApplyResources(this.panVideo, "panVideo");
			this.panVideo.BackColor = System.Drawing.Color.White;
			this.panVideo.Controls.Add(this.picStillImage);
			this.panVideo.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panVideo.Image = null;
			this.panVideo.Name = "panVideo";
			this.panVideo.TransparentImage = false;
			// 
			// picStillImage
			// 
			resources.ApplyResources(this.picStillImage, "picStillImage");
			this.picStillImage.Name = "picStillImage";
			this.picStillImage.TabStop = false;
			this.picStillImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picStillImage_Paint);
			// 
			// panBrightness
			// 
			resources.ApplyResources(this.panBrightness, "panBrightness");
			this.panBrightness.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panBrightness.Controls.Add(this.trkBrightness);
			this.panBrightness.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panBrightness.Image = ((System.Drawing.Image)(resources.GetObject("panBrightness.Image")));
			this.panBrightness.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.panBrightness.Name = "panBrightness";
			this.panBrightness.TransparentImage = true;
			// 
			// trkBrightness
			// 
			this.trkBrightness.LargeChange = 2;
			resources.ApplyResources(this.trkBrightness, "trkBrightness");
			this.trkBrightness.Maximum = 100;
			this.trkBrightness.Name = "trkBrightness";
			this.trkBrightness.TickFrequency = 10;
			this.trkBrightness.Value = 50;
			// 
			// panContrast
			// 
			resources.ApplyResources(this.panContrast, "panContrast");
			this.panContrast.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panContrast.Controls.Add(this.trkContrast);
			this.panContrast.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panContrast.Image = ((System.Drawing.Image)(resources.GetObject("panContrast.Image")));
			this.panContrast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.panContrast.Name = "panContrast";
			this.panContrast.TransparentImage = true;
			// 
			// trkContrast
			// 
			this.trkContrast.LargeChange = 2;
			resources.ApplyResources(this.trkContrast, "trkContrast");
			this.trkContrast.Maximum = 100;
			this.trkContrast.Name = "trkContrast";
			this.trkContrast.TickFrequency = 10;
			this.trkContrast.Value = 50;
			// 
			// panStatus
			// 
			resources.ApplyResources(this.panStatus, "panStatus");
			this.panStatus.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panStatus.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panStatus.Image = null;
			this.panStatus.Name = "panStatus";
			this.panStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.panStatus.TransparentImage = true;
			// 
			// panProbeStatus
			// 
			resources.ApplyResources(this.panProbeStatus, "panProbeStatus");
			this.panProbeStatus.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panProbeStatus.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panProbeStatus.Image = null;
			this.panProbeStatus.Name = "panProbeStatus";
			this.panProbeStatus.TransparentImage = true;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ControlBox = false;
			this.Controls.Add(this.panProbeStatus);
			this.Controls.Add(this.panStatus);
			this.Controls.Add(this.panContrast);
			this.Controls.Add(this.panBrightness);
			this.Controls.Add(this.panVideo);
			this.Controls.Add(this.panMenuZone);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.panTitle.ResumeLayout(false);
			this.panMenuZone.ResumeLayout(false);
			this.panVideo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStillImage)).EndInit();
			this.panBrightness.ResumeLayout(false);
			this.panBrightness.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkBrightness)).EndInit();
			this.panContrast.ResumeLayout(false);
			this.panContrast.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkContrast)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}

}
