/*
 * Adds a transmission direction setter to the public ITransmissionDirection interface.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    public interface ITransmissionDirectionSystem : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ITransmissionDirection
    {
        void SetDirection(TransmissionDirection direction);
    }
}
