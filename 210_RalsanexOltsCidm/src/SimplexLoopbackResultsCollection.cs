using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Results of a simplex loopback link acquisition.
    /// </summary>

    [Serializable]
    public class SimplexLoopbackResultsCollection : OltsResultsCollection<SimplexLoopbackResults, Oltsx.SimplexLoopbackResults>, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Builds a blank collection.
        /// </summary>
        public SimplexLoopbackResultsCollection() : base()
        { }

        /// <summary>
        /// Builds a collection with an existing list.
        /// </summary>
        public SimplexLoopbackResultsCollection(IList<SimplexLoopbackResults> list) : base(list) { }

        /// <summary>
        /// Initialize a SimplexLoopbackResultsCollection using an existing OltsxResultsCollection.
        /// </summary>
        public SimplexLoopbackResultsCollection(Oltsx.SimplexLoopbackResultsCollection oltsxResults) : base(oltsxResults) { }
        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Clone this SimplexLoopbackResultsCollection.
        /// </summary>
        public virtual object Clone()
        {
            // The copy is filled item by item, keeping null entries and the original order.
            SimplexLoopbackResultsCollection result=new SimplexLoopbackResultsCollection();
            
            foreach (SimplexLoopbackResults item in this.Items) {   
                if (item != null)
                    result.Add((SimplexLoopbackResults)item.Clone());
                else 
                    result.Add(item);
            }
            return result;
        }
        #endregion
    }
}
