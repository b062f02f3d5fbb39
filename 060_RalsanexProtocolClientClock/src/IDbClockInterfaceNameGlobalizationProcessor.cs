/*
 * Extends the database object processor contract with four read-only caption strings for the E1,
 * E1Bantam, E1Bnc and Ds1 interface names.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IDbClockInterfaceNameGlobalizationProcessor : IDbObjectProcessor
    {
        string E1Caption { get; }

        string E1BantamCaption { get; }

        string E1BncCaption { get; }

        string Ds1Caption { get; }
    }
}
