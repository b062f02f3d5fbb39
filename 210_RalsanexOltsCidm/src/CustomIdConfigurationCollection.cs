using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using System.Collections.Generic;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Provides a collection of ID Information.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "CidmCustomIdCollection")]
    public class CustomIdConfigurationCollection : Collection<CustomIdConfiguration>, ICloneable
    {
        #region " Constructor "
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomIdConfigurationCollection" /> class.
        /// </summary>
        public CustomIdConfigurationCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomIdConfigurationCollection" /> class with the specified generic list.
        /// </summary>
        public CustomIdConfigurationCollection(IList<CustomIdConfiguration> list)
            : base(list)
        {
        }
        #endregion

        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            // A new collection of cloned items is built so the copy never shares configurations
            // with the source. Null entries are kept in place so positions match.
            CustomIdConfigurationCollection customIdConfiruationCollection = new CustomIdConfigurationCollection();
            foreach (CustomIdConfiguration repit in Items)
            {
                if (repit != null)
                {
                    customIdConfiruationCollection.Add((CustomIdConfiguration)repit.Clone());
                }
                else
                {
                    customIdConfiruationCollection.Add(repit);
                }
            }
            return customIdConfiruationCollection;
        }
        #endregion
    }
}
