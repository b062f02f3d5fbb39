namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the service for loading the display configuration of 
    /// the provided instrument, or a specific local variation of the instrument.
    /// </summary>
    /// <typeparam name="T">An application intrument wrapper class type.</typeparam>
    /// <typeparam name="TInstrumentType">An application DDS instrument type.</typeparam>
    public interface IConfigurationLoader<T, TInstrumentType>
        where T : IPageModel<TInstrumentType>
        where TInstrumentType: class
    {
        /// <summary>
        /// Loads all presentation model objects and the associated presentation elements 
        /// for the given instrument or subInstrument.
        /// </summary>
        /// <param name="pageModel"></param>
        void LoadConfiguration(T pageModel);
    }
}
