/*
 * Immutable event argument that carries one value of any type from a view item event, set once at
 * construction.
 */
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class DbDataViewItemEventArgs<DataType> : EventArgs
    {
        private readonly DataType m_data;

        public DbDataViewItemEventArgs(DataType data)
        {
            m_data = data;
        }

        public DataType Data
        {
            get
            {
                return m_data;
            }
        }
    }
}
