using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Tandem connection access point identifier: a T50 string of 15 characters.
    /// </summary>
    public interface IApidContainer : IStringContainerT50
    {
    }
}
