/*
 * Snapshot list of log records. The constructor copies each entry of a COM ILogRecordList into a
 * managed LogRecord array, then calls ComObjectRelease.Release on the source until it returns 0,
 * so the source must not be used afterwards. Count, indexing and enumeration read only the array,
 * and Clone deep-copies entries through ICloneable.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class LogRecordList: ComLogRecordList, ILogRecordList, ICloneable
    {

        private LogRecordList(int count)
        {
            data = new LogRecord[count];
        }

        public LogRecordList(ILogRecordList listToCopy)
        {
            data = new LogRecord[listToCopy.Count];

            // The source is read at indexes 1..Count while data is 0-based: source item 1 lands in
            // data[0] and item Count in data[Count-1]; an empty source gives an empty array and no
            // reads.
            for (int i = 1; i <= listToCopy.Count; ++i)
            {
                data[i - 1] = new LogRecord(listToCopy[i]);
            }

            // clean up the com objects
            do
            {
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }

        #region ICloneable
        public object Clone()
        {
            LogRecordList clone = new LogRecordList(data.Length);

            for (int i = 0; i < data.Length; ++i)
            {
                // Each LogRecord is taken as ICloneable, so non-null entries are cloned and null
                // entries are copied as null.
                ICloneable cloneable = data[i];

                if (null != cloneable)
                {
                    clone.data[i] = (LogRecord)cloneable.Clone();
                }
                else
                {
                    clone.data[i] = data[i];
                }
            }

            return clone;
        }
        #endregion ICloneable

        #region ILogRecordList
        public int Count
        {
            get { return data.Length; }
        }

        /// <summary>
        /// 0-based, unlike the source list read in the constructor; an out-of-range index throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        ComLogRecord ILogRecordList.this[int index]
        {
            get { return this.data[index]; }
        }

        public LogRecord this[int index]
        {
            get { return this.data[index]; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return data.GetEnumerator();
        }
        #endregion ILogRecordList

        #region Member variables
        private readonly LogRecord[] data;
        #endregion
    }
}
