/*
 * Supplies a serialization strategy for any requested model type T.
 */
namespace Ralsanex.Ppm.Serialization
{
    internal interface ISerializationStrategyFactory
    {
        ISerializationStrategy<T> Create<T>();
    }
}
