using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{
    //**********************************************************************
    //
    // Interface definition
    //
    //**********************************************************************

    /// <summary>
    /// This interface represents what the system manager must pass to the model services so that the model services can create and instantiate the parameter objects.
    /// </summary>
    public interface IModelShipment : IEnumerable<KeyValuePair<IModelID, ParcelStatus>>
    {
        // Properties
        // ==========

        /// <summary>
        /// Indicates if there are model IDs contained in the shipment.
        /// </summary>
        bool IsEmpty { get; }

        // Methods
        // =======

        /// <summary>
        /// Indicates if a given model ID is present in this shipment.
        /// </summary>
        /// <param name="modelID">Model identifier that we would like to know if it is contained in this shipment.</param>
        /// <returns>Returns true if the given model ID is contained in the shipment, false otherwise.</returns>
        bool IsModelPresentInManifest(IModelID modelID);

        /// <summary>
        /// Gets the status of the parcel given a model ID.
        /// </summary>
        /// <param name="modelID">The identifier for which we would like to know the parcel status.</param>
        /// <returns>The parcel status relative to a given model ID.</returns>
        ParcelStatus GetParcelStatus(IModelID modelID);

        /// <summary>
        /// Gets the read-only collection of parcels given a model ID.
        /// </summary>
        /// <param name="modelID">Object identifier for which we would like to receive the read-only collection of parcels. Note that this cannot be null.</param>
        /// <returns>A read-only collection of parcels which can be empty.</returns>
        ReadOnlyCollection<ObjectParcel> GetParcels(IModelID modelID);

        /// <summary>
        /// Marks the parcel corresponding to the given model ID as removed. This method is used by the programmer to
        /// remove the parcel of the object in this shipment before sending it to the system manager.
        /// </summary>
        /// <param name="modelID">The model identifier corresponding to the parcel that we would like to mark as being removed.</param>
        void MarkParcelAsRemoved(IModelID modelID);

        /// <summary>
        /// Adds a parcel in the shipment. This method is used by the programmer to add a parcel of the object in this shipment
        /// before sending it to the system manager.
        /// </summary>
        /// <param name="modelID">The model identifier corresponding to the parcel that we would like to add.</param>
        /// <param name="parcels">The list of parcels representing the object to be added to the shipment.</param>
        void AddParcel(IModelID modelID, IList<ObjectParcel> parcels);
    }
}
