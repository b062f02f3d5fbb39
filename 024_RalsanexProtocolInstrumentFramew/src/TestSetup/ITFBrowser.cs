/*
 * Extends IBrowser with a read-only TFOutputId.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.CapabilitiesManagerTypes;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    public interface ITFBrowser : IBrowser
    {
        TFOutputId TFOutputId { get; }
    }
}
