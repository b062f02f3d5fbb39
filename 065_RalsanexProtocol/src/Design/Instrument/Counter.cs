/*
 * Copies a counter's last-second and total counts into readonly long fields, converting each with
 * Utility.ConvertComCurrencyToInt64, and then releases the source object. The ICounter object
 * properties return the same long values boxed.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class Counter : ICounter
    {
        public Counter (ICounter counterToCopy)
        {
            this.lastSecondCount = Utility.ConvertComCurrencyToInt64 (counterToCopy.LastSecondCount);
            this.totalCount = Utility.ConvertComCurrencyToInt64 (counterToCopy.TotalCount);
            // Release is called repeatedly until it returns zero; the source is not kept, so later
            // reads use only the copied values.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(counterToCopy) != 0)
            {}
        }
        object ICounter.LastSecondCount
        {
            get { return this.LastSecondCount; }
        }
        public long LastSecondCount
        {
            get { return this.lastSecondCount; }
        }

        object ICounter.TotalCount
        {
            get { return this.TotalCount; }
        }
        public long TotalCount
        {
            get { return this.totalCount; }
        }
        private readonly long lastSecondCount;
        private readonly long totalCount;
    }
}
