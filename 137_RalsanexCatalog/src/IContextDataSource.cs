using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// IContextDataSource
    /// </summary>
    public interface IContextDataSource
    {
        /// <summary>
        /// The dictionary of type searchable by name
        /// </summary>
        Dictionary<String, Type[]> TypesByName { get; }
        /// <summary>
        /// The dictionary of services searchable by name
        /// </summary>
        Dictionary<String, Object> ServicesByName { get; }
        /// <summary>
        /// The dictionary of services searchable by type
        /// </summary>
        Dictionary<Type, Object> ServicesByType { get; }
        /// <summary>
        /// The context data container
        /// </summary>
        ContextDataContainer DataContainer { get; }
    }
}
