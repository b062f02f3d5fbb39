/*
 * Holds a UInt32 time-slot value unchanged and renders it as decimal digits, so 7 becomes "7".
 */
using System;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class FilterTimeslot
    {
        private UInt32 m_filterTimeSlot;

        public FilterTimeslot(UInt32 filterTimeSlot)
        {
            m_filterTimeSlot = filterTimeSlot;
        }

        public override string ToString()
        {
            return m_filterTimeSlot.ToString();
        }

    }
}
