/*
 * Publishes a model ID for a lane's frequency statistic through the frequency zoom-in provider
 * interface. AuiLaneRx must be assigned before ActivateForModelIDs, which builds the ID with the
 * injected publication factory. DeactivateForModelIDs sets the ID back to null, and the two
 * processor hooks do nothing.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
   public sealed class AuiLaneRxModelPublisher : IAuiLaneRxModelPublisher, IFrequencyZoomInInterfaceAuiLaneModelProvider
   {
       private IModelPublicationFactory m_instrumentModelPublicationFactory;

       public AuiLaneRxModelPublisher(IModelPublicationFactory instrumentModelPublicationFactory)
       {
           m_instrumentModelPublicationFactory = instrumentModelPublicationFactory;
       }

       #region IAuiLaneRxModelPublisher Members

       public ITAAuiLaneRx AuiLaneRx { get; set; }

       /// <summary>
       /// Guard throws while AuiLaneRx is null, so the lane must be set first; each call replaces
       /// the ID with the factory's result for the lane's FrequencyStatisticID.
       /// </summary>
       public void ActivateForModelIDs()
       {
           Guard.ThrowIfParamNull(AuiLaneRx, "OpticLanesTx must be set before Activate is called !!!");
           AuiLaneRxFrequencyStatisticID  = m_instrumentModelPublicationFactory.CreateModelID(AuiLaneRx.FrequencyStatisticID);
       }

       public void DeactivateForModelIDs()
       {
           AuiLaneRxFrequencyStatisticID  = null;
       }

       public void ActivateForProcessors()
       {
           
       }

       public void DeactivateForProcessors()
       {
           
       }

       #endregion

       #region IFrequencyZoomInInterfaceAuiLaneModelProvider Members

       /// <summary>
       /// Null until the first ActivateForModelIDs and again after DeactivateForModelIDs; only this
       /// class can set it.
       /// </summary>
       public IModelID AuiLaneRxFrequencyStatisticID
       {
           get;
           private set;
       }

       #endregion
   }
}
