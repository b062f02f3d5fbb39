#region Using directives

using System;
using System.Collections.ObjectModel;

#endregion

namespace Ralsanex.ElvoNix.Pca.Interface
{
    /// <summary>
    /// Provides access to PCA operator properties
    /// Note that the register and unregister events can only be used in the local 
    /// process that called CreateLocalPcaService()
    /// </summary>
    public interface IPCAService
    {
        Boolean IsElvoNixEnabled { get; }

        String FilePath { get; }
        
        /// <summary>
        /// The operator name
        /// </summary>
        String OperatorName { get; set; }

        /// <summary>
        /// The ID of the operator
        /// </summary>
        String OperatorID { get; }

        /// <summary>
        /// The list of available operators
        /// </summary>
        Collection<String> OperatorList { get; }

        /// <summary>
        /// Register an event handler for changes to PCA operator properties
        /// </summary>
        void RegisterEvent(EventHandler<OperatorChangeEventArgs> handler);

        /// <summary>
        /// Unregister an event handler for changes to PCA operator properties
        /// </summary>
        void UnregisterEvent(EventHandler<OperatorChangeEventArgs> handler);
    }
}
