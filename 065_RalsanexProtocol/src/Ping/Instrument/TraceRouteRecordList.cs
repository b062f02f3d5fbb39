/*
 * Copies a COM trace-route record list into a managed array and then releases the COM list, so the
 * copy stays usable without it. The source is indexed from 1 and stored from 0: the explicit
 * interface indexer keeps 1-based access, while the public indexer is 0-based. Clone builds a new
 * list, cloning each record that implements ICloneable and sharing any that do not.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    public class TraceRouteRecordList : ICloneable, ComTraceRouteRecordList
    {
        private readonly TraceRouteRecord[] data;

        /// <summary>
        /// Used only by Clone to size an empty array before it is filled.
        /// </summary>
        private TraceRouteRecordList(long count)
        {
            data = new TraceRouteRecord[count];
        }

        public TraceRouteRecordList(ITraceRouteRecordList listToCopy)
        {
            data = new TraceRouteRecord[listToCopy.Count];

            // For a Count of 3, source items 1, 2 and 3 land in data[0], data[1] and data[2].
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                data[i - 1] = new TraceRouteRecord((ITraceRouteRecord)listToCopy[i]);
            }

            // Calls Release until it returns 0, after all records have been copied.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }

        /// <summary>
        /// The explicit interface indexer is 1-based over the copied data, like the source list.
        /// </summary>
        object ITraceRouteRecordList.this[int index]
        {
            get
            {
                return data[index - 1];
            }
        }

        public int Count
        {
            get
            {
                return data.Length;
            }
        }

        public TraceRouteRecord this[int index]
        {
            get
            {
                // 0-based, unlike the interface indexer, so index 1 returns the second record;
                // out-of-range indexes throw IndexOutOfRangeException.
                return data[index];
            }
        }

        public Object Clone()
        {
            TraceRouteRecordList newRecordList = new TraceRouteRecordList(data.Length);

            for (int i = 0; i < data.Length; i++)
            {
                // A record that is not ICloneable is shared by reference between the original and
                // the clone.
                ICloneable cloneable = data[i] as ICloneable;
                if (cloneable != null)
                {
                    newRecordList.data[i] = (TraceRouteRecord)cloneable.Clone();
                }
                else
                {
                    newRecordList.data[i] = data[i];
                }
            }

            return newRecordList;
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates records in stored order, the same order as the source list.
            return data.GetEnumerator();
        }
    }
}
