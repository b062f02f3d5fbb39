using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to configure and get information about an
    //		  Multi Lane Optic Setup
    //

    public interface ITAMultiLaneOpticSetup : IBrowser
    {

        // \brief Object Id for Multi Optic ID database object
        //
        IDbObjectID ConfigurationID { get; }

        // \brief
        // This interface provides the means to configure the Multi Lane Optic module.
        // from the Multi lane Optic setup
        //
        IDbMultiLaneOpticSetupConfigurationCtrl ConfigurationOperation { get; }

    }
}
