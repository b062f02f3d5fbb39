/*
 * Holds the acquisition settings for one wavelength: an auto-settings flag, pulse, range,
 * wavelength and acquisition time. Clone copies the object with MemberwiseClone and then calls the
 * CloneReferenceMembers hook, which subclasses can override to deep-copy any reference fields they
 * add.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Catalog.OtdrInstrument
{
    [Serializable]
    public class AcquisitionParameters : ICloneable
    {
        #region Variables membres

        // Private Member Variables
        bool autoSettings;
        double pulse;
        double range;
        TimeSpan time;
        double wavelength;

        #endregion Variables membres

        #region Constructeurs et destructeur

        /// <summary> Instantiates an instance of the public class AcquisitionParameters </summary>
        public AcquisitionParameters()
        {
        }

        #endregion Constructeurs et destructeur

        #region Méthodes publiques

        public virtual object Clone()
        {
           AcquisitionParameters clone = (AcquisitionParameters)MemberwiseClone();
           clone.CloneReferenceMembers();
           return clone;
        }

        /// <summary>
        /// Empty here because every field is a bool, double or TimeSpan, so the memberwise copy is
        /// already independent of the source.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion Méthodes publiques

        #region Propriétés

        public bool AutoSettings
        {
            get
            {
                return autoSettings;
            }
            set
            {
                autoSettings = value;
            }
        }
        /// <summary>
        /// Marked in metres by the Unit attribute, like Range and Wavelength; no range or sign
        /// check is applied.
        /// </summary>
        [Unit(Unit.m)]
        public double Pulse
        {
            get
            {
                return pulse;
            }
            set
            {
                pulse = value;
            }
        }
        [Unit(Unit.m)]
        public double Range
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
            }
        }
        /// <summary>
        /// Plain setter; any TimeSpan, including zero or a negative value, is stored as given.
        /// </summary>
        public TimeSpan Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }
        [Unit(Unit.m)]
        public double Wavelength
        {
            get
            {
                return wavelength;
            }
            set
            {
                wavelength = value;
            }
        }

        #endregion Propriétés
    }
}
