using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.IO;

using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Stores the computed results for unidirectional OLTS measurements with three test cords 
    /// by lengths.
    /// </summary>
    [Serializable()]
    public class UnidirSideBySideThreeCordsResults : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Every value starts as NaN, meaning not computed, so partly filled results can be told
        /// apart from zero values.
        /// </summary>
        private double wavelength = Double.NaN;

        private double initialPowerReference = Double.NaN;
        private double factoryPowerAtDetector = Double.NaN;

        private double tc1Length = Double.NaN;
        private double tc1LossTc1OnEui = Double.NaN;

        private double tc1Tc2ConnectionLossTc1Tc2 = Double.NaN;
        private double tc1Tc2Loss = Double.NaN;
        private double tc1Tc2Length = Double.NaN;
        private double tc1Tc2LengthTc2 = Double.NaN;

        private double tc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = Double.NaN;
        private double tc1Tc3Tc2Loss = Double.NaN;
        private double tc1Tc3Tc2Length = Double.NaN;
        private double tc1Tc3Tc2LengthTc3 = Double.NaN;

        private double referencePower = Double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnidirSideBySideThreeCordsResults"/> class.
        /// </summary>
        public UnidirSideBySideThreeCordsResults() { }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected UnidirSideBySideThreeCordsResults(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            try
            {
                // The fields are read in order. If one key is missing, the formatter throws, and
                // that field and every later one keep their NaN defaults.
                this.wavelength = info.GetDouble("wavelength");

                this.initialPowerReference = info.GetDouble("initialPowerReference");
                this.factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");

                this.tc1Length = info.GetDouble("tc1Length");
                this.tc1LossTc1OnEui = info.GetDouble("tc1LossTc1OnEui");

                this.tc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("tc1Tc2ConnectionLossTc1Tc2");
                this.tc1Tc2Loss = info.GetDouble("tc1Tc2Loss");
                this.tc1Tc2Length = info.GetDouble("tc1Tc2Length");
                this.tc1Tc2LengthTc2 = info.GetDouble("tc1Tc2LengthTc2");

                this.tc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = info.GetDouble("tc1Tc3Tc2ConnectionLossTc1Tc3Tc2");
                this.tc1Tc3Tc2Loss = info.GetDouble("tc1Tc3Tc2Loss");
                this.tc1Tc3Tc2Length = info.GetDouble("tc1Tc3Tc2Length");
                this.tc1Tc3Tc2LengthTc3 = info.GetDouble("tc1Tc3Tc2LengthTc3");

                this.referencePower = info.GetDouble("referencePower");
            }
            catch (SerializationException) { }
        }

        /// <summary>
        /// Method for <see cref="ISerializable"/>.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            info.AddValue("wavelength", wavelength);

            info.AddValue("initialPowerReference", initialPowerReference);
            info.AddValue("factoryPowerAtDetector", factoryPowerAtDetector);

            info.AddValue("tc1Length", tc1Length);
            info.AddValue("tc1LossTc1OnEui", tc1LossTc1OnEui);

            info.AddValue("tc1Tc2ConnectionLossTc1Tc2", tc1Tc2ConnectionLossTc1Tc2);
            info.AddValue("tc1Tc2Loss", tc1Tc2Loss);
            info.AddValue("tc1Tc2Length", tc1Tc2Length);
            info.AddValue("tc1Tc2LengthTc2", tc1Tc2LengthTc2);

            info.AddValue("tc1Tc3Tc2ConnectionLossTc1Tc3Tc2", tc1Tc3Tc2ConnectionLossTc1Tc3Tc2);
            info.AddValue("tc1Tc3Tc2Loss", tc1Tc3Tc2Loss);
            info.AddValue("tc1Tc3Tc2Length", tc1Tc3Tc2Length);
            info.AddValue("tc1Tc3Tc2LengthTc3", tc1Tc3Tc2LengthTc3);

            info.AddValue("referencePower", referencePower);
        }

        #region Fields Serialization

		/// <summary>
		/// This version must be raised whenever fields are appended to WriteTo. Readers then use
		/// Align to skip trailing data they do not know.
		/// </summary>
		private const byte FieldsStreamVersion = 1;

        internal static void WriteTo(UnidirSideBySideThreeCordsResults results, BinaryWriter bw)
        {
            if (results != null)
            {
                // A nonzero version byte marks a present item; a null item is written as a single
                // zero byte instead.
                bw.Write(FieldsStreamVersion);

                // Only the nominal wavelength is stored, as Int16, so on reload the value becomes
                // the one the Wavelength type derives from that nominal and the exact double is
                // not preserved.
                bw.Write((Int16)new Wavelength(results.wavelength).NominalValue);
                bw.Write(results.initialPowerReference);
                bw.Write(results.factoryPowerAtDetector);
                bw.Write(results.tc1Length);
                bw.Write(results.tc1LossTc1OnEui);
                bw.Write(results.tc1Tc2ConnectionLossTc1Tc2);
                bw.Write(results.tc1Tc2Loss);
                bw.Write(results.tc1Tc2Length);
                bw.Write(results.tc1Tc2LengthTc2);
                bw.Write(results.tc1Tc3Tc2ConnectionLossTc1Tc3Tc2);
                bw.Write(results.tc1Tc3Tc2Loss);
                bw.Write(results.tc1Tc3Tc2Length);
                bw.Write(results.tc1Tc3Tc2LengthTc3);
                // The field order here must match the read order in CreateFrom exactly, because
                // the stream carries no names.
                bw.Write(results.referencePower);
            }
            else
            {
                bw.Write((byte)0);
            }
        }

        internal static UnidirSideBySideThreeCordsResults CreateFrom(BinaryReader br)
        {
            UnidirSideBySideThreeCordsResults results = null;

            using (FsReader br1 = new FsReader(br, 1, FieldsStreamVersion))
            {
                if (br1.Version > 0)
                {
                    results = new UnidirSideBySideThreeCordsResults();

                    // This rebuilds the wavelength from the stored Int16 nominal value, which is
                    // the inverse of the write in WriteTo.
                    results.wavelength = new Wavelength(br.ReadInt16()).Value;
                    results.initialPowerReference = br.ReadDouble();
                    results.factoryPowerAtDetector = br.ReadDouble();
                    results.tc1Length = br.ReadDouble();
                    results.tc1LossTc1OnEui = br.ReadDouble();
                    results.tc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();
                    results.tc1Tc2Loss = br.ReadDouble();
                    results.tc1Tc2Length = br.ReadDouble();
                    results.tc1Tc2LengthTc2 = br.ReadDouble();
                    results.tc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = br.ReadDouble();
                    results.tc1Tc3Tc2Loss = br.ReadDouble();
                    results.tc1Tc3Tc2Length = br.ReadDouble();
                    results.tc1Tc3Tc2LengthTc3 = br.ReadDouble();
                    results.referencePower = br.ReadDouble();

                    // Align skips any fields that a newer writer appended after referencePower.
                    br1.Align();
                }
            }

            return results;
        }

        #endregion Serialization

        #region ICloneable Members

        /// <summary>
        /// Creates a new instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of the current object.</returns>
        /// <remarks>
        /// To provide a custom copy implementation, do not
        /// implement <see cref="ICloneable"/>, but
        /// override <see cref="CloneReferenceMembers()"/>.
        /// </remarks>
        public virtual object Clone()
        {
            // MemberwiseClone copies every double field. Subclasses that add reference members
            // must deep-copy them in CloneReferenceMembers.
            UnidirSideBySideThreeCordsResults clone = (UnidirSideBySideThreeCordsResults)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones each member of the <see cref="UnidirSideBySideThreeCordsResults"/> base
        /// class that is a reference type and overwrites the cloned reference with the copy.
        /// </summary>
        /// <remarks>
        /// When overriding this method first call the base implementation.
        /// </remarks>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion ICloneable Members

        #region Public Properties

        /// <summary>
        /// Gets or sets the value of the <c>wavelength</c> field.
        /// </summary>
        /// <value>The value of the <c>wavelength</c> field.</value>
        [Unit(Unit.m)]
        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>initialPowerReference</c> field.
        /// </summary>
        /// <value>The value of the <c>initialPowerReference</c> field.</value>
        public double InitialPowerReference
        {
            get { return initialPowerReference; }
            set { initialPowerReference = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>factoryPowerAtDetector</c> field.
        /// </summary>
        /// <value>The value of the <c>factoryPowerAtDetector</c> field.</value>
        public double FactoryPowerAtDetector
        {
            get { return factoryPowerAtDetector; }
            set { factoryPowerAtDetector = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Length</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Length</c> field.</value>
        public double Tc1Length
        {
            get { return tc1Length; }
            set { tc1Length = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1LossTc1OnEui</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1LossTc1OnEui</c> field.</value>
        public double Tc1LossTc1OnEui
        {
            get { return tc1LossTc1OnEui; }
            set { tc1LossTc1OnEui = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc2ConnectionLossTc1Tc2</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc2ConnectionLossTc1Tc2</c> field.</value>
        public double Tc1Tc2ConnectionLossTc1Tc2
        {
            get { return tc1Tc2ConnectionLossTc1Tc2; }
            set { tc1Tc2ConnectionLossTc1Tc2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc2Loss</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc2Loss</c> field.</value>
        public double Tc1Tc2Loss
        {
            get { return tc1Tc2Loss; }
            set { tc1Tc2Loss = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc2Length</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc2Length</c> field.</value>
        public double Tc1Tc2Length
        {
            get { return tc1Tc2Length; }
            set { tc1Tc2Length = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc2LengthTc2</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc2LengthTc2</c> field.</value>
        public double Tc1Tc2LengthTc2
        {
            get { return tc1Tc2LengthTc2; }
            set { tc1Tc2LengthTc2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc3Tc2ConnectionLossTc1Tc3Tc2</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc3Tc2ConnectionLossTc1Tc3Tc2</c> field.</value>
        public double Tc1Tc3Tc2ConnectionLossTc1Tc3Tc2
        {
            get { return tc1Tc3Tc2ConnectionLossTc1Tc3Tc2; }
            set { tc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc3Tc2Loss</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc3Tc2Loss</c> field.</value>
        public double Tc1Tc3Tc2Loss
        {
            get { return tc1Tc3Tc2Loss; }
            set { tc1Tc3Tc2Loss = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc3Tc2Length</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc3Tc2Length</c> field.</value>
        public double Tc1Tc3Tc2Length
        {
            get { return tc1Tc3Tc2Length; }
            set { tc1Tc3Tc2Length = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>tc1Tc3Tc2LengthTc3</c> field.
        /// </summary>
        /// <value>The value of the <c>tc1Tc3Tc2LengthTc3</c> field.</value>
        public double Tc1Tc3Tc2LengthTc3
        {
            get { return tc1Tc3Tc2LengthTc3; }
            set { tc1Tc3Tc2LengthTc3 = value; }
        }

        /// <summary>
        /// Gets or sets the value of the <c>referencePower</c> field.
        /// </summary>
        /// <value>The value of the <c>referencePower</c> field.</value>
        public double ReferencePower
        {
            get { return referencePower; }
            set { referencePower = value; }
        }

        #endregion Public Properties
    }
}
