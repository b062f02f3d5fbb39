namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// To your specific measurement type the measurement type name.
    /// As we identify new types of test you will need to register their name here
    /// and we can provide specific deserialization code for each test type.
    /// USAGE:
    /// MeasurementRegistry.Register(typeof(MyCustomMeasurementType), "M.Best.Results.Ever");
    /// </summary>
    public static class MeasurementRegistry
    {
        /// <summary>
        /// Gets the instance of the registry.
        /// </summary>
        public static Dictionary<RegistryEntry, Type> RegisteredTypes { get; } = new Dictionary<RegistryEntry, Type>();

        /// <summary>
        /// Register a new known type.
        /// </summary>
        /// <param name="type">The type of the unknown measurement.</param>
        /// <param name="typeIdentifier">The custom measurement specific identifier.</param>
        public static void Register(Type type, RegistryEntry typeIdentifier)
        {
            // Only type is checked; a null typeIdentifier fails in ContainsKey.
            if (type == null)
            {
                throw new ArgumentNullException();
            }

            // The first registration wins. Registering the same identifier again is silently
            // ignored, even with a different type.
            if (RegisteredTypes.ContainsKey(typeIdentifier))
            {
                return;
            }

            // The dictionary is static and has no lock, so registering from several threads at
            // once is not protected.
            RegisteredTypes.Add(typeIdentifier, type);
        }
    }
}
