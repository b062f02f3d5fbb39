namespace Ralsanex.Catalog
{
    /// <summary>
    /// IRegistration
    /// </summary>
    public interface IComponentRegistration
    {
        /// <summary>
        /// Register the component based on the settings
        /// </summary>
        /// <param name="settings">ComponentSettings</param>
        void Register(ComponentSettings settings);
        /// <summary>
        /// UnRegister the component
        /// </summary>
        void Unregister();
        /// <summary>
        /// CanRegister
        /// </summary>
        /// <returns></returns>
        bool CanRegister();
    }
}
