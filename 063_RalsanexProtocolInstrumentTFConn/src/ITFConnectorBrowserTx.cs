using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //       This interface provides the means to configure and get information about a
    //       Connector Tx Test Application

    public interface ITFConnectorBrowserTx : ITFConnectorSetupBrowser
    {
      // \brief Operation object for the Optical Connector

        ITAOpticalConnectorTx Optical { get; }

        // \brief Operation object for the Electrical Connector

        ITAElectricalConnectorTx Electrical { get; }

        // \brief Operation object for the Cfp Connector

        ITACfp Cfp { get; }

        // \brief Operation object for the Mdio Control

        ITAMdioControl Mdio { get; }

        // \brief Operation object for the Optic Lanes of the Optical Connector

        IList<ITAOpticLaneTx> OpticLanes { get; }

        // \brief Operation object for the Optic Lane Controller

        ITAOpticLaneControllerTx OpticLaneController { get; }

        // \brief Operation object for the Aui Lanes of the Electrical Connector

        IList<ITAAuiLaneTx> AuiLanes { get; }

        // \brief Operation object for the Aui Lane Controller

        ITAAuiLaneControllerTx AuiLaneController { get; }
    }
}
