/*
 * Bundles a connector Tx/Rx model publisher and an optic lane connector model publisher behind one
 * provider object built on the application core feature presentation publisher. The constructor
 * hands the organization, presentation family and resources to the base class. It stores both
 * publishers as given, without null checks. Two read-only properties return those publishers
 * unchanged, and this class calls nothing on them.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.ModelServices.MIB;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
   public sealed class ConnectorAndLaneConnectorModelPublisher :
      ApplicationCoreFeaturePresentationModelPublisher,
      IConnectorAndLaneConnectorModelProvider,
      IModelProvider
   {
       #region Fields

       /// <summary>
       /// Set once in the constructor and never reassigned, so both properties return the same
       /// instances for the object's whole lifetime.
       /// </summary>
       IConnectorTxRxModelPublisher m_connectorModelPublisher = null;
       IOpticLaneConnectorModelPublisher m_laneConnectorModelPublisher = null;
       #endregion

       #region Construction and Destruction


       public ConnectorAndLaneConnectorModelPublisher(
           OrganizationID                  organizationID,
           ApplicationCoreUnitPresentationFamily   presentationFamily, 
           IApplicationCoreDirectorResources  resources,
           IConnectorTxRxModelPublisher connectorModelPublisher,
           IOpticLaneConnectorModelPublisher opticLaneConnectorModelPublisher)
           : base(
                  organizationID, 
                  presentationFamily, 
                  resources)
       {
            m_connectorModelPublisher = connectorModelPublisher;
            m_laneConnectorModelPublisher = opticLaneConnectorModelPublisher;
       }

       #endregion

       #region IConnectorTxRxModelProvider Members

       public IConnectorTxRxModelPublisher ConnectorModelPublisher
       {
           get 
           {
               return m_connectorModelPublisher;
           }
       }

       #endregion
       #region IOpticLaneConnectorModelProvider Members

       public IOpticLaneConnectorModelPublisher LaneConnectorModelPublisher
       {
           get 
           {
               return m_laneConnectorModelPublisher;
           }
       }

       #endregion
   }
}
