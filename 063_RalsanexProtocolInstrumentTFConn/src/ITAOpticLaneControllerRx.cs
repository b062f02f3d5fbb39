using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Receive side of the optic lane controller is read-only and offers no injection operation.
    /// </summary>
    public interface ITAOpticLaneControllerRx : IBrowser
    {
        // \brief Object Id for Laser Statistic database object
        IDbObjectID LaserStatisticID { get; }
    }
}
