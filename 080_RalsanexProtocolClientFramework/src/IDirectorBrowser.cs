using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval contract from the client unit browsing perspective of an instance of <see cref="IDirector"/>
    /// </summary>
    public interface IDirectorBrowser : IClientUnitBrowser
    {
        
        #region Properties

        /// <summary>
        /// Gets the list of scenario manager browsers loaded immediately after the director is loaded.
        /// </summary>
        IDictionary<Types.OrganizationID, IScenarioManagerBrowser> ScenarioManagerBrowsersCollection { get; }
       
        #endregion

    }
}
