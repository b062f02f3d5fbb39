/*
 * Copies a COM traffic-stream throughput criteria list into the IntList base, then releases the
 * COM list.
 */
namespace Ralsanex.Protocol.Stream.Instrument
{
    using System;
    using System.Runtime.InteropServices;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class TrafficStreamThroughputCriteriaList : IntList, Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThroughputCriteriaList
    {
        #region Methods

        #region Constructors

        public TrafficStreamThroughputCriteriaList(ITrafficStreamThroughputCriteriaList listToCopy) : base(listToCopy.Count)
        {
            // The source is 1-based and the base is 0-based. Source item i is stored at slot i -
            // 1.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                this.SetValue(i - 1, listToCopy[i]);
            }
            // The release loop runs only after the copy. It repeats until ComObjectRelease.Release
            // returns zero.
            do
            {
            }
            while (0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy));
        }

        #endregion // Constructors

        #endregion // Methods
    }
}
