// Part of the 8100 instrument stand-in (see Instrument.cs): the demo unit's test injection
// ("/Instrument8100/Test[@id='1']/Injection"), which starts and stops the test (RunningStatus) and resets its
// statistics and histories; each change is sent to the client as an update notice.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Instrument8100
{
    [ComVisible(true)]
    public class TestInjection : ITestInjection, IBaseObjectEvents_Event
    {
        private readonly object m_lock = new object();
        private bool m_running;

        public event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;

        /// <summary>The resets of the statistics and of the histories asked since the unit started.</summary>
        public int StatisticResets { get; private set; }
        public int HistoryResets { get; private set; }

        public bool RunningStatus
        {
            get { lock (m_lock) return m_running; }
            set
            {
                lock (m_lock) m_running = value;
                Notify();
            }
        }

        public void ResetHistories()
        {
            lock (m_lock) HistoryResets++;
            Notify();
        }

        public void ResetStatistics()
        {
            lock (m_lock) StatisticResets++;
            Notify();
        }

        public EObjectState GetObjectState()
        {
            return EObjectState.ObjectStateEditable;
        }

        public EObjectState GetMemberState(string memberId)
        {
            return memberId == "RunningStatus" ? EObjectState.ObjectStateEditable : EObjectState.ObjectStateUnsupported;
        }

        public object GetMemberMinValue(string memberId)
        {
            return memberId == "RunningStatus" ? (object)false : null;
        }

        public object GetMemberMaxValue(string memberId)
        {
            return memberId == "RunningStatus" ? (object)true : null;
        }

        public ComMemberList GetAvailableMembers()
        {
            return new MemberList("RunningStatus");
        }

        private void Notify()
        {
            IBaseObjectEvents_NotifyUpdateEventHandler handler = NotifyUpdate;
            if (handler != null)
            {
                handler(string.Format("<Injection RunningStatus=\"{0}\"/>", RunningStatus));
            }
        }
    }

    /// <summary>The member ids of an object (items 1 to Count, as COM lists count).</summary>
    [ComVisible(true)]
    public class MemberList : ComMemberList
    {
        private readonly string[] m_ids;

        public MemberList(params string[] ids)
        {
            m_ids = ids;
        }

        public string this[int Index]
        {
            get { return m_ids[Index - 1]; }
        }

        public int Count
        {
            get { return m_ids.Length; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_ids.GetEnumerator();
        }
    }
}
