using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //       This interface provides the means to configure and get information about a
    //       Connector Rx Test Application

    public interface ITFConnectorBrowserRx : ITFConnectorSetupBrowser
    {
        // \brief Operation object for the Optical Connector

        ITAOpticalConnectorRx Optical { get; }

        // \brief Operation object for the Electrical Connector

        ITAElectricalConnectorRx Electrical { get; }

        // \brief Operation object for the Cfp Connector

        ITACfp Cfp { get; }

        // \brief Operation object for the Mdio Control

        ITAMdioControl Mdio { get; }

        // \brief Operation object for the Optic Lanes of the Optical Connector

        IList<ITAOpticLaneRx> OpticLanes { get; }

        // \brief Operation object for the Optic Lane Controller

        ITAOpticLaneControllerRx OpticLaneController { get; }

        // \brief Operation object for the Aui Lanes of the Electrical Connector

        IList<ITAAuiLaneRx> AuiLanes { get; }

        // \brief Operation object for the Aui Lane Controller

        ITAAuiLaneControllerRx AuiLaneController { get; }
    }
}
