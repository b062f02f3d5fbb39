/*
 * A serializable log event container that extends LogEventContainer with a single integer start
 * time, stored and returned unchanged by its property.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    [Serializable]
    public class LogTestStartedEventContainer : LogEventContainer, ILogTestStartedEventContainer
    {
        private int m_startTime;


        public LogTestStartedEventContainer()
        {
        }

        public int StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }
    }
}
