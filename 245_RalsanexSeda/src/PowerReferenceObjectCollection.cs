namespace Ralsanex.Seda
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Clone copies every element, so the copy and the source share no PowerReferenceObject
    /// instances.
    /// </summary>
    [Serializable]
    public class PowerReferenceObjectCollection : Collection<PowerReferenceObject>, System.ICloneable
    {
        //
        // Construction and finalization.
        //

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerReferenceObjectCollection"/> class.
        /// </summary>
        public PowerReferenceObjectCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerReferenceObjectCollection"/> class.
        /// </summary>
        public PowerReferenceObjectCollection(IList<PowerReferenceObject> list)
            : base(list)
        {
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            PowerReferenceObjectCollection clone = new PowerReferenceObjectCollection();
            foreach (var item in Items)
            {
                // Null entries are kept in place so the clone has the same count and indices as
                // the source.
                if (item != null)
                {
                    clone.Add((PowerReferenceObject)item.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }

            return clone;
        }

        #endregion
    }
}
