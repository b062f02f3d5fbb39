/*
 * Ordered list of acquisition settings with a deep Clone, a lookup by wavelength and a check for
 * any entry in auto mode.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Catalog.OtdrInstrument
{
    [Serializable]
    public class AcquisitionParametersCollection : Collection<AcquisitionParameters>, ICloneable
    {
        #region Constructeurs et destructeur

        /// <summary> Instantiates an instance of the public class AcquisitionParametersCollection </summary>
        public AcquisitionParametersCollection()
        {
        }
        /// <summary> Instantiates an instance of the public class AcquisitionParametersCollection, based on a list of AcquisitionParameters </summary>
        /// <param name="list"> The list wrapped by the new collection </param>
        public AcquisitionParametersCollection(IList<AcquisitionParameters> list)
           : base(list)
        {
        }

        #endregion Constructeurs et destructeur

        #region Méthodes publiques

        /// <summary>
        /// Builds a new list and clones each element through its own Clone, so subclasses keep
        /// their type. Null entries are kept as null at the same position, which preserves count
        /// and order.
        /// </summary>
        public virtual object Clone()
        {
            AcquisitionParametersCollection clone = new AcquisitionParametersCollection();

            foreach (AcquisitionParameters param in Items)
            {
                if (param != null)
                {
                    clone.Add((AcquisitionParameters)param.Clone());
                }
                else
                {
                    clone.Add(param);
                }
            }
            return clone;
        }
        /// <summary>
        /// Converts both the query and each entry to Wavelength and compares them with that type's
        /// == operator rather than as raw doubles. Returns the first match in list order, or null
        /// if nothing matches or the list is empty.
        /// </summary>
        public AcquisitionParameters FindByWavelength(double wavelength)
        {
            Wavelength waveLength = (Wavelength)wavelength;
            foreach (AcquisitionParameters param in this)
            {
                if (waveLength == (Wavelength)param.Wavelength)
                {
                    return param;
                }
            }
            return null;
        }

        #endregion Méthodes publiques

        #region Propriétés
        /// <summary>
        /// True as soon as one entry has AutoSettings set; an empty collection gives false.
        /// </summary>
        public bool IsAutoSettingsPresent
        {
            get
            {
                foreach(AcquisitionParameters param in this)
                {
                    if (param.AutoSettings)
                        return true;
                }
                return false;
            }
        }

        #endregion Propriétés
    }
}
