namespace Ralsanex.Catalog.Optical.Services
{
    /// <summary>
    /// Strings used to get the services from the <see cref="ServiceLocator"/>
    /// </summary>
    public static class ServicesID
    {
        /// <summary>
        /// Keys under which these services are registered; lookups fail if the strings change.
        /// </summary>
        public const string AutoNamingService = "AutoNamingService";
        public const string TestConfigurationService = "TestConfigurationService";
    }
}
