/*
 * Holds one side of a simplex loopback: four TxRx collections named for Tc1 and Tc1Tc2 loss and
 * length, a ResultsCollection, a power value and a serial number. The power and results are kept
 * in a versioned binary blob under "fs", written as a version byte, a double and a
 * ResultsCollection record. The TxRx collections and the serial number are stored by name and may
 * be missing. Collection getters create empty collections on demand, and Clone deep-copies every
 * reference member.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SimplexLoopbackOneSide : ISerializableInfo, ICloneable
    {
        private const byte FieldsStreamVersion = 1;

        public SimplexLoopbackOneSide()
        {
        }

        [CLSCompliant(false)]
        protected SimplexLoopbackOneSide(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // The blob must be read in write order: version byte, tc1Power, then the
            // ResultsCollection record, which comes back null if a null collection was written.
            using (FsReader fsReader = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), 1, FieldsStreamVersion))
            {
                BinaryReader br = fsReader.BinaryReader;
                this.tc1Power = br.ReadDouble();
                this.tc1Results = ResultsCollection.CreateFrom(br);
                fsReader.Align();
            }
            // A SerializationException stops at the failing entry. The remaining collections stay
            // null, which their getters cover, and serialNumber stays empty.
            try
            {
                this.tc1Loss = (TxRxCollection)info.GetValue("tc1Loss", typeof(TxRxCollection));
                this.tc1Length = (TxRxCollection)info.GetValue("tc1Length", typeof(TxRxCollection));
                this.tc1Tc2Loss = (TxRxCollection)info.GetValue("tc1Tc2Loss", typeof(TxRxCollection));
                this.tc1Tc2Length = (TxRxCollection)info.GetValue("tc1Tc2Length", typeof(TxRxCollection));
                this.serialNumber = info.GetString("serialNumber");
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
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(FieldsStreamVersion);
                    bw.Write(this.tc1Power);
                    // The field is passed as it is, so a results collection that was never read is
                    // written as a 0 byte and reloads as null.
                    ResultsCollection.WriteTo(this.tc1Results, bw);
                    info.AddValue("fs", ms.ToArray());
                }
            }
            info.AddValue("tc1Loss", this.tc1Loss);
            info.AddValue("tc1Length", this.tc1Length);
            info.AddValue("tc1Tc2Loss", this.tc1Tc2Loss);
            info.AddValue("tc1Tc2Length", this.tc1Tc2Length);
            info.AddValue("serialNumber", serialNumber);
        }

        public virtual object Clone()
        {
            SimplexLoopbackOneSide result = (SimplexLoopbackOneSide)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>
        /// Called on the copy made by Clone, so each assignment swaps a shared reference for a
        /// clone. tc1Power and serialNumber need no work, since MemberwiseClone already copied
        /// them.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.tc1Length != null)
                this.tc1Length = (TxRxCollection)this.tc1Length.Clone();
            if (this.tc1Loss != null)
                this.tc1Loss = (TxRxCollection)this.tc1Loss.Clone();
            if (this.tc1Tc2Length != null)
                this.tc1Tc2Length = (TxRxCollection)this.tc1Tc2Length.Clone();
            if (this.tc1Tc2Loss != null)
                this.tc1Tc2Loss = (TxRxCollection)this.tc1Tc2Loss.Clone();
            if (this.tc1Results != null)
                this.tc1Results = (ResultsCollection)this.tc1Results.Clone();
        }

        /// <summary>
        /// Empties those of the four TxRx collections that exist and creates none. tc1Results and
        /// tc1Power are left as they are.
        /// </summary>
        internal virtual void ClearAllAcquisitions()
        {
            if (this.tc1Length != null)
                this.tc1Length.Clear();
            if (this.tc1Loss != null)
                this.tc1Loss.Clear();
            if (this.tc1Tc2Length != null)
                this.tc1Tc2Length.Clear();
            if (this.tc1Tc2Loss != null)
                this.tc1Tc2Loss.Clear();
        }

        public TxRxCollection Tc1Length { get { return tc1Length ?? (tc1Length = new TxRxCollection()); } set { tc1Length = value; } }
        public TxRxCollection Tc1Loss { get { return tc1Loss ?? (tc1Loss = new TxRxCollection()); } set { tc1Loss = value; } }
        public TxRxCollection Tc1Tc2Length { get { return tc1Tc2Length ?? (tc1Tc2Length = new TxRxCollection()); } set { tc1Tc2Length = value; } }
        public TxRxCollection Tc1Tc2Loss { get { return tc1Tc2Loss ?? (tc1Tc2Loss = new TxRxCollection()); } set { tc1Tc2Loss = value; } }
        public ResultsCollection Tc1Results { get { return tc1Results ?? (tc1Results = new ResultsCollection()); } set { tc1Results = value; } }
        [Unit(Unit.dBm)]
        public double Tc1Power { get { return tc1Power; } set { tc1Power = value; } }
        /// <summary>
        /// Null or empty input is stored as string.Empty, so a serial number set through this
        /// property is never null.
        /// </summary>
        public string SerialNumber { get { return serialNumber; } set { serialNumber = string.IsNullOrEmpty(value) ? string.Empty : value; } }

        private TxRxCollection tc1Loss;
        private TxRxCollection tc1Length;
        private TxRxCollection tc1Tc2Loss;
        private TxRxCollection tc1Tc2Length;
        private ResultsCollection tc1Results;
        /// <summary>
        /// NaN until a power is set or loaded.
        /// </summary>
        private double tc1Power = double.NaN;
        private string serialNumber = string.Empty;
    }
}
