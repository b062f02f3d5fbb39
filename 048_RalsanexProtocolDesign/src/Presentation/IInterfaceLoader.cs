namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the service for loading the instrument interface of 
    /// the provided instrument
    /// </summary>
    /// <typeparam name="TInstrumentType">An application DDS instrument type.</typeparam>
    public interface IInterfaceLoader<TInstrumentType>
        where TInstrumentType: class
    {
        /// <summary>
        /// Gets the interfaces of the instrument. ReleaseInterfaces frees those interfaces again.
        /// </summary>
        void GetInterfaces(TInstrumentType instrument);
        void ReleaseInterfaces();
    }
}
