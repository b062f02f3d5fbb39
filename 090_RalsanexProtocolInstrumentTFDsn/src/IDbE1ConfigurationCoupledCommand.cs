#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the E1 Configuration interface of the E1 Coupled TestApp
    /// </summary>
    public interface IDbE1ConfigurationCoupledCommand
    {
        /// <summary>
        /// Creates an empty E1 Framing command
        /// </summary>
        /// <param name="framing"></param>
        /// <returns></returns>
        ISerializedCommand CreateFramingCommand(E1Framing framing);

        /// <summary>
        /// Creates an empty E1 Fractional Status command
        /// </summary>
        /// <param name="fractionalStatus"></param>
        /// <returns></returns>
        ISerializedCommand CreateFractionalStatusCommand(bool fractionalStatus);

        /// <summary>
        /// Creates an empty E1 Mode command
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        ISerializedCommand CreateModeCommand(E0Mode mode);
    }
}
