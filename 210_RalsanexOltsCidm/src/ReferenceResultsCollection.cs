using System;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Regroups all the reference results of loopback type acquisitions.
    /// </summary>
    [Serializable]
    [DataContract (Name="ReferenceResultsCollection")]
    public class ReferenceResultsCollection:OltsResultsCollection<ReferenceResults,Oltsx.ReferenceResults>, ICloneable
    {
        #region ICloneable Membres

        /// <summary>
        /// Clone this object.
        /// </summary>
        public virtual object Clone()
        {
            // The copy starts empty and is filled item by item, so the new collection shares no
            // items with this one.
            ReferenceResultsCollection result=new ReferenceResultsCollection();
            
            foreach (ReferenceResults item in this.Items) {
                // Null entries are kept in place as null, so the copy keeps the same count and
                // order as the source.
                if (item != null) {
                    result.Add((ReferenceResults)item.Clone());
                } else {
                    result.Add(item);
                }
            }
            return result;
        }

        #endregion
    
        #region Constructors
       
        /// <summary>
        /// Build a blank collection.
        /// </summary>
        public ReferenceResultsCollection()
        {
        }

        /// <summary>
        /// Builds a collection from the given OltsxResult.
        /// </summary>
        public ReferenceResultsCollection(Oltsx.ReferenceResultsCollection oltsxResults)
            :base(oltsxResults)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Convert a ReferenceResultsCollection into a OltsxResultsCollection.
        /// </summary>
        public Oltsx.ReferenceResultsCollection ToOltsx()
        {
            Oltsx.ReferenceResultsCollection collection=new Oltsx.ReferenceResultsCollection();
            
            // Each item is converted as it stands; a null entry here would throw, unlike in Clone,
            // which keeps nulls.
            foreach(ReferenceResults result in this)
                collection.Add(result.ToOltsx());
            
            return collection;
        }
       #endregion
    }
}
