/*
 * Declares a service that returns an instrument of type T.
 */
namespace Ralsanex.Protocol.Design.UI
{
    public interface IInstrumentService<T>
    {
        T GetInstrument();
    }
}
