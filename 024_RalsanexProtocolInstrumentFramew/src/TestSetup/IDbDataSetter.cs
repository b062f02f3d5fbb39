/*
 * Declares setting a new T value, plus a generic overload that carries one extra parameter.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface IDbDataSetter<T>
    {
        void SetNewValue(T newValue);
        void SetNewValue<P>(T newValue, P param);
    }
}
