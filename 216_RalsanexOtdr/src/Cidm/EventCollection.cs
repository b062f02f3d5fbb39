/*
 * Serializable, ordered list of Event items whose Clone builds a new list holding a Clone of each
 * event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [CollectionDataContract(Name = "CidmOtdrEventCollection")]
    [Serializable]
    public class EventCollection : System.Collections.ObjectModel.Collection<Event>, ICloneable
    {
        #region constructors

        public EventCollection()
            :
            base()
        {
            // no additional implementation
        }

        public EventCollection(IList<Event> list)
            :
            base(list)
        {
            // no additional implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            // Items keeps order, so the copy holds the events in the same positions. Null entries
            // are copied as null rather than skipped, so Count matches as well.
            var result = new EventCollection();
            foreach (var item in Items)
            {
                if (item != null)
                {
                    result.Add((Event)item.Clone());
                }
                else
                {
                    result.Add(item);
                }
            }
            return result;
        }

        #endregion
    }
}
