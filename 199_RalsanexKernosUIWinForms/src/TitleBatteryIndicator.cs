namespace Ralsanex.Kernos.UI.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A control that shows the status of the battery on the system as well as the charge power level.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001", Justification = "Not an issue in this control.")]
    public sealed class TitleBatteryIndicator : XUserControl
    {
        /// <summary>
        /// The default width of the control.
        /// </summary>
        internal const int DefaultWidth = 14;

        /// <summary>
        /// The default height of the control.
        /// </summary>
        internal const int DefaultHeight = 32;

        /// <summary>
        /// Controls the refresh interval that the control will use to update itself regarding the battery and AC status of the system.
        /// </summary>
        private const int RefreshTimerInterval = 4000;

        /// <summary>
        /// Identifies the battery icon that represents the last 10% of power on the battery.
        /// </summary>
        private const int BatteryIcon0 = 0;

        /// <summary>
        /// Identifies the battery icon that represents the 10% - 35% range of power remaining on the battery.
        /// </summary>
        private const int BatteryIcon35 = 1;

        /// <summary>
        /// Identifies the battery icon that represents the 35% - 70% range of power remaining on the battery.
        /// </summary>
        private const int BatteryIcon70 = 2;

        /// <summary>
        /// Identifies the battery icon that represents the 70% - 100% range of power remaining on the battery.
        /// </summary>
        private const int BatteryIcon100 = 3;

        /// <summary>
        /// Identifies the icon that represents the AC supply charging the battery.
        /// </summary>
        private const int BatteryIconCharging = 4;

        /// <summary>
        /// Identifies the icon that represents a lost connection to the battery when it is out of power.
        /// </summary>
        private const int BatteryIconError = 5;

        /// <summary>
        /// Identifies the icon that represents a lost connection to the battery when it is being actively charged.
        /// </summary>
        private const int BatteryIconErrorCharging = 6;

        /// <summary>
        /// Identifies the icon that represents the battery icon within the low power range.
        /// </summary>
        private const int BatteryIconLow = 7;

        /// <summary>
        /// Identifies the icon that represents the battery is not currently connected.
        /// </summary>
        private const int BatteryIconNone = 8;

        /// <summary>
        /// Identifies the icon that represents that the AC supply is plugged in to the system.
        /// </summary>
        private const int BatteryIconPlugged = 9;

        /// <summary>
        /// Represents the initial status of the battery as critically low.
        /// </summary>
        private bool _low = true;

        /// <summary>
        /// The battery icon images to display.
        /// </summary>
        private readonly Dictionary<int, ScaledImages> _iconsV = new Dictionary<int, ScaledImages>();

        /// <summary>
        /// A timer within the control that periodically polls the battery to determine whether a repaint is necessary.
        /// </summary>
        private System.Windows.Forms.Timer _pollTimer;
        /// <summary>
        /// These fields start as zero or false, so before the first successful poll the control
        /// shows no battery present.
        /// </summary>
        private int _powerLevel;
        private bool _charging;
        private bool _batteryPresent;
        private bool _plugged;
        private bool _criticalUnknown;
        private bool _high;

        /// <summary>
        /// Initializes a new instance of the TitleBatteryIndicator class.
        /// </summary>
        public TitleBatteryIndicator()
        {
            // Initialize template items and properties
            this.PD_TitleBatteryIndicator();
            // A Forms timer fires on the UI thread, so UpdateBatteryLife can call Invalidate
            // without marshalling.
            this._pollTimer = new System.Windows.Forms.Timer();
            this._pollTimer.Interval = TitleBatteryIndicator.RefreshTimerInterval;
            this._pollTimer.Tick += this.internalTimer_Tick;

            // Start polling and read the current battery status
            if (!this.DesignMode)
            {
                // DesignMode is always false inside a constructor because no site has been set
                // yet, so polling also starts in the designer.
                this._pollTimer.Enabled = true;
                this.UpdateBatteryLife();
            }
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this._pollTimer != null)
            {
                // The timer is stopped before it is disposed so no Tick runs on a control that is
                // being torn down.
                this._pollTimer.Enabled = false;
                this._pollTimer.Dispose();
                this._pollTimer = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when the graphics of the control need to be updated.
        /// </summary>
        /// <param name="e">Parameters passed to the event.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Whether the battery power level is known
            bool batteryPresentOld = !(this._powerLevel == 255);

            // Don't do anything else if this is at design time.
            if (this.DesignMode)
            {
                // In design mode only the 35–70% icon is drawn.
                this.DrawIcon(2, e.Graphics);
                return;
            }

            // Update the battery icons
            if (this._batteryPresent)
            {
                // Check for a battery power level greater then 75% and less than or equal to 100%
                if (this._powerLevel >= 75 && this._powerLevel <= 100)
                {
                    // The ranges drawn here, 75/50/20/10, are not the ranges given in the icon
                    // constant comments. A power level above 100, such as 255, matches no branch,
                    // so no level icon is drawn.
                    this.DrawIcon(3, e.Graphics);
                }
                else if (this._powerLevel >= 50 && this._powerLevel < 75)
                {
                    this.DrawIcon(2, e.Graphics);
                }
                else if (this._powerLevel >= 20 && this._powerLevel < 50)
                {
                    this.DrawIcon(1, e.Graphics);
                }
                else if (this._powerLevel >= 10 && this._powerLevel < 20)
                {
                    this.DrawIcon(0, e.Graphics);
                }
                else if (this._powerLevel < 10)
                {
                    this.DrawIcon(7, e.Graphics);
                }

                // The later icons are drawn over the level icon in this order: error, charging,
                // plugged. Each one is centered on top of those drawn before it.
                if (this._criticalUnknown)
                {
                    this.DrawIcon(
                        this._charging ? BatteryIconErrorCharging : BatteryIconError,
                        e.Graphics);
                }

                if (this._charging)
                {
                    this.DrawIcon(4, e.Graphics);
                }

                if (this._plugged)
                {
                    this.DrawIcon(9, e.Graphics);
                }
            }
            else
            {
                // When there is no battery, the none icon and the plugged icon are both drawn.
                this.DrawIcon(8, e.Graphics);
                this.DrawIcon(9, e.Graphics);
            }

            // If a battery is present but its power level is unknown, show the error icon
            if (!batteryPresentOld && this._batteryPresent)
            {
                // A power level of 255 means unknown. When a battery is reported but its level is
                // unknown, the error icon is drawn last, over everything else.
                this.DrawIcon(5, e.Graphics);
            }
        }

        /// <summary>
        /// Handles the frequency of refresh timer.
        /// </summary>
        /// <param name="sender">The object invoking the event.</param>
        /// <param name="e">Parameters passed to the event.</param>
        private void internalTimer_Tick(
            object sender,
            EventArgs e)
        {
            this.UpdateBatteryLife();
        }

        /// <summary>
        /// Determines whether the control needs to repaint itself due to a change in the battery status.
        /// </summary>
        private void UpdateBatteryLife()
        {
            SYSTEM_POWER_STATUS_EX powerex;
            // If the call fails, the previous state and image are kept, and no repaint is asked
            // for.
            bool success = NativeMethods.GetBatteryStatus(out powerex);

            if (success)
            {
                // Each flag below changes state only when it differs, so Invalidate is called only
                // when something actually changed and the 4-second poll does not repaint for
                // nothing.
                bool needsUpdate = false;

                // If there is an update about the power level of the battery, update it.
                if (this._powerLevel != powerex.BatteryLifePercent)
                {
                    this._powerLevel = powerex.BatteryLifePercent;
                    needsUpdate = true;
                }

                // Check whether the battery is charging 
                if ((powerex.BatteryFlag & BatteryChargeStatus.Charging) == BatteryChargeStatus.Charging)
                {
                    if (!this._charging)
                    {
                        this._charging = true;
                        needsUpdate = true;
                    }
                }
                else if (this._charging)
                {
                    this._charging = false;
                    needsUpdate = true;
                }

                // Check whether the device's battery status is active or if the system has no battery
                if ((powerex.BatteryFlag & BatteryChargeStatus.NoSystemBattery) == BatteryChargeStatus.NoSystemBattery)
                {
                    if (this._batteryPresent)
                    {
                        this._batteryPresent = false;
                        needsUpdate = true;
                    }
                }
                else if (!this._batteryPresent)
                {
                    this._batteryPresent = true;
                    needsUpdate = true;
                }

                // Check whether the device is plugged in or not
                if ((powerex.ACLineStatus & ACPowerStatus.Online) == ACPowerStatus.Online)
                {
                    if (!this._plugged)
                    {
                        this._plugged = true;
                        needsUpdate = true;
                    }
                }
                else if (this._plugged)
                {
                    this._plugged = false;
                    needsUpdate = true;
                }

                // Check whether the device thinks its battery status is low
                if ((powerex.BatteryFlag & BatteryChargeStatus.Low) == BatteryChargeStatus.Low)
                {
                    if (!this._low)
                    {
                        this._low = true;
                        needsUpdate = true;
                    }
                }
                else if (this._low)
                {
                    this._low = false;
                    needsUpdate = true;
                }

                // Check whether the device thinks its battery status is critical or unknown.
                if ((powerex.BatteryFlag & BatteryChargeStatus.Critical) == BatteryChargeStatus.Critical || 
                    (powerex.BatteryFlag & BatteryChargeStatus.Unknown) == BatteryChargeStatus.Unknown)
                {
                    if (!this._criticalUnknown)
                    {
                        this._criticalUnknown = true;
                        needsUpdate = true;
                    }
                }
                else if (this._criticalUnknown)
                {
                    this._criticalUnknown = false;
                    needsUpdate = true;
                }

                // Check whether the device thinks its battery status is high
                if ((powerex.BatteryFlag & BatteryChargeStatus.High) == BatteryChargeStatus.High)
                {
                    if (!this._high)
                    {
                        this._high = true;
                        needsUpdate = true;
                    }
                }
                else if (this._high)
                {
                    this._high = false;
                    needsUpdate = true;
                }

                // Invalidate the area to repaint it if necessary
                if (needsUpdate)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Initialize settings for TitleBatteryIndicator
        /// </summary>
        private void PD_TitleBatteryIndicator()
        {
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Draws the icon.
        /// </summary>
        /// <param name="iconIndex">Index of the icon.</param>
        /// <param name="g">Graphics to use.</param>
        private void DrawIcon(
            int iconIndex,
            Graphics g)
        {
            Image icon = this.GetImage(iconIndex);
            // The icon is centered using integer division, so for an odd difference it sits half a
            // pixel toward the top left.
            g.DrawImage(
                icon,
                (this.Width / 2) - (icon.Width / 2),
                (this.Height / 2) - (icon.Height / 2),
                icon.Width,
                icon.Height);
        }

        /// <summary>
        /// Gets the image associated with the icon index.
        /// </summary>
        /// <param name="iconIndex">Index of the icon.</param>
        /// <returns>The image.</returns>
        private Image GetImage(int iconIndex)
        {
            ScaledImages images;
            // Each ScaledImages is built once per index and cached; the image used depends on the
            // ScaleFactor at the time of drawing.
            if (this._iconsV.TryGetValue(iconIndex, out images))
            {
                return images.GetScaledImage(this.ScaleFactor);
            }
            
            switch (iconIndex)
            {
                case 0:
                    images = new ScaledImages(
                        Properties.PDResources.VBattery0,
                        Properties.PDResources125.VBattery0);
                    break;
                case 1:
                    images = new ScaledImages(
                        Properties.PDResources.VBattery35,
                        Properties.PDResources125.VBattery35);
                    break;
                case 2:
                    images = new ScaledImages(
                        Properties.PDResources.VBattery70,
                        Properties.PDResources125.VBattery70);
                    break;
                case 3:
                    images = new ScaledImages(
                        Properties.PDResources.VBattery100,
                        Properties.PDResources125.VBattery100);
                    break;
                case 4:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryCharging,
                        Properties.PDResources125.VBatteryCharging);
                    break;
                case 5:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryError,
                        Properties.PDResources125.VBatteryError);
                    break;
                case 6:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryErrorCharging,
                        Properties.PDResources125.VBatteryErrorCharging);
                    break;
                case 7:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryLow,
                        Properties.PDResources125.VBatteryLow);
                    break;
                case 8:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryNone,
                        Properties.PDResources125.VBatteryNone);
                    break;
                case 9:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryPlugged,
                        Properties.PDResources125.VBatteryPlugged);
                    break;
                // An unknown index falls back to the error images and is cached under that index.
                default:
                    images = new ScaledImages(
                        Properties.PDResources.VBatteryError,
                        Properties.PDResources125.VBatteryError);
                    break;
            }

            this._iconsV[iconIndex] = images;

            return images.GetScaledImage(this.ScaleFactor);
        }
    }
}
