using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Globalization;
using Ralsanex.Kernos.Windows.Forms.Properties;
using System.Drawing.Imaging;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Windows.Forms
{
    /// <summary>
    /// Shows the battery status of the Device.
    /// </summary>
		public class BatteryIndicator : Control
		{
			#region Constructor
			/// <summary>
			/// Initializes a new instance of <see cref="BatteryIndicator"/> class.
			/// </summary>
			public BatteryIndicator(): base()
			{
        // Default values.
        this.InitializeComponent();
        // This selects the percentage-threshold drawing and notification rules instead of the
        // flag-driven ones. Both branches in OnPaint and UpdateBatteryLife depend on it.
        this.pcBatteryStyle = true;
        //
        this.batIconsH = new[] { Resources.HBattery0, Resources.HBattery35, Resources.HBattery70, Resources.HBattery100,
          Resources.HBatteryCharging, Resources.HBatteryError, Resources.HBatteryErrorCharging, Resources.HBatteryLow,
          Resources.HBatteryNone, Resources.HBatteryPlugged, Resources.HBatteryLowPlain
        };

        // This must have the same length and order as batIconsH, because orientation only switches
        // which array is indexed.
        this.batIconsV = new[] { Resources.VBattery0, Resources.VBattery35, Resources.VBattery70, Resources.VBattery100,
          Resources.VBatteryCharging, Resources.VBatteryError, Resources.VBatteryErrorCharging, Resources.VBatteryLow,
          Resources.VBatteryNone, Resources.VBatteryPlugged, Resources.VBatteryLowPlain
        };
        
        base.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular); //Designer Custom Initialization...
        //
        this.pollTimer = new System.Windows.Forms.Timer();
        this.pollTimer.Interval = 4000;
        this.pollTimer.Tick += this.internalTimer_Tick;
        //
        if (!this.DesignMode)
        {
          this.pollTimer.Enabled = true;
          // Reading the status once here means the first paint shows real values instead of
          // waiting for the first 4000 ms tick.
          this.UpdateBatteryLife();
        }
			}
			#endregion
			#region Public Properties
			/// <summary>
			/// Gets or sets where the icon shows.
			/// </summary>
			public HorizontalAlignment IconAlignment
			{
				get { return this.iconAlignment; }
				set
				{ 
					this.iconAlignment = value;
					this.Invalidate();
				}
			}

			/// <summary>
			/// Whether to display the Icon.
			/// </summary>
			public bool DisplayIcon
			{
				get { return this.displayIcon; }
				set
				{
					this.displayIcon = value;
					this.Invalidate();
				}
			}
			/// <summary>
			/// Whether to display the battery numeric value.
			/// </summary>
			public bool DisplayNumeric
			{
				get { return this.displayNumeric; }
				set
				{
					this.displayNumeric = value;
					this.Invalidate();
				}
			}
			/// <summary>
			/// Gets or sets the orientation of the icon.
			/// </summary>
			public Orientation IconOrientation
			{
				get { return this.iconOrientation; }
				set
				{
					this.iconOrientation = value;
					this.Invalidate();
				}
			}
			/// <summary>
			/// Shoulds the serialize icon orientation.
			/// </summary>
			/// <returns></returns>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private bool ShouldSerializeIconOrientation()
			{
				// Horizontal is the default, so only vertical is written by the designer.
				// ResetIconOrientation restores that default.
				return this.IconOrientation != Orientation.Horizontal;
			}
			/// <summary>
			/// Resets the icon orientation.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private void ResetIconOrientation()
			{
				// This sets the field directly without Invalidate, so a reset does not repaint
				// until the next invalidation.
				this.iconOrientation = Orientation.Horizontal;
			}
			/// <summary>
			/// Gets the power level.
			/// </summary>
			public int PowerLevel
			{
				get { return this.powerLevel; }
			}
			/// <summary>
			/// <see langword="true"/> if the battery is being charged, 
			/// otherwise, <see langword="false"/>.
			/// </summary>
			public bool Charging
			{
				get { return this.charging; }
			}
			/// <summary>
			/// <see langword="true"/> if the battery is currently installed,
			/// otherwise, <see langword="false"/>.
			/// </summary>
			public bool BatteryPresent
			{
				get { return this.batteryPresent; }
			}
			/// <summary>
			/// <see langword="true"/> if the device is connected to external power,
			/// otherwise, <see langword="false"/>.
			/// </summary>
			public bool Plugged
			{
				get { return this.plugged; }
			}
			/// <summary>
			/// <see langword="true"/> if the battery is low,
			/// otherwise, <see langword="false"/>.
			/// </summary>
			public bool Low
			{
				get { return this.low; }
			}
			/// <summary>
			/// Gets the battery state.
			/// </summary>
			public BatteryState StateBattery
			{
				get { return this.batteryState; }
			}
			/// <summary>
			/// Gets or sets the text associated with the control.
			/// </summary>
			public override Font Font
			{
				get { return base.Font; }
				set
				{
					// The base setter must run so that the stored font changes. Removing it makes
					// Font a no-op apart from the repaint.
					base.Font = value; // DO NOT DELETE.
					this.Invalidate();
				}
			}
			/// <summary>
			/// Gets or sets the border style of the control.
			/// </summary>
			public BorderStyle BorderStyle
			{
				get { return this.borderStyle; }
				set
				{
					this.borderStyle = value;
					this.Invalidate();
				}
			}
			/// <summary>
			/// Gets or sets the background color for the control.
			/// </summary>
			public override Color BackColor
			{
				get { return base.BackColor; }
				set
				{
					// The base setter must run so that BackColor is stored. OnPaint clears with it
					// and derives the 3D border colours from it.
					base.BackColor = value; // DO NOT DELETE.
					this.Invalidate();
				}
			}
			/// <summary>
			/// Gets or sets when to check the battery state.
			/// </summary>
			public int Interval
			{
				get { return this.pollTimer.Interval; }
				// Setting this while running changes the poll period. Values of zero or less are
				// rejected by Timer.
				set { this.pollTimer.Interval = value; }
			}
			#endregion
			#region Event
			#region Private Fields
			private EventHandler batteryCriticalHandler;
			private EventHandler batteryLowHandler;
			#endregion
			#region Public Events
			/// <summary>
			/// Occurs when the device lost battery.
			/// </summary>
      [SuppressMessage("Microsoft.Usage", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
      public event EventHandler BatteryCritical
			{
        // A synchronized accessor locks on this instance while the handler is combined, so
        // concurrent subscriptions are not lost.
        [MethodImpl(MethodImplOptions.Synchronized)]
			  add { this.batteryCriticalHandler += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { this.batteryCriticalHandler -= value; }
			}
			/// <summary>
			/// Occurs when the battery is low.
			/// </summary>
      [SuppressMessage("Microsoft.Usage", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
      public event EventHandler BatteryLow
			{
        [MethodImpl(MethodImplOptions.Synchronized)]
			  add{ this.batteryLowHandler += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
			  remove{ this.batteryLowHandler -= value; }
			}
			#endregion
			#endregion
			#region Methods
			/// <summary>
			/// Resets the Battery critical notification.
			/// </summary>
			public void ResetCriticalNotification()
			{
				// Callers can use this to allow BatteryCritical to fire again without waiting for
				// the battery to reach high or to charge past 20%.
				this.shouldNotifyCritical = true;
			}
			#endregion
			#region Private and Protected Methods/Fields
			#region Private Fields.
			private const string Percentage = "{0}%";
			private bool shouldRefresh;
			private bool high;
			private int powerLevel;
			private bool charging;
			private bool batteryPresent;
			private bool plugged;
			private bool low;
			private bool criticalUnknow;
			private BatteryState batteryState = BatteryState.Ok;
			private bool shouldNotifyLow = true;
			private bool shouldNotifyCritical = true;
			private bool displayNumeric = true;
			private bool displayIcon = true;
			private BorderStyle borderStyle = BorderStyle.FixedSingle;
			private HorizontalAlignment iconAlignment = HorizontalAlignment.Left;
			private Orientation iconOrientation = Orientation.Horizontal;
			private System.Windows.Forms.Timer pollTimer;
			private readonly Icon[] batIconsH;
			private readonly Icon[] batIconsV;
			private bool pcBatteryStyle;
			private bool unknown;
			private System.ComponentModel.IContainer components;
			#endregion

			#region Timer Events.
			/// <summary>
			/// Event handler for the <see cref="System.Windows.Forms.Timer.Tick"/> event.
			/// </summary>
			/// <param name="sender">The origin of the event.</param>
			/// <param name="e">The event data.</param>
			private void internalTimer_Tick(object sender, EventArgs e)
			{
				this.UpdateBatteryLife();
			}
			#endregion
			#region Overriding protected rutines.
			/// <summary>
			/// Occurs when the control is redrawn.
			/// </summary>
			/// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
			protected override void OnPaint(PaintEventArgs e)
			{
				bool batteryAvailable = true;
				// A reading of 0xff while unplugged is treated as no usable level. The error icon
				// is overlaid and the percentage text is suppressed, so "255%" is never shown.
				if (this.powerLevel == 0xff && !this.plugged) batteryAvailable = false;
				// Clear can throw ExternalException from GDI+, for example while the session is
				// locked. In that case the whole paint is skipped rather than drawing on a bad
				// surface.
				try { e.Graphics.Clear(this.BackColor); }
				catch(ExternalException) { return; }
				using (Pen wf = new Pen(SystemColors.WindowFrame))
				using (Pen dark = new Pen(GraphicHelper.HlsTransform(this.BackColor, -0.5F, 0F)))
				using (Pen light = new Pen(GraphicHelper.HlsTransform(this.BackColor, 0.5F, 0F)))
					switch (this.borderStyle)
					{
						case BorderStyle.None:
							break;
						case BorderStyle.FixedSingle:
							e.Graphics.DrawRectangle(wf, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
							break;
						case BorderStyle.Fixed3D:
							// The Fixed3D border uses dark lines on the top and left and light
							// lines on the right and bottom, measured from Width and Height rather
							// than ClientSize.
							e.Graphics.DrawLine(dark, 0, 0, this.Width - 2, 0);
							e.Graphics.DrawLine(light, this.Width - 1, 0, this.Width - 1, this.Height - 1);
							e.Graphics.DrawLine(light, 0, this.Height - 1, this.Width - 1, this.Height - 1);
							e.Graphics.DrawLine(dark, 0, 0, 0, this.Height - 1);
							break;
					}
				if (this.DesignMode == false)
				{
					if (this.batteryPresent)
					{
						if (this.displayIcon)
						{
							if (this.pcBatteryStyle == false)
							{
								// Icons are drawn on top of each other. The level icon goes first
								// and the status overlays (low, error, charging, plugged) follow,
								// so later calls cover earlier ones.
								if (this.powerLevel > 70) this.DrawIcon(BatteryBitmaps.Battery100, e.Graphics);
								else if (this.powerLevel > 35 && this.powerLevel <= 70) this.DrawIcon(BatteryBitmaps.Battery70, e.Graphics);
								else if (this.powerLevel > 10 && this.powerLevel <= 35) this.DrawIcon(BatteryBitmaps.Battery35, e.Graphics);
								else if (this.powerLevel <= 10) this.DrawIcon(BatteryBitmaps.Battery0, e.Graphics);
								if (this.low && this.charging == false) this.DrawIcon(BatteryBitmaps.BatteryLow, e.Graphics);
								if (this.criticalUnknow && this.charging == false) this.DrawIcon(BatteryBitmaps.BatteryError, e.Graphics);
								else if (this.criticalUnknow) this.DrawIcon(BatteryBitmaps.BatteryErrorCharging, e.Graphics);
								if (this.charging) this.DrawIcon(BatteryBitmaps.BatteryCharging, e.Graphics);
								if (this.plugged) this.DrawIcon(BatteryBitmaps.BatteryPlugged, e.Graphics);
							}
							else
							{
								// The bands are 75 and up, 50 to 74, 20 to 49, 10 to 19 and below
								// 10. For example, 49 draws Battery35 and 9 draws BatteryLow.
								if (this.powerLevel >= 75) this.DrawIcon(BatteryBitmaps.Battery100, e.Graphics);
								else if (this.powerLevel >= 50 && this.powerLevel < 75) this.DrawIcon(BatteryBitmaps.Battery70, e.Graphics);
								else if (this.powerLevel >= 20 && this.powerLevel < 50) this.DrawIcon(BatteryBitmaps.Battery35, e.Graphics);
								else if (this.powerLevel >= 10 && this.powerLevel < 20) this.DrawIcon(BatteryBitmaps.Battery0, e.Graphics);
								else if (this.powerLevel < 10) this.DrawIcon(BatteryBitmaps.BatteryLow, e.Graphics);
								if (this.unknown && this.charging == false) this.DrawIcon(BatteryBitmaps.BatteryError, e.Graphics);
								else if (this.unknown && this.charging) this.DrawIcon(BatteryBitmaps.BatteryErrorCharging, e.Graphics);
								if (this.charging)
								{
									// Below 10 the charging overlay is drawn on BatteryLowPlain
									// rather than over the already drawn BatteryLow look.
									if (this.powerLevel < 10) this.DrawIcon(BatteryBitmaps.BatteryLowPlain, e.Graphics);
									this.DrawIcon(BatteryBitmaps.BatteryCharging, e.Graphics);
								}
								if (this.plugged) this.DrawIcon(BatteryBitmaps.BatteryPlugged, e.Graphics);
							}
						}
					}
					else if (this.displayIcon)
					{
						this.DrawIcon(BatteryBitmaps.BatteryNone, e.Graphics);
						this.DrawIcon(BatteryBitmaps.BatteryPlugged, e.Graphics);
					}
					if (batteryAvailable == false) this.DrawIcon(BatteryBitmaps.BatteryError, e.Graphics);
					if (this.displayNumeric && this.batteryPresent) 
					{ if (batteryAvailable) this.DrawText(string.Format(CultureInfo.InvariantCulture, BatteryIndicator.Percentage, this.powerLevel), e.Graphics); }
				}
				else
				{
					// The designer always previews a 70% battery so the layout can be judged
					// without live data.
					if (this.displayIcon) this.DrawIcon(BatteryBitmaps.Battery70, e.Graphics);
					if (this.displayNumeric) this.DrawText(string.Format(CultureInfo.InvariantCulture, BatteryIndicator.Percentage, 70), e.Graphics);
				}
        // Call the OnPaint event.
        base.OnPaint(e);
			}
			/// <summary>
			/// Draws the icon of the battery.
			/// </summary>
			/// <param name="batteryBitmap">The battery icon to show.</param>
			/// <param name="g"><see cref="Graphics"/></param>
			private void DrawIcon(BatteryBitmaps batteryBitmap, Graphics g)
			{
				// Gets the battery icon.
				Icon icon = this.GetBatteryIcon(batteryBitmap);
				if (icon is null)
					return;
				// Sets the battery offset.
				int yOffset = 1;
				// The inset is 2 pixels when any border is drawn, so the icon does not overlap the
				// border, and 1 pixel otherwise.
				if (this.BorderStyle != BorderStyle.None) yOffset = 2;
				// Draws the icon
				switch (this.iconAlignment)
				{
					case HorizontalAlignment.Left:
						g.DrawIcon(icon, yOffset, (this.Height / 2) - (icon.Height / 2));
						break;
					case HorizontalAlignment.Center:
						g.DrawIcon(icon, (this.Width / 2) - (icon.Width / 2), (this.Height / 2) - (icon.Height / 2));
						break;
					case HorizontalAlignment.Right:
						g.DrawIcon(icon, this.Width - icon.Width - yOffset, (this.Height / 2) - (icon.Height / 2));
						break;
				}
			}

			/// <summary>
			/// Draws the text of the battery.
			/// </summary>
			/// <param name="text">The text to show.</param>
			/// <param name="g"><see cref="Graphics"/></param>
			private void DrawText(string text, Graphics g)
			{
				// Gets the vertical position.
				float vPos = (this.Height / 2) - (g.MeasureString(text, this.Font).Height / 2);
				// checks for borderstyle.
				int yOffset = 1;
				if (this.BorderStyle != BorderStyle.None) yOffset = 2;
				// Get the drawing brush.
				using (System.Drawing.Brush brush = new SolidBrush(this.ForeColor))
				{
					// if the icon is displayed and is not centered.
					if (this.displayIcon)
					{
						// With a centred icon no text is drawn at all. Left and right alignment
						// put the text on the opposite side from the icon.
						if (this.iconAlignment != HorizontalAlignment.Center)
						{
							if (this.iconAlignment == HorizontalAlignment.Left)
								g.DrawString(text, this.Font, brush, this.Width - g.MeasureString(text, this.Font).Width - yOffset, vPos);
							else
								g.DrawString(text,this.Font, brush, yOffset, vPos);
						}
					}
					else // if the icon is not shown.
					{
						// When there is no icon, the text is centred horizontally within the
						// control width.
						g.DrawString(text, this.Font, brush, ((float)this.Width - g.MeasureString(text, this.Font).Width) / 2, vPos);
					}
				}
			}

			/// <summary>
			/// Called when the size of the<see cref="BatteryIndicator"/> changes. 
			/// </summary>
			/// <param name="e">An <see cref="EventArgs"/> containing information about the event.</param>
			protected override void OnResize(EventArgs e)
			{
				// Redraw the control.
				this.Invalidate();
				base.OnResize(e);
			}
			#endregion

			#region Helper methods
			/// <summary>
			/// Raises the <see cref="BatteryIndicator.BatteryCritical"/> event.
			/// </summary>
			/// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
			internal virtual void OnBatteryCritical(EventArgs e)
			{
				// The handlers are raised on the UI thread, because the Windows Forms timer ticks
				// there.
				if (this.batteryCriticalHandler != null)
          this.batteryCriticalHandler(this, e);
			}

			/// <summary>
			/// Raises the <see cref="BatteryIndicator.BatteryLow"/> event.
			/// </summary>
			/// <param name="e">A <see cref="EventArgs"/> containing the event data.</param>
			internal virtual void OnBatteryLow(EventArgs e)
			{
        if (this.batteryLowHandler != null)
          this.batteryLowHandler(this, e);
      }
			#endregion

			#region WinAPI Functions
			/// <summary>
			/// Gets the battery icon.
			/// </summary>
			/// <param name="batteryBitmap">The battery icon to show.</param>
			/// <returns>The battery Icon.</returns>
			private Icon GetBatteryIcon(BatteryBitmaps batteryBitmap)
			{
				Icon[] icons;
				if (this.iconOrientation == Orientation.Horizontal) icons = this.batIconsH;
				else icons = this.batIconsV;
				// The enum value is used directly as an array index, so both icon arrays must list
				// their icons in the same order as the numeric values of BatteryBitmaps.
				// Reordering either array, or adding a value to BatteryBitmaps without adding an
				// icon here, draws the wrong icon or throws IndexOutOfRangeException.
				return icons[(int)batteryBitmap];
			}
			/// <summary>
			/// Gets and updates the bateery status.
			/// </summary>
			private void UpdateBatteryLife()
			{
				SafeNativeMethods.SYSTEM_POWER_STATUS systemPowerStatus;
				// The return value is not checked. If the call fails, the struct holds default
				// values and they are processed as a real reading.
				SafeNativeMethods.GetSystemPowerStatus(out systemPowerStatus);
				// Validation.
				if (this.powerLevel != systemPowerStatus.BatteryLifePercent)
				{
					// Every field below is updated only when it changes, and shouldRefresh
					// collects those changes. This way the control repaints at most once per poll,
					// and only when something differs.
					this.powerLevel = systemPowerStatus.BatteryLifePercent;
					this.shouldRefresh = true;
				}
				if ((systemPowerStatus.BatteryFlag & BatteryChargeStatus.Charging) == BatteryChargeStatus.Charging)
				{
					if (this.charging == false)
					{
						this.charging = true;
						this.shouldRefresh = true;
					}
				}
				else if (this.charging)
				{
					this.charging = false;
					this.shouldRefresh = true;
				}
				if ((systemPowerStatus.BatteryFlag & BatteryChargeStatus.NoSystemBattery) == BatteryChargeStatus.NoSystemBattery)
				{
					if (this.batteryPresent)
					{
						// Losing the battery forces the state to Error, and the state returns to
						// Ok only when a battery is reported again.
						this.batteryState = BatteryState.Error;
						this.batteryPresent = false;
						this.shouldRefresh = true;
					}
				}
				else if (this.batteryPresent == false)
				{
					this.batteryState = BatteryState.Ok;
					this.batteryPresent = true;
					this.shouldRefresh = true;
				}
				if ((systemPowerStatus.ACLineStatus & ACPowerStatus.Online) == ACPowerStatus.Online)
				{
					if (this.plugged == false)
					{
						this.plugged = true;
						this.shouldRefresh = true;
					}
				}
				else if (this.plugged)
				{
					this.plugged = false;
					this.shouldRefresh = true;
				}
				if ((systemPowerStatus.BatteryFlag & BatteryChargeStatus.Low) ==
					BatteryChargeStatus.Low)
				{
					if (this.low == false)
					{
						this.low = true;
						this.shouldRefresh = true;
					}
				}
				else if (this.low)
				{
					this.low = false;
					// Only the flag-driven style re-arms the low notification when the low flag
					// clears. With pcBatteryStyle, BatteryLow is raised at most once per control
					// instance.
					if (!this.pcBatteryStyle) this.shouldNotifyLow = true;
					this.shouldRefresh = true;
				}
				if ((systemPowerStatus.BatteryFlag &
					BatteryChargeStatus.Critical) == BatteryChargeStatus.Critical ||
					(systemPowerStatus.BatteryFlag & BatteryChargeStatus.Unknown)
					== BatteryChargeStatus.Unknown)
				{
					bool isUnknown = (systemPowerStatus.BatteryFlag & BatteryChargeStatus.Unknown)
						== BatteryChargeStatus.Unknown;
					if (this.unknown != isUnknown)
					{
						this.unknown = isUnknown;
						this.shouldRefresh = true;
					}
					if (this.criticalUnknow == false)
					{
						this.batteryState = BatteryState.Error;
						this.criticalUnknow = true;
						this.shouldRefresh = true;
					}
				}
				else if (this.criticalUnknow)
				{
					this.batteryState = BatteryState.Ok;
					this.criticalUnknow = false;
					this.unknown = false;
					this.shouldRefresh = true;
				}
				if ((systemPowerStatus.BatteryFlag & BatteryChargeStatus.High) 
					== BatteryChargeStatus.High)
				{
					if (this.high == false)
					{
						this.high = true;
						this.shouldRefresh = true;
						// Reaching the high flag re-arms the critical notification, so the next
						// critical episode raises BatteryCritical again.
						this.shouldNotifyCritical = true;
					}
				}
				else if (this.high)
				{
					this.high = false;
					this.shouldRefresh = true;
				}

				// The refresh flag is reset after each poll so the next poll starts with no
				// pending changes.
				if (this.shouldRefresh)
          this.Invalidate();
				this.shouldRefresh = false;
				if (!this.pcBatteryStyle)
				{
					// The critical event fires only once per arming. It requires a present
					// battery, no external power and no charging, and it skips an all-unknown flag
					// value. shouldNotifyCritical is cleared before the handlers run.
					if ((systemPowerStatus.BatteryFlag != BatteryChargeStatus.Unknown) &&
						(systemPowerStatus.BatteryFlag & BatteryChargeStatus.Critical) == BatteryChargeStatus.Critical &&
						this.BatteryPresent && this.Plugged == false && this.Charging == false && this.shouldNotifyCritical)
					{
						this.shouldNotifyCritical = false;
						this.OnBatteryCritical(EventArgs.Empty);
					}
				}
				else
				{
					// In pcBatteryStyle, critical means a level of 10 or less rather than the
					// Critical flag.
					if (systemPowerStatus.BatteryFlag != BatteryChargeStatus.Unknown && this.powerLevel <= 10 && 
						this.BatteryPresent && this.Plugged == false && this.Charging == false && this.shouldNotifyCritical)
					{
						this.shouldNotifyCritical = false;
						this.OnBatteryCritical(EventArgs.Empty);
          }
        }
				// Charging at 20% or more re-arms the critical notification in pcBatteryStyle,
				// which gives a gap between firing and re-arming.
				if (this.pcBatteryStyle && this.powerLevel >= 20 && this.Charging) this.shouldNotifyCritical = true;
				// The low event is suppressed while critical or unknown is active, so a critical
				// battery does not raise both events in the same episode.
				if ((systemPowerStatus.BatteryFlag & BatteryChargeStatus.Low) == BatteryChargeStatus.Low &&
					this.batteryPresent && this.plugged == false && this.charging == false && this.criticalUnknow == false)
				{
          if (this.shouldNotifyLow)
          {
            this.shouldNotifyLow = false;
            this.OnBatteryLow(EventArgs.Empty);
          }
				}
			}
			#endregion
			#region IDisposable Implementation
			/// <summary>
			/// <para>Cleans up any resources being used.</para>
			/// </summary>
			/// <param name="disposing">
			/// <para><see langword="true"/> to release both managed and unmanaged resources, 
			/// <see langword="false"/> to release only unmanaged resources.</para>
			/// </param>
		  protected override void Dispose(bool disposing)
			{
        if (disposing && this.components != null)
        {
          this.components.Dispose();
        }
        if (disposing)
        {
          // Disposing the timer stops polling, so no tick reaches a disposed control.
          if (this.pollTimer != null)
						this.pollTimer.Dispose();
					// Both icon arrays are owned by the control and disposed here. Icons returned
					// by GetBatteryIcon must not be used after disposal.
					if (this.batIconsH != null)
						foreach (Icon icon in this.batIconsH)
							icon.Dispose();
					if (this.batIconsV != null)
						foreach (Icon icon in this.batIconsV)
							icon.Dispose();
        }
        base.Dispose(disposing);
			}
			#endregion
			#region Inicialization
			/// <summary>
			/// Constructs and initializes the internal data.
			/// </summary>
      void InitializeComponent()
      {
				this.components = new System.ComponentModel.Container();
			}
      #endregion
      #endregion

			/// <summary>
			/// The state of the battery.
			/// </summary>
			public enum BatteryState
			{
				/// <summary>The battery works.</summary>
				Ok = 0,
				/// <summary>The battery is missing or in an error state.</summary>
				Error = 1,
			}
		}
	}
namespace Ralsanex.Kernos.Windows.Forms
{
    /// <summary>
    /// Provides data for events involving an index value.
    /// </summary>
    public class IndexedEventArgs : EventArgs
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="IndexedEventArgs"/> class.
        /// </summary>
        /// <param name="index">The index.</param>
        public IndexedEventArgs(int index)
        {
            this.index = index;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the index of the object associated with the event.
        /// </summary>
        /// <value>An integer value containing the index of the object.</value>
        public int Index
        {
            get { return this.index; }
        }
        #endregion
        #region Private and Protected Members
        private readonly int index;
        #endregion
    }
}
