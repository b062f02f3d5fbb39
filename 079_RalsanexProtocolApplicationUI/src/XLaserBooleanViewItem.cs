/*
 * Adapts an XLaser control to IBooleanViewItem. Enabled, Visible and Status read straight from the
 * control, and their setters write only when the value would change. Status maps true to
 * LaserStatus.On and false to LaserStatus.Off.
 */
namespace Ralsanex.Protocol.Application.UI
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// XLaserBooleanViewItem
    /// </summary>
    internal class XLaserBooleanViewItem : IBooleanViewItem
    {
        private readonly XLaser m_xlaser;

        /// <summary>
        /// XLaserBooleanViewItem
        /// </summary>
        /// <param name="laser">laser</param>
        public XLaserBooleanViewItem(XLaser laser)
        {
            // Throws if no control is given, so every other member can use m_xlaser without a null
            // check.
            Guard.ThrowIfParamNull(laser, "laser");
            this.m_xlaser = laser;
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public bool Enabled
        {
            get { return this.m_xlaser.Enabled; }
            set
            {
                // The control is written only when the value differs, so setting the same value
                // twice leaves it untouched.
                if (this.m_xlaser.Enabled != value)
                {
                    this.m_xlaser.Enabled = value;
                }
            }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public bool Visible
        {
            get { return this.m_xlaser.Visible; }
            set
            {
                if (this.m_xlaser.Visible != value)
                {
                    this.m_xlaser.Visible = value;
                }
            }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public bool Status
        {
            get
            {
                // Any mode other than On reads as false, not just Off.
                return this.m_xlaser.LaserMode == XLaser.LaserStatus.On;
            }
            set
            {
                // True forces On; false forces Off. Each is written only if the control is not
                // already in that mode.
                if (value == true)
                {
                    if (m_xlaser.LaserMode != XLaser.LaserStatus.On)
                    {
                        this.m_xlaser.LaserMode = XLaser.LaserStatus.On;
                    }
                }
                else if (this.m_xlaser.LaserMode != XLaser.LaserStatus.Off)
                {
                    m_xlaser.LaserMode = XLaser.LaserStatus.Off;
                }
            }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public void SetStatusText(string statusText)
        {
            // Only the exact, case-sensitive string "ON" switches the control on. Strings such as
            // "on", "OFF", an empty string or null all switch it off.
            this.m_xlaser.SetStatusOnOff(statusText == "ON");
        }


        /// <summary>
        /// Occurs on status changed.
        /// </summary>
        public event EventHandler StatusChanged;
    }
}
