using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="SinglePulseTrace"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public partial class SinglePulseTraceCollection : Collection<SinglePulseTrace>, ICloneable
    {
        public SinglePulseTraceCollection()
        {
        }

        public SinglePulseTraceCollection(IList<SinglePulseTrace> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            SinglePulseTraceCollection clone = new SinglePulseTraceCollection();
            foreach (SinglePulseTrace item in this.Items)
            {
                clone.Add(item == null ? null : (SinglePulseTrace)item.Clone());
            }
            return clone;
        }

        /// <summary>
        /// The traces as bytes (binary formatter), for a measure's stream, whose writer takes arrays but not a trace's
        /// fields; FromBytes reads them back.
        /// </summary>
        internal byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, this);
                return stream.ToArray();
            }
        }

        internal static SinglePulseTraceCollection FromBytes(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return (SinglePulseTraceCollection)new BinaryFormatter().Deserialize(stream);
            }
        }
    
        /// <summary>The trace at the wavelength (m, within 1 nm); null when none is.</summary>
        public SinglePulseTrace FindByWavelength(double wavelength)
        {
            foreach (SinglePulseTrace item in this.Items)
            {
                if (item != null && Math.Abs(item.Wavelength - wavelength) <= 1e-9)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>The index of the trace at the wavelength (m, within 1 nm); -1 when none is.</summary>
        public int FindIndexByWavelength(double wavelength)
        {
            SinglePulseTrace item = this.FindByWavelength(wavelength);
            return item == null ? -1 : this.IndexOf(item);
        }

        /// <summary>The trace whose exact (measured) wavelength is the one given (m, within 1 pm); null when none is.</summary>
        public SinglePulseTrace FindByExactWavelength(double wavelength)
        {
            foreach (SinglePulseTrace item in this.Items)
            {
                if (item != null && Math.Abs(item.ExactWavelength - wavelength) <= 1e-12)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>The index of the trace at the exact wavelength (m, within 1 pm); -1 when none is.</summary>
        public int FindIndexByExactWavelength(double wavelength)
        {
            SinglePulseTrace item = this.FindByExactWavelength(wavelength);
            return item == null ? -1 : this.IndexOf(item);
        }

        /// <summary>
        /// The trace a selected wavelength designates: a tunable trace by its exact wavelength (a channel), else the trace
        /// at the wavelength; null when none is.
        /// </summary>
        public SinglePulseTrace FindBySelectedWavelength(double wavelength)
        {
            foreach (SinglePulseTrace item in this.Items)
            {
                if (item != null && item.TunableWavelength && Math.Abs(item.ExactWavelength - wavelength) <= 1e-12)
                {
                    return item;
                }
            }
            return this.FindByWavelength(wavelength);
        }
}
}
