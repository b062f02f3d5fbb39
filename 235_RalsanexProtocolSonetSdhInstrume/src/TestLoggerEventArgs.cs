/*
 * Payload that TestLogger hands to base listeners on a notify update. It implements ITestLogger,
 * but every member throws NotImplementedException, so a handler cannot read log data from it.
 */
using System;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class TestLoggerEventArgs :
        BaseObjectEventArgs, ITestLogger
    {
        /// <summary>
        /// Takes no arguments and stores no state.
        /// </summary>
        public TestLoggerEventArgs()
        { }

        public Interop.ComLogRecordList LogRecordList
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public int Count
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public Interop.ComLogRecordList GetRecordsInRange(
            int beginID, int endID)
        {
            throw new NotImplementedException();
        }

        public bool LogFullStatus
        {
            get
            {
                throw new NotImplementedException();
            }
        }
    }
}
