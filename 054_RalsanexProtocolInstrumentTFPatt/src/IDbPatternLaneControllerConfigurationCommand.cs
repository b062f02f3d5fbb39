/*
 * Declares a factory that wraps the lane controller's apply-to-all flag in an ISerializedCommand.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbPatternLaneControllerConfigurationCommand
    {
        ISerializedCommand CreateApplyToAllStatusCommand(bool applyToAllStatus);
    }
}
