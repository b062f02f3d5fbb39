using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required for creating unit presentation instances.
    /// </summary>
    internal interface IUnitPresentationCreator
    {
        /// <summary>
        /// Creates a unit presentation instance with the help of the supported unit presentation information
        /// </summary>
        /// <param name="unitPresentationWorkContext">the work context to an unit presentation controller</param>
        /// <param name="clientUnitID">the client unit organization ID</param>
        /// <param name="unitPresentation">the supported unit presentation information</param>
        /// <returns>the unit presentation instance</returns>
        IUnitPresentation CreateUnitPresentation(IWorkContext unitPresentationWorkContext, Types.OrganizationID clientUnitID, ISupportedUnitPresentation unitPresentation);
    }
}
