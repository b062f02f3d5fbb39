/*
 * Keeps an ordered list of demarcation-section results. It is the type behind
 * iOlmDemarcationSection.Results and is what that class clones.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmOlmDemarcationSectionResultCollection")]
    public class iOlmDemarcationSectionResultCollection : Collection<iOlmDemarcationSectionResult>, System.ICloneable
    {
        
        public iOlmDemarcationSectionResultCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the supplied list rather than copying it, so the list stays
        /// shared with this collection.
        /// </summary>
        public iOlmDemarcationSectionResultCollection(IList<iOlmDemarcationSectionResult> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Produces a new collection of the same length and order, cloning each non-null result and
        /// copying null slots as null.
        /// </summary>
        public virtual object Clone()
        {
            iOlmDemarcationSectionResultCollection clone = new iOlmDemarcationSectionResultCollection();
            foreach (iOlmDemarcationSectionResult item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmDemarcationSectionResult)(item.Clone())));
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }
    }
}
