/*
 * A serializable list of OpticalConstant entries whose Clone returns a new collection with each
 * element cloned.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.ObjectModel;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [CollectionDataContract(Name = "OpticalConstantCollection")]
    public class OpticalConstantCollection : Collection<OpticalConstant>, ICloneable
    {
        public virtual object Clone()
        {
            OpticalConstantCollection oltsOptConstCol = new OpticalConstantCollection();
            foreach (OpticalConstant optConst in Items)
            {
                // A null entry is carried over as null, so indices match the source. Calling Clone
                // on it would throw.
                if (optConst != null)
                {
                    oltsOptConstCol.Add((OpticalConstant)optConst.Clone());
                }
                else
                {
                    oltsOptConstCol.Add(optConst);
                }
            }

            return oltsOptConstCol;
        }
    }
}
