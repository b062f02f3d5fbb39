using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
namespace Ralsanex.Protocol.Application.ModelServices
{
	/// <summary>
	/// The ModelDistributor has no direct knowledge of the object shipment manager.
    /// It routes models from the object shipment manager directly to controllers.
	/// It also helps control those objects for model delivery.
    /// This will then replace the previously used MdPusher and MdRetriever entities.
	/// </summary>
	internal interface IModelDistributor : IDisposable
	{
		/// <summary>
		/// Called to assign a new order account which also serves to define the operation/processor that will retrieve/push the models.
		/// </summary>
		/// <param name="shipmentReceiver">current shipment manager receiver.</param>
		/// <param name="modelRecipientType">The type of Model Recipient (ex: model processor task, deliveried model interested by the delivery of other models...)</param>
		ModelOrderAccountID OpenAccount(IModelShipmentReceiver shipmentReceiver, Type modelRecipientType);

		/// <summary>
		/// Called to close the specified order account.
		/// </summary>
		/// <param name="accountID">account id.</param>
		void CloseAccount(ModelOrderAccountID accountID);		

        /// <summary>
        /// Called to add models to the current order of the specified account.
        /// </summary>
        /// <param name="accountID">account id.</param>
        /// <param name="modelsToAdd">descriptions of models to add.</param>
		void AddModelsToOrder(ModelOrderAccountID accountID, IList<IDeliveryDescription> modelsToAdd);

        /// <summary>
        /// Called to remove models from the current order of the specified account.
        /// </summary>
        /// <param name="accountID">account id.</param>
        /// <param name="modelsToRemove">descriptions of models to remove.</param>
		void RemoveModelsFromOrder(ModelOrderAccountID accountID, IList<IModelID> modelsToRemove);
	}
}
