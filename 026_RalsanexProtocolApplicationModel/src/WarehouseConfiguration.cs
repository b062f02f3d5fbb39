using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{
	public class WarehouseConfiguration : IWarehouseConfiguration, IEquatable<IWarehouseConfiguration>
	{
		public ShipmentManagerID ShipmentManagerID { get; private set; }
		public IObjectShipmentConfiguration ShipmentConfiguration { get; private set; }

		/// <summary>
		/// Throws for any delivery rate other than Instant or OneTickDelayed.
		/// </summary>
		public static IWarehouseConfiguration CreateFromDeliveryDescription(IDeliveryDescription deliveryDesc)
		{
			IObjectShipmentConfiguration shipmentConfig;
			RateToShipmentConfiguration(deliveryDesc.Rate, out shipmentConfig);

			return new WarehouseConfiguration(deliveryDesc.ModelID.ShipmentManagerID, shipmentConfig);
		}

		public static bool AreMatching(IWarehouseConfiguration warehouseConfig, IDeliveryDescription deliveryDesc)
		{
			IObjectShipmentConfiguration shipmentConfig;
			RateToShipmentConfiguration(deliveryDesc.Rate, out shipmentConfig);

			var matching = warehouseConfig.ShipmentManagerID.Equals(deliveryDesc.ModelID.ShipmentManagerID)
											&& warehouseConfig.ShipmentConfiguration.Equals(shipmentConfig);
			return matching;
		}

		/// <summary>
		/// Only two rates are mapped. The null assignment after Guard.Throw exists because an out
		/// parameter must be assigned on every path.
		/// </summary>
		private static void RateToShipmentConfiguration(DeliveryRate rate, out IObjectShipmentConfiguration shipmentConfig)
		{
			switch (rate)
			{
				case DeliveryRate.Instant:
					shipmentConfig = ObjectShipmentConfiguration.InstantDelivery;
					break;
				case DeliveryRate.OneTickDelayed:
					shipmentConfig = ObjectShipmentConfiguration.OneTickDelayedDelivery;
					break;
				default:
					Guard.Throw(new ApplicationException("Unknown DeliveryRate"));
					shipmentConfig = null;
					break;
			}
		}

		private WarehouseConfiguration(ShipmentManagerID shipmentManagerID, IObjectShipmentConfiguration shipmentConfig)
		{
			ShipmentManagerID = shipmentManagerID;
			ShipmentConfiguration = shipmentConfig;
		}

		/// <summary>
		/// The sum uses the same two fields that Compare checks, so configurations that compare
		/// equal always have the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ShipmentManagerID.GetHashCode() + ShipmentConfiguration.GetHashCode();
		}

		public override bool Equals(object other)
		{
			var concretecOtherObject = other as WarehouseConfiguration;
			if (concretecOtherObject != null)
			{
				//optimization if not the same return
				if (concretecOtherObject.GetHashCode() != GetHashCode())
					return false;

				// optimization to avoid  checking each field if the objects are actually the same object
				if (ReferenceEquals(concretecOtherObject, this))
					return true;
				return Compare(concretecOtherObject);
			}

			// There is no hash shortcut on this path, because another implementation of the
			// interface may compute its hash differently.
			var irefOtherObject = other as IWarehouseConfiguration;
			if (irefOtherObject != null)
			{
				// optimization to avoid  checking each field if the objects are actually the same object
				if (ReferenceEquals(irefOtherObject, this))
					return true;
				return Compare(irefOtherObject);
			}
			return false;
		}

		public bool Equals(IWarehouseConfiguration other)
		{
			if (ReferenceEquals(other, null))
				return false;

			// optimization to avoid  checking each field if the objects are actually the same object
			if (ReferenceEquals(other, this))
				return true;

			return Compare(other);
		}

		public bool Equals(WarehouseConfiguration other)
		{
			if (ReferenceEquals(other, null))
				return false;

			//optimization if not the same return
			if (other.GetHashCode() != GetHashCode())
				return false;

			// optimization to avoid  checking each field if the objects are actually the same object
			if (ReferenceEquals(other, this))
				return true;

			return Compare(other);
		}

		private bool Compare(IWarehouseConfiguration other)
		{
			var pass = ShipmentManagerID.Equals(other.ShipmentManagerID)
								&& ShipmentConfiguration.Equals(other.ShipmentConfiguration);
			return pass;
		}
	}
}
