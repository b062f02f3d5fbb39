/*
 * Transmit laser injection view: a laser on/off flag and a second flag for applying that status to
 * all.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpticLaneControllerLaserInjectionTx : IDbBaseInjection
    {
        IDbData<bool> LaserStatus { get; }
        IDbData<bool> ApplyLaserStatusToAllStatus { get; }
    }
}
