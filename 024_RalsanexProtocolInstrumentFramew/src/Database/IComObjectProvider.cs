/*
 * Declares access to an underlying COM object, either raw or cast to interface T.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public interface IComObjectProvider
    {
        object GetComObject();

        T CastToComInterface<T>();
    }
}
