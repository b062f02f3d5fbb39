using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{       
    /// <summary>
    ///     Provides a generic implementation of the IList class acting as a data container that wraps any object
    ///     with an associated DataState into an object with the type T
    /// </summary>
    /// <remarks>
    ///     This class holds its values in a List object, which provides some extra functionality such as a read-only 
    ///     representation of the list object.
    /// </remarks>
    [Serializable]
    public class DbDataList<T> : DbData<List<T>>, IDbData<IList<T>>, IDbDataState
    {
        #region Constructors

        /// <summary>
        ///     Creates a default data list
        /// </summary>
        public DbDataList()
        {
            // Starts with an empty list, so Value is never null after default construction.
            Value = new List<T>();
        }

      

        /// <summary>
        ///     Copy constructor
        /// </summary>
        protected DbDataList(IDbData<IList<T>> copy)
        {
            // The state is copied along with the values.
            State = copy.State;
            // The items are copied into a new list, so later changes to the source list do not
            // reach this one.
            Value = new List<T>(copy.Value);
        }
        #endregion

        /// <summary>
        ///     A read-only representation of this list
        /// </summary>
        IList<T> IDbData<IList<T>>.Value
        {
            get
            {                
                // A read-only wrapper over the live list; changes made through Value show through
                // it, but callers cannot change it through this interface.
                return Value.AsReadOnly();
            }
        }


    }
}
