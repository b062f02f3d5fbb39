/*
 * Test logger object whose events form a dictionary keyed by UInt32, the same type as the
 * Identifier of ILogEventContainer.
 */
using System;
using System.Collections.Generic;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ITestLogger : ProtocolDb.IDbObject
    {
        #region properties

        /// <inheritdoc cref="System.Collections.Generic.IDictionary{TKey, TValue}"/>
        IDictionary<UInt32, ILogEventContainer> LogEvents { get; }

        #endregion properties
    }
}
