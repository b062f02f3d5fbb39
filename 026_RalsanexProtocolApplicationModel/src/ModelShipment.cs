using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Tracks, for each model, whether it was shipped (Actual) or removed, and holds the parcels of
    /// the models that were shipped. A model marked Removed has no parcel list.
    /// </summary>
    internal sealed class ModelShipment : IModelShipment
    {
        public ModelShipment()
        {
            m_shipmentManifest = new Dictionary<IModelID, ParcelStatus>();
            m_parcels = new Dictionary<IModelID, List<ObjectParcel>>();
        }

        #region IModelShipment Members

        public bool IsEmpty
        {
            get { return m_shipmentManifest.Count == 0; }
        }

        public IEnumerator<KeyValuePair<IModelID, ParcelStatus>> GetEnumerator()
        {
            return m_shipmentManifest.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Adds a list of parcel to the manifest.
        /// </summary>
        /// <param name="modelID">The ID of the model that is getting the parcels.</param>
        /// <param name="parcels">The parcels.</param>
        public void AddParcel(IModelID modelID, IList<ObjectParcel> parcels)
        {
            ParcelStatus parcelStatus;
            // A new parcel list is created only when the model is absent or marked Removed,
            // because marking removed drops the list. In every other case the new parcels are
            // appended to the existing list.
            if (m_shipmentManifest.TryGetValue(modelID, out parcelStatus) == false || parcelStatus == ParcelStatus.Removed)
            {
                // The model is not in the manifest or the parcel was removed in a previous shipment operation => Add the model in the manifest.
                m_parcels.Add(modelID, new List<ObjectParcel>());
            }
            m_parcels[modelID].AddRange(parcels);
            m_shipmentManifest[modelID] = ParcelStatus.Included;
        }

        /// <summary>
        /// Mark the parcel corresponding to a model as removed.
        /// </summary>
        /// <param name="modelID">The ID of the model to remove.</param>
        public void MarkParcelAsRemoved(IModelID modelID)
        {
            ParcelStatus parcelStatus;
            if (m_shipmentManifest.TryGetValue(modelID, out parcelStatus))
            {
                if (parcelStatus == ParcelStatus.Included)
                {
                    m_parcels.Remove(modelID);
                }
            }
            // Models never added to the shipment are recorded as Removed as well. After this call,
            // GetParcels throws for this model.
            m_shipmentManifest[modelID] = ParcelStatus.Removed;
        }

        public bool IsModelPresentInManifest(IModelID modelID)
        {
            return m_shipmentManifest.ContainsKey(modelID);
        }

        public ParcelStatus GetParcelStatus(IModelID modelID)
        {
            // Throws KeyNotFoundException when the model is not in the manifest. Check
            // IsModelPresentInManifest first.
            return m_shipmentManifest[modelID];
        }

        public ReadOnlyCollection<ObjectParcel> GetParcels(IModelID modelID)
        {
            List<ObjectParcel> parcelCollection;

            if (!m_parcels.TryGetValue(modelID, out parcelCollection))
            {
                Guard.Throw(new ArgumentException(string.Format("This shipment doesnt have this model ID:{0}.", modelID), "modelID"));
            }

            return parcelCollection.AsReadOnly();
        }
        #endregion

        private Dictionary<IModelID, ParcelStatus> m_shipmentManifest;

        /// <summary>
        /// Maps a model ID to a list of parcels.
        /// </summary>
        private Dictionary<IModelID, List<ObjectParcel>> m_parcels;
    }
}
