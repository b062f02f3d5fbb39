/*
 * Declares one builder that wraps a power-up-in-progress flag into an ISerializedCommand.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IDbPowerUpRestoreConfigurationCommand
    {
        ISerializedCommand CreateIsPowerUpInProgressCommand(bool isPowerUpInProgress);
    }
}
