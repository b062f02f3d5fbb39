/*
 * Lets an XPassFailIndicator control act as an alarm view item, so an alarm status sets the
 * indicator's colour, pass/fail result and visibility. Enabled and Visible pass straight through
 * to the wrapped control, status text goes to its Text, and ReadOnly always reports true.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public class XPassFailIndicatorAlarmViewItem : IAlarmViewItem
    {
        private readonly XPassFailIndicator m_passFailControl;
        public XPassFailIndicatorAlarmViewItem(XPassFailIndicator passFailControl)
        {
            // Rejects a null control up front, so every member below can use m_passFailControl
            // without its own null check.
            Guard.ThrowIfParamNull(passFailControl, "passFailControl");

            m_passFailControl = passFailControl;
        }

        #region Implementation of IViewItem

        public bool Enabled
        {
            get { return m_passFailControl.Enabled; }
            set { m_passFailControl.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_passFailControl.Visible; }
            set { m_passFailControl.Visible = value; }
        }

        #endregion

        #region Implementation of IAlarmViewItem

        /// <summary>
        /// Only Unknown, NoAlarm and Alarm are valid here; Warning throws, and any other
        /// value leaves the indicator unchanged.
        /// </summary>
        public void SetAlarmStatus(AlarmViewItemStatus alarmViewItemStatus)
        {
            switch(alarmViewItemStatus)
            {
                case AlarmViewItemStatus.Unknown:
                    {
                        // Unknown only hides the indicator and keeps its last colour and result,
                        // which is why NoAlarm and Alarm each set both again before showing it.
                        Visible = false;
                    }
                    break;

                case AlarmViewItemStatus.NoAlarm:
                    {
                        m_passFailControl.ForeColor = System.Drawing.Color.Green;
                        // A pass is shown as green with Result true; Alarm below uses red with
                        // Result false.
                        m_passFailControl.Result = true;
                        Visible = true;
                    }
                    break;

                case AlarmViewItemStatus.Alarm:
                    {
                        m_passFailControl.ForeColor = System.Drawing.Color.Red;
                        m_passFailControl.Result = false;
                        Visible = true;
                    }
                    break;
                case AlarmViewItemStatus.Warning:
                    {
                        // Warning has no pass/fail form, so it goes to Guard.Throw with an
                        // exception instead of changing the indicator.
                        Guard.Throw(new Exception("We should never be in a warning state with an XPassFailIndicator."));
                    }
                    break;
            }
        }

        public void SetAlarmStatusText(string alarmStatusText)
        {
            m_passFailControl.Text = alarmStatusText;
        }


        #endregion

        #region Implementation of IPresentable

        public bool ReadOnly
        {
            get { return true; }
            // Assignments are discarded, so the item stays read-only whatever a caller sets.
            set { }
        }

        #endregion

    }
}
