/*
 * Registers an AutoNamingService and a TestConfigurationService with the shared Context under
 * fixed names, and Unregister removes them by the same names, so the name strings must match in
 * both methods. CanRegister sets no condition.
 */
using Ralsanex.Catalog;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Views.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;

namespace Ralsanex.Catalog.Optical
{
    public class Registration : IComponentRegistration
    {
        public void Register(ComponentSettings settings)
        {
            // Services
            Context.Register(new AutoNamingService(), typeof(AutoNamingService), "AutoNamingService");
            Context.Register(new TestConfigurationService(), typeof(TestConfigurationService), "TestConfigurationService");
        }

        public void Unregister()
        {
            Context.Unregister("AutoNamingService");
            Context.Unregister("TestConfigurationService");
        }

        public bool CanRegister()
        {
            return true;
        }
    }
}
