/*
 * Keeps an adaptive content object's connector type and interface type in step with setup database
 * objects. ConnectorFeatureAdaptiveContentContainer is a plain holder whose IsContentValid is
 * always true. Each helper method casts the incoming model to the matching setup type and copies
 * the current selection into the content object when it differs. It returns true only in that
 * case, so callers can refresh just when something changed.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
   public class ConnectorFeatureAdaptiveContentContainer :
      IConnectorInterfaceAdaptiveContent
   {
      public bool IsContentValid
      {
         get
         {
            return true;
         }
      }

      public InterfaceType InterfaceType { get; set; }

      public ConnectorType ConnectorType { get; set; }
   }
  
   public static class ConnectorFeatureAdaptiveContentHelper
   {
      public static bool OnConnectorSetupChanged(IDbObject datamodel, IConnectorInterfaceAdaptiveContent connectorAC)
      {
         bool acContentAffected = false;

         IDbConnectorSetup connectorSetup = datamodel as IDbConnectorSetup;

         // Example: if the stored ConnectorType already equals the selection, the method returns
         // false and leaves the object untouched.
         if (connectorAC.ConnectorType != connectorSetup.ConnectorSelection.Value)
         {
            connectorAC.ConnectorType = connectorSetup.ConnectorSelection.Value;
            acContentAffected = true;
         }

         return acContentAffected;
      }

      public static bool OnInterfaceSetupChanged(IDbObject datamodel, IConnectorInterfaceAdaptiveContent connectorAC)
      {
         bool acContentAffected = false;

         IDbInterfaceSetup interfaceSetup = datamodel as IDbInterfaceSetup;

         if (connectorAC.InterfaceType != interfaceSetup.InterfaceSelection.Value)
         {
            connectorAC.InterfaceType = interfaceSetup.InterfaceSelection.Value;
            acContentAffected = true;
         }

         return acContentAffected;
      }
   }
}
