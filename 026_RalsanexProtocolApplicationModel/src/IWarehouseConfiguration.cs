/*
 * Identifies a warehouse by its shipment manager ID and its shipment configuration.
 */
using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{

    //**********************************************************************
    //
    // Interface definition
    //
    //**********************************************************************

    public interface IWarehouseConfiguration : IEquatable<IWarehouseConfiguration>
    {
        // Properties
        // ==========

        ShipmentManagerID ShipmentManagerID { get; }
        /// <summary>
        /// Through IEquatable, two configurations can be compared to tell whether they name the
        /// same warehouse.
        /// </summary>
        IObjectShipmentConfiguration ShipmentConfiguration { get; }
    }
}
