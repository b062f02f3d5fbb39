/*
 * Pairs a wavelength with two LoopbackResults, A and B, and persists them either as a versioned
 * binary record or by name through ISerializationInfo. The binary record holds a version byte, the
 * nominal wavelength as a 16-bit integer, then the A and B records, and CreateFrom reads them back
 * in that order. Clone deep-copies both LoopbackResults, and their getters create empty ones on
 * demand.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SimplexLoopbackResults : ISerializableInfo, ICloneable
    {
        private const byte FieldsStreamVersion = 1;

        internal static void WriteTo(SimplexLoopbackResults results, BinaryWriter bw)
        {
            // A null item is written as a single 0 byte, the marker that makes CreateFrom return
            // null.
            if (results != null)
            {
                bw.Write(FieldsStreamVersion);
                // The wavelength is reduced to its nominal value as a short, so it must fit in 16
                // bits and reloads as Wavelength(nominal).Value, unlike the exact double stored by
                // GetObjectData.
                bw.Write((short)(new Wavelength(results.wavelength)).NominalValue);
                // The raw fields are passed, so sides that were never read reach
                // LoopbackResults.WriteTo as null.
                LoopbackResults.WriteTo(results.loopbackResultsA, bw);
                LoopbackResults.WriteTo(results.loopbackResultsB, bw);
            }
            else
                bw.Write((byte)0);
        }

        internal static SimplexLoopbackResults CreateFrom(BinaryReader br)
        {
            SimplexLoopbackResults result = null;
            using (FsReader fsReader = new FsReader(br, 1, FieldsStreamVersion))
            {
                if (fsReader.Version > 0)
                {
                    result = new SimplexLoopbackResults();
                    result.wavelength = new Wavelength(br.ReadInt16()).Value;
                    result.loopbackResultsA = LoopbackResults.CreateFrom(br);
                    result.loopbackResultsB = LoopbackResults.CreateFrom(br);
                    fsReader.Align();
                }
            }
            return result;
        }


        public SimplexLoopbackResults()
        {
        }

        [CLSCompliant(false)]
        protected SimplexLoopbackResults(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // On a SerializationException the entries after the failing one stay at their
            // defaults: wavelength 0 and null sides that the getters later fill.
            try
            {
                this.wavelength = info.GetDouble("wavelength");
                this.loopbackResultsA = (LoopbackResults)info.GetValue("loopbackResultsA", typeof(LoopbackResults));
                this.loopbackResultsB = (LoopbackResults)info.GetValue("loopbackResultsB", typeof(LoopbackResults));
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("wavelength", this.wavelength);
            info.AddValue("loopbackResultsA", this.loopbackResultsA);
            info.AddValue("loopbackResultsB", this.loopbackResultsB);
        }

        public virtual object Clone()
        {
            SimplexLoopbackResults result = (SimplexLoopbackResults)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>
        /// Runs on the copy and replaces each non-null side with its clone, so the copy and the
        /// original share no LoopbackResults.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (loopbackResultsA != null)
                this.loopbackResultsA = (LoopbackResults)this.loopbackResultsA.Clone();
            if (loopbackResultsB != null)
                this.loopbackResultsB = (LoopbackResults)this.loopbackResultsB.Clone();
        }

        [Unit(Unit.m)]
        public double Wavelength { get { return wavelength; } set { wavelength = value; } }
        public LoopbackResults LoopbackResultsA { get { return loopbackResultsA ?? (loopbackResultsA = new LoopbackResults()); } set { loopbackResultsA = value; } }
        public LoopbackResults LoopbackResultsB { get { return loopbackResultsB ?? (loopbackResultsB = new LoopbackResults()); } set { loopbackResultsB = value; } }

        private double wavelength;
        private LoopbackResults loopbackResultsA;
        private LoopbackResults loopbackResultsB;
    }
}
