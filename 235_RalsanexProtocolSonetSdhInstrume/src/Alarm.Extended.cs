/*
 * Takes a snapshot of a COM alarm. The constructor reads its history state, alarmed seconds and
 * current state into read-only fields, and the properties only return those copies, so later reads
 * never reach the instrument.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 { 
    [Serializable]
    public class Alarm : ComAlarm, IAlarm {

        private readonly EAlarmState historyState;
        private readonly Int32       alarmedSeconds;
        private readonly EAlarmState currentState;

        /// <summary>
        /// All three values are read before the release loop. That loop drops the wrapper's
        /// reference count to zero, after which the argument can no longer be used.
        /// </summary>
        public Alarm(IAlarm alarmToCopy) {
            // copy data
            historyState   = alarmToCopy.HistoryState;
            alarmedSeconds = alarmToCopy.AlarmedSeconds;
            currentState   = alarmToCopy.CurrentState;

            // release alarm
            while (System.Runtime.InteropServices.Marshal.ReleaseComObject(alarmToCopy) != 0) ;
        }

        #region IAlarm-Members

        public EAlarmState HistoryState {
            get { return historyState; }
        }

        public Int32 AlarmedSeconds {
            get { return alarmedSeconds; }
        }

        public EAlarmState CurrentState {
            get { return currentState; }
        }

        #endregion
    }
}
