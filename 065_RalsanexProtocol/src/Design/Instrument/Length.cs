/*
 * Copies a COM length's Meter and Feet values into an immutable managed object; when asked, it
 * then calls ComObjectRelease.Release on the source until that returns 0.
 */
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class Length : InstrumentInterop.ComLength
    {
        private readonly double meter = 0.0;
        private readonly double feet = 0.0;

        /// <summary>
        /// The one-argument form always releases the source.
        /// </summary>
        public Length(InstrumentInterop.ILength LengthToCopy) : this(LengthToCopy, true) { }
        public Length(InstrumentInterop.ILength LengthToCopy, bool releaseComObject)
        {
            meter = LengthToCopy.Meter;
            feet = LengthToCopy.Feet;
            // Runs only after both values are copied, so the fields never depend on the source
            // afterwards.
            if (releaseComObject) while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(LengthToCopy) != 0) { }
        }

        public double Meter
        {
            get { return this.meter; }
        }

        public double Feet
        {
            get { return this.feet; }
        }
    }
}
