/*
 * Stores custom-element thresholds for serialization and clones them element by element. It also
 * provides a find-or-add lookup keyed on the pair of name and basic type.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmCustomElementThresholdCollection")]
    public class iOlmCustomElementThresholdCollection : Collection<iOlmCustomElementThreshold>, System.ICloneable
    {
        
        public iOlmCustomElementThresholdCollection()
        {
        }

        public iOlmCustomElementThresholdCollection(IList<iOlmCustomElementThreshold> list) : 
                base(list)
        {
        }
        
        public virtual object Clone()
        {
            iOlmCustomElementThresholdCollection clone = new iOlmCustomElementThresholdCollection();
            foreach (iOlmCustomElementThreshold item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmCustomElementThreshold)(item.Clone())));
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }
        
        /// <summary>
        /// Returns the first non-null entry whose Name and BasicType both equal the arguments,
        /// compared with case-sensitive ordinal string equality in which two nulls match. If there
        /// is no match, it appends a new entry with only those two values set and returns it. For
        /// example, with one entry ("A", "X"), asking for ("A", "X") returns that entry and leaves
        /// Count at 1, while asking for ("A", "Y") appends a second entry.
        /// </summary>
        public iOlmCustomElementThreshold CreateThreshold(string name, string basicType)
        {
            foreach (iOlmCustomElementThreshold threshold in this.Items)
            {
                // Null entries in the collection are skipped.
                if (((threshold != null) && (name == threshold.Name) 
                            && (basicType == threshold.BasicType)))
                {
                    // Existing threshold found. Return that one.
                    return threshold;
                }
            }
            iOlmCustomElementThreshold newThreshold = new iOlmCustomElementThreshold();
            newThreshold.Name = name;
            newThreshold.BasicType = basicType;
            this.Add(newThreshold);
            return newThreshold;
        }
    }
}
