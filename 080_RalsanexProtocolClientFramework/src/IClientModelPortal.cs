using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines an API to browse specific model proxy.
    /// </summary>
    public interface IClientModelPortal
    {
        /// <summary>
        /// Make a clone of the model portal.
        /// </summary>
        /// <returns>Cloned model portal</returns>
        IClientModelPortal Clone();

        /// <summary>
        /// Gets the shell browser.
        /// </summary>
        IShellBrowser ShellBrowser { get; }

        /// <summary>
        /// Gets the director browser.
        /// </summary>
        /// <param name="organizationID">director organization ID</param>
        /// <returns>director browser</returns>
        IDirectorBrowser GetDirectorBrowser(OrganizationID organizationID);

        /// <summary>
        /// Gets the scenario manager browser.
        /// </summary>
        /// <param name="organizationID">Scenario manager ID</param>
        /// <returns>Scenario manager browser corresponding to the scenario manager ID.</returns>
        IScenarioManagerBrowser GetScenarioManagerBrowser(OrganizationID organizationID);

        /// <summary>
        /// Gets the scenarion browser.
        /// </summary>
        /// <param name="organizationID">scenario ID</param>
        /// <returns>scenario browser corresponding to the scenario ID.</returns>
        IScenarioBrowser GetScenarioBrowser(OrganizationID organizationID);
    }
}
