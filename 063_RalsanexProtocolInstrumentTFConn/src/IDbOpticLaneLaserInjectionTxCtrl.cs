using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to control the laser injection related features.
    //        It is further intended to be used to configure other afore mentioned injection features.
    //
    public interface IDbOpticLaneLaserInjectionTxCtrl : IDbBaseInjectionCtrl
    {
        // \brief Set the laser status to On/Off.
        bool LaserStatus { set; }
    }
}
