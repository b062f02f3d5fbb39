/*
 * Adapter that exposes an OHByteDisplay control as an IOhByteDisplayViewItem. Enabled, Visible,
 * ByteName and ByteValue pass straight to the control, and Status maps to its Checked state. The
 * constructor subscribes to CheckedChangeCommitted and relays it as StatusChanged with the control
 * as sender. As a result, only user toggles reach StatusChanged: assigning Status raises the
 * control's CheckedChanged but not StatusChanged.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class OhByteDisplayViewItem : IOhByteDisplayViewItem
    {
        #region Private Property

        private OHByteDisplay OHByteDisplay { get; set; }

        #endregion

        #region Constructor
        public OhByteDisplayViewItem(OHByteDisplay control)
        {
            Guard.ThrowIfParamNull(control, "control");

            OHByteDisplay = control;
            OHByteDisplay.CheckedChangeCommitted += OHByteDisplay_CheckedChangeCommitted;
        }
        #endregion

        #region IOhByteDisplayViewItem Members

        public bool Enabled
        {
            get { return OHByteDisplay.Enabled; }
            set { OHByteDisplay.Enabled = value; }
        }

        public bool Visible
        {
            get { return OHByteDisplay.Visible; }
            set { OHByteDisplay.Visible = value; }
        }

        public string ByteName
        {
            get { return OHByteDisplay.ByteName; }
            set { OHByteDisplay.ByteName = value; }
        }

        /// <summary>
        /// Write-only: the value is pushed to the display and never read back through this adapter.
        /// </summary>
        public string ByteValue
        {
            set { OHByteDisplay.ByteValue = value; }
        }

        private void OHByteDisplay_CheckedChangeCommitted(object sender, EventArgs e)
        {
            if (m_statusChanged != null)
            {
                m_statusChanged(sender, e);
            }
        }

        #endregion

        #region ICheckableViewItem Members

        public bool Status
        {
            get { return OHByteDisplay.Checked; }
            set { OHByteDisplay.Checked = value; }
        }

        private EventHandler m_statusChanged;
        /// <summary>
        /// The synchronized accessors lock on this adapter instance while the delegate is combined
        /// or removed.
        /// </summary>
        public event EventHandler StatusChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { m_statusChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { m_statusChanged -= value; }
        }

        #endregion
    }
}
