/*
 * Keeps an ordered list of iOlmDiagnostic items, the type behind iOlmElement.Diagnostics, and
 * clones it entry by entry.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmDiagnosticCollection")]
    public class iOlmDiagnosticCollection : Collection<iOlmDiagnostic>, System.ICloneable
    {
        
        public iOlmDiagnosticCollection()
        {
        }

        public iOlmDiagnosticCollection(IList<iOlmDiagnostic> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Each non-null diagnostic is cloned with iOlmDiagnostic.Clone, whose copy still refers to
        /// the source's Data array. Null entries are copied as null.
        /// </summary>
        public virtual object Clone()
        {
            iOlmDiagnosticCollection clone = new iOlmDiagnosticCollection();
            foreach (iOlmDiagnostic item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmDiagnostic)(item.Clone())));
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
