/*
 * Exposes three read-only flags deciding whether specific SONET/SDH-to-DSn/PDH mapping connections
 * are enabled.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Instrument.TFHelperSonetSdhDsnPdh {
    public interface ISonetSdhDsnPdhInterconnectCapabilities : ICapabilities {

        bool Sts3CToE4MappingEnabled { get; }
        bool Sts1ToE3MappingEnabled { get; }
        bool Tu12ToDs1MappingEnabled { get; }
    }
}
