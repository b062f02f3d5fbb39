using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr;
using FiberCode = Ralsanex.Kernos.Optical.FiberCode;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
    /// <summary>
    /// This class is used to provide wavelength and fiber code value.
    /// </summary>
    [Serializable]
    public class WavelengthMinimumInfo : ISerializableInfo, ICloneable, IComparable, IComparable<WavelengthMinimumInfo>
    {
        #region Fields.
        private double wavelength;
        private FiberCode fiberCode;
        #endregion

        #region Constructor.
        /// <param name="wavelength"></param>
        /// <param name="fiberCode"></param>
        public WavelengthMinimumInfo(double wavelength, FiberCode fiberCode)
        {
            this.wavelength = wavelength;
            this.fiberCode = fiberCode;
        }

        /// <summary>
        /// Initializes a new instance of the class with a serialization info and a stream context.
        /// </summary>
        /// <param name="info">The info to use.</param>
        /// <param name="context">The context to use.</param>
        [CLSCompliant(false)]
        protected WavelengthMinimumInfo(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            try
            {
                // A missing entry is swallowed, and the remaining fields keep their defaults.
                this.wavelength = info.GetDouble("wavelength");
                this.fiberCode = (FiberCode)info.GetInt32("fiberCode");
            }
            catch (SerializationException)
            {
            }
        }
        #endregion

        #region Cloning & Serialization Methods.
        /// <summary>
        /// Serializes object data.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            info.AddValue("wavelength", this.wavelength);
            info.AddValue("fiberCode", (int)this.fiberCode);
        }
        #endregion

        #region Properties.
        /// <summary>
        /// Gets or sets the wavelength of the laser.
        /// </summary>
        [Unit(Unit.m)]
        public double Wavelength
        {
            get { return this.wavelength; }
            private set { this.wavelength = value; }
        }

        /// <summary>
        /// Get or set the fiber code of the port.
        /// </summary>
        public FiberCode FiberCode
        {
            get { return this.fiberCode; }
            private set { this.fiberCode = value; }
        }
        #endregion

        #region Overrides.
        public override string ToString()
        {
            OtdrFormatter formatter = new OtdrFormatter();
            // Example: 1.31E-6 m converts to 1310 and prints as "1310", the nanometer unit text,
            // "/" and the fiber code. The number is not rounded, so floating-point noise can show.
            return Ralsanex.Kernos.Convert.ToUnit(this.wavelength, Unit.m, Unit.nm) + " " + Ralsanex.Kernos.Convert.UnitToString((int)Unit.nm) + "/"
                + formatter.FormatFiberCode(this.FiberCode, true);
        }
        #endregion

        #region Clone.
        /// <summary>
        /// Creates and returns a copy of this instance.
        /// </summary>
        public virtual object Clone()
        {
            WavelengthMinimumInfo wavelenghMi = (WavelengthMinimumInfo)this.MemberwiseClone();
            wavelenghMi.CloneReferenceMembers();

            return wavelenghMi;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion 

        #region IComparable Members
        public int CompareTo(object obj)
        {
            return this.CompareTo((WavelengthMinimumInfo)obj);
        }
        #endregion

        #region IComparable<WavelengthMinimumInfo> Members
        public int CompareTo(WavelengthMinimumInfo other)
        {
            // Entries sort by wavelength within tolerance first, and by fiber code value only on a
            // tie.
            int cmp = Mathematics.DoubleCompareThreeWay(this.wavelength, other.wavelength);
            int cmpFC = (this.fiberCode == other.fiberCode) ? 0 : ((this.fiberCode < other.fiberCode) ? -1 : 1);

            if (cmp == 0) return cmpFC;
            return cmp;
        }
        #endregion
    }
}
