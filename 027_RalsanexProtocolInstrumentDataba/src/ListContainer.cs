using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// List of containers that formatters fill in place, and that interface users see read-only
    /// as the interface the containers implement.
    /// </summary>
    [Serializable]
    public class ListContainer<TContainer, TIContainer> : List<TContainer>
        where TContainer : class, TIContainer
    {
        /// <summary>
        /// A read-only view over this live list.
        /// </summary>
        public new IList<TIContainer> AsReadOnly()
        {
            return new ReadOnlyListContainer<TContainer, TIContainer>(this);
        }
    }
}
