/*
 * Holds one acquisition sample per frequency, with four PolarizationData parts and transmittance
 * values, and a collection of such samples. Both types deep-copy. A sample's Clone copies its
 * value fields by MemberwiseClone, then clones each non-null PolarizationData on the copy. The
 * collection clones each non-null sample into a new collection. Wavelength is not stored; it is
 * converted to and from frequency on each access.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class PmdAcquisitionData : ICloneable
    {
        #region Constructor

        /// <summary>
        /// All four polarization parts start non-null, but their setters accept null, which
        /// CloneReferenceMembers allows for.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PmdAcquisitionData()
        {
            px1 = new PolarizationData();
            py1 = new PolarizationData();
            px2 = new PolarizationData();
            py2 = new PolarizationData();
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            PmdAcquisitionData pmdAcquisitionData = (PmdAcquisitionData)MemberwiseClone();

            pmdAcquisitionData.CloneReferenceMembers();

            return pmdAcquisitionData;
        }

        /// <summary>
        /// Called on the copy after MemberwiseClone, so each assignment replaces the copy's shared
        /// reference with a fresh clone and leaves the original's parts alone; a null part stays
        /// null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (px1 != null)
            {
                px1 = (PolarizationData)px1.Clone();
            }

            if (py1 != null)
            {
                py1 = (PolarizationData)py1.Clone();
            }
            if (px2 != null)
            {
                px2 = (PolarizationData)px2.Clone();
            }
            if (py2 != null)
            {
                py2 = (PolarizationData)py2.Clone();
            }
        }

        #endregion

        #region Properties

        [Kernos.Unit(Kernos.Unit.Hz)]
        public double Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }

        /// <summary>
        /// Frequency is the only stored value: setting Wavelength overwrites Frequency, and reading
        /// it converts Frequency from Hz to m through Kernos.Convert.ToUnit each time.
        /// </summary>
        public double Wavelength
        {
            get { return Kernos.Convert.ToUnit(frequency, Kernos.Unit.Hz, Kernos.Unit.m); }
            set { frequency = Kernos.Convert.ToUnit(value, Kernos.Unit.m, Kernos.Unit.Hz); }
        }

        public PolarizationData Px1
        {
            get { return px1; }
            set { px1 = value; }
        }

        public PolarizationData Py1
        {
            get { return py1; }
            set { py1 = value; }
        }

        public PolarizationData Px2
        {
            get { return px2; }
            set { px2 = value; }
        }

        public PolarizationData Py2
        {
            get { return py2; }
            set { py2 = value; }
        }

        public double Transmittance1
        {
            get { return transmittance1; }
            set { transmittance1 = value; }
        }

        public double CorrectedTransmittance1
        {
            get { return correctedTransmittance1; }
            set { correctedTransmittance1 = value; }
        }

        public double Transmittance2
        {
            get { return transmittance2; }
            set { transmittance2 = value; }
        }

        public double CorrectedTransmittance2
        {
            get { return correctedTransmittance2; }
            set { correctedTransmittance2 = value; }
        }

        public int PeakCenter
        {
            get { return peakCenter; }
            set { peakCenter = value; }
        }

        #endregion
        #region Private Fields

        private double frequency;
        private PolarizationData px1;
        private PolarizationData py1;
        private PolarizationData px2;
        private PolarizationData py2;
        private double transmittance1;
        private double correctedTransmittance1;
        private double transmittance2;
        private double correctedTransmittance2;
        private int peakCenter;

        #endregion
        #region Public Methods

        /// <summary>
        /// Reads Wavelength, so the string shows the converted value as well as the stored
        /// frequency.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Frequency: {0} Hz, Wavelength {1}, PeakCenter: {2}", Frequency, Wavelength, PeakCenter);
        }

        #endregion
    }

    [Serializable]
    public class PmdAcquisitionDataCollection : Collection<PmdAcquisitionData>, ICloneable
    {
        #region Constructor

        public PmdAcquisitionDataCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes to that
        /// list show up in this collection, and the reverse.
        /// </summary>
        public PmdAcquisitionDataCollection(IList<PmdAcquisitionData> list)
            : base(list)
        {
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a new, independent collection even when this one wraps another list; nulls are
        /// kept in place so indexes still match the source.
        /// </summary>
        public virtual object Clone()
        {
            PmdAcquisitionDataCollection pmdAcquisitionDataCollection = new PmdAcquisitionDataCollection();

            foreach (PmdAcquisitionData pmdAcquisitionData in Items)
            {
                if (pmdAcquisitionData != null)
                {
                    pmdAcquisitionDataCollection.Add((PmdAcquisitionData)pmdAcquisitionData.Clone());
                }
                else
                {
                    pmdAcquisitionDataCollection.Add(pmdAcquisitionData);
                }
            }

            return pmdAcquisitionDataCollection;
        }

        #endregion
    }
}
