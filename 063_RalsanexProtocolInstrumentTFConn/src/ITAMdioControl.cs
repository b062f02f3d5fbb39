using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        This interface provides the means to configure and get information about a
    //        MDIO Control Test Application
    //

    public interface ITAMdioControl : IBrowser
    {
        // \brief Object Id for MDIO Control configuration database object

        IDbObjectID ConfigurationID { get; }

        // \brief Object Id for MDIO bulk access configuration database object

        IDbObjectID BulkConfigurationID { get; }

        // \brief Object Id for MDIO Control statistic database object

        IDbObjectID StatisticID { get; }

        // \brief Object Id for MDIO bulk access statistic database object

        IDbObjectID BulkStatisticID { get; }

        // \brief
        // This interface provides the means to configure the MDIO Control.
        //
        IDbMdioControlConfigurationCtrl ConfigurationOperation { get; }

        // \brief
        // This interface provides the means to configure the MDIO bulk access.
        //
        IDbMdioControlBulkConfigurationCtrl BulkConfigurationOperation { get; }
    }
}
