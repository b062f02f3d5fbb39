/*
 * Holds two unsigned 64-bit values, a counter and a count rate. Both start at zero because the
 * empty constructor leaves the fields at their defaults, and they are exposed through plain get
 * and set properties.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    [Serializable]
    public class CounterContainer : ICounterContainer
    {
        private UInt64 m_counter;
        private UInt64 m_countRate;

        public CounterContainer()
        {

        }

        public UInt64 Counter
        {
            get { return m_counter; }
            set { m_counter = value; }
        }

        public UInt64 CountRate
        {
            get { return m_countRate; }
            set { m_countRate = value; }
        }
    }
}
