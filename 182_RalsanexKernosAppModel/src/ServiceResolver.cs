using System;
namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Resolves services by their type; resolved services are cached, so each factory normally runs
    /// once.
    /// </summary>
    public class ServiceResolver : Resolver<Type>
    {
        public ServiceResolver() : base(true) { }

        public T Get<T>() where T : class
        {
            // Throws if nothing is registered, and the cast throws if the stored object is not a
            // T.
            return (T)Get(typeof(T), true);
        }
        // This one does not throw an exception if the object cannot be retrieved, it just
        // returns null.
        public T TryGet<T>() where T : class
        {
            return Get(typeof(T), false) as T;
        }

        public bool IsRegistered<T>() where T : class
        {
            return IsRegistered(typeof(T));
        }
    }
}
