using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Keeps the value and state of one valid list but exposes a different list as the available
    /// choices.
    /// </summary>
    public class DbDataValidListCorrelatorDecorator<DataType> : IDbDataValidList<DataType>
    {
        private IDbDataValidList<DataType> m_validList;
        private IList<DataType> m_correlatedList;
        private bool m_forcePending;
        
        /// <summary>
        /// Constructor for <see cref="DbDataValidListCorrelatorDecorator"/> class that allows to decorate an existing <see cref="IDbDataValidList{DataType}"/>
        /// with the data present in another <see cref="IList{DataType}"/>.
        /// </summary>
        /// <param name="validList">List of valid data that tracks its validity.</param>
        /// <param name="correlatedList">Another list of data that is exposed as the available list.</param>
        public DbDataValidListCorrelatorDecorator(IDbDataValidList<DataType> validList, IList<DataType> correlatedList)
            : this(validList, correlatedList, false)
        {
        }

        /// <summary>
        /// Constructor for <see cref="DbDataValidListCorrelatorDecorator"/> class that allows to decorate an existing <see cref="IDbDataValidList{DataType}"/>
        /// with the data present in another <see cref="IList{DataType}"/>.
        /// </summary>
        /// <param name="validList">List of valid data that tracks its validity.</param>
        /// <param name="correlatedList">Another list of data that is exposed as the available list.</param>
        /// <param name="forcePending">Force the data to be in the pending state</param>
        public DbDataValidListCorrelatorDecorator(IDbDataValidList<DataType> validList, IList<DataType> correlatedList, bool forcePending)
        {
            Guard.ThrowIfParamNull(validList, "validList");
            Guard.ThrowIfParamNull(correlatedList, "correlatedList");

            m_validList = validList;
            m_correlatedList = correlatedList;
            m_forcePending = forcePending;
        }

        public DataType Value
        {
            get
            {
                // Value always comes from the decorated list, even when its state is being forced
                // to pending.
                return m_validList.Value;
            }
        }

        public DataState State
        {
            get 
            {
                // When forcePending is set, the inner list's real state is hidden, so the data
                // always looks pending regardless of what the inner list reports.
                if (m_forcePending)
                {
                    return DataState.Pending;
                }

                return m_validList.State; 
            }
        }

        public IList<DataType> AvailableList
        {
            // The correlated list is returned as the same instance passed to the constructor, not
            // a copy. Changes made by the caller show up here.
            get { return m_correlatedList; }
        }
    }
}
