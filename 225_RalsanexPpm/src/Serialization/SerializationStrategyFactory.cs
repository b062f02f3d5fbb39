/*
 * Resolves the ISerializationStrategy<T> registered for a type from the DryIoc container. Under
 * DryIoc's default, a missing registration makes Resolve throw.
 */
using DryIoc;

namespace Ralsanex.Ppm.Serialization
{
    internal class SerializationStrategyFactory : ISerializationStrategyFactory
    {
        private readonly IContainer _container;

        public SerializationStrategyFactory(IContainer container)
        {
            _container = container;
        }

        public ISerializationStrategy<T> Create<T>()
        {
            return _container.Resolve<ISerializationStrategy<T>>();
        }
    }
}
