using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //       This interface provides the means to configure and get information about a
    //       Cfp Connector Test Application
    //

    public interface ITACfp : IBrowser
    {
        // \brief Object Id for Cfp configuration database object

        IDbObjectID ConfigurationID { get; }

        // \brief Object Id for Cfp statistic database object

        IDbObjectID StatisticID { get; }

        // \brief
        // This interface provides the means to configure the Cfp Connector, e.g. the Register Bank Number.
        //
        IDbCfpControlConfigurationCtrl ConfigurationOperation { get; }
    }
}
