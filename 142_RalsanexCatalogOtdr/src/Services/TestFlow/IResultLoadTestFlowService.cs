using System;
using Ralsanex.Catalog.Otdr;

namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    /// <summary>
    /// Provides method to load test flow result.
    /// </summary>
    public interface IResultLoadTestFlowService
    {
        /// <summary>
        /// Loads the current testflow result.
        /// </summary>
        void LoadTestFlowResult();

        /// <summary>
        /// Indicates if last call to method to LoadTestFlowResult was loaded or not.
        /// </summary>
        ResultLoadedStatus LastResultLoadedStatus { get; }
        
        /// <summary>
        /// Allows to prevent loading of the Test Flow result from reaching OLM.
        /// </summary>
        Boolean PreventLoadResultAfterLiveFiberDetected { get; set; }
        
        
        /// <summary>
        /// Raised just before a a result is loaded.
        /// </summary>
        event EventHandler ResultLoading;

        /// <summary>
        /// Raised after a result is loaded (successfully or not).
        /// </summary>
        event EventHandler<ResultLoadedEventArgs> ResultLoaded;        
    }

}
