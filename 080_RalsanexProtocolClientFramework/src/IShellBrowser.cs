using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the retrieval contract from the client unit browsing perspective of an instance of <see cref="IShell"/> 
    /// </summary>
    public interface IShellBrowser : IClientUnitBrowser
    {
        
        #region Properties

        /// <summary>
        /// Gets the list of director browsers loaded immediately after the shell object model is loaded.
        /// </summary>
        IDictionary<Types.OrganizationID, IDirectorBrowser> DirectorBrowserCollection { get; }
       
        #endregion

    }
}
