using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides a collection of results for both outputs of an instrument and for a given source modulation and wavelength if applicable.
    /// </summary>
    [Description("Results for both outputs of an instrument and for a given source modulation and wavelength if applicable.")]
    [Serializable]
    [CollectionDataContract(Name = "DetectorPairResultsCollection")]
    public class DetectorPairResultsCollection : Collection<DetectorPairResults>, ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            // Items are cloned one by one and null entries are copied as null, so the count and
            // order match the source.
            DetectorPairResultsCollection detectorResultsCollection = new DetectorPairResultsCollection();
            foreach (DetectorPairResults detectorResultspair in Items)
            {
                if (detectorResultspair != null)
                {
                    detectorResultsCollection.Add((DetectorPairResults)detectorResultspair.Clone());
                }
                else
                {
                    detectorResultsCollection.Add(detectorResultspair);
                }
            }
            return detectorResultsCollection;
        }
        #endregion
    }
}
