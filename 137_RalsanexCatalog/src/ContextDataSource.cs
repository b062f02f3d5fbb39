using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// The default context data source.
    /// </summary>
    internal class ContextDataSource : IContextDataSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextDataSource"/> class.
        /// </summary>
        internal ContextDataSource()
        {
            // All three service maps start empty; Context keeps them consistent by name and type
            // under its lock.
            this.TypesByName = new Dictionary<string, Type[]>();
            this.ServicesByName = new Dictionary<string, object>();
            this.ServicesByType = new Dictionary<Type, object>();
            this.DataContainer = new ContextDataContainer();
        }

        /// <summary>
        /// Gets an array of type registered by their name.
        /// </summary>
        public Dictionary<string, Type[]> TypesByName { get; private set; }

        /// <summary>
        /// Gets registered services by their name.
        /// </summary>
        public Dictionary<string, object> ServicesByName { get; private set; }

        /// <summary>
        /// Gets all services by their type.
        /// </summary>
        public Dictionary<Type, object> ServicesByType { get; private set; }

        /// <summary>
        /// Gets all context data.
        /// </summary>
        public ContextDataContainer DataContainer { get; private set; }
    }
}
