/*
 * Plugs the optical view service into the shared Context. Register fetches the auto-naming and
 * test-configuration services, adds a test configuration view provider for element lists, then
 * registers a new OpticalViewsService under a fixed key that Unregister removes. CanRegister
 * reports whether both services are already registered, since Register fetches them from Context.
 */
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Cuif.Services;

namespace Ralsanex.Catalog.Optical.Cuif
{
	public class Registration : IComponentRegistration
	{
		/// <summary>
		/// Registration key shared by Register and Unregister; both must use the same string.
		/// </summary>
		private const string OpticalViewService = "OpticalViewsService";

		#region IComponentRegistration Members

		public void Register(ComponentSettings settings)
		{
			var autoNamingService = Context.Get<AutoNamingService>();
			var testConfigService = Context.Get<TestConfigurationService>();

			testConfigService.AddViewProvider(new Views.TestConfig.TestConfigurationViewProvider(), typeof(Model.Elements.ElementList));

			OpticalViewsService opticalViewsService = new OpticalViewsService(autoNamingService, testConfigService);
			Context.Register(opticalViewsService, typeof(OpticalViewsService), OpticalViewService);
		}

		public void Unregister()
		{
			Context.Unregister(OpticalViewService);
		}

		public bool CanRegister()
		{
			return Context.IsRegistered<AutoNamingService>() && Context.IsRegistered<TestConfigurationService>();
		}

		#endregion IComponentRegistration Members
	}
}
