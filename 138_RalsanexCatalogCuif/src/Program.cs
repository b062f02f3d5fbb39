using System;
using System.Reflection;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The Catalog program's start: the component loader registers the core services (137) and the optical models
	/// (140), then the shell (this part, whose registration creates the CuifApplication with the main-form
	/// configuration of the platform model: the PC one on this machine) and the optical views (141), then the OTDR
	/// component (142) and the iOLM component (139). The products' activation (OTDR, iOLM) is managed before the
	/// application runs; a refusal ends the program.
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
			// The iOLM component's product, whose version its measurements record.
			SoftwareProduct iolm = products.CreateProduct();
			iolm.ShortName = "iOLM";
			iolm.OfficialName = iolm.ShortName;
			iolm.Version = product.Version;
			products.AddProduct(iolm);
			// The OTDR component (142), then the iOLM component (139), which reads the OTDR's channel and configuration
			// services.
			loader.RegisterComponents(new IComponentRegistration[] { new Ralsanex.Catalog.Otdr.Registration(), new Ralsanex.Catalog.Olm.Registration() }, null);

			ISoftwareProductActivationService activation = Context.Get<ISoftwareProductActivationService>();
			if (!activation.ManageActivationAtStartup(product) || !activation.ManageActivationAtStartup(iolm))
			{
				loader.UnregisterComponents();
				return;
			}
			loader.Run();
		}
	}
}
