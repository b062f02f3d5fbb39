using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Write-only control for the optic lane controller's transmit laser; values are set through
    /// the injection control and read back from the controller's statistic.
    /// </summary>
    public interface IDbOpticLaneControllerLaserInjectionTxCtrl : IDbBaseInjectionCtrl
    {
        // \brief Apply Laser Status to All Status field state.
        bool ApplyLaserStatusToAllStatus { set; }

        // \brief Set the laser status to On/Off.
        bool LaserStatus { set; }
    }
}
