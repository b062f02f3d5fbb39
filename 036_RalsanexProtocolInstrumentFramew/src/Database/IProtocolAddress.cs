/*
 * Wraps a protocol address, exposed only in its string form, AddressString.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IProtocolAddress
    {
        #region methods
        String     AddressString                      { get; }
        #endregion methods
    }
}
