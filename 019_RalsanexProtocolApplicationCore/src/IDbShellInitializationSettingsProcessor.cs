using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the ctrl part providing methods to change settings telling the initialization behavior of the shell after a software installation.
    /// </summary>
    public interface IDbShellInitializationSettingsProcessor : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Gets or sets boolean indicating if the scenario must be restored to the factory default values.
        /// </summary>
        bool RestoreFactoryDefaults { get; set; }

        /// <summary>
        /// Sets boolean telling if a confirmation of the user is needed before the shell initialization/startup.
        /// </summary>
        bool ConfirmationRequiredBeforeRestore { set; }

        /// <summary>
        /// Provides the unit to activate after the shell initialization.
        /// </summary>
        OrganizationID DirectorToActivate { get; }
    }
}
