#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// DB Command Interface for the Ds1 Configuration interface of the Ds1 Coupled TestApp
    /// </summary>
    public interface IDbDs1ConfigurationCoupledCommand
    {
        /// <summary>
        /// Creates an empty Ds1 Framing command
        /// </summary>
        /// <param name="framing"></param>
        /// <returns></returns>
        ISerializedCommand CreateFramingCommand(Ds1Framing framing);

        /// <summary>
        /// Creates an empty Ds1 Fractional Status command
        /// </summary>
        /// <param name="fractionalStatus"></param>
        /// <returns></returns>
        ISerializedCommand CreateFractionalStatusCommand(bool fractionalStatus);

        /// <summary>
        /// Creates an empty Ds1 Mode command
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        ISerializedCommand CreateModeCommand(Ds0Mode mode);
    }
}
