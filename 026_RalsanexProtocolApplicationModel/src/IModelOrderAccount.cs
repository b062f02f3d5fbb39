/*
 * Internal order account that holds the delivery descriptions ordered for one shipment receiver.
 * They are queried per model ID, and IsClosable and Close govern the account's end.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal interface IModelOrderAccount
    {	
		ModelOrderAccountID ID { get; }
        IModelShipmentReceiver ShipmentReceiver { get; }		

        bool IsClosable { get; }
        void Close();
		
        void AddModels(IList<IDeliveryDescription> modelsToAdd);
        void RemoveModels(IList<IModelID> modelsToRemove);
		
		bool ContainsModel(IModelID modelID);
		IDeliveryDescription GetDeliveryDescription(IModelID modelID);
    }
}
