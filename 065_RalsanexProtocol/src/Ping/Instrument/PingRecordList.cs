/*
 * Keeps a fixed-size array of ping records copied from a COM list, each wrapped in a new
 * PingRecord, after which the source goes through ComObjectRelease.Release until it returns 0. The
 * COM-facing indexer counts from one and the public indexer from zero, over the same array. Clone
 * allocates an equal-length list through the private long-count constructor and copies each slot,
 * cloning records that implement ICloneable.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Instrument
{
    /// <summary>Contains the recorded information for a ping over the network transport protocol</summary>
    public class PingRecordList : ICloneable, ComPingRecordList
    {
        /// <summary>array containing the list</summary>
        private readonly PingRecord[] data;

        private PingRecordList(long count)
        {
            data = new PingRecord[count];
        }

        public PingRecordList(IPingRecordList listToCopy)
        {
            data = new PingRecord[listToCopy.Count];

            for (int i = 1; i <= listToCopy.Count; i++)
            {
                data[i - 1] = new PingRecord((IPingRecord)listToCopy[i]);
            }

            do
            {
                //releasing COM object
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }

        public int Count { get { return data.Length; } }

        /// <summary>
        /// Shifts the one-based COM index down by one, so index 1 returns data[0].
        /// </summary>
        object IPingRecordList.this[int index] { get { return data[index - 1]; } }

        public PingRecord this[int index] { get { return data[index]; } }

        public object Clone()
        {
            PingRecordList result = new PingRecordList(data.Length);
            for (int i = 0; i < data.Length; ++i)
            {
                if (data[i] is ICloneable == true)
                {
                    result.data[i] = (PingRecord)((ICloneable)data[i]).Clone();
                }
                else
                {
                    // Records that are not ICloneable end up shared by reference between the
                    // original list and the clone.
                    result.data[i] = data[i];
                }
            }
            return result;
        }

        /// <summary>Returns an enumerator that iterates through the collection</summary>
        public IEnumerator GetEnumerator() { return data.GetEnumerator(); }
    }
}
