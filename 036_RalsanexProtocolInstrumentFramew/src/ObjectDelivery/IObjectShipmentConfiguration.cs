/*
 * Delivery settings as a UInt32 frequency and a mode; IEquatable lets two configurations be
 * compared through Equals.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery
{
    public interface IObjectShipmentConfiguration : IEquatable<IObjectShipmentConfiguration>
    {
        #region properties
        UInt32 Frequency { get; }
        ObjectShipmentConfigurationMode Mode { get; }
        #endregion properties
    }
}
