/*
 * Declares a factory that wraps an SDT measurement on/off flag in an ISerializedCommand.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbSdtInjectionRxCommand
    {
        ISerializedCommand CreateMeasurementStatusCommand(bool measurementStatus);
    }
}
