/*
 * ValidListReference maps each value to a display string, which subclasses fill with Add, where
 * duplicates throw, or Update, which inserts or replaces. ModelOrderAccount tracks the delivery
 * descriptions ordered for one account, keyed by model ID, along with the shipment receiver and
 * the recipient type. Adding an ID already present and removing an absent one both throw. Close is
 * allowed only once every ordered model has been removed, and then it clears the receiver.
 */
using System.IO;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    //==================================================================================
    //
    //  A public list of values and their display strings, to use as a reference in a view.
    //
    //==================================================================================

    public class ValidListReference<DataType> : IValidListReference<DataType>
    {
        private readonly IDictionary<DataType, string> m_referenceList;

        public ValidListReference()
        {
            m_referenceList = new Dictionary<DataType, string>();
        }

        public string GetString(DataType data)
        {
            // The dictionary indexer throws KeyNotFoundException for a value that was never added.
            return m_referenceList[data];
        }

        public IEnumerable<KeyValuePair<DataType, string>> ReferenceList
        {
            // Exposes the dictionary itself as a read-only sequence; Dictionary does not define an
            // enumeration order.
            get { return m_referenceList; }
        }

        protected void Add(DataType key, string value)
        {
            // Duplicates cause exceptions to prevent real bugs.
            m_referenceList.Add(new KeyValuePair<DataType, string>(key, value));
        }

        /// <summary>
        /// Unlike Add, the indexer setter inserts a missing key and replaces an existing one
        /// without throwing.
        /// </summary>
        protected void Update(DataType key, string value)
        {
            m_referenceList[key] = value;
        }
    }



    internal sealed class ModelOrderAccount : IModelOrderAccount
    {
        //==========================================================================
        //
        //  Member Variables
        //
        //==========================================================================

        private readonly ModelOrderAccountID m_accountID;
        private readonly System.Type m_modelRecipientType;

        /// <summary>
        /// Holds one delivery description per model ID; IsClosable and Close depend on it being
        /// empty.
        /// </summary>
        private readonly IDictionary<IModelID, IDeliveryDescription> m_orderedModels = new Dictionary<IModelID, IDeliveryDescription>();

        /// <summary>
        /// Not readonly because Close sets it to null; after Close, ShipmentReceiver returns null.
        /// </summary>
        private IModelShipmentReceiver m_shipmentReceiver;


        //==========================================================================
        //
        //  Properties
        //
        //==========================================================================

        public ModelOrderAccountID ID
        {
            get { return m_accountID; }
        }

        public IModelShipmentReceiver ShipmentReceiver
        {
            get { return m_shipmentReceiver; }
        }

        public bool IsClosable
        {
            get { return m_orderedModels.Count == 0; }
        }


        //==========================================================================
        //
        //  Constructors
        //
        //==========================================================================

        public ModelOrderAccount(uint accountID, IModelShipmentReceiver shipmentReceiver, System.Type modelRecipientType)
        {
            Guard.ThrowIfParamNull(accountID, "accountID");
            Guard.ThrowIfParamNull(shipmentReceiver, "shipmentReceiver");
            Guard.ThrowIfParamNull(modelRecipientType, "modelRecipientType");

            // The raw number is wrapped once here, and ID returns the same wrapper each time.
            m_accountID = new ModelOrderAccountID(accountID);
            m_shipmentReceiver = shipmentReceiver;
            m_modelRecipientType = modelRecipientType;
        }


        //==========================================================================
        //
        //  Public Instance Methods
        //
        //==========================================================================

        public void Close()
        {
            // Closing with models still ordered raises InvalidOperationException, and the receiver
            // is kept.
            if (!IsClosable)
            {
                Guard.Throw(new System.InvalidOperationException("All ordered Models must be removed before closing an account."));
            }
            m_shipmentReceiver = null;
        }

        public void AddModels(IList<IDeliveryDescription> modelsToAdd)
        {
            // Each ID is checked inside the loop, so for a list A, B, A, both A and B are added
            // before the second A throws; a repeat within one list is caught the same way.
            foreach (var modelDeliveryDescription in modelsToAdd)
            {
                if (m_orderedModels.ContainsKey(modelDeliveryDescription.ModelID))
                {
                    Guard.Throw(new System.ArgumentException(
                        string.Format("Model ID:{0} already present in this account.", modelDeliveryDescription.ModelID), "modelsToAdd"));
                }
                m_orderedModels.Add(modelDeliveryDescription.ModelID, modelDeliveryDescription);
            }
        }

        public void RemoveModels(IList<IModelID> modelsToRemove)
        {
            // As with AddModels, IDs before the first missing one have already been removed when
            // the exception is raised.
            foreach (var modelID in modelsToRemove)
            {
                if (!m_orderedModels.ContainsKey(modelID))
                {
                    Guard.Throw(new System.ArgumentException(
                        string.Format("Model ID:{0} not present in this account.", modelID), "modelsToRemove"));
                }
                m_orderedModels.Remove(modelID);
            }
        }


        public bool ContainsModel(IModelID modelID)
        {
            return m_orderedModels.ContainsKey(modelID);
        }

        public IDeliveryDescription GetDeliveryDescription(IModelID modelID)
        {
            IDeliveryDescription deliveryDescription;
            
            // TryGetValue lets a missing ID raise the account's ArgumentException instead of
            // KeyNotFoundException.
            if (!m_orderedModels.TryGetValue(modelID, out deliveryDescription))
            {
                Guard.Throw(new System.ArgumentException(
                            string.Format("Model ID:{0} not present in this account.", modelID), "modelID"));
            }

            return deliveryDescription;
        }


        /// <summary>
        /// Writes a header line, then the recipient type's full name and the model count, then one
        /// line per ordered model with its shipment manager ID, object system name and delivery
        /// rate.
        /// </summary>
        public void DumpState(StreamWriter writer)
        {
            writer.WriteLine(string.Format("------------ ModelOrderAccount Dump -------------"));
            writer.WriteLine(string.Format("Recipient {0}, Ordered Models Count: {1}",
                                            m_modelRecipientType.FullName, m_orderedModels.Count));

            foreach (var orderedModel in m_orderedModels)
            {
                writer.WriteLine(string.Format("Model ID: {0}-{1}, Delivery Rate: {2}",
                                               orderedModel.Key.ShipmentManagerID.ID.ToString(),
                                               orderedModel.Key.ObjectID.FullSystemName,
                                               orderedModel.Value.Rate.ToString()));
            }
        }

    }
}
