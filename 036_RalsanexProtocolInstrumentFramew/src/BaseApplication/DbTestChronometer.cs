/*
 * Holds two long values for a test chronometer, a start time and a running timer. Both are exposed
 * through a concrete getter and an interface getter that return the same field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class DbTestChronometer : DbObject, IDbTestChronometer
    {
        private DbData<long> m_startTime;
        /// <summary>
        /// Also a long. The code fixes no unit or epoch for either value, so readers and writers
        /// must agree on them elsewhere.
        /// </summary>
        private DbData<long> m_runningTimer;

        public DbTestChronometer()
        {
            this.m_startTime = new DbData<long>();
            this.m_runningTimer = new DbData<long>();
        }

        public DbData<long> StartTime
        {
            get { return this.m_startTime; }
        }

        public DbData<long> RunningTimer
        {
            get { return m_runningTimer; }
        }

        IDbData<long> IDbTestChronometer.StartTime
        {
            get { return this.m_startTime; }
        }

        IDbData<long> IDbTestChronometer.RunningTimer
        {
            get { return this.m_runningTimer; }
        }
    }
}
