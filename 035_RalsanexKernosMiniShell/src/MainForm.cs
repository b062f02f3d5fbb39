namespace Ralsanex.Kernos.MiniShell
{
  using System;
  using System.IO;
  using System.Text;
  using System.Drawing;
  using System.Reflection;
  using System.Resources;
  using System.Diagnostics;
  using System.ComponentModel;
  using System.Collections.Generic;
  using Microsoft.Win32;
  using System.Globalization;
  using System.Threading;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Ralsanex.Kernos.MiniShell.Properties;

  using Ralsanex.Kernos.Windows.Forms;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Kernos.Platform.Detection;
  using Ralsanex.Kernos.Platform.ApplicationLauncher;
  using Ralsanex.Kernos.IO.Serial;
  using Wlan;

 /// <summary>
 /// The form is built in three steps. InitializeComponent creates the designer controls; the
 /// constructor overrides sizes, colours and texts and registers the hotkeys; OnShown starts
 /// detection and the background timers. Most state below is touched only on the UI thread.
 /// productManifestCol and platformManifest are the exception: the detection thread writes them,
 /// and DetectionDone and later UI handlers read them.
 /// </summary>
 public class MainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// File name of the compiled help file. The constructor resolves it next to the executable, and
    /// GetLocalizedHelpPath then looks it up per UI culture.
    /// </summary>
    private const string FTB200v2HelpName = "HelpFTB-200v2.chm";
    /// <summary>
    /// Win32 ShowWindow command that ShowCurrentWindow passes when the window is not minimized, so
    /// the shell comes back maximized.
    /// </summary>
    private const int SW_SHOWMAXIMIZED = 3;

    #region Private Members

    private System.ComponentModel.IContainer components;
    private BatteryIndicator batteryIndicator;
    private Ralsanex.Kernos.Windows.Forms.ListBox listModules;
    private System.Windows.Forms.Timer timerHour;
    private System.Windows.Forms.ListView listApplications;
    private System.Windows.Forms.ImageList imgAppIcons;
    private Ralsanex.Kernos.Windows.Forms.Button btnToggleKbd;
    private Ralsanex.Kernos.Windows.Forms.Button btnStartApp;
    private System.Windows.Forms.Label lblAppRunning;
    private Ralsanex.Kernos.Windows.Forms.Panel panMenu;
    private HeaderPanel panelModules;
    private HeaderPanel panelApps;
    private ButtonBar menuBar;
    private Ralsanex.Kernos.Windows.Forms.Button btnHelp;
    private HeaderPanel headPrograms;
    private Ralsanex.Kernos.Windows.Forms.Panel panProgramsActions;
    private Ralsanex.Kernos.Windows.Forms.Button btnStartProgram;
    private Ralsanex.Kernos.Windows.Forms.Button btnDisplayRefresh;
    private Ralsanex.Kernos.Windows.Forms.Button btnDisplayList;
    private Ralsanex.Kernos.Windows.Forms.Button btnDisplayIcons;
    private System.Windows.Forms.ImageList imageListPrograms;
    private System.Windows.Forms.ListView listPrograms;
    private TabControl tabControlShell;
    private System.Windows.Forms.TabPage tabPageModules;
    private System.Windows.Forms.TabPage tabPageApplications;
    private Ralsanex.Kernos.Windows.Forms.Panel panelDateTime;
    private System.Windows.Forms.Label labelDate;
    private System.Windows.Forms.Label labelTime;
    private Ralsanex.Kernos.Windows.Forms.Panel panelWireless;
    private Ralsanex.Kernos.Windows.Forms.PictureBox pictureBoxBlueTooth;
    private Ralsanex.Kernos.Windows.Forms.PictureBox pictureBoxWIFI;
    private System.Windows.Forms.ImageList imageListTabControl;
    /// <summary>
    /// Set once in the constructor from the backplane identification bytes. When true, the
    /// Bluetooth and Wi-Fi picture boxes stay enabled even while BlueToothOFF shows the off image.
    /// </summary>
    private bool builtinWirelessPresent = false;

    /// <summary>
    /// Remains null when the PlatformLog constructor throws NotSupportedException. LogStartup and
    /// LogBatteryState check for null and then skip writing.
    /// </summary>
    private PlatformLog f200Log = null;

    /// <summary>
    /// Message id returned by RegisterWindowMessage for the startup-application-changed broadcast.
    /// WndProc compares each incoming message against it and reloads the launcher configuration on
    /// a match. It is never zero once construction succeeds, because a zero result throws.
    /// </summary>
    private readonly uint messageStartupApplicationChanged;

    /// <summary>
    /// Detection service that builds the product catalog and platform manifest on the detection
    /// thread. PowerEventTarget sets its Connected flag false on suspend and true on resume.
    /// </summary>
    Ralsanex.Kernos.Platform.Detection.Detection platformDetect = null;
    /// <summary>
    /// Both are filled by ThreadDetection while holding syncDetection. They are read afterwards by
    /// DetectionDone, BuildModuleList, LogStartup, QuickLaunch1Down and the system-info dialog.
    /// </summary>
    PlatformManifest platformManifest = null;
    ProductManifestCollection productManifestCol = null;
    /// <summary>
    /// Shared launcher used by every start path in this form. Its SyncRoot is locked wherever
    /// RunningApplications is searched before a launch, so lookup and launch are not interleaved
    /// with other holders of that lock.
    /// </summary>
    readonly Launcher appLauncher = null;
    /// <summary>
    /// Delegate for appLauncher_ApplicationExitedInvoke, created once in the constructor. It is
    /// reused each time the exit event is forwarded to the UI thread.
    /// </summary>
    readonly EventHandler applicationExitedInvoke = null;

    PowerNotification powerNotif = null;
    /// <summary>
    /// Becomes true on the first resume and is not reset anywhere in this form. As a result, every
    /// later detection is logged as a resume and skips the startup applications.
    /// </summary>
    bool fromSuspend = false;
    /// <summary>
    /// Critical-battery window kept as a single instance. It is created on the first critical
    /// event, and disposed and cleared when it closes or when the system resumes.
    /// </summary>
    CriticalBattery frmCriticalBattery = null;

    /// <summary>
    /// Non-null while the application selector window exists. ApplicationSelectorDown reuses it,
    /// and its Disposed handler clears it.
    /// </summary>
    AppSelector appSelector = null;

    string FTB200v2HelpFilePath;
    /// <summary>
    /// Thread-pool timer created in OnShown. Its handler runs off the UI thread, so icon updates
    /// are posted with BeginInvoke.
    /// </summary>
    System.Timers.Timer wirelessTimer = null;
    VncFloatingWindow vncFloatingWindow;
    UpdateWIFIDelegate updateWIFIDelegate;

    /// <summary>
    /// At most one start-message window exists at a time. Its Disposed handler clears this field,
    /// so DisplayStartMessage can create a fresh one.
    /// </summary>
    StartApp startAppWindow = null;
    /// <summary>
    /// Created in StartDetection. OnFormClosing waits until the thread has left the Unstarted
    /// state.
    /// </summary>
    Thread detectThread = null;
    /// <summary>
    /// Set true as the last step of DetectionDone. The quick-launch hotkeys ignore presses until
    /// then, and StartDetection clears it again for each run after a resume.
    /// </summary>
    bool detectiondone = false;
    /// <summary>
    /// Serializes whole detection runs. A resume-triggered run waits for any earlier run to finish
    /// before touching the shared manifests.
    /// </summary>
    readonly object syncDetection = new object();
    WlanClient wlanClient = null;
    byte[] backplaneBytes = null;

    #endregion

    #region Protected Method

    /// <summary>
    /// Releases owned resources only when disposing: the designer container, the floating window,
    /// the wireless timer, the four hotkeys from RegisterHotKeys, the clock timer, the launcher,
    /// power notifications, the battery indicator and the detector. The hotkeys are unregistered
    /// through this.Handle, so this has to happen before the base call at the end.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();

        vncFloatingWindow.Dispose();

        if (wirelessTimer != null)
        {
          // Stop comes before Close so that no further Elapsed callbacks are raised while the form
          // is being torn down.
          wirelessTimer.Stop();
          wirelessTimer.Close();
        }

        SafeNativeMethods.UnregisterHotKey(this.Handle, SafeNativeMethods.HotKeyQuickL1);
        SafeNativeMethods.UnregisterHotKey(this.Handle, SafeNativeMethods.HotKeyQuickL2);
        SafeNativeMethods.UnregisterHotKey(this.Handle, SafeNativeMethods.HotKeyQuickL3);
        SafeNativeMethods.UnregisterHotKey(this.Handle, SafeNativeMethods.HotKeyAppSelect);
        
        if (timerHour != null)
          timerHour.Dispose();
        
        if (appLauncher != null)
          appLauncher.Dispose();
        
        if (powerNotif != null)
          powerNotif.Dispose();

        if (batteryIndicator != null)
          ((System.ComponentModel.Component)batteryIndicator).Dispose(); 

        if (platformDetect != null)
          platformDetect.Dispose();
      }
      
      base.Dispose(disposing);
    }

    #region InitializeComponent

    /// <summary>
    /// Designer-generated layout. It creates every control, applies localized resources, wires the
    /// click, tick, activate and selection handlers, and suspends layout on each container until
    /// all children are added. The clock timer starts here with a 3000 ms interval, so the time
    /// label can trail a real minute change by up to three seconds.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.imgAppIcons = new System.Windows.Forms.ImageList(this.components);
      this.timerHour = new System.Windows.Forms.Timer(this.components);
      this.imageListPrograms = new System.Windows.Forms.ImageList(this.components);
      this.imageListTabControl = new System.Windows.Forms.ImageList(this.components);
      this.panMenu = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.batteryIndicator = new Ralsanex.Kernos.Windows.Forms.BatteryIndicator();
      this.panelWireless = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.pictureBoxBlueTooth = new Ralsanex.Kernos.Windows.Forms.PictureBox();
      this.pictureBoxWIFI = new Ralsanex.Kernos.Windows.Forms.PictureBox();
      this.panelDateTime = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelDate = new System.Windows.Forms.Label();
      this.labelTime = new System.Windows.Forms.Label();
      this.menuBar = new Ralsanex.Kernos.Windows.Forms.ButtonBar();
      this.btnHelp = new Ralsanex.Kernos.Windows.Forms.Button();
      this.btnToggleKbd = new Ralsanex.Kernos.Windows.Forms.Button();
      this.panelModules = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
      this.listModules = new Ralsanex.Kernos.Windows.Forms.ListBox();
      this.panelApps = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
      this.btnStartApp = new Ralsanex.Kernos.Windows.Forms.Button();
      this.lblAppRunning = new System.Windows.Forms.Label();
      this.listApplications = new System.Windows.Forms.ListView();
      this.headPrograms = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
      this.listPrograms = new System.Windows.Forms.ListView();
      this.panProgramsActions = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.btnDisplayRefresh = new Ralsanex.Kernos.Windows.Forms.Button();
      this.btnDisplayList = new Ralsanex.Kernos.Windows.Forms.Button();
      this.btnDisplayIcons = new Ralsanex.Kernos.Windows.Forms.Button();
      this.btnStartProgram = new Ralsanex.Kernos.Windows.Forms.Button();
      this.tabControlShell = new TabControl();
      this.tabPageModules = new System.Windows.Forms.TabPage();
      this.tabPageApplications = new System.Windows.Forms.TabPage();
      this.panMenu.SuspendLayout();
      this.panelWireless.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlueTooth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWIFI)).BeginInit();
      this.panelDateTime.SuspendLayout();
      this.panelModules.SuspendLayout();
      this.panelApps.SuspendLayout();
      this.headPrograms.SuspendLayout();
      this.panProgramsActions.SuspendLayout();
      this.tabControlShell.SuspendLayout();
      this.tabPageModules.SuspendLayout();
      this.tabPageApplications.SuspendLayout();
      this.SuspendLayout();
      // 
      // imgAppIcons
      // 
      this.imgAppIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      resources.ApplyResources(this.imgAppIcons, "imgAppIcons");
      this.imgAppIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // timerHour
      // 
      this.timerHour.Enabled = true;
      this.timerHour.Interval = 3000;
      this.timerHour.Tick += new System.EventHandler(this.timerHour_Tick);
      // 
      // imageListPrograms
      // 
      this.imageListPrograms.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      resources.ApplyResources(this.imageListPrograms, "imageListPrograms");
      this.imageListPrograms.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imageListTabControl
      // 
      this.imageListTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabControl.ImageStream")));
      this.imageListTabControl.TransparentColor = System.Drawing.Color.Fuchsia;
      this.imageListTabControl.Images.SetKeyName(0, "Module.bmp");
      this.imageListTabControl.Images.SetKeyName(1, "Apps.bmp");
      this.imageListTabControl.Images.SetKeyName(2, "Tools.bmp");
      // 
      // panMenu
      // 
      this.panMenu.BackColor = System.Drawing.Color.LightSteelBlue;
      this.panMenu.Controls.Add(this.batteryIndicator);
      this.panMenu.Controls.Add(this.panelWireless);
      this.panMenu.Controls.Add(this.panelDateTime);
      this.panMenu.Controls.Add(this.menuBar);
      this.panMenu.Controls.Add(this.btnHelp);
      this.panMenu.Controls.Add(this.btnToggleKbd);
      resources.ApplyResources(this.panMenu, "panMenu");
      this.panMenu.FlatBorderColor = System.Drawing.Color.LightSteelBlue;
      this.panMenu.Image = null;
      this.panMenu.Name = "panMenu";
      this.panMenu.TransparentImage = true;
      // 
      // batteryIndicator
      // 
      resources.ApplyResources(this.batteryIndicator, "batteryIndicator");
      this.batteryIndicator.BackColor = System.Drawing.Color.LightSteelBlue;
      this.batteryIndicator.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.batteryIndicator.DisplayIcon = true;
      this.batteryIndicator.DisplayNumeric = true;
      this.batteryIndicator.ForeColor = System.Drawing.Color.Black;
      this.batteryIndicator.IconAlignment = System.Windows.Forms.HorizontalAlignment.Right;
      this.batteryIndicator.IconOrientation = Ralsanex.Kernos.Windows.Forms.Orientation.Vertical;
      this.batteryIndicator.Interval = 4000;
      this.batteryIndicator.Name = "batteryIndicator";
      // 
      // panelWireless
      // 
      resources.ApplyResources(this.panelWireless, "panelWireless");
      this.panelWireless.BackColor = System.Drawing.Color.LightSteelBlue;
      this.panelWireless.Controls.Add(this.pictureBoxBlueTooth);
      this.panelWireless.Controls.Add(this.pictureBoxWIFI);
      this.panelWireless.FlatBorderColor = System.Drawing.Color.SteelBlue;
      this.panelWireless.Image = null;
      this.panelWireless.Name = "panelWireless";
      this.panelWireless.TransparentImage = true;
      // 
      // pictureBoxBlueTooth
      // 
      this.pictureBoxBlueTooth.Icon = null;
      this.pictureBoxBlueTooth.Image = global::Ralsanex.Kernos.MiniShell.Properties.Resources.BlueToothOFF1;
      resources.ApplyResources(this.pictureBoxBlueTooth, "pictureBoxBlueTooth");
      this.pictureBoxBlueTooth.Name = "pictureBoxBlueTooth";
      this.pictureBoxBlueTooth.TabStop = false;
      // 
      // pictureBoxWIFI
      // 
      this.pictureBoxWIFI.Icon = null;
      this.pictureBoxWIFI.Image = global::Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Off;
      resources.ApplyResources(this.pictureBoxWIFI, "pictureBoxWIFI");
      this.pictureBoxWIFI.Name = "pictureBoxWIFI";
      this.pictureBoxWIFI.TabStop = false;
      // 
      // panelDateTime
      // 
      resources.ApplyResources(this.panelDateTime, "panelDateTime");
      this.panelDateTime.BackColor = System.Drawing.Color.LightSteelBlue;
      this.panelDateTime.Controls.Add(this.labelDate);
      this.panelDateTime.Controls.Add(this.labelTime);
      this.panelDateTime.FlatBorderColor = System.Drawing.Color.SteelBlue;
      this.panelDateTime.Image = null;
      this.panelDateTime.Name = "panelDateTime";
      this.panelDateTime.TransparentImage = true;
      // 
      // labelDate
      // 
      resources.ApplyResources(this.labelDate, "labelDate");
      this.labelDate.Name = "labelDate";
      // 
      // labelTime
      // 
      this.labelTime.BackColor = System.Drawing.Color.LightSteelBlue;
      resources.ApplyResources(this.labelTime, "labelTime");
      this.labelTime.Name = "labelTime";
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
      this.menuBar.HeaderPanelFont = new System.Drawing.Font("Tahoma", 8.25F);
      this.menuBar.HeaderPanelHeaderColor1 = System.Drawing.SystemColors.ControlLightLight;
      this.menuBar.HeaderPanelHeaderColor2 = System.Drawing.SystemColors.ControlDarkDark;
      this.menuBar.HeaderPanelHeaderHeight = 24;
      this.menuBar.HeaderPanelTextColor = System.Drawing.SystemColors.ControlText;
      this.menuBar.Name = "menuBar";
      // 
      // btnHelp
      // 
      this.btnHelp.ActiveBackColor = System.Drawing.Color.SteelBlue;
      this.btnHelp.ActiveForeColor = System.Drawing.Color.AliceBlue;
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.BackColor = System.Drawing.Color.AliceBlue;
      this.btnHelp.BackgroundImageDisabled = null;
      this.btnHelp.BackgroundImagePressed = null;
      this.btnHelp.BorderColor = System.Drawing.Color.SteelBlue;
      this.btnHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnHelp.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnHelp.DisabledBackColor = System.Drawing.Color.AliceBlue;
      this.btnHelp.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
      this.btnHelp.DisabledForeColor = System.Drawing.SystemColors.GrayText;
      this.btnHelp.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.DisabledImage")));
      this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
      this.btnHelp.ImageMouseDown = null;
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnHelp.TransparentImage = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnToggleKbd
      // 
      this.btnToggleKbd.ActiveBackColor = System.Drawing.Color.SteelBlue;
      this.btnToggleKbd.ActiveForeColor = System.Drawing.Color.AliceBlue;
      resources.ApplyResources(this.btnToggleKbd, "btnToggleKbd");
      this.btnToggleKbd.BackColor = System.Drawing.Color.LightSteelBlue;
      this.btnToggleKbd.BackgroundImageDisabled = null;
      this.btnToggleKbd.BackgroundImagePressed = null;
      this.btnToggleKbd.BorderColor = System.Drawing.Color.SteelBlue;
      this.btnToggleKbd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnToggleKbd.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnToggleKbd.DisabledBackColor = System.Drawing.Color.AliceBlue;
      this.btnToggleKbd.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
      this.btnToggleKbd.DisabledForeColor = System.Drawing.SystemColors.GrayText;
      this.btnToggleKbd.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnToggleKbd.DisabledImage")));
      this.btnToggleKbd.Image = ((System.Drawing.Image)(resources.GetObject("btnToggleKbd.Image")));
      this.btnToggleKbd.ImageMouseDown = null;
      this.btnToggleKbd.Name = "btnToggleKbd";
      this.btnToggleKbd.TransparentImage = true;
      this.btnToggleKbd.Click += new System.EventHandler(this.btnToggleKbd_Click);
      // 
      // panelModules
      // 
      resources.ApplyResources(this.panelModules, "panelModules");
      this.panelModules.BorderColor = System.Drawing.Color.SteelBlue;
      this.panelModules.Controls.Add(this.listModules);
      this.panelModules.HeaderColor1 = System.Drawing.Color.White;
      this.panelModules.HeaderColor2 = System.Drawing.Color.SteelBlue;
      this.panelModules.HeaderHeight = 24;
      this.panelModules.HeaderTextColor = System.Drawing.SystemColors.ControlText;
      this.panelModules.Name = "panelModules";
      this.panelModules.PanelColor = System.Drawing.Color.White;
      // 
      // listModules
      // 
      resources.ApplyResources(this.listModules, "listModules");
      this.listModules.BackColor = System.Drawing.Color.Maroon;
      this.listModules.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listModules.CheckBox = false;
      this.listModules.DrawFirstLineCentered = false;
      this.listModules.FirstLineStyle = System.Drawing.FontStyle.Bold;
      this.listModules.IconSize = new System.Drawing.Size(48, 48);
      this.listModules.ItemHeight = 100;
      this.listModules.MouseWheelMode = Ralsanex.Kernos.Windows.Forms.MouseWheelMode.Scroll;
      this.listModules.Multiline = true;
      this.listModules.Name = "listModules";
      this.listModules.NextLineStyle = System.Drawing.FontStyle.Regular;
      this.listModules.SelectableItems = true;
      this.listModules.SelectedIndex = -1;
      this.listModules.VerticalScrollBarWidth = 20;
      this.listModules.VerticalScrollValue = 0;
      this.listModules.SelectedIndexChanged += new System.EventHandler(this.listModules_SelectedIndexChanged);
      // 
      // panelApps
      // 
      resources.ApplyResources(this.panelApps, "panelApps");
      this.panelApps.BackColor = System.Drawing.Color.White;
      this.panelApps.BorderColor = System.Drawing.Color.SteelBlue;
      this.panelApps.Controls.Add(this.btnStartApp);
      this.panelApps.Controls.Add(this.lblAppRunning);
      this.panelApps.Controls.Add(this.listApplications);
      this.panelApps.HeaderColor1 = System.Drawing.Color.White;
      this.panelApps.HeaderColor2 = System.Drawing.Color.SteelBlue;
      this.panelApps.HeaderHeight = 24;
      this.panelApps.HeaderTextColor = System.Drawing.SystemColors.ControlText;
      this.panelApps.Name = "panelApps";
      this.panelApps.PanelColor = System.Drawing.Color.White;
      // 
      // btnStartApp
      // 
      this.btnStartApp.ActiveBackColor = System.Drawing.Color.SteelBlue;
      this.btnStartApp.ActiveForeColor = System.Drawing.Color.AliceBlue;
      resources.ApplyResources(this.btnStartApp, "btnStartApp");
      this.btnStartApp.BackColor = System.Drawing.Color.AliceBlue;
      this.btnStartApp.BackgroundImageDisabled = null;
      this.btnStartApp.BackgroundImagePressed = null;
      this.btnStartApp.BorderColor = System.Drawing.Color.SteelBlue;
      this.btnStartApp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnStartApp.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnStartApp.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
      this.btnStartApp.DisabledBorderColor = System.Drawing.Color.Silver;
      this.btnStartApp.DisabledForeColor = System.Drawing.Color.Silver;
      this.btnStartApp.DisabledImage = null;
      this.btnStartApp.Image = null;
      this.btnStartApp.ImageMouseDown = null;
      this.btnStartApp.Name = "btnStartApp";
      this.btnStartApp.TransparentImage = true;
      this.btnStartApp.Click += new System.EventHandler(this.btnStartApp_Click);
      // 
      // lblAppRunning
      // 
      resources.ApplyResources(this.lblAppRunning, "lblAppRunning");
      this.lblAppRunning.BackColor = System.Drawing.Color.White;
      this.lblAppRunning.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblAppRunning.Name = "lblAppRunning";
      // 
      // listApplications
      // 
      resources.ApplyResources(this.listApplications, "listApplications");
      this.listApplications.BackColor = System.Drawing.Color.Maroon;
      this.listApplications.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listApplications.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.listApplications.HideSelection = false;
      this.listApplications.LargeImageList = this.imgAppIcons;
      this.listApplications.Name = "listApplications";
      this.listApplications.UseCompatibleStateImageBehavior = false;
      this.listApplications.ItemActivate += new System.EventHandler(this.listApplications_ItemActivate);
      this.listApplications.SelectedIndexChanged += new System.EventHandler(this.listApplications_SelectedIndexChanged);
      // 
      // headPrograms
      // 
      resources.ApplyResources(this.headPrograms, "headPrograms");
      this.headPrograms.BorderColor = System.Drawing.Color.SteelBlue;
      this.headPrograms.Controls.Add(this.listPrograms);
      this.headPrograms.Controls.Add(this.panProgramsActions);
      this.headPrograms.HeaderColor1 = System.Drawing.Color.White;
      this.headPrograms.HeaderColor2 = System.Drawing.Color.SteelBlue;
      this.headPrograms.HeaderHeight = 24;
      this.headPrograms.HeaderTextColor = System.Drawing.SystemColors.ControlText;
      this.headPrograms.Name = "headPrograms";
      this.headPrograms.PanelColor = System.Drawing.SystemColors.Window;
      // 
      // listPrograms
      // 
      resources.ApplyResources(this.listPrograms, "listPrograms");
      this.listPrograms.BackColor = System.Drawing.Color.Gold;
      this.listPrograms.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listPrograms.HideSelection = false;
      this.listPrograms.LargeImageList = this.imageListPrograms;
      this.listPrograms.MultiSelect = false;
      this.listPrograms.Name = "listPrograms";
      this.listPrograms.SmallImageList = this.imageListPrograms;
      this.listPrograms.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.listPrograms.UseCompatibleStateImageBehavior = false;
      this.listPrograms.ItemActivate += new System.EventHandler(this.listPrograms_ItemActivate);
      this.listPrograms.SelectedIndexChanged += new System.EventHandler(this.listPrograms_SelectedIndexChanged);
      // 
      // panProgramsActions
      // 
      resources.ApplyResources(this.panProgramsActions, "panProgramsActions");
      this.panProgramsActions.BackColor = System.Drawing.Color.LightSteelBlue;
      this.panProgramsActions.Controls.Add(this.btnDisplayRefresh);
      this.panProgramsActions.Controls.Add(this.btnDisplayList);
      this.panProgramsActions.Controls.Add(this.btnDisplayIcons);
      this.panProgramsActions.Controls.Add(this.btnStartProgram);
      this.panProgramsActions.FlatBorderColor = System.Drawing.Color.LightSteelBlue;
      this.panProgramsActions.Image = null;
      this.panProgramsActions.Name = "panProgramsActions";
      this.panProgramsActions.TransparentImage = true;
      // 
      // btnDisplayRefresh
      // 
      this.btnDisplayRefresh.ActiveBackColor = System.Drawing.SystemColors.ControlText;
      this.btnDisplayRefresh.ActiveForeColor = System.Drawing.Color.Silver;
      this.btnDisplayRefresh.BackgroundImageDisabled = null;
      this.btnDisplayRefresh.BackgroundImagePressed = null;
      this.btnDisplayRefresh.BorderColor = System.Drawing.Color.Black;
      this.btnDisplayRefresh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnDisplayRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnDisplayRefresh.DisabledBackColor = System.Drawing.SystemColors.Control;
      this.btnDisplayRefresh.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
      this.btnDisplayRefresh.DisabledForeColor = System.Drawing.SystemColors.GrayText;
      this.btnDisplayRefresh.DisabledImage = null;
      resources.ApplyResources(this.btnDisplayRefresh, "btnDisplayRefresh");
      this.btnDisplayRefresh.Image = null;
      this.btnDisplayRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnDisplayRefresh.ImageMouseDown = null;
      this.btnDisplayRefresh.Name = "btnDisplayRefresh";
      this.btnDisplayRefresh.TransparentImage = false;
      this.btnDisplayRefresh.Click += new System.EventHandler(this.btnDisplayRefresh_Click);
      // 
      // btnDisplayList
      // 
      this.btnDisplayList.ActiveBackColor = System.Drawing.SystemColors.ControlText;
      this.btnDisplayList.ActiveForeColor = System.Drawing.Color.Silver;
      this.btnDisplayList.BackgroundImageDisabled = null;
      this.btnDisplayList.BackgroundImagePressed = null;
      this.btnDisplayList.BorderColor = System.Drawing.Color.Black;
      this.btnDisplayList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnDisplayList.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnDisplayList.DisabledBackColor = System.Drawing.SystemColors.Control;
      this.btnDisplayList.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
      this.btnDisplayList.DisabledForeColor = System.Drawing.SystemColors.GrayText;
      this.btnDisplayList.DisabledImage = null;
      resources.ApplyResources(this.btnDisplayList, "btnDisplayList");
      this.btnDisplayList.Image = global::Ralsanex.Kernos.MiniShell.Properties.Resources.DisplayList1;
      this.btnDisplayList.ImageMouseDown = null;
      this.btnDisplayList.Name = "btnDisplayList";
      this.btnDisplayList.TransparentImage = false;
      this.btnDisplayList.Click += new System.EventHandler(this.btnDisplayList_Click);
      // 
      // btnDisplayIcons
      // 
      this.btnDisplayIcons.ActiveBackColor = System.Drawing.SystemColors.ControlText;
      this.btnDisplayIcons.ActiveForeColor = System.Drawing.Color.Silver;
      this.btnDisplayIcons.BackgroundImageDisabled = null;
      this.btnDisplayIcons.BackgroundImagePressed = null;
      this.btnDisplayIcons.BorderColor = System.Drawing.Color.Black;
      this.btnDisplayIcons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnDisplayIcons.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnDisplayIcons.DisabledBackColor = System.Drawing.SystemColors.Control;
      this.btnDisplayIcons.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
      this.btnDisplayIcons.DisabledForeColor = System.Drawing.SystemColors.GrayText;
      this.btnDisplayIcons.DisabledImage = null;
      resources.ApplyResources(this.btnDisplayIcons, "btnDisplayIcons");
      this.btnDisplayIcons.Image = global::Ralsanex.Kernos.MiniShell.Properties.Resources.DisplayIcons;
      this.btnDisplayIcons.ImageMouseDown = null;
      this.btnDisplayIcons.Name = "btnDisplayIcons";
      this.btnDisplayIcons.TransparentImage = false;
      this.btnDisplayIcons.Click += new System.EventHandler(this.btnDisplayIcons_Click);
      // 
      // btnStartProgram
      // 
      this.btnStartProgram.ActiveBackColor = System.Drawing.SystemColors.Control;
      this.btnStartProgram.ActiveForeColor = System.Drawing.SystemColors.ControlText;
      resources.ApplyResources(this.btnStartProgram, "btnStartProgram");
      this.btnStartProgram.BackColor = System.Drawing.Color.AliceBlue;
      this.btnStartProgram.BackgroundImageDisabled = null;
      this.btnStartProgram.BackgroundImagePressed = null;
      this.btnStartProgram.BorderColor = System.Drawing.Color.SteelBlue;
      this.btnStartProgram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnStartProgram.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnStartProgram.DisabledBackColor = System.Drawing.SystemColors.Window;
      this.btnStartProgram.DisabledBorderColor = System.Drawing.SystemColors.ControlDark;
      this.btnStartProgram.DisabledForeColor = System.Drawing.SystemColors.GrayText;
      this.btnStartProgram.DisabledImage = null;
      this.btnStartProgram.Image = null;
      this.btnStartProgram.ImageMouseDown = null;
      this.btnStartProgram.Name = "btnStartProgram";
      this.btnStartProgram.TransparentImage = true;
      this.btnStartProgram.Click += new System.EventHandler(this.btnStartProgram_Click);
      // 
      // tabControlShell
      // 
      resources.ApplyResources(this.tabControlShell, "tabControlShell");
      this.tabControlShell.Controls.Add(this.tabPageModules);
      this.tabControlShell.Controls.Add(this.tabPageApplications);
      this.tabControlShell.ImageList = this.imageListTabControl;
      this.tabControlShell.Name = "tabControlShell";
      this.tabControlShell.SelectedIndex = 0;
      this.tabControlShell.SelectedTabButtonColor = System.Drawing.Color.AliceBlue;
      this.tabControlShell.SelectedTabColor = System.Drawing.Color.LightSteelBlue;
      this.tabControlShell.TabBackColor = System.Drawing.Color.LightSteelBlue;
      // 
      // tabPageModules
      // 
      this.tabPageModules.BackColor = System.Drawing.Color.LightSteelBlue;
      this.tabPageModules.Controls.Add(this.panelApps);
      this.tabPageModules.Controls.Add(this.panelModules);
      resources.ApplyResources(this.tabPageModules, "tabPageModules");
      this.tabPageModules.Name = "tabPageModules";
      this.tabPageModules.UseVisualStyleBackColor = true;
      // 
      // tabPageApplications
      // 
      this.tabPageApplications.BackColor = System.Drawing.Color.LightSteelBlue;
      this.tabPageApplications.Controls.Add(this.headPrograms);
      resources.ApplyResources(this.tabPageApplications, "tabPageApplications");
      this.tabPageApplications.Name = "tabPageApplications";
      this.tabPageApplications.UseVisualStyleBackColor = true;
      // 
      // MainForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.LightSteelBlue;
      this.Controls.Add(this.panMenu);
      this.Controls.Add(this.tabControlShell);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.Name = "MainForm";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.panMenu.ResumeLayout(false);
      this.panelWireless.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlueTooth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWIFI)).EndInit();
      this.panelDateTime.ResumeLayout(false);
      this.panelModules.ResumeLayout(false);
      this.panelApps.ResumeLayout(false);
      this.headPrograms.ResumeLayout(false);
      this.panProgramsActions.ResumeLayout(false);
      this.tabControlShell.ResumeLayout(false);
      this.tabPageModules.ResumeLayout(false);
      this.tabPageApplications.ResumeLayout(false);
      this.ResumeLayout(false);

    }
#endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Construct an instance of this object type.
    /// </summary>
    public MainForm()
    {
      // Must run first, because every later statement sizes, colours or reads the controls it
      // creates.
      InitializeComponent();

      // Fixed pixel layout of the Modules tab. The modules panel takes rows 0 to 296, leaving a
      // 2-pixel gap before the applications panel at 299. The running-application label is laid
      // exactly over the application list, so SetAppListAvailability can show one or the other in
      // the same place.
      panelModules.Size = new System.Drawing.Size(502, 297);
      panelModules.Location = new System.Drawing.Point(0, 0);
      listModules.BackColor = Color.White;
      listModules.Location = new Point(1, panelModules.HeaderHeight);

      panelApps.Location = new System.Drawing.Point(0, 299);
      panelApps.Size = new System.Drawing.Size(502, 114);
      listApplications.BackColor = Color.White;
      listApplications.Size = new Size(386, 89);
      lblAppRunning.Location = listApplications.Location;
      lblAppRunning.Size = listApplications.Size;


      // The programs panel fills the Applications tab at 502 by 413, the same total height as the
      // module tab's two panels and their gap (297 + 2 + 114).
      headPrograms.Location = new System.Drawing.Point(0, 0);
      headPrograms.Size = new Size(502, 413);
      listPrograms.Size = new Size(500, 337);
      listPrograms.BackColor = Color.White;

      // Init platform state
      if (Program.Backplane != null)
      {
        // Bit 0x02 of byte 17 in the backplane EEPROM sets builtinWirelessPresent. Without a
        // backplane, backplaneBytes stays null and the flag stays false. LogStartup later reads
        // byte 18 from it, or writes N/A while it is null.
        backplaneBytes = Program.Backplane.IdentificationEeprom.GetBytes();
        builtinWirelessPresent = (backplaneBytes[17] & 0x02) == 0x02;
      }

      // Init version based settings
      Text = GetAppTitle();

      // Without built-in wireless both icons start disabled. BlueToothON enables the Bluetooth
      // icon later if a radio is found.
      pictureBoxWIFI.Enabled = pictureBoxBlueTooth.Enabled = builtinWirelessPresent;
      // Created once and reused by RefreshWIFIIcon for every BeginInvoke.
      updateWIFIDelegate = new UpdateWIFIDelegate(UpdateWIFI);

      // Init Module and Programs tabs
      tabPageModules.ImageIndex = 0;
      // Indices into imageListTabControl, whose first two keys are Module.bmp and Apps.bmp.
      tabPageApplications.ImageIndex = 1;

      // Platform log
      try
      {
        // The log is optional. When this platform rejects it, the form runs without logging.
        f200Log = new PlatformLog();
      }
      catch (NotSupportedException)
      {
      }

      // Fill programs list
      BuildProgramsList();

      RefreshDateTime();
      UpdateCurrentCulture();
      SetColors();
      // BuildMainMenu adds five items in this order: power meter, fiber scope, file manager,
      // control panel, system info. The menuBar.MenuButtons indices 0, 1 and 4 used further down
      // follow that order, so this call has to stay before them.
      BuildMainMenu();
      AdaptTextForLanguage();

      // Create the hotkeys
      RegisterHotKeys();

      // Register private message to update quick launch key assignement
      messageStartupApplicationChanged = SafeNativeMethods.RegisterWindowMessage("RALSANEX_KERNOS_CONTROLPANELS_STARTUPAPPLICATION_CHANGED");
      // A zero id means registration failed. The Win32 error is read immediately, before any other
      // call can overwrite it, and becomes part of the exception.
      if (messageStartupApplicationChanged == 0)
      {
        int code = Marshal.GetLastWin32Error();
        throw new WindowsApiException(code, "RegisterWindowMessage");
      }

      // Init the power notification
      powerNotif = new PowerNotification(PowerNotificationTypes.All, PowerEventTarget);

      // Init platform detection/application launcher
      platformDetect = new Ralsanex.Kernos.Platform.Detection.Detection();
      appLauncher = new Launcher();
      // appLauncher_ApplicationExited forwards through Invoke to this delegate, which rebuilds the
      // applications list on the UI thread.
      applicationExitedInvoke = new EventHandler(appLauncher_ApplicationExitedInvoke);
      appLauncher.ApplicationExited += new EventHandler(appLauncher_ApplicationExited);

      string appFolder = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
      // The help file is expected beside the executable. GetLocalizedHelpPath looks for culture
      // subfolders of that same directory.
      FTB200v2HelpFilePath = System.IO.Path.Combine(appFolder, FTB200v2HelpName);

      // With the argument true, these calls only search the registry for an installed copy and
      // return the result. The power-meter and probe buttons are therefore enabled only when an
      // install path is registered. The system-info button stays disabled until DetectionDone
      // enables it, once the manifests it displays exist.
      menuBar.MenuButtons[0].Enabled = LaunchPowerMeter(true);
      menuBar.MenuButtons[1].Enabled = LaunchProbe(true); 
      // Help is enabled if either the neutral file or a culture-specific copy exists.
      // btnHelp_Click repeats the lookup at click time.
      btnHelp.Enabled = File.Exists(FTB200v2HelpFilePath) || File.Exists(GetLocalizedHelpPath(FTB200v2HelpFilePath));
      menuBar.MenuButtons[4].Enabled = false;
      try
      {
        // When creating the WLAN client throws Win32Exception, wlanClient stays null and
        // RefreshWIFIIcon returns on every tick without changing the icon.
        wlanClient = new WlanClient();
      }
      catch (System.ComponentModel.Win32Exception)
      {
        
      }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Fits the module list inside the panel border and header, and sizes each item to half the
    /// list height so two modules show at once. With the designed panel height of 297 and header of
    /// 24, the list is 297 - 24 - 1 = 272 pixels high and each item is 136.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      listModules.Width = panelModules.Width-2;
      listModules.Height = (panelModules.Height - panelModules.HeaderHeight-1);
      listModules.ItemHeight = listModules.Height/2;
      base.OnResize(e);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Process change to startup config.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void startup_StartupConfigChanged(object sender, EventArgs e)
    {
      // Reloads the launcher configuration from its store, so the next startup or quick-launch
      // lookup sees the new assignments.
      appLauncher.Configuration.Load();
    }

    /// <summary>
    /// Registers F17 to F20 as global hotkeys on this window with no modifier; WndProc receives
    /// them as WM_HOTKEY carrying the ids used here. Any failure throws out of the constructor, so
    /// the form is not created if, for example, another window already holds one of these keys.
    /// </summary>
    private void RegisterHotKeys()
    {
      // Enable the QuickLaunch 1 key (F17)
      if (!SafeNativeMethods.RegisterHotKey(this.Handle, SafeNativeMethods.HotKeyQuickL1, 0x00, (uint)Keys.F17))
        throw new WindowsApiException(Marshal.GetLastWin32Error(), "RegisterHotKeyQuickLaunch1Down");

      // Enable the QuickLaunch 2 key (F18)
      if (!SafeNativeMethods.RegisterHotKey(this.Handle, SafeNativeMethods.HotKeyQuickL2, 0x00, (uint)Keys.F18))
        throw new WindowsApiException(Marshal.GetLastWin32Error(), "RegisterHotKeyQuickLaunch2Down");
      
      // Enable the QuickLaunch 3 key (F19)
      if (!SafeNativeMethods.RegisterHotKey(this.Handle, SafeNativeMethods.HotKeyQuickL3, 0x00, (uint)Keys.F19))
        throw new WindowsApiException(Marshal.GetLastWin32Error(), "RegisterHotKeyQuickLaunch3Down");

      // Enable the Application Selector key (F20)
      if (!SafeNativeMethods.RegisterHotKey(this.Handle, SafeNativeMethods.HotKeyAppSelect, 0x00, (uint)Keys.F20))
        throw new WindowsApiException(Marshal.GetLastWin32Error(), "RegisterHotKeyApplicationSelectorDown");
    }

    /// <summary>
    /// Runs when the window is first displayed. Detection, battery events, the wireless timer and
    /// the floating window therefore start only once the form is on screen, and the battery
    /// notification is re-armed only after its handlers are attached.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      StartDetection();

      batteryIndicator.BatteryCritical += new EventHandler(batteryIndicator_BatteryCritical);
      batteryIndicator.BatteryLow += new EventHandler(batteryIndicator_BatteryLow);
      batteryIndicator.ResetCriticalNotification();

      // programsViewMode holds the View value saved by SetProgramListViewMode; the matching
      // display button is highlighted to agree with it.
      listPrograms.View = (View)Settings.Default.programsViewMode;
      SetActiveDisplayButton(Settings.Default.programsViewMode);

      wirelessTimer = new System.Timers.Timer(3000);
      wirelessTimer.Elapsed += new System.Timers.ElapsedEventHandler(wirelessTimer_Elapsed);
      wirelessTimer.Start();

      vncFloatingWindow = new VncFloatingWindow();
      vncFloatingWindow.Shown += new EventHandler(vncFloatingWindow_Shown);
      vncFloatingWindow.Show();
        
        // Returns the foreground to the shell after the floating window has been shown.
        SafeNativeMethods.SetForegroundWindow(this.Handle);
    }

    /// <summary>
    /// Adds WS_EX_TOOLWINDOW to the floating window's extended style once it has a handle, which
    /// keeps it out of the taskbar and the Alt+Tab list. The current style is read first and OR-ed
    /// with the new bit, so other extended bits are kept.
    /// </summary>
    void vncFloatingWindow_Shown(object sender, EventArgs e)
    {
      int style = SafeNativeMethods.GetWindowLong(vncFloatingWindow.Handle, SafeNativeMethods.GWL_EXSTYLE);
      style = style | WindowStyle.WS_EX_TOOLWINDOW;
      SafeNativeMethods.SetWindowLong(vncFloatingWindow.Handle, SafeNativeMethods.GWL_EXSTYLE, style);
    }


    /// <summary>
    /// Runs on a thread-pool thread every 3000 ms. Both refresh methods post their UI changes with
    /// BeginInvoke rather than touching controls here.
    /// </summary>
    void wirelessTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      RefreshBluetoothIcon();
      RefreshWIFIIcon();
    }

    #region Startup

    /// <summary>
    /// Each call starts a new worker thread, and the lock inside ThreadDetection keeps overlapping
    /// runs in sequence. detectiondone goes false first, so hotkeys are ignored until the new run
    /// finishes.
    /// </summary>
    private void StartDetection()
    {
      detectiondone = false;
      detectThread = new Thread(ThreadDetection);
      detectThread.Start();
    }

    /// <summary>
    /// Worker body. While holding syncDetection, it runs BeginDetection on the UI thread, queries
    /// the product catalog and platform, hands the catalog to the launcher, then runs DetectionDone
    /// on the UI thread. Invoke blocks until each UI step finishes, so the manifests are complete
    /// before DetectionDone reads them. Disposal, COM and invalid-operation exceptions end the run
    /// quietly; DetectionDone then never runs and detectiondone stays false.
    /// </summary>
    private void ThreadDetection()
    {
      try
      {

        lock (syncDetection)
        {
          // Signal devices detection start
          this.Invoke(new EventHandler(BeginDetection));

          // Detect product
          productManifestCol = platformDetect.GetProductCatalog();
          platformManifest = platformDetect.GetPlatform();


          // Update applications
          appLauncher.UpdateProductCatalog(productManifestCol);
          this.Invoke(new EventHandler(DetectionDone));
        }
      }
      catch (ObjectDisposedException)
      {
      }
      catch (COMException)
      {
      }
      catch (System.InvalidOperationException)
      {
      }
    }

    /// <summary>
    /// Puts the UI into its detecting state. It disables system info, module selection and the
    /// start button, adds a centred, plain-styled placeholder line, and hides the running label.
    /// Update repaints at once because this runs inside the worker's blocking Invoke.
    /// </summary>
    private void BeginDetection(object sender, EventArgs e)
    {
      menuBar.MenuButtons[4].Enabled = false;
      this.listApplications.Items.Clear();

      this.listModules.Enabled = false;
      this.listModules.FirstLineStyle = FontStyle.Regular;
      this.listModules.DrawFirstLineCentered = true;
      this.listModules.Items.Add(Ralsanex.Kernos.MiniShell.Properties.Resources.DetectingModules);
      this.btnStartApp.Enabled = false;
      this.lblAppRunning.Visible = false;

      this.Update();
    }

    /// <summary>
    /// Replaces the placeholder with one item per detected product. The bold, left-aligned
    /// first-line style comes back only when products were found; otherwise the centred style stays
    /// for the no-module message, which is shown in a list left disabled. Startup applications
    /// launch only on a cold start. detectiondone is set last, so hotkeys wait until the lists, the
    /// log and the launches are done.
    /// </summary>
    private void DetectionDone(object sender, EventArgs e)
    {
      menuBar.MenuButtons[4].Enabled = true;
      this.listModules.Items.Clear();
      if (productManifestCol.Count > 0)
      {
        this.listModules.FirstLineStyle = FontStyle.Bold;
        this.listModules.DrawFirstLineCentered = false;
      }
      this.BuildModuleList();
      if (this.listModules.Items.Count == 0)
      {
        this.listModules.Items.Add(Ralsanex.Kernos.MiniShell.Properties.Resources.NoModuleDetected);
      }
      else
      {
        listModules.Enabled = true;
      }

      LogStartup(fromSuspend);

      if (!fromSuspend)
      {
        LaunchStartupApplications();
      }

      SetAppListAvailability();

      detectiondone = true;
    }

    /// <summary>
    /// Launches each configured startup entry on its module address. It runs only from
    /// DetectionDone, and only when the start is not a resume.
    /// </summary>
    private void  LaunchStartupApplications()
    {
      // At start up, iterate through the startup list and launch each applications
      foreach(ModuleApplication ma in appLauncher.Configuration.StartupModuleApplication)
      {
        appLauncher.LaunchApplication(ma.ApplicationManifest, ma.ModuleAddress);
      }
    }

    /// <summary>
    /// Builds one multiline item per product. The lines are: the model name (or the unknown-module
    /// text when the logical name is empty), the logical name, an optional serial number, then a
    /// slot or COM-port line chosen by address type. A serial-bus module therefore gets three or
    /// four lines, the last formatted from AddressSerial with the port prefix and number. The
    /// manifest goes into Tag so that selection handlers can cast it back.
    /// </summary>
    private void BuildModuleList()
    {
      ListBoxItem boxItem;
      foreach (ProductManifest productManifest in productManifestCol)
      {
        boxItem = new ListBoxItem();

        // Model name
        boxItem.Text = productManifest.ModuleManifest.ModelName;
        if (productManifest.ModuleManifest.Name.Length == 0)
          boxItem.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.ModuleUnknownModule;

        // Logical name
        boxItem.Text = boxItem.Text + Environment.NewLine + productManifest.ModuleManifest.Name;

        // Serial number
        if (!string.IsNullOrEmpty(productManifest.ModuleManifest.SerialNumber))
          boxItem.Text = boxItem.Text + Environment.NewLine + string.Format("{0}{1}", Ralsanex.Kernos.MiniShell.Properties.Resources.SN, productManifest.ModuleManifest.SerialNumber);

        // Slot in local bus
        if (productManifest.ModuleManifest.Address.GetType() == typeof(Ralsanex.Kernos.IO.RalleLix.Address))
        {
          Ralsanex.Kernos.IO.RalleLix.Address address = (Ralsanex.Kernos.IO.RalleLix.Address)productManifest.ModuleManifest.Address;
          boxItem.Text = boxItem.Text + Environment.NewLine + string.Format(CultureInfo.CurrentCulture, Ralsanex.Kernos.MiniShell.Properties.Resources.AddressLocalBus, address.Slot);
        }
        else if (productManifest.ModuleManifest.Address.GetType() == typeof(Ralsanex.Kernos.IO.Serial.Address))
        {
          Ralsanex.Kernos.IO.Serial.Address address = (Ralsanex.Kernos.IO.Serial.Address)productManifest.ModuleManifest.Address;
          boxItem.Text = boxItem.Text + Environment.NewLine + string.Format(CultureInfo.CurrentCulture, Ralsanex.Kernos.MiniShell.Properties.Resources.AddressSerial, address.ComPortPrefix, address.ComPortNumber);
        }

        // Keep reference to product
        boxItem.Tag = productManifest;

        // Icon
        if (productManifest.ModuleManifest.Icon != null)
        {
          boxItem.Icon = productManifest.ModuleManifest.Icon;
        }
        else
        {
          boxItem.Icon = Ralsanex.Kernos.MiniShell.Properties.Resources.Module1Slot;
        }

        // Items take the list colour, which the constructor changed from the designer's maroon to
        // white.
        boxItem.BackColor = listModules.BackColor;
        listModules.Items.Add(boxItem);
      }

      // Post-creation logic
      if (listModules.Items.Count > 0)
      {
        // Selecting the first item lets listModules_SelectedIndexChanged build that product's
        // application list. With no items, the running label is hidden instead.
        listModules.SelectedIndex = 0;
      }
      else
      {
        this.lblAppRunning.Visible = false;
      }
    }

    /// <summary>
    /// Rebuilds the applications list for one product in manifest order; StartApplication relies on
    /// this order when it uses the selected index into product.Applications. Icons are added only
    /// for applications that have one, so image indices count icons, not items. For applications A
    /// (no icon), B and C (both with icons), B gets image 0, C image 1 and A none.
    /// </summary>
    private void BuildApplicationList(ProductManifest product)
    {
      this.listApplications.Items.Clear();

      // Set spacing
      int lParam = 6029404;
      SafeNativeMethods.SendMessage(listApplications.Handle, SafeNativeMethods.LVM_SETICONSPACING, 0, lParam);

      this.imgAppIcons.Images.Clear();
      int iconCount = 0;
      foreach (ApplicationManifest application in product.Applications)
      {
        ListViewItem app = new ListViewItem(application.Name);
        if (application.Icon != null)
        {
          this.imgAppIcons.Images.Add(application.Icon);
          app.ImageIndex = iconCount;
          iconCount++;
        }

        this.listApplications.Items.Add(app);
      }

      // Select the first application if available
      if (listApplications.Items.Count > 0)
      {
        listApplications.Items[0].Selected = true;
        btnStartApp.Enabled = listApplications.SelectedIndices.Count > 0;
      }
      
      // Called last: if an application already runs on this module, the list is hidden and the
      // start button disabled, even though the lines above just enabled it.
      SetAppListAvailability();
    }

  /// <summary>
  /// Shows either the applications list or the running label for the selected module. The label
  /// wins when any running application's module address equals that module's address. Nothing
  /// changes when no module is selected. The scan holds the launcher's SyncRoot, so the running set
  /// cannot change mid-scan. This method can only disable the start button, never enable it.
  /// </summary>
  private void SetAppListAvailability()
    {
      bool launcherRunning = false;
      // Set app list/label availability
      if (listModules.Items.Count == 0 || (listModules.SelectedIndex < 0))
        return;

      ProductManifest pman = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;
      lock (appLauncher.SyncRoot) // Make sure applications are not processed and list are accurate
      {
        foreach (RunningApplication running in appLauncher.RunningApplications)
        {
          if ((running.ModuleAddress != null) && (running.ModuleAddress.Equals(pman.ModuleManifest.Address)))
          {
            launcherRunning = true;
            break;
          }
        }
      }

      // Populate apps list
      this.listApplications.Visible = !launcherRunning;
      this.lblAppRunning.Visible = launcherRunning;
      if (launcherRunning)
      {
        btnStartApp.Enabled = false;
      }
    }

    private void appLauncher_ApplicationExited(object sender, EventArgs e)
    {
        // The launcher event is forwarded with a blocking Invoke, so the list rebuild always
        // happens on the UI thread.
        this.Invoke(applicationExitedInvoke);
    }

    private void appLauncher_ApplicationExitedInvoke(object sender, EventArgs e)
    {
      // Rebuilding for the current module also reruns SetAppListAvailability, which brings the
      // list back once the module's application has exited.
      RefreshApplicationsForCurrentProduct();
    }


    /// <summary>
    /// Handle event changes occuring within the shell.
    /// </summary>
    private void SettingsChanged()
    {
      // Called from WndProc for WM_SETTINGCHANGE and WM_TIMECHANGE. The culture and time-zone
      // caches are refreshed together, so later date and time formatting uses the new settings.
      UpdateCurrentCulture();
      UpdateCurrentTimeZone();
    }
    #endregion

    /// <summary>
    /// Refresh the applications available for the selected module.
    /// </summary>
    private void RefreshApplicationsForCurrentProduct()
    {
      // Get product for selected module
      if (listModules.Items.Count > 0 && listModules.SelectedIndex >= 0)
      {
        // The selected item's Tag is the ProductManifest that BuildModuleList stored there.
        ProductManifest product = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;
        BuildApplicationList(product);
      }
    }

    #region Hour, Bluetooth, WIFI

    private void timerHour_Tick(object sender, EventArgs e)
    {
      RefreshDateTime();
    }

    /// <summary>
    /// Writes each label only when its formatted text has changed, which avoids a repaint on most
    /// 3-second ticks.
    /// </summary>
    private void RefreshDateTime()
    {
      DateTime now = DateTime.Now;
      if (this.labelTime.Text != now.ToShortTimeString())
      {
        this.labelTime.Text = now.ToShortTimeString();
      }
      if (this.labelDate.Text != now.ToShortDateString())
      {
        this.labelDate.Text = now.ToShortDateString();
      }
    }

    /// <summary>
    /// Called from the thread-pool timer. It asks for the first Bluetooth radio and posts the ON or
    /// OFF image to the UI thread; a missing Bluetooth library counts as no radio. Both the find
    /// handle and the radio handle are closed in finally, so nothing is held between ticks.
    /// </summary>
    private void RefreshBluetoothIcon()
    {
      IntPtr hRadio = IntPtr.Zero;
      IntPtr hFind = IntPtr.Zero;
      try
      {
        SafeNativeMethods.BLUETOOTH_FIND_RADIO_PARAMS pbtfrp;

        pbtfrp.dwSize = 4;

        hFind = SafeNativeMethods.BluetoothFindFirstRadio(ref pbtfrp, ref hRadio);

        if (hRadio != IntPtr.Zero)
          this.BeginInvoke(new EventHandler(BlueToothON));
        else
          this.BeginInvoke(new EventHandler(BlueToothOFF));
      }
      catch (DllNotFoundException)
      {
        this.BeginInvoke(new EventHandler(BlueToothOFF));
      }
      finally
      {
        if (hFind != IntPtr.Zero)
          SafeNativeMethods.BluetoothFindRadioClose(hFind);
        if (hRadio != IntPtr.Zero)
          SafeNativeMethods.CloseHandle(hRadio);
      }
    }

    /// <summary>
    /// Shows the on image and enables the icon whenever a radio was found, even when the backplane
    /// reports no built-in wireless. Disposal and invalid-operation exceptions from a closing form
    /// are ignored.
    /// </summary>
    private void BlueToothON(object sender, EventArgs e)
    {
      try
      {
        if (!pictureBoxBlueTooth.Enabled)
          pictureBoxBlueTooth.Enabled = true;
        pictureBoxBlueTooth.Image = Ralsanex.Kernos.MiniShell.Properties.Resources.BlueToothON;
      }
      catch (System.ObjectDisposedException)
      {
      }
      catch (System.InvalidOperationException)
      {
      }
    }

    /// <summary>
    /// Shows the off image. The icon is disabled only when no built-in wireless is reported;
    /// otherwise it stays enabled.
    /// </summary>
    private void BlueToothOFF(object sender, EventArgs e)
    {
      try
      {
        if (!builtinWirelessPresent)
          pictureBoxBlueTooth.Enabled = false;
        pictureBoxBlueTooth.Image = Ralsanex.Kernos.MiniShell.Properties.Resources.BlueToothOFF1;
      }
      catch (System.ObjectDisposedException)
      {
      }
      catch (System.InvalidOperationException)
      {
      } 
    }

    /// <summary>
    /// Chooses an image from the first WLAN interface only: connecting while discovering, detected
    /// once an ad hoc network has formed, a signal level when connected, and off for every other
    /// state, for no interface, or when the query throws Win32Exception. Connected quality maps by
    /// upper bounds 15, 20, 40, 60 and 80 to levels 0 to 4, and anything above 80 to level 5;
    /// quality 35 gives level 2, and 81 gives level 5.
    /// </summary>
    private void RefreshWIFIIcon()
    {
      if (wlanClient == null)
        return;
      Image image = null;
      try
      {
        if (wlanClient.Interfaces.Length > 0 && wlanClient.Interfaces[0].InterfaceState == WlanInterfaceState.Discovering)
        {
          image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Connecting;
        }
        else if (wlanClient.Interfaces.Length > 0 && wlanClient.Interfaces[0].InterfaceState == WlanInterfaceState.AdHocNetworkFormed)
        {
          image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Detected;
        }
        else if (wlanClient.Interfaces.Length > 0 && wlanClient.Interfaces[0].InterfaceState == WlanInterfaceState.Connected)
        {
          uint signalQuality = wlanClient.Interfaces[0].CurrentConnection.wlanAssociationAttributes.wlanSignalQuality;
          if (signalQuality <= 15)
            image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Level_0;
          else if (signalQuality <= 20)
            image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Level_1;
          else if (signalQuality <= 40)
            image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Level_2;
          else if (signalQuality <= 60)
            image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Level_3;
          else if (signalQuality <= 80)
            image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Level_4;
          else
            image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Level_5;
        }
        else
        {
          image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Off;
        }
      }
      catch (System.ComponentModel.Win32Exception)
      {
        image = Ralsanex.Kernos.MiniShell.Properties.Resources.WiFi_Off;
      }
      finally
      {
        // The chosen image is posted from finally, so the error path also updates the icon.
        if (image != null)
          this.BeginInvoke(updateWIFIDelegate, new object[] { image }); 
      }
    }

    /// <summary>
    /// Runs on the UI thread through updateWIFIDelegate. Exceptions from a disposed or closing form
    /// are ignored.
    /// </summary>
    private void UpdateWIFI(Image image)
    {
      try
      {
        pictureBoxWIFI.Image = image;
      }
      catch (System.ObjectDisposedException)
      {
      }
      catch (System.InvalidOperationException)
      {
      }
    }

    #endregion

    #region Apps/Module buttons

    private void listModules_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Every selection change, including the one BuildModuleList makes, rebuilds the applications
      // list.
      RefreshApplicationsForCurrentProduct();
    }

    private void btnToggleKbd_Click(object sender, EventArgs e)
    {
      StartTouchit();
    }

    /// <summary>
    /// Starts the on-screen keyboard program from its fixed folder under Program Files if it
    /// exists; otherwise the request does nothing. The keyboard button, the application selector
    /// and the first two quick-launch keys all use it.
    /// </summary>
    private void StartTouchit()
    {
      string touchItFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Chessware\\TouchIt\\TouchIt.exe");
      if (File.Exists(touchItFile))
        Process.Start(touchItFile);
    }

    private void listApplications_ItemActivate(object sender, EventArgs e)
    {
      StartApplication();
    }

    private void btnStartApp_Click(object sender, EventArgs e)
    {
      StartApplication();
    }

    /// <summary>
    /// Start a new application using the current settings.
    /// </summary>
    private void StartApplication()
    {
      // Just make sure we do have a selected module
      if (listModules.SelectedIndex < 0)
        return;

      // Get product for currently selected application.
      ProductManifest pman = (ProductManifest)listModules.Items[listModules.SelectedIndex].Tag;

      // Make sure an application is selected
      if (listApplications.SelectedIndices.Count > 0)
      {
        // The selected index maps straight into pman.Applications, because BuildApplicationList
        // adds the items in manifest order.
        int appIndex = listApplications.SelectedIndices[0];
        
        try
        {
          lock (appLauncher.SyncRoot)
          {
            // One application per module address: if anything already runs on this module, it is
            // brought forward, even when a different application is selected.
            RunningApplication app = appLauncher.RunningApplications.FindByModuleAddress(pman.ModuleManifest.Address);

            if (app != null)
            {
              app.BringToForeground();
            }
            else
            {
              // The start message is shown before the launch call, and both catch blocks hide it
              // again before reporting the error.
              DisplayStartMessage();
              appLauncher.LaunchApplication(pman.Applications[appIndex], pman.ModuleManifest.Address);
            }
          }
        }
        catch (System.IO.FileNotFoundException)
        {
          HideStartMessage();
          System.Windows.Forms.MessageBox.Show(this, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormFileNotFoundException, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        catch (Exception ex)
        {
          HideStartMessage();
          System.Windows.Forms.MessageBox.Show(this, String.Format(CultureInfo.CurrentCulture, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormErrorWhileLaunching, ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Deselect applications
        foreach (int idx in listApplications.SelectedIndices)
          listApplications.Items[idx].Selected = false;

        // Update apps list availability
        SetAppListAvailability();
      }
    }

    private void listApplications_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Start is enabled only while an application is selected.
      btnStartApp.Enabled = listApplications.SelectedIndices.Count > 0;
    }
    #endregion

    #region Menus

    #region Menu Bar

    private void PowerMeter_Click(object sender, System.EventArgs e)
    {
      LaunchPowerMeter(false);
    }

    private void FiberScope_Click(object sender, System.EventArgs e)
    {
      LaunchProbe(false);
    }

    private bool LaunchPowerMeter(bool validIntallationOnly)
    {
      // Power meter lookup under SPSN PMTR, bound to serial address 2, so a copy already running
      // on that address is brought forward instead of started again.
      return LaunchShellDefinedApplication("PMTR", "power meter", "powermeter.exe", new Ralsanex.Kernos.IO.Serial.Address(2), validIntallationOnly);
    }
    
    private bool LaunchProbe(bool validIntallationOnly)
    {
      // The probe has no module address, so a running copy is matched by its manifest instead.
      return LaunchShellDefinedApplication("FIBERPROBE", "Ralsanex.FiberInspectionProbe", "Ralsanex.FiberInspectionProbe.exe", null, validIntallationOnly);
    }

    private void FileManager_Click(object sender, System.EventArgs e)
    {
      Process.Start("explorer.exe");
    }

    private void ControlPanel_Click(object sender, System.EventArgs e)
    {
      Process.Start("control.exe");
    }
    #endregion

    /// <summary>
    /// Looks for the first installed copy under HKLM\SOFTWARE\Ralsanex\Installed
    /// Products\&lt;SOLN&gt;\&lt;SeqPID&gt;\&lt;SPSN&gt;\&lt;shell&gt;. In validation mode it only
    /// reports whether a non-empty InstallPath1 exists. Nothing is launched and no message is
    /// shown.
    /// </summary>
    private bool LaunchShellDefinedApplication(string SPSN, string applicationName, string applicationTarget, object address, bool validIntallationOnly)
    {
      const string SubKeyInstalledProducts = @"SOFTWARE\Ralsanex\Installed Products";
      // Walks every SOLN and SeqPID subkey and, under each, the children of the SPSN subkey. The
      // first child with a non-empty InstallPath1 ends the search.
      using (RegistryKey keyInstalledProduts = Registry.LocalMachine.OpenSubKey(SubKeyInstalledProducts))
      {
        if (keyInstalledProduts != null)
        {
          foreach (string SOLN in keyInstalledProduts.GetSubKeyNames())
          {
            using (RegistryKey keySOLN = keyInstalledProduts.OpenSubKey(SOLN))
            {
              if (keySOLN != null) // Loop on all SOLN
              {
                foreach (string SeqPID in keySOLN.GetSubKeyNames())
                {
                  using (RegistryKey keySeqPID = keySOLN.OpenSubKey(SeqPID))
                  {
                    if (keySeqPID != null) // Loop on all SeqPID
                    {
                      using (RegistryKey keyShell = keySeqPID.OpenSubKey(SPSN))
                      {
                        if (keyShell != null)
                        {
                          // The first subkey under SPSN with a non-empty InstallPath1 is used.
                          foreach (string shell in keyShell.GetSubKeyNames()) // Use the first installed shell
                          {
                            using (RegistryKey keySPSN = keyShell.OpenSubKey(shell))
                            {
                              // InstallPath1 is joined to the executable name by plain string
                              // concatenation, so it has to end with a separator. For example,
                              // C:\Tools\ plus powermeter.exe gives C:\Tools\powermeter.exe.
                              string Path = keySPSN.GetValue("InstallPath1", string.Empty).ToString();
                              if (Path != string.Empty) // Found installed shell
                              {
                                if (validIntallationOnly == true)
                                  return true;

                                // For FIBERPROBE only: if the primary executable is missing, name
                                // and target switch to the FiberScope pair before the manifest is
                                // built.
                                if ((SPSN == "FIBERPROBE") && (System.IO.File.Exists(Path + applicationTarget) == false))
                                {
                                  applicationName = "Ralsanex.Kernos.FiberScope";
                                  applicationTarget = "Ralsanex.Kernos.FiberScope.exe";
                                }

                                ApplicationManifest appMan = new ApplicationManifest();
                                appMan.FileName = Path + applicationTarget;
                                // SingleInstance is set on the manifest, and the
                                // running-application lookups below bring an existing copy forward
                                // before any launch is attempted.
                                appMan.SingleInstance = true;
                                appMan.Name = applicationName;

                                try
                                {
                                  if (address != null)
                                  {
                                    RunningApplication app = appLauncher.RunningApplications.FindByModuleAddress(address);

                                    if (app != null)
                                    {
                                      app.BringToForeground();
                                    }
                                    else
                                    {
                                      DisplayStartMessage();
                                      this.appLauncher.LaunchApplication(appMan, address);
                                    }
                                  }
                                  else
                                  {
                                    RunningApplication appFromRunningApps = appLauncher.RunningApplications.FindByApplicationManifest(appMan);

                                    if (appFromRunningApps != null)
                                    {
                                      appFromRunningApps.BringToForeground();
                                    }
                                    else
                                    {
                                      DisplayStartMessage();
                                      appLauncher.LaunchApplication(appMan);
                                    }
                                  }
                                }
                                catch (FileNotFoundException)
                                {
                                  HideStartMessage();
                                  System.Windows.Forms.MessageBox.Show(this, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormFileNotFoundException, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                catch (Exception ex)
                                {
                                  HideStartMessage();
                                  System.Windows.Forms.MessageBox.Show(this, String.Format(CultureInfo.CurrentCulture, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormErrorWhileLaunching, ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                // True means an install was found; a failed launch has already
                                // been reported in a message box.
                                return true;
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Reached only when no install was found. Validation calls made from the constructor stay
      // silent.
      if (validIntallationOnly == false)
        System.Windows.Forms.MessageBox.Show(this, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormFileNotFoundException, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

      return false;
    }

    #region Power Notification

    /// <summary>
    /// Handles power broadcasts. On suspend it clears both lists on the UI thread and marks the
    /// detector disconnected. On any of the three resume kinds it reconnects, flags the start as a
    /// resume, starts a new detection thread, closes the critical-battery window through its Closed
    /// handler, and re-arms the critical notification. Standby and every other status are ignored,
    /// and the result is always true.
    /// </summary>
    private bool PowerEventTarget(PowerBroadcastStatus status)
    {
      switch (status)
      {
        // Suspend/Save State event
        case PowerBroadcastStatus.Suspend:
          this.Invoke((MethodInvoker)delegate
          {
            this.listModules.Items.Clear();
            // ListView.Clear removes columns as well as items; BuildApplicationList later adds
            // only items.
            this.listApplications.Clear();
          });
          this.platformDetect.Connected = false;
          break;

        // Resume event
        case PowerBroadcastStatus.ResumeSuspend:
        case PowerBroadcastStatus.ResumeAutomatic:
        case PowerBroadcastStatus.ResumeCritical:
          this.platformDetect.Connected = true;
          fromSuspend = true;
          StartDetection();
          if (frmCriticalBattery != null)
          {
            this.Invoke(new EventHandler(frmCriticalBattery_Closed));
          }
          this.batteryIndicator.ResetCriticalNotification();
          break;

        case PowerBroadcastStatus.Standby:
          break;
      }

      return true;
    }
    #endregion

    #region Battery

    /// <summary>
    /// Writes a block with the battery level and the AC state; a level outside 0 to 100, such as
    /// 255, logs as Unknown. Without a battery it writes fixed None and True lines. Invariant
    /// culture keeps the text the same in any locale. Nothing is written when the log is absent,
    /// and NotSupportedException from Write is ignored.
    /// </summary>
    private void LogBatteryState()
    {
      StringBuilder text = new StringBuilder();

      text.Append("\r\nBattery State Changed\r\n");
      text.Append("*********************************\r\n");
      if (batteryIndicator.BatteryPresent)
      {
        if (batteryIndicator.PowerLevel >= 0 && batteryIndicator.PowerLevel <= 100)
          text.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  Battery Level: {0}%\r\n", batteryIndicator.PowerLevel));
        else
          text.Append("  Battery Level: Unknown\r\n");

        text.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  AC Power: {0}\r\n", batteryIndicator.Plugged));
      }
      else
      {
        text.Append("  Battery: None\r\n");
        text.Append("  AC Power: True\r\n");
      }
      text.Append("*********************************");

      try
      {
        if (this.f200Log != null)
          this.f200Log.Write(text.ToString());
      }
      catch (NotSupportedException)
      {
      }
    }
    #endregion

    #region Diagnostic

    #region SystemInfo

    void SystemInfo_Click(object sender, EventArgs e)
    {
      // Shows the manifests from the last detection in a modal dialog. The dialog is disposed
      // explicitly afterwards, because ShowDialog leaves the form undisposed.
      SystemInfo frm = new SystemInfo(this.Text);
      frm.PlatformInfo = this.platformManifest;
      frm.ProductsInfo = this.productManifestCol;
      frm.ShowDialog(this);
      frm.Dispose();
    }
    #endregion
    #endregion

    private void btnHelp_Click(object sender, EventArgs e)
    {
      // The culture-specific help file is resolved at click time, so a UI-language change after
      // startup is honoured; nothing happens if the resolved file is missing.
      string helpFilePath = GetLocalizedHelpPath(FTB200v2HelpFilePath);
      if (File.Exists(helpFilePath))
      {
        Ralsanex.Kernos.Windows.Forms.Help.ShowHelp(this, helpFilePath);
      }
    }
    #endregion
    #endregion

    #region HotKeys

    private void QuickLaunch1Down()
    {

      // Ignored until detection finishes. Then it either starts the keyboard or launches the
      // configured application for a local-bus address chosen by slot count. A one-slot platform
      // with at least one product uses address (0, 0, 1, 1); anything else uses (0, 0, 1, 0). A
      // platform manifest that is not an FtbPlatformManifest counts as two slots.
      if (!detectiondone)
        return;

      if (this.appLauncher.Configuration.LaunchVirtualKeyboardOnQuickLaunch1)
      {
        StartTouchit();
      }
      else
      {
        FtbPlatformManifest ftbPlatformManifest = this.platformManifest as FtbPlatformManifest;
        int port = 2;
        if (ftbPlatformManifest != null)
        {
          port = ftbPlatformManifest.SlotCount;
        }

        object appAddress;
        if (port == 1 && this.appLauncher.ProductCatalog.Count > 0)
        {
          appAddress = new Ralsanex.Kernos.IO.RalleLix.Address(0, 0, (ushort)1, (ushort)1);
        }
        else
        {
          appAddress = new Ralsanex.Kernos.IO.RalleLix.Address(0, 0, (ushort)1, (ushort)0);
        }
        LaunchConfiguredApp(appAddress);
      }

    }

    private void QuickLaunch2Down()
    {
      // After detection, the keyboard flag is checked first, then the power-meter flag; otherwise
      // whatever is configured for address (0, 0, 1, 1) is launched.
      if (!detectiondone)
        return;

      if (this.appLauncher.Configuration.LaunchVirtualKeyboardOnQuickLaunch2)
      {
        StartTouchit();
      }
      else if (this.appLauncher.Configuration.LaunchPowerMeterOnQuickLaunch2)
      {
        LaunchPowerMeter(false);
      }
      else
      {
        object appAddress = new Ralsanex.Kernos.IO.RalleLix.Address(0, 0, (ushort)1, (ushort)1);
        LaunchConfiguredApp(appAddress);
      }
    }

    /// <summary>
    /// Brings forward an application already running on this address. Otherwise it launches the
    /// configured one only if the configuration has an entry, so an unassigned key does nothing.
    /// Both lookups and the launch hold SyncRoot, and the availability refresh runs afterwards in
    /// every case.
    /// </summary>
    private void LaunchConfiguredApp(object address)
    {
      try
      {
        lock (appLauncher.SyncRoot)
        {
          RunningApplication app = appLauncher.RunningApplications.FindByModuleAddress(address);
          if (app != null)
          {
            app.BringToForeground();
          }
          else
          {
            ModuleApplication startupConfig = appLauncher.GetConfiguredModuleApplication(address);
            if (startupConfig != null)
            {
              DisplayStartMessage();
              appLauncher.LaunchConfiguredModuleApplication(address);
            }
          }
        }
      }
      catch (System.IO.FileNotFoundException)
      {
        HideStartMessage();
        System.Windows.Forms.MessageBox.Show(this, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormFileNotFoundException, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        HideStartMessage();
        System.Windows.Forms.MessageBox.Show(this, String.Format(CultureInfo.CurrentCulture, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormErrorWhileLaunching, ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      SetAppListAvailability();
    }

    private void QuickLaunch3Down()
    {
      // Opens the probe application only once detection is done.
      if (!detectiondone)
        return;

      LaunchProbe(false);
    }

    private void ApplicationSelectorDown()
    {
      // Keeps a single selector: a second press only brings the existing one to the front.
      if (appSelector != null)
      {
          SafeNativeMethods.SetForegroundWindow(appSelector.Handle);
        return;
      }

      appSelector= new AppSelector();
      appSelector.SnapShotRequest += new EventHandler(appSelector_SnapShotRequest);
      appSelector.ShowKeyboardRequest += new EventHandler(appSelector_ShowKeyboardRequest);
      appSelector.Disposed += new EventHandler(appSelector_Disposed);
      appSelector.Show();
    }

    void appSelector_SnapShotRequest(object sender, EventArgs e)
    {
      TakeScreenCapture();
    }

    void appSelector_ShowKeyboardRequest(object sender, EventArgs e)
    {
      StartTouchit();
    }

    void appSelector_Disposed(object sender, EventArgs e)
    {
      // Detaches the handlers and clears the field, so the next press creates a new selector.
      appSelector.ShowKeyboardRequest -= new EventHandler(appSelector_ShowKeyboardRequest);
      appSelector.Disposed -= new EventHandler(appSelector_Disposed);
      appSelector = null;
    }

    private void TakeScreenCapture()
    {
      // The capture runs on its own thread, so the delay below does not block the UI.
      Thread _screenCbaptureThread = new Thread(new ThreadStart(ThreadTakeScreenCapture));
      _screenCbaptureThread.Start();
    }

    private void ThreadTakeScreenCapture()
    {
      // Give a slight delay so that we are not captured with the Quick Launch Panel alive
      Thread.Sleep(200);

      // Starts the snapshot executable from its fixed Program Files folder with the argument
      // shown, but only if the file exists.
      string screenCaptureAbsoluteDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Screen Snapshot");
      string filename = System.IO.Path.Combine(screenCaptureAbsoluteDirectory, "ScreenSnapshot.exe ");
      if (File.Exists(filename))
        Process.Start(filename, "t");
    }
    #endregion

    #region Start App Window

    void startAppWindow_Disposed(object sender, EventArgs e)
    {
      startAppWindow = null;
    }


    /// <summary>
    /// Replaces any current start message with a new one. HideStartMessage disposes the old window,
    /// whose Disposed handler nulls the field, so the null check then creates, shows, brings
    /// forward and paints a fresh window. Refresh paints it at once because the launch call that
    /// follows runs on this same thread.
    /// </summary>
    private void DisplayStartMessage()
    {
      this.HideStartMessage();

      if (startAppWindow == null)
      {
        startAppWindow = new StartApp();
        startAppWindow.Disposed += new EventHandler(startAppWindow_Disposed);
        startAppWindow.Show();
          SafeNativeMethods.SetForegroundWindow(startAppWindow.Handle);
        startAppWindow.Refresh();
      }
    }

    private void HideStartMessage()
    {
      // Disposing also clears startAppWindow, through startAppWindow_Disposed.
      if (startAppWindow != null)
      {
        startAppWindow.Dispose();
      }
    }
    #endregion

    #region Culture
    /// <summary>
    /// Update the current culture that will be used for our dialog boxes.
    /// </summary>
    private void UpdateCurrentCulture()
    {
      // Reaches a private static field of CultureInfo by reflection. If the runtime has no such
      // field, nothing changes.
      FieldInfo culture = typeof(CultureInfo).GetField("m_userDefaultCulture", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
      if (culture != null)
      {
        // Built from the user default LCID with user overrides, given this shell's short time
        // pattern, and made read-only before it is stored.
        CultureInfo cultureInfo = new CultureInfo(SafeNativeMethods.GetUserDefaultLCID(), true);
        SafeNativeMethods.UpdateShortTimePattern(cultureInfo);
        cultureInfo = CultureInfo.ReadOnly(cultureInfo);
        culture.SetValue(null, cultureInfo);
      }
    }

    /// <summary>
    /// Update the current timezone according to the changes made in the shell
    /// </summary>
    private void UpdateCurrentTimeZone()
    {
      // Clearing the cached TimeZone instance makes the runtime build it again from current system
      // settings on next use. When the field is not found, this does nothing.
      FieldInfo timeZoneInfo = typeof(TimeZone).GetField("currentTimeZone", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
      if (timeZoneInfo != null)
      {
        timeZoneInfo.SetValue(null, null);
      }
    }
    #endregion

    #region battery indicator
    /// <summary>
    /// Logs the battery state, then shows one critical-battery window, creating it on first use and
    /// showing it only when it is not already visible.
    /// </summary>
    private void batteryIndicator_BatteryCritical(object sender, EventArgs e)
    {
      LogBatteryState();

      if (frmCriticalBattery == null)
      {
        frmCriticalBattery = new CriticalBattery();
        frmCriticalBattery.Closed += new EventHandler(frmCriticalBattery_Closed);
      }

      if (!frmCriticalBattery.Visible)
      {
        frmCriticalBattery.Show();
          SafeNativeMethods.SetForegroundWindow(frmCriticalBattery.Handle);
      }
    }

    /// <summary>
    /// Runs when the window closes and on resume. It detaches, disposes and clears the window, so
    /// the next critical event creates a new one.
    /// </summary>
    void frmCriticalBattery_Closed(object sender, EventArgs e)
    {
      frmCriticalBattery.Closed -= new EventHandler(frmCriticalBattery_Closed);
      frmCriticalBattery.Dispose();
      frmCriticalBattery = null;
    }

    private void batteryIndicator_BatteryLow(object sender, EventArgs e)
    {
      // A low-battery event is only logged; no window is shown.
      LogBatteryState();
    }
    #endregion

    #region programs

    /// <summary>
    /// Applies the view and saves it to user settings, which OnShown reads on the next start.
    /// </summary>
    private void SetProgramListViewMode(View viewMode)
    {
      listPrograms.View = viewMode;
      Settings.Default.programsViewMode = viewMode;
      Settings.Default.Save();
    }

    /// <summary>
    /// Collects candidate files from the user's Programs folder, from the folder SHGetFolderPath
    /// returns, and from named subfolders of it. It then rebuilds the list and the image list from
    /// scratch. fsquirt.exe, when present, goes first, so its image index 0 matches the first image
    /// added. Each other file is added only if it is not hidden, the launcher accepts it as an
    /// application shortcut, and the shell flags it as a link.
    /// </summary>
    private void BuildProgramsList()
    {
      List<string> appLinks = new List<string>();

      //Internet Explorer
      string IEShortcut = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "Internet Explorer.lnk");
      if (System.IO.File.Exists(IEShortcut))
        appLinks.Add(IEShortcut);

      //TightVNC shortcuts
      StringBuilder programFolder = new StringBuilder(260);
      SafeNativeMethods.SHGetFolderPath(IntPtr.Zero, 0x0017, IntPtr.Zero, 0, programFolder);
      string tightVnc = System.IO.Path.Combine(programFolder.ToString(), "TightVNC");
      if (Directory.Exists(tightVnc))
      {
        string linkStart = System.IO.Path.Combine(tightVnc, "Launch TightVNC Server.lnk");
        if (System.IO.File.Exists(linkStart))
          appLinks.Add(linkStart);

        string linkStop= System.IO.Path.Combine(tightVnc, "Stop TightVNC Server.lnk");
        if (System.IO.File.Exists(linkStop))
          appLinks.Add(linkStop);
      }

      //Programs
      string dir = System.IO.Path.Combine(programFolder.ToString(), "DORLEREX\\Programs");
      if (Directory.Exists(dir))
        appLinks.AddRange(Directory.GetFiles(dir));

      dir = System.IO.Path.Combine(programFolder.ToString(), "DORLEREX\\Update Manager");
      if (Directory.Exists(dir))
        appLinks.AddRange(Directory.GetFiles(dir));

      listPrograms.Items.Clear();
      imageListPrograms.Images.Clear();

      //Add Fsquirt.exe
      if (System.IO.File.Exists("C:\\windows\\system32\\fsquirt.exe"))
      {
        ListViewItem app = new ListViewItem();
        app.ImageIndex = 0;
        app.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.fsquirt;
        FileInfo fileInfo = new FileInfo("C:\\windows\\system32\\fsquirt.exe");
        app.Tag = fileInfo;

        listPrograms.Items.Add(app);
        imageListPrograms.Images.Add(global::Ralsanex.Kernos.MiniShell.Properties.Resources.bluetooth32);
      }

      StringBuilder target = new StringBuilder(1024);

      foreach (string file in appLinks)
      {
        FileInfo fileInfo = new FileInfo(file);

        // Hidden files and files the launcher does not treat as application shortcuts are skipped
        // here; the link check below filters further.
        if ((fileInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && Launcher.IsApplicationShortcut(fileInfo.FullName))
        {
          ListViewItem item = new ListViewItem();
          item.Text = System.IO.Path.GetFileNameWithoutExtension(file);

          string linkPath = file;
          // Get the properties
          SafeNativeMethods.SHFILEINFO shfi;
          SafeNativeMethods.SHGetFileInfo(linkPath, 0, out shfi, SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ATTRIBUTES);
          if ((shfi.dwAttributes & SafeNativeMethods.SFGAO.LINK) == SafeNativeMethods.SFGAO.LINK)
          {
            linkPath = file;
            SafeNativeMethods.WIN32_FIND_DATAW findData = new SafeNativeMethods.WIN32_FIND_DATAW();
            StringBuilder targetPath = new StringBuilder(1024 + 2);
            SafeNativeMethods.IShellLinkW nativeLink = (SafeNativeMethods.IShellLinkW)new SafeNativeMethods.ShellLink();
            if (File.Exists(file))
            {
              SafeNativeMethods.IPersistFile link = (SafeNativeMethods.IPersistFile)nativeLink;
              link.Load(file, 0);
            }
            // Reads the link target; a quoted target loses its first and last characters, so
            // "C:\A\b.exe" becomes C:\A\b.exe. When that target exists, its icon is used;
            // otherwise the link file's own icon is.
            nativeLink.GetPath(targetPath, targetPath.Capacity, out findData, SafeNativeMethods.SLGP_FLAGS.SLGP_UNCPRIORITY);

            string appTarget = targetPath.ToString();
            if (appTarget.StartsWith(@"""") == true)
            {
              appTarget = appTarget.Substring(1, appTarget.Length - 2);
            }
            if (File.Exists(appTarget) == true)
            {
              linkPath = appTarget;
            }

            try
            {
              // Get the path
              SafeNativeMethods.SHGetFileInfo(linkPath, 0, out shfi, SafeNativeMethods.SHFILEINFO.Size, SafeNativeMethods.SHGFI.ICON);
              // The icon handle from SHGetFileInfo is the caller's to free. A managed clone is
              // made before DestroyIcon releases it, and a failed DestroyIcon throws into the
              // catch below, which adds the item without an image.
              Icon ico = Icon.FromHandle(shfi.hIcon);
              Icon iconCopy = (Icon)ico.Clone();
              ico.Dispose();
              int retVal = SafeNativeMethods.DestroyIcon(shfi.hIcon);
              if (retVal == 0)
              {
                int code = Marshal.GetLastWin32Error();
                throw new WindowsApiException(code, "DestroyIcon");
              }
              target = new StringBuilder(1024 + 2);
              nativeLink.GetArguments(target, target.Capacity);

              imageListPrograms.Images.Add(iconCopy);
              iconCopy.Dispose();
              item.Tag = fileInfo;
              // The item uses the index of the image just added, keeping items and images in step.
              item.ImageIndex = (imageListPrograms.Images.Count - 1);
              listPrograms.Items.Add(item);
            }
            catch
            {
              item.Tag = fileInfo;
              listPrograms.Items.Add(item);
            }
            finally
            {
              // The shell link COM object is released whether or not an icon was obtained.
              Marshal.ReleaseComObject(nativeLink);
            }
          }
        }
      }
    }

    private void listPrograms_ItemActivate(object sender, EventArgs e)
    {
      StartProgram();
    }

    private void listPrograms_SelectedIndexChanged(object sender, EventArgs e)
    {
      // MultiSelect is off, so Start is enabled exactly when one program is selected.
      btnStartProgram.Enabled = listPrograms.SelectedIndices.Count == 1;
    }

    private void btnStartProgram_Click(object sender, EventArgs e)
    {
      StartProgram();
    }

    /// <summary>
    /// Start a program using the current settings.
    /// </summary>
    private void StartProgram()
    {
      // Make sure an application is selected
      if (listPrograms.SelectedIndices.Count == 0)
        return;

      int iindex = listPrograms.SelectedIndices[0];

      // Tag is the FileInfo of the shortcut, or of fsquirt.exe, set by BuildProgramsList.
      FileInfo fileInfo = (FileInfo)listPrograms.Items[iindex].Tag;
      // If the selected file no longer exists, the whole list is rebuilt instead of launching
      // anything.
      if (System.IO.File.Exists(fileInfo.FullName))
      {
        ApplicationManifest appMan = new ApplicationManifest();
        appMan.Name = fileInfo.FullName;
        appMan.SingleInstance = true;
        appMan.FileName = fileInfo.FullName;

        // Resolution happens before the name test below, which reads appMan.FileName after this
        // call.
        Launcher.ResolveApplicationManifestShortcut(appMan);

        try
        {
          // No start message for a target ending with this file name; every other launch shows
          // one, and a failure hides it again.
          if (appMan.FileName.EndsWith("WinVNC.exe") == false)
            DisplayStartMessage();

          appLauncher.LaunchApplication(appMan);
        }
        catch (Exception ex)
        {
          HideStartMessage();
          System.Windows.Forms.MessageBox.Show(this, String.Format(CultureInfo.CurrentCulture, Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormErrorWhileLaunching, ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      else
      {
        BuildProgramsList();
      }
    }
    #endregion

    #region Keyboard

    protected override void OnKeyUp(KeyEventArgs e)
    {
      // Closes the form on a key-up of F4 with Alt as the only modifier. KeyPreview is on, so the
      // form sees the key before its child controls.
      base.OnKeyUp(e);

      // Close the form on Alt+F4.
      if (e.Modifiers == (Keys.Alt) &&
          e.KeyCode == (Keys.F4))
      {
        Close();
      }
    }
    #endregion

    #region Program Icon View

    private void btnDisplayIcons_Click(object sender, EventArgs e)
    {
      SetProgramListViewMode(View.LargeIcon);
      SetActiveDisplayButton(View.LargeIcon);
    }

    private void btnDisplayList_Click(object sender, EventArgs e)
    {
      SetProgramListViewMode(View.Tile);
      SetActiveDisplayButton(View.Tile);
    }

    private void btnDisplayRefresh_Click(object sender, EventArgs e)
    {
      BuildProgramsList();
    }

    private void SetActiveDisplayButton(View mode)
    {
      // Highlights the button matching the view and resets the other; any other view leaves both
      // unhighlighted.
      btnDisplayIcons.BackColor = (mode == View.LargeIcon ? Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor : Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor);
      btnDisplayList.BackColor = (mode == View.Tile ? Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor : Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor);
    }
    #endregion

    #region Backstage Messages
    /// <summary>
    /// Process a message in the Window class for the Hardware Keys.
    /// </summary>
    /// <param name="m">Window message</param>
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // Hotkey ids arrive in WParam and map to the handlers below; unknown ids fall through. Every
      // message, handled or not, still goes to the base WndProc.
      if (m.Msg == SafeNativeMethods.WM_HOTKEY)
      {
        switch ((int)m.WParam)
        {
          case SafeNativeMethods.HotKeyQuickL1:
            QuickLaunch1Down();
            break;

          case SafeNativeMethods.HotKeyQuickL2:
            QuickLaunch2Down();
            break;

          case SafeNativeMethods.HotKeyQuickL3:
            this.QuickLaunch3Down();
            break;

          case SafeNativeMethods.HotKeyAppSelect:
            this.ApplicationSelectorDown();
            break;
        }
      }
      else if (m.Msg == (int)messageStartupApplicationChanged)
      {
        // User settings affecting startup and keypad keys changed.
        appLauncher.Configuration.Load();
      }
      else if ((m.Msg == WindowMessages.WM_SETTINGCHANGE) || (m.Msg == WindowMessages.WM_TIMECHANGE))
      {
        SettingsChanged();
      }

      base.WndProc(ref m);
    }

    #endregion

    #region GUI Localization
    private void AdaptTextForLanguage()
    {
      // Sets localized texts from resources. The modules tab and panel share one string, as do the
      // programs tab and panel, and both Start buttons.
      panelModules.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormPanelModulesText;
      panelApps.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormPanelApplicationsText;
      btnStartApp.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonStartText;
      btnStartProgram.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonStartText;
      lblAppRunning.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormLabelAppRunningText;

      tabPageModules.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormPanelModulesText;
      tabPageApplications.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormPanelProgramsText;
      headPrograms.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormPanelProgramsText;

      btnDisplayRefresh.Image = global::Ralsanex.Kernos.MiniShell.Properties.Resources.DisplayRefresh;
      btnDisplayRefresh.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormDisplayButtonRefresh;
    }

    /// <summary>
    /// Looks for the file in a culture subfolder beside it, trying the full UI culture name, then
    /// its parent, then the two-letter and three-letter ISO names, and falls back to the neutral
    /// path. For fr-CA and HelpFTB-200v2.chm it tries the fr-CA, fr, fr and fra folders before the
    /// folder itself. An empty input returns an empty string.
    /// </summary>
    private string GetLocalizedHelpPath(string helpFilename)
    {
      if (string.IsNullOrEmpty(helpFilename))
      {
        return string.Empty;
      }

      string parentDir = System.IO.Path.GetDirectoryName(helpFilename);
      string filename = System.IO.Path.GetFileName(helpFilename);
      string culture = System.Globalization.CultureInfo.CurrentUICulture.Name;

      string localizedFolder = System.IO.Path.Combine(parentDir, culture);
      string localizedHelp = System.IO.Path.Combine(localizedFolder, filename);
      bool file_exists = System.IO.File.Exists(localizedHelp);
      if (!file_exists)
      {
        culture = System.Globalization.CultureInfo.CurrentUICulture.Parent.Name;
        localizedFolder = System.IO.Path.Combine(parentDir, culture);
        localizedHelp = System.IO.Path.Combine(localizedFolder, filename);
        file_exists = System.IO.File.Exists(localizedHelp);
      }

      if (!file_exists)
      {
        culture = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        localizedFolder = System.IO.Path.Combine(parentDir, culture);
        localizedHelp = System.IO.Path.Combine(localizedFolder, filename);
        file_exists = System.IO.File.Exists(localizedHelp);
      }

      if (!file_exists)
      {
        culture = System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
        localizedFolder = System.IO.Path.Combine(parentDir, culture);
        localizedHelp = System.IO.Path.Combine(localizedFolder, filename);
        file_exists = System.IO.File.Exists(localizedHelp);
      }

      if (file_exists == false)
      {
        localizedHelp = System.IO.Path.Combine(parentDir, filename);
      }

      return localizedHelp;
    }
    #endregion

    #region Log File

    /// <summary>
    /// Writes one startup block. It records the title with newlines flattened; cold boot or resume;
    /// platform model, computer name, serial and C: volume serial; firmware versions on
    /// FtbPlatformManifest platforms, with N/A for nulls; one line per module; locale and UI
    /// language; and battery state. productManifestCol is read without a null check, so detection
    /// must have filled it first.
    /// </summary>
    private void LogStartup(bool startFromSuspend)
    {
      StringBuilder text = new StringBuilder();

      text.AppendFormat(CultureInfo.InvariantCulture, "\r\n*** Starting up {0} ***\r\n", this.Text.Replace("\n", " "));
      if (startFromSuspend)
        text.Append("  Startup type: Resume from Stand By\r\n");
      else
        text.Append("  Startup type: Cold Boot\r\n");

      text.Append("  Platform information:\r\n");
      if (platformManifest != null)
      {
        text.AppendFormat(CultureInfo.InvariantCulture, "  - Platform      : {0}\r\n", platformManifest.ModelName);
        text.AppendFormat(CultureInfo.InvariantCulture, "  - Platform Name : {0}\r\n", SystemInformation.ComputerName);
        text.AppendFormat(CultureInfo.InvariantCulture, "  - Serial number : {0}\r\n", platformManifest.SerialNumber);
        UInt32 serialNum = 0;
        UInt32 maxNameLen = 0;
        UInt32 fileSysFlag = 0;
        StringBuilder name = new StringBuilder(256);
        StringBuilder fileSysStr = new StringBuilder(256);
        SafeNativeMethods.GetVolumeInformation("C:\\", name, (UInt32)name.Capacity, ref serialNum, ref maxNameLen, ref fileSysFlag, fileSysStr, (UInt32)fileSysStr.Capacity);
        // The C: volume serial number is logged in decimal as the PlatformID.
        text.AppendFormat(CultureInfo.InvariantCulture, "  - PlatformID : {0}\r\n", Convert.ToString(serialNum));
      }
      FtbPlatformManifest f200PlatfromManifest = this.platformManifest as FtbPlatformManifest;
      if (f200PlatfromManifest != null)
      {
        text.Append("  Versions:\r\n");
        if (f200PlatfromManifest.AslVersion != null)
          text.AppendFormat(CultureInfo.InvariantCulture, "  - BIOS        : {0}\r\n", f200PlatfromManifest.AslVersion);
        else
          text.AppendFormat(CultureInfo.InvariantCulture, "  - BIOS        : {0}\r\n", "N/A");

        if (f200PlatfromManifest.CpldVersion != null)
          text.AppendFormat(CultureInfo.InvariantCulture, "  - CPLD        : {0}\r\n", f200PlatfromManifest.CpldVersion);
        else
          text.AppendFormat(CultureInfo.InvariantCulture, "  - CPLD        : {0}\r\n", "N/A");

        if (f200PlatfromManifest.ECVersion != null)
          text.AppendFormat(CultureInfo.InvariantCulture, "  - EC          : {0}\r\n", f200PlatfromManifest.ECVersion);
        else
          text.AppendFormat(CultureInfo.InvariantCulture, "  - EC          : {0}\r\n", "N/A");

        if (f200PlatfromManifest.FpgaVersion != null)
          text.AppendFormat(CultureInfo.InvariantCulture, "  - FPGA        : {0}\r\n", f200PlatfromManifest.FpgaVersion);
        else
          text.AppendFormat(CultureInfo.InvariantCulture, "  - FPGA        : {0}\r\n", "N/A");

        if (f200PlatfromManifest.PmicVersion != null)
          text.AppendFormat(CultureInfo.InvariantCulture, "  - PMIC        : {0}\r\n", f200PlatfromManifest.PmicVersion);
        else
          text.AppendFormat(CultureInfo.InvariantCulture, "  - PMIC        : {0}\r\n", "N/A");
        
        // Byte 18 of the backplane identification data is logged as the hardware value, or N/A
        // when no backplane was read. The cast to object lets both branches share one argument
        // type.
        text.AppendFormat(CultureInfo.InvariantCulture, "  - Hardware    : {0}\r\n", backplaneBytes != null ? (object)backplaneBytes[18] : "N/A");
      }
      text.Append("  Modules information\r\n");
      if (productManifestCol.Count > 0)
      {
        for (int i = 0; i < productManifestCol.Count; i++)
        {
          text.AppendFormat(CultureInfo.InvariantCulture, "  - Module #{0:0}\r\n", i);
          // The module id is written in hex without padding, so id 26 logs as 0x1A.
          text.AppendFormat(CultureInfo.InvariantCulture, "    ID: 0x{0:X}; ", productManifestCol[i].ModuleManifest.Id);
          text.AppendFormat(CultureInfo.InvariantCulture, "Model: {0}; ", productManifestCol[i].ModuleManifest.ModelName);
          text.AppendFormat(CultureInfo.InvariantCulture, "Serial #: {0};\r\n", productManifestCol[i].ModuleManifest.SerialNumber);
        }
      }
      else
      {
        text.Append("    No modules detected\r\n");
      }

      text.AppendFormat(CultureInfo.InvariantCulture, "  Locale: {0}\r\n", System.Threading.Thread.CurrentThread.CurrentCulture.EnglishName);
      text.AppendFormat(CultureInfo.InvariantCulture, "  UI Language: {0}\r\n", System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName);

      if (batteryIndicator.BatteryPresent)
      {
        int powerLevel = batteryIndicator.PowerLevel;
        if (powerLevel >= 0 && powerLevel <= 100)
          text.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  Battery Level: {0}%\r\n", powerLevel));
        else
          text.Append("  Battery Level: Unknown\r\n");

        text.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "  AC Power: {0}\r\n",
          batteryIndicator.Plugged));
      }
      else
      {
        text.Append("  Battery: None\r\n");
        text.Append("  AC Power: True\r\n");
      }
      text.Append("*********************************");

      try
      {
        if (this.f200Log != null)
          this.f200Log.Write(text.ToString());
      }
      catch (NotSupportedException)
      {
      }
    }

    #endregion

    #region GUI Configuration

    private void BuildMainMenu()
    {
      // Adds the five main-menu entries between BeginUpdate and EndUpdate. Their order fixes the
      // MenuButtons indices that the constructor and the detection handlers enable by number.
      menuBar.BeginUpdate();
      menuBar.MainMenu.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainMenuTitle;

      Ralsanex.Kernos.Windows.Forms.MenuItem item = new Ralsanex.Kernos.Windows.Forms.MenuItem();
      item.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonPowerMeterText;
      item.Click += new EventHandler(this.PowerMeter_Click);
      menuBar.MainMenu.MenuItems.Add(item);

      item = new Ralsanex.Kernos.Windows.Forms.MenuItem();
      item.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonFiberScopeText;
      item.Click += new EventHandler(this.FiberScope_Click);
      menuBar.MainMenu.MenuItems.Add(item);

      item = new Ralsanex.Kernos.Windows.Forms.MenuItem();
      item.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonFileManagerText;
      item.Click += new EventHandler(this.FileManager_Click);
      menuBar.MainMenu.MenuItems.Add(item);

      item = new Ralsanex.Kernos.Windows.Forms.MenuItem();
      item.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonControlPanelText;
      item.Click += new EventHandler(this.ControlPanel_Click);
      menuBar.MainMenu.MenuItems.Add(item);

      item = new Ralsanex.Kernos.Windows.Forms.MenuItem();
      item.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MainFormButtonSystemInfoText;
      item.Click += new EventHandler(this.SystemInfo_Click);
      menuBar.MainMenu.MenuItems.Add(item);

      menuBar.EndUpdate();
    }

    private void SetColors()
    {
      // Replaces designer colours with the shared palette from ConfigInfo for every menu button,
      // panel and header. Date and time take the menu panel's colours and the help button's
      // border.
      panMenu.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuBackColor;
      panMenu.FlatBorderColor = panMenu.BackColor;

      //Menu bar
      menuBar.BackColor = panMenu.BackColor;
      menuBar.HeaderPanelBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBorderColor;
      menuBar.HeaderPanelColor = panMenu.BackColor;
      menuBar.HeaderPanelHeaderColor1 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderTopColor;
      menuBar.HeaderPanelHeaderColor2 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderBottomColor;
      menuBar.HeaderPanelTextColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;
      menuBar.ButtonBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      menuBar.ButtonForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      menuBar.ButtonBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      menuBar.ButtonActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      menuBar.ButtonActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      menuBar.ButtonDisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      menuBar.ButtonDisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      menuBar.ButtonDisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;

      // Help
      this.btnHelp.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnHelp.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnHelp.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnHelp.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnHelp.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      this.btnHelp.DisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      this.btnHelp.DisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnHelp.DisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;

      //Apps start
      this.btnStartApp.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnStartApp.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnStartApp.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnStartApp.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnStartApp.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;

      // Keyboard toggle
      this.btnToggleKbd.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnToggleKbd.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnToggleKbd.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnToggleKbd.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnToggleKbd.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      this.btnToggleKbd.DisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      this.btnToggleKbd.DisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnToggleKbd.DisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;


      // Modules panel
      this.panelModules.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBackColor;
      this.panelModules.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBorderColor;
      this.panelModules.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;
      this.panelModules.PanelColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBackColor;
      this.panelModules.HeaderColor1 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderTopColor;
      this.panelModules.HeaderColor2 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderBottomColor;
      this.panelModules.HeaderTextColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;


      // Applications panel
      this.panelApps.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBackColor;
      this.panelApps.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBorderColor;
      this.panelApps.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;
      this.panelApps.PanelColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBackColor;
      this.panelApps.HeaderColor1 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderTopColor;
      this.panelApps.HeaderColor2 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderBottomColor;
      this.panelApps.HeaderTextColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;

      // Date and time
      panelDateTime.BackColor = panMenu.BackColor;
      panelDateTime.ForeColor = panMenu.ForeColor;
      panelDateTime.FlatBorderColor = this.btnHelp.BorderColor;

      // Application tab
      // Programs panel
      this.headPrograms.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBackColor;
      this.headPrograms.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBorderColor;
      this.headPrograms.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;
      this.headPrograms.PanelColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelBackColor;
      this.headPrograms.HeaderColor1 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderTopColor;
      this.headPrograms.HeaderColor2 = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelHeaderBottomColor;
      this.headPrograms.HeaderTextColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.PanelForeColor;

      // Start button panel
      this.panProgramsActions.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuBackColor;
      this.panProgramsActions.FlatBorderColor = panProgramsActions.BackColor;

      //Apps start
      this.btnStartProgram.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnStartProgram.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnStartProgram.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnStartProgram.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnStartProgram.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      this.btnStartProgram.DisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      this.btnStartProgram.DisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnStartProgram.DisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;

      //Display Mode Buttons
      this.btnDisplayIcons.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnDisplayIcons.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnDisplayIcons.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnDisplayIcons.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnDisplayIcons.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      this.btnDisplayIcons.DisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      this.btnDisplayIcons.DisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnDisplayIcons.DisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;

      this.btnDisplayList.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnDisplayList.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnDisplayList.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnDisplayList.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnDisplayList.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      this.btnDisplayList.DisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      this.btnDisplayList.DisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnDisplayList.DisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;

      this.btnDisplayRefresh.BackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBackColor;
      this.btnDisplayRefresh.ForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonForeColor;
      this.btnDisplayRefresh.BorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnDisplayRefresh.ActiveBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveBackColor;
      this.btnDisplayRefresh.ActiveForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonActiveForeColor;
      this.btnDisplayRefresh.DisabledBackColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledBackColor;
      this.btnDisplayRefresh.DisabledBorderColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonBorderColor;
      this.btnDisplayRefresh.DisabledForeColor = Ralsanex.Kernos.Windows.Forms.ConfigInfo.MenuButtonDisabledForeColor;
    }
    #endregion

    private void btnExit_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    #region OnFormClosing
    /// <summary>
    /// Spins in 50 ms steps until the detection thread has started. It then refuses a user close,
    /// with a warning, while any running application has a module address. For a user close that is
    /// still allowed, the close-warning dialog can cancel it, and its do-not-show choice is saved.
    /// Closes not started by the user skip both checks.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Wait until the detection thread is started
      while (detectThread.ThreadState == System.Threading.ThreadState.Unstarted)
      {
        Thread.Sleep(50);
      }


      // Attempt to close while some module are connected (launcher doesn't know if an app is running outside the launcher)
      if (e.CloseReason == CloseReason.UserClosing && appLauncher.RunningApplications.Count != 0)
      {
        foreach (RunningApplication app in this.appLauncher.RunningApplications)
        {
          if (app.ModuleAddress != null)
          {
            System.Windows.Forms.MessageBox.Show(this, string.Format(Ralsanex.Kernos.MiniShell.Properties.Resources.MessageCloseShell, this.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
            break;
          }
        }
      }

      if ((e.CloseReason == CloseReason.UserClosing) && (e.Cancel == false) && (Settings.Default.DoNotShowCloseWarningMessage == false))
      {
        CloseMessage closeMessageForm = new CloseMessage(this, this.Text, string.Format(Ralsanex.Kernos.MiniShell.Properties.Resources.MessageCloseShellFunctionalities, this.Text));
        closeMessageForm.ShowDialog();
        if (closeMessageForm.CloseCancel)
          e.Cancel = true;
        Settings.Default.DoNotShowCloseWarningMessage = closeMessageForm.DoNotShowAgain;
        Settings.Default.Save();
      }
      base.OnFormClosing(e);
    }
    #endregion
    
    #region GetAppTitle
    /// <summary>
    /// Get the application title of the first SHELL entry in the Ralsanex\Installed Products registry path.
    /// </summary>
    /// <returns></returns>
    private string GetAppTitle()
    {
      const string SubKeyInstalledProducts = @"SOFTWARE\Ralsanex\Installed Products";
      // Same registry walk as LaunchShellDefinedApplication, but under the fixed SHELL subkey. The
      // first child found returns its AppTitle, which is empty when the value is absent. If no
      // such key exists, the title is empty.
      using (RegistryKey keyInstalledProduts = Registry.LocalMachine.OpenSubKey(SubKeyInstalledProducts))
      {
        if (keyInstalledProduts != null)
        {
          foreach (string SOLN in keyInstalledProduts.GetSubKeyNames())
          {
            using (RegistryKey keySOLN = keyInstalledProduts.OpenSubKey(SOLN))
            {
              if (keySOLN != null)
              {
                foreach (string SeqPID in keySOLN.GetSubKeyNames())
                {
                  using (RegistryKey keySeqPID = keySOLN.OpenSubKey(SeqPID))
                  {
                    if (keySeqPID != null)
                    {
                      using (RegistryKey keyShell = keySeqPID.OpenSubKey("SHELL"))
                      {
                        if (keyShell != null)
                        {
                          foreach (string shell in keyShell.GetSubKeyNames())
                          {
                            using (RegistryKey keySPSN = keyShell.OpenSubKey(shell))
                            {
                              return keySPSN.GetValue("AppTitle", string.Empty).ToString();
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      return string.Empty;
    }
    #endregion

    #region ShowCurrentWindow

    public void ShowCurrentWindow()
    {
      // Callers on other threads re-enter through Invoke, so the rest always runs on the UI
      // thread.
      if (InvokeRequired)
      {
        this.Invoke(new InvokeShowCurrentWindow(ShowCurrentWindow));
        return;
      }
      
      if (Visible)
      {
        IntPtr foreThreadId = SafeNativeMethods.GetWindowThreadProcessId(SafeNativeMethods.GetForegroundWindow(), IntPtr.Zero);
        IntPtr myThreadId = SafeNativeMethods.GetWindowThreadProcessId(this.Handle, IntPtr.Zero);
        uint currentThreadId = SafeNativeMethods.GetCurrentThreadId();

        // SetForegroundWindow is called with input attached to the foreground window's thread,
        // first for the calling thread and then for this window's thread, detaching after each
        // call. A minimized window is then restored; otherwise it is shown maximized.
        if (((int)foreThreadId) != ((int)currentThreadId))
        {
          SafeNativeMethods.AttachThreadInput((uint)((int)foreThreadId), currentThreadId, true);
          SafeNativeMethods.SetForegroundWindow(this.Handle);
          SafeNativeMethods.AttachThreadInput((uint)((int)foreThreadId), currentThreadId, false);
        }
        else
        {
          SafeNativeMethods.SetForegroundWindow(this.Handle);
        }

        if (foreThreadId != myThreadId)
        {
          SafeNativeMethods.AttachThreadInput((uint)((int)foreThreadId), (uint)((int)myThreadId), true);
          SafeNativeMethods.SetForegroundWindow(this.Handle);
          SafeNativeMethods.AttachThreadInput((uint)((int)foreThreadId), (uint)((int)myThreadId), false);
        }
        else
        {
          SafeNativeMethods.SetForegroundWindow(this.Handle);
        }


        if (SafeNativeMethods.IsIconic(this.Handle))
        {
          SafeNativeMethods.ShowWindow(this.Handle, SafeNativeMethods.SW_RESTORE);
        }
        else
        {
          SafeNativeMethods.ShowWindow(this.Handle, SW_SHOWMAXIMIZED);
        }
      }
      else
      {
        // A hidden window is made visible, maximized and put back on the taskbar.
        this.Visible = true;
        this.WindowState = FormWindowState.Maximized;
        this.ShowInTaskbar = true;
      }
    }

    /// <summary>
    /// Signature used to marshal ShowCurrentWindow onto the UI thread.
    /// </summary>
    private delegate void InvokeShowCurrentWindow();
    /// <summary>
    /// Carries the chosen image from the timer thread to UpdateWIFI.
    /// </summary>
    private delegate void UpdateWIFIDelegate(Image image);

    #endregion
  }
}
