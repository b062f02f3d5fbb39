using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to control the other laser injection related features.
    //        It is further intended to be used to configure other afore mentioned injection features.
    //        This class is an injection specific subset of the laser injection structure.
    public interface IDbOpticLaneLaserInjectionTx : IDbBaseInjection
    {
        // \brief Returns the laser status which indicates whether the laser is on or off.
        //        This level does not make any difference if the transmitter is on or off.
        //        It just indicates whether the laser is OFF or ON.
        //        It gets its information from the status field.
        //        It does NOT get its info directly from the laser driver.
        IDbData<bool> LaserStatus { get; }
    }
}
