using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents class providing settings telling the initialization behavior of the shell after a software installation.
    /// </summary>
    public interface IDbShellInitializationSettings : IDbObject
    {
        /// <summary>
        /// Provides a boolean indicating if the scenario must be restored to the factory default values.
        /// </summary>
        IDbData<bool> RestoreFactoryDefaults { get; }

        /// <summary>
        /// Provides a boolean telling if a confirmation of the user is needed before the shell initialization/startup.
        /// </summary>
        IDbData<bool> ConfirmationRequiredBeforeRestore { get; }

        /// <summary>
        /// Provides the unit to activate after the shell initialization.
        /// </summary>
        IDbData<OrganizationID> DirectorToActivate { get; }
    }
}
