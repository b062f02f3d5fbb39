/*
 * Runs a battery calibration from a borderless form. It detects the hardware platform, saves the
 * backlight level and sets it to full. A 500 ms timer then polls the battery indicator and the
 * embedded controller, moving a five-step state machine through charge, start of the controller's
 * cycle, discharge, gas gauge error check and recharge. Platform-specific calls go through small
 * switch helpers on modelPlatform, so detection must run before any of them. State carried between
 * ticks lives in fields: the current step, the start and end readings, and flags set by helper
 * timers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.Kernos.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.BatteryCalibration.Application
{
  /// <summary>
  /// Main form: Calibration process for Battery Driver
  /// </summary>
  public class MainForm : Form
	{
    #region Constants
    /// <summary>
    /// Compared against the upper-cased name read from the battery over SMBus; on the FTB1 platform
    /// a match makes the form close instead of offering calibration.
    /// </summary>
    private const string NAME_SMALL_BATTERY = @"L04D318A";
    // On power management
		private const int WM_POWERBROADCAST = 0x0218;
		private const int PBT_APMQUERYSUSPEND = 0x0000;
		private const int PBT_APMQUERYSTANDBY = 0x0001;
		private const int PBT_APMQUERYSUSPENDFAILED = 0x0002;
		private const int PBT_APMQUERYSTANDBYFAILED = 0x0003;
		private const int PBT_APMSUSPEND = 0x0004;
    private const int PBT_APMSTANDBY = 0x0005;
    private const int PBT_APMRESUMECRITICAL = 0x0006;
		private const int PBT_APMRESUMESUSPEND = 0x0007;
		private const int PBT_APMRESUMESTANDBY = 0x0008;
		private const int PBT_APMBATTERYLOW = 0x0009;
		private const int PBT_APMPOWERSTATUSCHANGE = 0x000A;
		private const int PBT_APMOEMEVENT = 0x000B;
		private const int PBT_APMRESUMEAUTOMATIC = 0x0012;
		/// <summary>
		/// Returned as the message result in WndProc to refuse a suspend query. Only
		/// PBT_APMQUERYSUSPEND is acted on there.
		/// </summary>
		private const int BROADCAST_QUERY_DENY = 1112363332;
    /// <summary>
    /// Highest gas gauge error, in percent, that still counts as success. For example, 8 passes and
    /// 9 fails, because the check is maxError &gt; AllowedPercentage.
    /// </summary>
    private const int AllowedPercentage = 8;
    #endregion
    #region Members
    private IContainer components;
    private BatteryIndicator batteryIndicator1;
    private System.Windows.Forms.Timer timer1;
    private Separator separator1;
    private Led ledAC;
    private Label label2;
    private Label label3;
    private Led ledCharging;
    private Ralsanex.Kernos.Windows.Forms.Button btnExit;
    private Label label1;
    private Led ledBattery;
    private Label label4;
    private Label lblPowerLevel;
    private Separator separator2;
    private Label label5;
    private Label lblOffsetValue;
    private Label lblStep1;
    private Led led1;
    private Ralsanex.Kernos.Windows.Forms.Button btnCalibrate;
    private Ralsanex.Kernos.Windows.Forms.Button btnStopCalibration;
    private Label lblStep2;
    private Led led2;
    private Label lblStep3;
    private Led led3;
    private Label lblStep4;
    private Led led4;
    private Label lblStep5;
    private Led led5;
    private Ralsanex.Kernos.Windows.Forms.Panel panWarning;
    private Label label12;
    private Led ledProgress;
    private System.Windows.Forms.Timer timer2;
    private Ralsanex.Kernos.Windows.Forms.Panel panAC;
    private Label lblACMessage;
    /// <summary>
    /// Current step of the state machine. Any value other than Standby means a run is in progress,
    /// and timer1_Tick passes it to DoTestStep on every tick.
    /// </summary>
    private CalibrationStep testStep;
    /// <summary>
    /// Backlight level read in the constructor before it is forced to 100. The exit paths write it
    /// back.
    /// </summary>
    private uint backlightLevel;
    /// <summary>
    /// Outcome of the gas gauge check. It is cleared on every Charge tick and set in SetGGOffset,
    /// and it decides which result box EnableCharger shows.
    /// </summary>
    private bool done;
    private DateTime startTime;
    private DateTime endTime;
    /// <summary>
    /// Readings captured at the start and end of the discharge. WriteReport prints all of them.
    /// </summary>
    private int startPowerLevel;
    private System.UInt32 startGGError;
    private System.UInt32 endGGError;
    private System.Windows.Forms.Timer turnOffTimer;
    private System.Windows.Forms.Timer endOfCycleTimer;
    /// <summary>
    /// Guard so that a second turnOffTimer tick arriving while the modal box pumps messages cannot
    /// stack another box.
    /// </summary>
    private bool turnOffDisplayed;
    /// <summary>
    /// Set by endOfCycleTimer two minutes after discharge ends. SetGGOffset waits for it before
    /// reading the final error.
    /// </summary>
    private bool ggErrorComplete;
    /// <summary>
    /// Previous power level seen during Discharge. Its start value of 100 lets the 3% dimming fire
    /// on the first tick that reads 3.
    /// </summary>
    private int oldPowerLevel = 100;
    /// <summary>
    /// Stays UNKNOWN unless detection matches a known ID. In that case every platform helper does
    /// nothing or returns false or 0.
    /// </summary>
    private PlatformID modelPlatform = PlatformID.UNKNOWN;
    private enum PlatformID
    {
      FTB1 = 1,
      FTB200V2 = 2,
      UNKNOWN = 99
    }
    /// <summary>
    /// Controller wrapper created only for FTB1. It is null on other platforms, so each use is
    /// reached only behind a modelPlatform check.
    /// </summary>
    private FTB1EC Ftb1Ec;
    #endregion
    #region Constructor and Destructor
    /// <summary>
    /// MainForm constructor
    /// </summary>
    public MainForm()
    {
      // Detection must follow control creation and precede the backlight calls, because those
      // helpers switch on modelPlatform.
      InitializeComponent();
      SetPlatformModel();
      if (modelPlatform == PlatformID.FTB1)
      {
        // FTB1 overrides the size taken from the resources.
        this.Size = new System.Drawing.Size(800, 480);
      }
      // 1. Let's store current backlight level
      this.GetBacklightLevel();
      // 2. Set backlight to MAX
      this.SetBacklightLevel(100);
      // 3. Create timer for showing display turn-off
      turnOffTimer = new System.Windows.Forms.Timer();
      // Created disabled. Enabling it shows the power-off message on its next tick, 100 ms later.
      turnOffTimer.Enabled = false;
      turnOffTimer.Tick += new EventHandler(this.turnOffTimer_Tick);
      turnOffTimer.Interval = 100;
      // 4. Create timer for checking end of cycle
      endOfCycleTimer = new System.Windows.Forms.Timer();
      endOfCycleTimer.Enabled = false;
      // 120000 ms is two minutes of waiting after discharge ends before the final gas gauge error
      // is read.
      endOfCycleTimer.Interval = 120000;
      endOfCycleTimer.Tick += new EventHandler(endOfCycleTimer_Tick);
      // 5. Set Calibrate Button to disable state
      btnCalibrate.Enabled = false;
    }

    /// <summary>
    /// <see cref="Control.Dispose"/>
    /// </summary>
    /// <param name="disposing"><see cref="Control.Dispose"/></param>
    protected override void Dispose(bool disposing)
    {
      // Native cleanup happens only on explicit disposal, not when called from a finalizer.
      if (disposing)
      {
        // Release objects from memory
        if (components != null)
        {
          components.Dispose();
        }
        // Allow sleeping mode
        this.ResetKeepAwake();
        // Releases whichever controller wrapper the platform uses. FTB1 drops its instance field;
        // FTB200V2 disposes the shared singleton.
        switch (modelPlatform)
        {
          case PlatformID.FTB1:
            if (Ftb1Ec != null)
            {
              Ftb1Ec.Dispose();
              Ftb1Ec = null;
            }
            break;
          case PlatformID.FTB200V2:
            Ftb200EC.Instance.Dispose();
            break;
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Builds the user interface
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.batteryIndicator1 = new BatteryIndicator();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.separator1 = new Separator();
      this.ledAC = new Led();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.ledCharging = new Led();
      this.btnExit = new Ralsanex.Kernos.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.ledBattery = new Led();
      this.label4 = new System.Windows.Forms.Label();
      this.lblPowerLevel = new System.Windows.Forms.Label();
      this.separator2 = new Separator();
      this.label5 = new System.Windows.Forms.Label();
      this.lblOffsetValue = new System.Windows.Forms.Label();
      this.lblStep1 = new System.Windows.Forms.Label();
      this.led1 = new Led();
      this.btnCalibrate = new Ralsanex.Kernos.Windows.Forms.Button();
      this.btnStopCalibration = new Ralsanex.Kernos.Windows.Forms.Button();
      this.lblStep2 = new System.Windows.Forms.Label();
      this.led2 = new Led();
      this.lblStep3 = new System.Windows.Forms.Label();
      this.led3 = new Led();
      this.lblStep4 = new System.Windows.Forms.Label();
      this.led4 = new Led();
      this.lblStep5 = new System.Windows.Forms.Label();
      this.led5 = new Led();
      this.panWarning = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.label12 = new System.Windows.Forms.Label();
      this.ledProgress = new Led();
      this.timer2 = new System.Windows.Forms.Timer(this.components);
      this.panAC = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.lblACMessage = new System.Windows.Forms.Label();
      this.panWarning.SuspendLayout();
      this.panAC.SuspendLayout();
      this.SuspendLayout();
      // 
      // batteryIndicator1
      // 
      resources.ApplyResources(this.batteryIndicator1, "batteryIndicator1");
      this.batteryIndicator1.BackColor = System.Drawing.Color.LightSteelBlue;
      this.batteryIndicator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.batteryIndicator1.DisplayIcon = true;
      this.batteryIndicator1.DisplayNumeric = true;
      this.batteryIndicator1.ForeColor = System.Drawing.Color.Navy;
      this.batteryIndicator1.IconAlignment = System.Windows.Forms.HorizontalAlignment.Left;
      this.batteryIndicator1.Interval = 1000;
      this.batteryIndicator1.Name = "batteryIndicator1";
      // 
      // timer1
      // 
      this.timer1.Enabled = true;
      this.timer1.Interval = 500;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // separator1
      // 
      resources.ApplyResources(this.separator1, "separator1");
      this.separator1.BackColor = System.Drawing.Color.SteelBlue;
      this.separator1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.separator1.ForeColor = System.Drawing.Color.White;
      this.separator1.LineType = LineType.LinePlain;
      this.separator1.Name = "separator1";
      this.separator1.PlainLineColor = System.Drawing.Color.White;
      this.separator1.PlainLineThickness = 1;
      this.separator1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // ledAC
      // 
      this.ledAC.BackColor = System.Drawing.Color.SteelBlue;
      this.ledAC.BorderColor = System.Drawing.Color.Black;
      this.ledAC.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ledAC.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.ledAC, "ledAC");
      this.ledAC.Name = "ledAC";
      this.ledAC.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.ledAC.OnColor = System.Drawing.Color.Lime;
      this.ledAC.Value = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.ForeColor = System.Drawing.Color.White;
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.ForeColor = System.Drawing.Color.White;
      this.label3.Name = "label3";
      // 
      // ledCharging
      // 
      this.ledCharging.BackColor = System.Drawing.Color.SteelBlue;
      this.ledCharging.BorderColor = System.Drawing.Color.Black;
      this.ledCharging.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ledCharging.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.ledCharging, "ledCharging");
      this.ledCharging.Name = "ledCharging";
      this.ledCharging.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.ledCharging.OnColor = System.Drawing.Color.Lime;
      this.ledCharging.Value = false;
      // 
      // btnExit
      // 
      this.btnExit.ActiveBackColor = System.Drawing.Color.SaddleBrown;
      this.btnExit.ActiveForeColor = System.Drawing.Color.Wheat;
      resources.ApplyResources(this.btnExit, "btnExit");
      this.btnExit.BackColor = System.Drawing.Color.Wheat;
      this.btnExit.BackgroundImageDisabled = null;
      this.btnExit.BackgroundImagePressed = null;
      this.btnExit.BorderColor = System.Drawing.Color.SaddleBrown;
      this.btnExit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnExit.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnExit.DisabledBackColor = System.Drawing.Color.SteelBlue;
      this.btnExit.DisabledBorderColor = System.Drawing.Color.MidnightBlue;
      this.btnExit.DisabledForeColor = System.Drawing.Color.LightSteelBlue;
      this.btnExit.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnExit.DisabledImage")));
      this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
      this.btnExit.ImageMouseDown = null;
      this.btnExit.Name = "btnExit";
      this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnExit.TransparentImage = true;
      this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Name = "label1";
      // 
      // ledBattery
      // 
      this.ledBattery.BackColor = System.Drawing.Color.SteelBlue;
      this.ledBattery.BorderColor = System.Drawing.Color.Black;
      this.ledBattery.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.ledBattery.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.ledBattery, "ledBattery");
      this.ledBattery.Name = "ledBattery";
      this.ledBattery.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.ledBattery.OnColor = System.Drawing.Color.Lime;
      this.ledBattery.Value = false;
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.ForeColor = System.Drawing.Color.White;
      this.label4.Name = "label4";
      // 
      // lblPowerLevel
      // 
      resources.ApplyResources(this.lblPowerLevel, "lblPowerLevel");
      this.lblPowerLevel.ForeColor = System.Drawing.Color.White;
      this.lblPowerLevel.Name = "lblPowerLevel";
      // 
      // separator2
      // 
      resources.ApplyResources(this.separator2, "separator2");
      this.separator2.BackColor = System.Drawing.Color.SteelBlue;
      this.separator2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.separator2.ForeColor = System.Drawing.Color.White;
      this.separator2.LineType = LineType.LinePlain;
      this.separator2.Name = "separator2";
      this.separator2.PlainLineColor = System.Drawing.Color.White;
      this.separator2.PlainLineThickness = 1;
      this.separator2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.ForeColor = System.Drawing.Color.White;
      this.label5.Name = "label5";
      // 
      // lblOffsetValue
      // 
      resources.ApplyResources(this.lblOffsetValue, "lblOffsetValue");
      this.lblOffsetValue.ForeColor = System.Drawing.Color.White;
      this.lblOffsetValue.Name = "lblOffsetValue";
      // 
      // lblStep1
      // 
      resources.ApplyResources(this.lblStep1, "lblStep1");
      this.lblStep1.ForeColor = System.Drawing.Color.LightSteelBlue;
      this.lblStep1.Name = "lblStep1";
      // 
      // led1
      // 
      this.led1.BackColor = System.Drawing.Color.SteelBlue;
      this.led1.BorderColor = System.Drawing.Color.Black;
      this.led1.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.led1.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.led1, "led1");
      this.led1.Name = "led1";
      this.led1.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.led1.OnColor = System.Drawing.Color.Yellow;
      this.led1.Value = false;
      // 
      // btnCalibrate
      // 
      this.btnCalibrate.ActiveBackColor = System.Drawing.Color.DarkGreen;
      this.btnCalibrate.ActiveForeColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
      this.btnCalibrate.BackColor = System.Drawing.Color.Lime;
      this.btnCalibrate.BackgroundImageDisabled = null;
      this.btnCalibrate.BackgroundImagePressed = null;
      this.btnCalibrate.BorderColor = System.Drawing.Color.MidnightBlue;
      this.btnCalibrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnCalibrate.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnCalibrate.DisabledBackColor = System.Drawing.Color.SteelBlue;
      this.btnCalibrate.DisabledBorderColor = System.Drawing.Color.MidnightBlue;
      this.btnCalibrate.DisabledForeColor = System.Drawing.Color.MidnightBlue;
      this.btnCalibrate.DisabledImage = null;
      this.btnCalibrate.Image = null;
      this.btnCalibrate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnCalibrate.ImageMouseDown = null;
      this.btnCalibrate.Name = "btnCalibrate";
      this.btnCalibrate.TransparentImage = true;
      this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
      // 
      // btnStopCalibration
      // 
      this.btnStopCalibration.ActiveBackColor = System.Drawing.Color.Maroon;
      this.btnStopCalibration.ActiveForeColor = System.Drawing.Color.White;
      resources.ApplyResources(this.btnStopCalibration, "btnStopCalibration");
      this.btnStopCalibration.BackColor = System.Drawing.Color.Red;
      this.btnStopCalibration.BackgroundImageDisabled = null;
      this.btnStopCalibration.BackgroundImagePressed = null;
      this.btnStopCalibration.BorderColor = System.Drawing.Color.MidnightBlue;
      this.btnStopCalibration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.btnStopCalibration.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnStopCalibration.DisabledBackColor = System.Drawing.Color.SteelBlue;
      this.btnStopCalibration.DisabledBorderColor = System.Drawing.Color.MidnightBlue;
      this.btnStopCalibration.DisabledForeColor = System.Drawing.Color.MidnightBlue;
      this.btnStopCalibration.DisabledImage = null;
      this.btnStopCalibration.ForeColor = System.Drawing.Color.White;
      this.btnStopCalibration.Image = null;
      this.btnStopCalibration.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnStopCalibration.ImageMouseDown = null;
      this.btnStopCalibration.Name = "btnStopCalibration";
      this.btnStopCalibration.TransparentImage = true;
      this.btnStopCalibration.Click += new System.EventHandler(this.btnStopCalibration_Click);
      // 
      // lblStep2
      // 
      resources.ApplyResources(this.lblStep2, "lblStep2");
      this.lblStep2.ForeColor = System.Drawing.Color.LightSteelBlue;
      this.lblStep2.Name = "lblStep2";
      // 
      // led2
      // 
      this.led2.BackColor = System.Drawing.Color.SteelBlue;
      this.led2.BorderColor = System.Drawing.Color.Black;
      this.led2.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.led2.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.led2, "led2");
      this.led2.Name = "led2";
      this.led2.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.led2.OnColor = System.Drawing.Color.Yellow;
      this.led2.Value = false;
      // 
      // lblStep3
      // 
      resources.ApplyResources(this.lblStep3, "lblStep3");
      this.lblStep3.ForeColor = System.Drawing.Color.LightSteelBlue;
      this.lblStep3.Name = "lblStep3";
      // 
      // led3
      // 
      this.led3.BackColor = System.Drawing.Color.SteelBlue;
      this.led3.BorderColor = System.Drawing.Color.Black;
      this.led3.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.led3.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.led3, "led3");
      this.led3.Name = "led3";
      this.led3.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.led3.OnColor = System.Drawing.Color.Yellow;
      this.led3.Value = false;
      // 
      // lblStep4
      // 
      resources.ApplyResources(this.lblStep4, "lblStep4");
      this.lblStep4.ForeColor = System.Drawing.Color.LightSteelBlue;
      this.lblStep4.Name = "lblStep4";
      // 
      // led4
      // 
      this.led4.BackColor = System.Drawing.Color.SteelBlue;
      this.led4.BorderColor = System.Drawing.Color.Black;
      this.led4.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.led4.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.led4, "led4");
      this.led4.Name = "led4";
      this.led4.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.led4.OnColor = System.Drawing.Color.Yellow;
      this.led4.Value = false;
      // 
      // lblStep5
      // 
      resources.ApplyResources(this.lblStep5, "lblStep5");
      this.lblStep5.ForeColor = System.Drawing.Color.LightSteelBlue;
      this.lblStep5.Name = "lblStep5";
      // 
      // led5
      // 
      this.led5.BackColor = System.Drawing.Color.SteelBlue;
      this.led5.BorderColor = System.Drawing.Color.Black;
      this.led5.LedBorder = System.Windows.Forms.BorderStyle.FixedSingle;
      this.led5.LedShape = LedShape.LedRectangular;
      resources.ApplyResources(this.led5, "led5");
      this.led5.Name = "led5";
      this.led5.OffColor = System.Drawing.Color.FromArgb(0, 64, 0);
      this.led5.OnColor = System.Drawing.Color.Yellow;
      this.led5.Value = false;
      // 
      // panWarning
      // 
      resources.ApplyResources(this.panWarning, "panWarning");
      this.panWarning.BackColor = System.Drawing.Color.Gold;
      this.panWarning.Controls.Add(this.label12);
      this.panWarning.FlatBorderColor = System.Drawing.Color.DarkRed;
      this.panWarning.ForeColor = System.Drawing.Color.DarkRed;
      this.panWarning.Image = null;
      this.panWarning.Name = "panWarning";
      this.panWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.panWarning.TransparentImage = true;
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.ForeColor = System.Drawing.Color.Black;
      this.label12.Name = "label12";
      // 
      // ledProgress
      // 
      resources.ApplyResources(this.ledProgress, "ledProgress");
      this.ledProgress.BackColor = System.Drawing.Color.SteelBlue;
      this.ledProgress.BorderColor = System.Drawing.Color.Black;
      this.ledProgress.LedBorder = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ledProgress.Name = "ledProgress";
      this.ledProgress.OffColor = System.Drawing.Color.FromArgb(0, 32, 64);
      this.ledProgress.OnColor = System.Drawing.Color.LightSkyBlue;
      this.ledProgress.Value = false;
      // 
      // timer2
      // 
      this.timer2.Interval = 500;
      this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
      // 
      // panAC
      // 
      resources.ApplyResources(this.panAC, "panAC");
      this.panAC.BackColor = System.Drawing.Color.Cornsilk;
      this.panAC.Controls.Add(this.lblACMessage);
      this.panAC.FlatBorderColor = System.Drawing.Color.FromArgb(47, 79, 117);
      this.panAC.ForeColor = System.Drawing.Color.Black;
      this.panAC.Image = null;
      this.panAC.Name = "panAC";
      this.panAC.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.panAC.TransparentImage = true;
      // 
      // lblACMessage
      // 
      resources.ApplyResources(this.lblACMessage, "lblACMessage");
      this.lblACMessage.ForeColor = System.Drawing.Color.Black;
      this.lblACMessage.Name = "lblACMessage";
      // 
      // MainForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.SteelBlue;
      this.ControlBox = false;
      this.Controls.Add(this.batteryIndicator1);
      this.Controls.Add(this.panAC);
      this.Controls.Add(this.ledProgress);
      this.Controls.Add(this.panWarning);
      this.Controls.Add(this.btnStopCalibration);
      this.Controls.Add(this.btnCalibrate);
      this.Controls.Add(this.btnExit);
      this.Controls.Add(this.lblOffsetValue);
      this.Controls.Add(this.lblPowerLevel);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.ledBattery);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.ledCharging);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.led5);
      this.Controls.Add(this.led4);
      this.Controls.Add(this.lblStep5);
      this.Controls.Add(this.led3);
      this.Controls.Add(this.lblStep4);
      this.Controls.Add(this.led2);
      this.Controls.Add(this.lblStep3);
      this.Controls.Add(this.led1);
      this.Controls.Add(this.lblStep2);
      this.Controls.Add(this.ledAC);
      this.Controls.Add(this.lblStep1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.separator2);
      this.Controls.Add(this.separator1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MainForm";
      this.panWarning.ResumeLayout(false);
      this.panAC.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Retrieves model platform and creates the object to wrap EC functions
    /// </summary>
    private void SetPlatformModel()
    {
      // Maps the detected platform ID to the enum. Only FTB1 gets its own controller object here;
      // FTB200V2 uses a shared instance.
      Detection detector = new Detection();
      switch (detector.GetPlatform().Id)
      {
        case 0x6006:
          modelPlatform = PlatformID.FTB200V2;
          break;
        case 0x6008:
          Ftb1Ec = new FTB1EC();
          modelPlatform = PlatformID.FTB1;
          break;
        // Unmatched IDs leave modelPlatform at UNKNOWN.
        default:
          break;
      }
    }

    /// <summary>
    /// Platform independent method to get current backlight level
    /// </summary>
    private void GetBacklightLevel()
    {
      // Stores the level in the backlightLevel field rather than returning it. FTB200V2 fills the
      // field through a ref parameter.
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          backlightLevel = Ftb1Ec.BacklightLevel;
          break;
        case PlatformID.FTB200V2:
          Ftb200EC.Instance.GetBacklightLevel(ref backlightLevel);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Platform independent method to set backlight level
    /// </summary>
    /// <param name="percentage">Percentage to be set</param>
    private void SetBacklightLevel(uint percentage)
    {
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          Ftb1Ec.BacklightLevel = percentage;
          break;
        case PlatformID.FTB200V2:
          Ftb200EC.Instance.SetBacklightLevel(percentage);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Platform independent method telling current calibration status
    /// </summary>
    /// <returns>True if calibration is already running</returns>
    private bool IsCalibrationRunning()
    {
      // On UNKNOWN this returns false, so the UI treats calibration as idle.
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          return Ftb1Ec.IsBatteryCalibrationInProgress();
        case PlatformID.FTB200V2:
          return Ftb200EC.Instance.BatteryCalibrationRunning;
        default:
          return false;
      }
    }

    /// <summary>
    /// Platform independent method to start calibration cycle
    /// </summary>
    private void StartBatteryCalibration()
    {
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          Ftb1Ec.StartBatteryCalibration();
          break;
        case PlatformID.FTB200V2:
          Ftb200EC.Instance.StartBatteryCalibration();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Platform independent method to stop EC as soon as possible
    /// </summary>
    private void StopBatteryCalibration()
    {
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          Ftb1Ec.StopBatteryCalibrationCycle();
          break;
        case PlatformID.FTB200V2:
          Ftb200EC.Instance.StopBatteryCalibration();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Platform independent method to retrieve battery fully charged and is connected to AC
    /// </summary>
    private bool IsFullyCharged()
    {
      // Needs both a full battery and AC power. On UNKNOWN it is always false, so a run started
      // there stays in the Charge step.
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          return Ftb1Ec.BatteryFullyCharged && this.batteryIndicator1.Plugged;
        case PlatformID.FTB200V2:
          return Ftb200EC.Instance.BatteryFullyCharged && this.batteryIndicator1.Plugged;
        default:
          return false;
      }
    }

    /// <summary>
    /// Platform independent method to retrieve Gas Gauge Error
    /// </summary>
    /// <returns>Current Gas Gauge error</returns>
    private uint GetMaxBatteryError()
    {
      // Returns 0 on UNKNOWN. With AllowedPercentage at 8, such a reading would count as success.
      switch (modelPlatform)
      {
        case PlatformID.FTB1:
          return (uint)(Ftb1Ec.GetBatteryCalibrationMaxError());
        case PlatformID.FTB200V2:
          return Ftb200EC.Instance.BatteryMaxError;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Because of a deficiency with the EC in V2 platforms, we need to simulate the ack
    /// </summary>
    private void endOfCycleTimer_Tick(object sender, EventArgs e)
    {
      // Stands in for an end-of-cycle signal from the controller. It fires once, two minutes after
      // Discharge ends, and turns itself off.
      ggErrorComplete = true;
      endOfCycleTimer.Enabled = false;
    }

    /// <summary>
    /// Shows the power-off message once
    /// </summary>
    private void turnOffTimer_Tick(object sender, EventArgs e)
    {
      // Disables itself first, so each enable yields at most one message.
      turnOffTimer.Enabled = false;
      if (!turnOffDisplayed)
      {
        turnOffDisplayed = true;
        MessageBox.Show(
          Properties.Resources.PowerOffMessage,
          this.Text,
          MessageBoxButtons.OK,
          MessageBoxIcon.Hand,
          MessageBoxDefaultButton.Button1);
        // Cleared only after the user closes the box, so ticks arriving meanwhile are ignored.
        turnOffDisplayed = false;
      }
    }

    /// <summary>
    /// <see cref="Form.OnClosing"/>
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClosing(CancelEventArgs e)
    {
      // Closing in the middle of a run stops the controller's cycle before the form goes away.
      if (testStep != CalibrationStep.Standby)
      {
        this.InterruptCalibration();
      }
      base.OnClosing(e);
    }

    /// <summary>
    /// Update device information
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      // 0. Get current Gas Gauge Error
      uint maxError = this.GetMaxBatteryError();
      // The gas gauge error is shown as a percentage on every tick, whether or not a run is
      // active.
      this.lblOffsetValue.Text = string.Format("{0}%", maxError);
      // 1. Check AC, Battery and Charging mode
      ledAC.Value = this.batteryIndicator1.Plugged;
      // The charging LED stays off while the controller's cycle is running, even if the indicator
      // reports charging.
      ledCharging.Value = this.batteryIndicator1.Charging && !this.IsCalibrationRunning();
      ledBattery.Value = this.batteryIndicator1.BatteryPresent;
      // 2. Refresh power level value
      this.lblPowerLevel.Text = string.Format("{0}%", this.batteryIndicator1.PowerLevel);
      // 3. Continue calibration?
      if (testStep != CalibrationStep.Standby)
      {
        // Each tick performs at most one step transition. A step that is not yet satisfied simply
        // stays put until a later tick.
        this.DoTestStep(testStep);
        // Is AC line suspended during calibration?
        if ((!this.ledAC.Value) && (!this.btnCalibrate.Enabled))
        {
          // Yes, continue calibration with AC connected
          panAC.Visible = true;
          // btnCalibrate is disabled throughout a run, so this branch fires only when AC is lost
          // during a run.
          this.InterruptCalibration();
          // Reset panel and leds
          this.ResetCalibrationSteps();
        }
      }
      else // Small battery is not allow to continue.
      {
        // The platform check comes first and short-circuits, so BatteryDeviceName, which needs
        // Ftb1Ec, is read only on FTB1.
        if (modelPlatform == PlatformID.FTB1 && this.BatteryDeviceName.ToUpper() == NAME_SMALL_BATTERY)
        {
          this.CloseSmallBatteryInside();
        }
        else
        {
          // In idle state, button and panel visibility are recomputed every tick from AC and
          // battery presence.
          this.SetCalibrationAvailability();
        }
      }
    }

    /// <summary>
    /// Close the dialog
    /// </summary>
    private void CloseSmallBatteryInside()
    {
      // Marshals to the UI thread when called from another thread. The call is abandoned if the
      // form is already disposed.
      if (this.InvokeRequired)
      {
        try
        {
          this.Invoke(new MethodInvoker(CloseSmallBatteryInside));
        }
        catch(ObjectDisposedException)
        { 
        }
      }
      else
      {
        // timer1 is stopped before the modal box, because the box pumps messages and another tick
        // would show the box again.
        this.timer1.Enabled = false;
        MessageBox.Show(
          Properties.Resources.CalibrationNotRequest,
          this.Text,
          MessageBoxButtons.OK,
          MessageBoxIcon.Information);
        this.Refresh();
        // Restores the saved backlight before closing, as the exit button does.
        this.SetBacklightLevel(backlightLevel);
        this.Close();
      }
    }

    /// <summary>
    /// Close the dialog
    /// </summary>
    private void btnExit_Click(object sender, EventArgs e)
    {
      // During a run the user must confirm. Answering No leaves the run going and the form open.
      if (testStep != CalibrationStep.Standby)
      {
        DialogResult result;
        result = MessageBox.Show(
          Properties.Resources.StopDialogMessage,
          this.Text,
          MessageBoxButtons.YesNo,
          MessageBoxIcon.Warning,
          MessageBoxDefaultButton.Button2);
        if (result == DialogResult.Yes)
        {
          this.InterruptCalibration();
          // Reset panel and leds
          this.ResetCalibrationSteps();
          // The saved backlight is restored on both exit paths before Close.
          this.SetBacklightLevel(backlightLevel);
          this.Close();
        }
      }
      else
      {
        this.SetBacklightLevel(backlightLevel);
        this.Close();
      }
    }

    /// <summary>
    /// Start calibration process
    /// </summary>
    private void btnCalibrate_Click(object sender, EventArgs e)
    {
      // 1. Save sleeping mode
      this.SetKeepAwake();
      // 2. Set user interface in burn
      btnCalibrate.Enabled = false;
      // Only UI and state change here. The first step runs on the next timer1 tick, up to 500 ms
      // later.
      btnStopCalibration.Enabled = true;
      panWarning.Visible = true;
      led1.Value = true;
      lblStep1.ForeColor = Color.White;
      // 3. Start process
      testStep = CalibrationStep.Charge;
    }

    /// <summary>
    /// Stop calibration process
    /// </summary>
    private void btnStopCalibration_Click(object sender, EventArgs e)
    {
      // 1. Ask the user
      DialogResult result;
      // Button2 is the default, so accepting the default answer keeps the run going.
      result = MessageBox.Show(
        Properties.Resources.StopDialogMessage,
        this.Text,
        MessageBoxButtons.YesNo,
        MessageBoxIcon.Warning,
        MessageBoxDefaultButton.Button2);
      if (result == DialogResult.Yes)
      {
        // Sleep is allowed again only when the user confirms the stop.
        this.InterruptCalibration();
        // Reset user interface
        this.ResetCalibrationSteps();
        // Allow sleeping mode again
        this.ResetKeepAwake();
      }
    }

    /// <summary>
    /// User interface: reset UI to initial state
    /// </summary>
    private void ResetCalibrationSteps()
    {
      // Back to Standby, so the next timer1 tick takes the idle branch and re-evaluates
      // availability.
      testStep = CalibrationStep.Standby;
      led1.Value = false;
      led2.Value = false;
      led3.Value = false;
      led4.Value = false;
      led5.Value = false;
      lblStep1.ForeColor = System.Drawing.Color.LightSteelBlue;
      lblStep2.ForeColor = System.Drawing.Color.LightSteelBlue;
      lblStep3.ForeColor = System.Drawing.Color.LightSteelBlue;
      lblStep4.ForeColor = System.Drawing.Color.LightSteelBlue;
      lblStep5.ForeColor = System.Drawing.Color.LightSteelBlue;
    }

    /// <summary>
    /// Do each step of calibration
    /// </summary>
    private void DoTestStep(CalibrationStep step)
    {
      switch (step)
      {
        // Step 1: Charge the battery until the EC tells that the battery is charged.
        case CalibrationStep.Charge:
          // done is cleared here so a previous run's result cannot leak into this one.
          done = false;
          // Wait for device completely charged...
          if (this.IsFullyCharged())
          {
            led1.Value = true;
            led1.OnColor = System.Drawing.Color.Lime;
            // The power level is saved after moving on. A single tick runs both lines, so
            // startPowerLevel is the level read when charging was confirmed.
            SetNextStep(CalibrationStep.DisableCharger);
            // Save power level before cycle
            startPowerLevel = this.batteryIndicator1.PowerLevel;
          }
          break;
        // Step 2: Start EC Calibration cycle
        case CalibrationStep.DisableCharger:
          // Save Gas Gauge error before cycle
          startGGError = GetMaxBatteryError();
          // startGGError is refreshed on every tick spent here. The step stays here, re-reading
          // it, while the controller reports a cycle running.
          if (!this.IsCalibrationRunning())
          {
            // Start calibration EC Cycle
            StartBatteryCalibration();
            // Wait 5 seconds for EC to call battery
            this.timer1.Enabled = false;
            // timer1 is off for the wait and no tick runs. The UI thread sleeps for five seconds,
            // so the form does not respond in that time.
            System.Threading.Thread.Sleep(5000);
            // Go to next step
            led2.OnColor = System.Drawing.Color.Lime;
            // startTime marks when the step moved to Discharge, after the five-second wait.
            SetNextStep(CalibrationStep.Discharge);
            this.timer1.Enabled = true;
            // Start flashing progress led
            this.timer2.Enabled = true;
            // timer2 blinks ledProgress during discharge and is stopped when the cycle ends.
            this.startTime = DateTime.Now;
          }
          break;
        // Step 3: Wait for EC to complete discharging cycle
        case CalibrationStep.Discharge :
          // Are we in FTB1? Then dim the backlight when power reaches 3%
          if (modelPlatform == PlatformID.FTB1 && this.batteryIndicator1.PowerLevel == 3 && this.oldPowerLevel != this.batteryIndicator1.PowerLevel)
          {
            // Fires only on the edge into 3%. For example, a drop from 4 to 3 dims once; later
            // ticks at 3 match oldPowerLevel and do nothing.
            SetBacklightLevel(10u);
          }
          this.oldPowerLevel = this.batteryIndicator1.PowerLevel;
          // The discharge is taken as finished as soon as the controller no longer reports a
          // running cycle.
          if (!this.IsCalibrationRunning())
          {
            // EC Stopped calibration cycle because the battery gone to 3% or shutdown
            led3.OnColor = System.Drawing.Color.Lime;
            // Stop flashing progress led
            this.timer2.Enabled = false;
            this.ledProgress.Value = false;
            SetNextStep(CalibrationStep.SetGGOffset);
            this.endTime = DateTime.Now;
            // Wait while EC complete Gas Gauge error
            this.endOfCycleTimer.Enabled = true;
            // The flag is cleared after the timer starts. Both happen on the UI thread, so the
            // timer's tick cannot fall between them.
            ggErrorComplete = false;
            // Allow sleeping mode again
            this.ResetKeepAwake();
          }
          break;
        // Step 4: When calibration's cycle finish then compare if Gas Gauge error is 8% or less
        case CalibrationStep.SetGGOffset :
          // Until endOfCycleTimer fires, each tick returns here without doing anything.
          if (ggErrorComplete)
          {
            // Query Gas Gauge error
            uint maxError = this.GetMaxBatteryError();
            this.endGGError = maxError;
            // The result decides both the LED color and the done flag that EnableCharger reports.
            if (maxError > AllowedPercentage)
            {
              // Calibration process doesn't work as expected. Go to Done step.
              led4.OnColor = System.Drawing.Color.Red;
              done = false;
            }
            else
            {
              // Calibration process did it. Go to Done step.
              done = true;
              led4.OnColor = System.Drawing.Color.Lime;
            }
            // Set backlight to MAX level
            if (modelPlatform == PlatformID.FTB1)
            {
              // Undoes the FTB1 dimming applied at 3% during Discharge.
              this.SetBacklightLevel(100);
            }
            SetNextStep(CalibrationStep.EnableCharger);
          }
          break;
        // Step 5: Set Gas Gauge error and reset system
        case CalibrationStep.EnableCharger:
          // The end condition differs by platform. FTB200V2 ends once charging resumes; FTB1 ends
          // once the battery is full with AC connected.
          if (modelPlatform == PlatformID.FTB200V2)
          {
            if (this.batteryIndicator1.Charging)
            {
              SetNextStep(CalibrationStep.Standby);
              this.btnStopCalibration.Enabled = false;
              // The report is written before the result box appears, so it exists even while the
              // box is still open.
              this.WriteReport();
            }
          }
          else if (modelPlatform == PlatformID.FTB1 && this.IsFullyCharged())
          {

            SetNextStep(CalibrationStep.Standby);
            this.btnStopCalibration.Enabled = false;
            this.WriteReport();
          }
          // The result box shows only once, on the tick where the step has advanced to Standby.
          if (testStep == CalibrationStep.Standby && !done)
          {
            MessageBox.Show(
              Properties.Resources.ErrorDidNotWork,
              this.Text,
              MessageBoxButtons.OK,
              MessageBoxIcon.Hand,
              MessageBoxDefaultButton.Button1);
          }
          else if (testStep == CalibrationStep.Standby)
          {
            MessageBox.Show(
              Properties.Resources.CalibrationSuccessful,
              this.Text,
              MessageBoxButtons.OK,
              MessageBoxIcon.Information,
              MessageBoxDefaultButton.Button1);
          }
          break;
        default :
          // Any other step value resets the UI and returns to Standby.
          ResetCalibrationSteps();
          break;
      }
    }

    /// <summary>
    /// Store calibration report
    /// </summary>
    private void WriteReport()
    {
      // Retrieves My Documents directory
      string myDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      // If the personal folder does not exist, no report is written and no error is raised.
      if (Directory.Exists(myDirectory))
      {
        // Setup Report's name
        string myFile = Path.Combine(myDirectory, "Battery Calibration Report.txt");
        // Passing false to the StreamWriter overwrites the previous report instead of appending to
        // it.
        using (StreamWriter writer = new StreamWriter(myFile, false))
        {
          // Write header
          writer.WriteLine("=========================================================");
          writer.WriteLine("=  B a t t e r y   C a l i b r a t i o n   R e p o r t  =");
          writer.WriteLine("=========================================================");
          writer.WriteLine();
          // Times and dates use the current culture's default formats.
          writer.WriteLine(string.Format("Power level before discharging : {0}%", this.startPowerLevel.ToString()));
          writer.WriteLine(string.Format("Gas Gauge error before cycle   : {0}", startGGError.ToString()));
          writer.WriteLine(string.Format("Discharge start time           : {0}", startTime.ToString()));
          writer.WriteLine(string.Format("Discharge end time             : {0}", endTime.ToString()));
          writer.WriteLine(string.Format("Gas Gauge error after cycle    : {0}", endGGError.ToString()));
          writer.WriteLine();
          writer.WriteLine(string.Format("Calibration date: {0}", DateTime.Now.ToShortDateString()));
          writer.Flush();
        }
      }
    }

    /// <summary>
    /// Interrupt calibration
    /// </summary>
    private void InterruptCalibration()
    {
      // Stop Timer for ProgressLed
      this.timer2.Enabled = false;
      // The progress LED is stopped and turned off whether or not a cycle was running.
      this.ledProgress.Value = false;
      // Stop calibration suddenly
      if (this.IsCalibrationRunning())
      {
        StopBatteryCalibration();
      }
      // Recomputes button and panel state. It does not reset testStep; callers do that through
      // ResetCalibrationSteps.
      this.SetCalibrationAvailability();
    }

    /// <summary>
    /// Allow or not Calibration
    /// </summary>
    private void SetCalibrationAvailability()
    {
      // Calibration needs both AC and a battery. Without either, the AC panel is shown and both
      // buttons are disabled.
      bool toContinue = (this.batteryIndicator1.Plugged & this.batteryIndicator1.BatteryPresent);
      if (!toContinue)
      {
        this.btnCalibrate.Enabled = false;
        this.btnStopCalibration.Enabled = false;
        this.panWarning.Visible = false;
        this.panAC.Visible = true;
        return;
      }
      if (!this.IsCalibrationRunning())
      {
        // toContinue is true at this point, so the calibrate button is enabled and the AC panel is
        // hidden.
        this.btnCalibrate.Enabled = toContinue;
        this.btnStopCalibration.Enabled = false;
        this.panWarning.Visible = false;
        this.panAC.Visible = !toContinue;
      }
      else
      {
        // While the controller reports a running cycle, only Stop is offered and the warning panel
        // is shown.
        this.btnCalibrate.Enabled = false;
        this.btnStopCalibration.Enabled = toContinue;
        this.panWarning.Visible = toContinue;
        this.panAC.Visible = false;
      }
    }

    /// <summary>
    /// Shift step status on user interface
    /// </summary>
    /// <param name="step">Next step</param>
    private void SetNextStep(CalibrationStep step)
    {
      testStep = step;
      // These comparisons assume the enum values rise in step order. Every LED up to the current
      // step is lit and the later ones are off.
      led1.Value = ((int)step >= (int)CalibrationStep.Charge);
      led2.Value = ((int)step >= (int)CalibrationStep.DisableCharger);
      led3.Value = ((int)step >= (int)CalibrationStep.Discharge);
      led4.Value = ((int)step >= (int)CalibrationStep.SetGGOffset);
      led5.Value = ((int)step >= (int)CalibrationStep.EnableCharger);
      // Only the label of the current step is shown in white. Standby matches none, so all labels
      // stay dim.
      lblStep1.ForeColor = (step == CalibrationStep.Charge) ? System.Drawing.Color.White : System.Drawing.Color.LightSteelBlue;
      lblStep2.ForeColor = (step == CalibrationStep.DisableCharger) ? System.Drawing.Color.White : System.Drawing.Color.LightSteelBlue;
      lblStep3.ForeColor = (step == CalibrationStep.Discharge) ? System.Drawing.Color.White : System.Drawing.Color.LightSteelBlue;
      lblStep4.ForeColor = (step == CalibrationStep.SetGGOffset) ? System.Drawing.Color.White : System.Drawing.Color.LightSteelBlue;
      lblStep5.ForeColor = (step == CalibrationStep.EnableCharger) ? System.Drawing.Color.White : System.Drawing.Color.LightSteelBlue;
    }

    /// <summary>
    /// Change led value from true to false to simulate on-off status
    /// </summary>
    private void timer2_Tick(object sender, EventArgs e)
    {
      // Toggled every 500 ms, so the LED blinks with a one-second period.
      ledProgress.Value = !ledProgress.Value;
    }

    /// <summary>
    /// Request to Windows to do not enter suspend or standby mode
    /// </summary>
    private void SetKeepAwake()
    {
      // ES_CONTINUOUS keeps the system and display requirements in force until ResetKeepAwake
      // clears them.
      SafeNativeMethods.SetThreadExecutionState(
        SafeNativeMethods.EXECUTION_STATE.ES_SYSTEM_REQUIRED |
        SafeNativeMethods.EXECUTION_STATE.ES_DISPLAY_REQUIRED |
        SafeNativeMethods.EXECUTION_STATE.ES_CONTINUOUS);
    }
    /// <summary>
    /// Request to Windows to restore suspend or standby mode
    /// </summary>
    private void ResetKeepAwake()
    {
      // Passing only ES_CONTINUOUS clears the earlier requirements so the system may sleep again.
      SafeNativeMethods.SetThreadExecutionState(
        SafeNativeMethods.EXECUTION_STATE.ES_CONTINUOUS);
    }
    /// <summary>
    ///  Get battery name
    /// </summary>
    private unsafe string BatteryDeviceName
    {
      get
      {
        string name = string.Empty;
        uint bytesRead = 0;
        System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
        // A 32-byte buffer is pinned so the native call can write into it.
        Byte[] data = new Byte[32];
        fixed (byte* buf = data)
        {
          bytesRead = ECSMBusReadBlock(Ftb1Ec.HandleSusi, 2, 0x16, 0x21, buf);
          // Only the number of bytes the call reports is decoded as ASCII, and trailing whitespace
          // is then trimmed.
          name = enc.GetString(data, 0, (int)bytesRead);
          name = name.TrimEnd(null);
        }
        return name;
      }
    }
    /// <summary>
    /// Handling warm power down
    /// </summary>
    /// <param name="m">Event information</param>
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    protected override void WndProc(ref Message m)
    {
      // The base handler runs first, and only the suspend query is changed afterwards.
      base.WndProc(ref m);
      if (m.Msg == WM_POWERBROADCAST)
      {
        IntPtr result;
        int command = (int)m.WParam;
        // Every other power broadcast keeps the default result.
        if (command != PBT_APMQUERYSUSPEND)
          return;
        result = new System.IntPtr(BROADCAST_QUERY_DENY);
        m.Result = result;
        // Switching TopMost on and off while repainting brings the form to the front after the
        // suspend is refused.
        TopMost = true;
        this.Refresh();
        TopMost = false;
      }
    }
    #endregion
    #region Native methods
    /// <summary>
    /// Reads the specified data block from an SMBus data block transaction (send register address, then read back byte status register or a block of data).
    /// </summary>
    /// <param name="hSusi">SMBus device handle</param>
    /// <param name="bChannel">SMBus channel ID (1 is system SMBus)</param>
    /// <param name="bAddr">Slave device address</param>
    /// <param name="bOffset">Register offset address, passes to the slave device's command register.</param>
    /// <param name="pBlockData">Pointer points to a buffer to receive the data block. The buffer size must be at least 32 bytes to cover all possible situations.</param>
    /// <returns>Number of bytes read</returns>
    [DllImport("SusiEC.dll")]
    public static extern unsafe uint ECSMBusReadBlock(uint hSusi, byte bChannel, byte bAddr, byte bOffset, byte* pBlockData);
    #endregion
  }
}
