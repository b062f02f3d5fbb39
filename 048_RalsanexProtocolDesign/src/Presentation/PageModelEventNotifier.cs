/*
 * Coalesces model-change requests into at most one NotifyModelChanged event per timer interval. It
 * uses a Windows Forms timer, whose Tick runs on the UI thread. RequestEventNotifier counts
 * requests only while the timer runs; a Tick with a nonzero count and a subscriber resets the
 * count and fires once. RegisterEvent and UnregisterEvent hook Tick and start or stop the timer;
 * after Dispose each timer-dependent method does nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class PageModelEventNotifier:IDisposable
    {
        private readonly int m_timerIntervel;
        private readonly string m_pagemodelName;
        private readonly string m_pagemodelNameSpace;
        private Timer m_timer;
        private int EventCount{ get; set; }
        public PageModelEventNotifier(string pagemodelName, int timerIntervel)
        {
            m_pagemodelName = pagemodelName;
            // Intervals under 100 ms are raised to 100. The timer starts disabled until
            // RegisterEvent or StartStopTimer enables it.
            m_timerIntervel = timerIntervel < 100 ? 100 : timerIntervel;
            m_timer = new Timer {Interval = m_timerIntervel, Enabled = false};
            var m_pagemodelSpaces = new StringBuilder(m_pagemodelName.Length);
            for (int i = 0; i < m_pagemodelName.Length; i++)
            {
                m_pagemodelSpaces.Append(" ");
            }
            m_pagemodelNameSpace = m_pagemodelSpaces.ToString();
        }

        /// <summary>
        /// Enables the timer while requests are pending and disables it when the count is zero;
        /// Enabled is written only when it must change.
        /// </summary>
        public void StartStopTimer()
        {
            if (EventCount == 0)
            {
                if (m_timer.Enabled)
                {
                    m_timer.Enabled = false;
                    WriteLog("- StartStopTimer - " + m_timer.Enabled);
                }
            }
            else
            {
                if (!m_timer.Enabled)
                {
                    m_timer.Enabled = true;
                    WriteLog("- StartStopTimer - " + m_timer.Enabled);
                }
            }
        }

        public void RegisterEvent()
        {
            if (m_timer != null)
            {
                // Each call attaches the Tick handler again, and each UnregisterEvent removes one
                // attachment.
                m_timer.Tick += m_timer_Tick;
                m_timer.Start();
                WriteLog("- TIMER STARTED ===================================");
            }
        }
        public void UnregisterEvent()
        {
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Tick -= m_timer_Tick;
                WriteLog("- TIMER STOPPED ===================================");
            }
        }
        public void RequestEventNotifier()
        {
            // Requests made while the timer is stopped or disposed are dropped rather than queued.
            if (m_timer == null || !m_timer.Enabled)
                return;
            EventCount += 1;
            WriteLog(" ===================================");
            WriteLog(String.Format("- Request count - {0}", EventCount));
        }

        void m_timer_Tick(object sender, EventArgs arg)
        {
            // Five requests within one 1000 ms interval produce a single event. With no subscriber
            // the count is kept, so pending requests fire on the first tick after one subscribes.
            if (EventCount == 0)
            {
                return;
            }

            if (m_notifyModelChanged != null)
            {
                WriteLog(" ===================================");
                WriteLog("- Fire Event");
                // The count is reset before the handler runs, so requests made by the handler are
                // counted for the next tick.
                EventCount = 0;
                m_notifyModelChanged();
            }
        }
        event PageModelEventNotifierHandler m_notifyModelChanged;

        public event PageModelEventNotifierHandler NotifyModelChanged
        {
            add
            {
                WriteLog("- NotifyModelChanged - Subscribed " + "***.");
                m_notifyModelChanged += value;
            }
            remove
            {
                WriteLog("- NotifyModelChanged - UnSubscribed " + "***.");
                m_notifyModelChanged -= value;
            }
        }

        static void WriteLog(string logInfo)
        {
        }
        #region IDisposable Members

        public void Dispose()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }

        #endregion
    }
}
