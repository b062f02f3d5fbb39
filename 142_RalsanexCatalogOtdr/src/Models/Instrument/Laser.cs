using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
    /// <summary>
    /// Classe defining a laser characteristics.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class Laser : ISerializableInfo, ICloneable, IComparable, IComparable<Laser>
    {
        #region Fields.
        private PortMode portMode;
        private double wavelength;
        #endregion

        #region Constructors.
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public Laser()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class and defines its port mode and wavelength.
        /// </summary>
        /// <param name="portMode"> Port mode</param>
        /// <param name="wavelength">Wavelength in meter</param>
        public Laser(PortMode portMode, double wavelength)
        {
            this.PortMode = portMode;
            this.Wavelength = wavelength;
        }
        
        /// <summary>
        /// Initializes a new instance of the class with a serialization info and a stream context.
        /// </summary>
        /// <param name="info">The info to use.</param>
        /// <param name="context">The context to use.</param>
        [CLSCompliant(false)]
        protected Laser(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            try
            {
                // If a field is missing, the serialization exception is swallowed and the
                // remaining fields keep their defaults (mode 0, wavelength 0).
                this.portMode = (PortMode)info.GetInt32("portMode");
                this.wavelength = info.GetDouble("wavelength");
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
            info.AddValue("portMode", (int)this.portMode);
            info.AddValue("wavelength", this.wavelength);
        }
        #endregion
     
        #region Properties.
        /// <summary>
        /// Gets or sets the port mode of the laser.
        /// </summary>
        public PortMode PortMode
        {
            get { return this.portMode; }
            set { this.portMode = value; }
        }

        /// <summary>
        /// Gets or sets the wavelength of the laser.
        /// </summary>
        [Unit(Unit.m)]
        public double Wavelength
        {
            get { return this.wavelength; }
            set { this.wavelength = value; }
        }
        #endregion

        #region Clone.
        /// <summary>
        /// Creates and returns a copy of this laser.
        /// </summary>
        public virtual object Clone()
        {
            // The class has only value-type fields, so the memberwise copy is already complete.
            // Subclasses can override CloneReferenceMembers to copy their own references.
            Laser laser = (Laser)this.MemberwiseClone();
            laser.CloneReferenceMembers();

            return laser;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion


        #region IComparable Members
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for an object that is not a Laser. Passing null throws
            // NullReferenceException in the typed overload.
            return this.CompareTo((Laser)obj);
        }
        #endregion

        #region IComparable<Laser> Members
        public int CompareTo(Laser other)
        {
            // Lasers sort by wavelength first and by port mode only on a tie, so 1310 nm on any
            // port sorts before 1550 nm on any port.
            int cmp = Mathematics.DoubleCompareThreeWay(this.wavelength, other.wavelength);
            int cmpPort = (this.portMode == other.portMode) ? 0 : ((this.portMode < other.portMode) ? -1 : 1);

            if (cmp == 0) return cmpPort;
            return cmp;
        }
        #endregion

        public override int  GetHashCode()
        {
 	        // Equals compares the wavelength with a tolerance, so only the port mode is hashed
 	        // and equal lasers always share the same hash code.
 	        return this.portMode.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            Laser objLaser = obj as Laser;
            // Wavelengths are compared with a tolerance through Mathematics.DoubleCompare rather
            // than by exact equality.
            return (objLaser != null) && ((this.portMode == objLaser.PortMode) && Mathematics.DoubleCompare(this.Wavelength, objLaser.wavelength));
        }
    }
}
