namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines a generic mechanism for adding supported unit of type T 
    /// </summary>
    /// <typeparam name="T">supporter type</typeparam>
    internal interface ISupportedUnitPublisher<T>
    {
        /// <summary>
        /// Adds a supported type to the system, for example a supported scenario, 
        /// a supported director, a supported scenario manager, or a supported unit presentation.
        /// </summary>
        /// <param name="supportedUnit">supported unit to be added</param>
        void Add(T supportedUnit);
    }
}
