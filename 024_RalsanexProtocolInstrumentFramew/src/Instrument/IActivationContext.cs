/*
 * Declares activate, deactivate and release steps for a context.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    public interface IActivationContext
    {
        void Activate();
        void Deactivate();
        void Release();
    }
}
