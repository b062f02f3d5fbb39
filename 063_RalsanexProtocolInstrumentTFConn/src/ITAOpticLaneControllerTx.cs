using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// The injection operation writes the values that the LaserInjectionID object reports.
    /// </summary>
    public interface ITAOpticLaneControllerTx : IBrowser
    {
        // \brief Object Id for LaserInjection database object
        IDbObjectID LaserInjectionID { get; }

        // \brief Object Id for LaserStatistic database object
        IDbObjectID LaserStatisticID { get; }

        // \brief
        // This interface provides the means to inject contents into optic lane controller
        // transmit lasers \since 7.0
        //
        IDbOpticLaneControllerLaserInjectionTxCtrl LaserInjectionOperation { get; }
    }
}
