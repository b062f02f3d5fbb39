using System;

namespace Ralsanex.Platform
{
    /// <summary>
    /// Hands out the client of the platform service that implements a service interface of
    /// Ralsanex.Platform.Definitions (IIdentification, ...).
    /// </summary>
    public static class ClientFactory
    {
        /// <summary>
        /// Creates and initializes the client of this assembly that implements <typeparamref name="T"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">No client of this assembly implements <typeparamref name="T"/>.</exception>
        public static T Create<T>() where T : class
        {
            foreach (Type type in typeof(ClientFactory).Assembly.GetTypes())
            {
                if (!type.IsAbstract && typeof(ClientBase).IsAssignableFrom(type) && typeof(T).IsAssignableFrom(type))
                {
                    ClientBase client = (ClientBase)Activator.CreateInstance(type, true);
                    client.Initialize();
                    return (T)(object)client;
                }
            }

            throw new NotSupportedException(string.Format("No platform client implements {0}.", typeof(T).FullName));
        }
    }
}
