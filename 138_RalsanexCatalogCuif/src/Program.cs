using System;
using System.Reflection;
using OtdrServices = Ralsanex.Catalog.Otdr.Services;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The Catalog program's start: the component loader registers the core services (137) and the optical models
	/// (140), then the shell (this part, whose registration creates the CuifApplication with the main-form
	/// configuration of the platform model: the PC one on this machine) and the optical views (141). The OTDR services
	/// (142) are registered by hand, as its registration stands only in TestFlow mode, which is left out. The product's
	/// activation is managed before the application runs; a refusal ends the program.
	/// </summary>
	internal static class Program
	{
		private const string Spsn = "Catalog";

		[STAThread]
		private static void Main(string[] args)
		{
			ComponentLoader loader = ComponentLoader.Create(Assembly.GetExecutingAssembly(), Spsn, true, args);
			loader.RegisterComponents(
				new IComponentRegistration[] { new Ralsanex.Catalog.Registration(loader), new Ralsanex.Catalog.Optical.Registration() },
				new IComponentRegistration[] { new Registration(), new Ralsanex.Catalog.Optical.Cuif.Registration() });

			ISoftwareProductService products = Context.Get<ISoftwareProductService>();
			SoftwareProduct product = products.CreateProduct();
			product.ShortName = "OTDR";
			// The About page shows the product by its name and the program's version.
			product.OfficialName = product.ShortName;
			product.Version = Assembly.GetExecutingAssembly().GetName().Version;
			products.AddProduct(product);
			RegisterOtdrServices();

			if (!Context.Get<ISoftwareProductActivationService>().ManageActivationAtStartup(product))
			{
				loader.UnregisterComponents();
				return;
			}
			loader.Run();
		}

		private static void RegisterOtdrServices()
		{
			Context.Register(new OtdrServices.TraceDirectionModeService(), typeof(OtdrServices.TraceDirectionModeService), "TraceDirectionModeService");
			var configurationStorageService = new OtdrServices.ConfigurationStorageService();
			Context.Register(configurationStorageService, typeof(OtdrServices.ConfigurationStorageService), "ConfigurationStorageService");
			Context.Register(new OtdrServices.ConfigurationCommonServiceOtdr(), typeof(OtdrServices.IConfigurationCommonService), "ConfigurationCommonService");
			configurationStorageService.LoadConfiguration();
			Context.Register(new OtdrServices.ChannelsManagerService(), typeof(OtdrServices.ChannelsManagerService), "ChannelManagerService");
			Context.Register(new OtdrServices.PermissionService(), typeof(OtdrServices.PermissionService), "PermissionService");
			Context.Register(new OtdrServices.InstrumentService(), typeof(OtdrServices.InstrumentService), "InstrumentService");
			Context.Register(new OtdrServices.IdentificationService(), typeof(OtdrServices.IdentificationService), "IdentificationService");
		}
	}
}
