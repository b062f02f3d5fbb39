/*
 * Declares a read-only application data path.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    public interface IInstrumentConfiguration
    {
        string ApplicationDataPath { get; }
    }
}
