/*
 * Loads this extension's language resources and then, when client application info is available,
 * creates a report logo in application data from the product manifest name. Loading registers the
 * shared TranslatorManager instance in the work context's Windsor container, resolves it, feeds it
 * resource tables for two assemblies, and releases it. Registration must come before the resolve,
 * and unloading does nothing.
 */
using System.Linq;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.ReportGeneration.UI;

namespace Ralsanex.Protocol.A300.Ethernet
{
	/// <summary>
	/// Overrides the ID, load and unload steps of ScenarioExtension; only the load step does work.
	/// </summary>
	[CoverageExclude]
	internal sealed class EthernetScenarioExtension : ScenarioExtension
	{
		/// <seealso cref="ApplicationExtension.CreateApplicationExtensionID"/>
		protected override ApplicationExtensionID CreateApplicationExtensionID()
		{
			// A new ID object is built from the same fixed string on every call.
			return (new ApplicationExtensionID("FTB860DatacomScenarioExtension"));
		}

		/// <seealso cref="ApplicationExtension.OnLoad"/>
		protected override void OnLoad(IWorkContext workContext)
		{
			// Resources are loaded before the logo step, so an exception thrown while loading them
			// ends OnLoad and no logo is created.
			LoadAllLanguageResourcesFromExtensionAssembly(workContext);

			IClientApplicationInfo clientApplicationInfo;
			clientApplicationInfo = workContext.Services.GetService<IClientApplicationInfo>();
			// Without an IClientApplicationInfo service the logo step is skipped, and loading
			// still completes.
			if (clientApplicationInfo != null)
				ReportFormat.CreateDorlerexLogoInApplicationData(clientApplicationInfo.ProductManifest.Name);
		}

		/// <seealso cref="ApplicationExtension.OnBeginUnload"/>
		protected override void OnBeginUnload(IWorkContext workContext)
		{
		}

		/// <summary>
		/// Registers the translator singleton under two service interfaces, so the resolve that
		/// follows has something to return.
		/// </summary>
		private static void LoadAllLanguageResourcesFromExtensionAssembly(IWorkContext workContext)
		{
			// Some service required by ModuleRegistry must be supplied.
			workContext.Container().Register(
				Component.For<ITranslatorManager, IGlobalizationServices>().Instance(TranslatorManager.Instance));

			ITranslatorManager translatorManager;
			// Returns the TranslatorManager.Instance registered just above.
			translatorManager = workContext.Container().Resolve<ITranslatorManager>();
			Guard.ThrowIfParamNull(translatorManager, "m_translatorManager");

			// Maps each language resource ID to its resource manager base name for resources in
			// this extension's assembly; two entries with the same ID would make the initializer
			// throw ArgumentException.
			var Dict1 = new System.Collections.Generic.Dictionary<string, string>
			{{LanguageRfc.ID, LanguageRfc.ResourceManager.BaseName},
			{LanguageElectrical_Ethernet.ID, LanguageElectrical_Ethernet.ResourceManager.BaseName},
			{LanguageElectrical.ID, LanguageElectrical.ResourceManager.BaseName},
			{LanguageExpertMode.ID, LanguageExpertMode.ResourceManager.BaseName},
			{LanguageVlan.ID, LanguageVlan.ResourceManager.BaseName},
			{LanguageEthernet.ID, LanguageEthernet.ResourceManager.BaseName},
			{LanguageDesign_Ethernet.ID, LanguageDesign_Ethernet.ResourceManager.BaseName},
			{LanguageRsc.ID, LanguageRsc.ResourceManager.BaseName},
			{LanguageInterfaceSetup.ID, LanguageInterfaceSetup.ResourceManager.BaseName},
			{LanguagePing.ID, LanguagePing.ResourceManager.BaseName},
			{LanguageTestCaseHandler.ID, LanguageTestCaseHandler.ResourceManager.BaseName},
			{LanguageOptical.ID, LanguageOptical.ResourceManager.BaseName},
			{LanguageStream.ID, LanguageStream.ResourceManager.BaseName},
			{LanguageAlarmsAndErrors_Ethernet.ID, LanguageAlarmsAndErrors_Ethernet.ResourceManager.BaseName},
			{LanguageModuleInventory.ID, LanguageModuleInventory.ResourceManager.BaseName},
			{LanguagePort.ID, LanguagePort.ResourceManager.BaseName},
			{LanguagePattern.ID, LanguagePattern.ResourceManager.BaseName},
			{LanguageMac.ID, LanguageMac.ResourceManager.BaseName},
			{LanguageApplication.ID, LanguageApplication.ResourceManager.BaseName},
			{LanguageCableTest.ID, LanguageCableTest.ResourceManager.BaseName},
			{LanguageTrafficAnalyzer.ID, LanguageTrafficAnalyzer.ResourceManager.BaseName},
			{LanguageSaveAndLoad.ID, LanguageSaveAndLoad.ResourceManager.BaseName},
			{LanguageSdt.ID, LanguageSdt.ResourceManager.BaseName},
			{LanguageThroughMode.ID, LanguageThroughMode.ResourceManager.BaseName},
			{LanguageWis.ID, LanguageWis.ResourceManager.BaseName},
			{LanguageEtherSam.ID, LanguageEtherSam.ResourceManager.BaseName}
			};

			// Kept apart from Dict1 because this resource belongs to the assembly that defines
			// LanguageApplicationFramework.
			var Dict2 = new System.Collections.Generic.Dictionary<string, string>
			{{LanguageApplicationFramework.ID, LanguageApplicationFramework.ResourceManager.BaseName}
			};

			translatorManager.LoadDesignAssembly();
			// Each table is paired with the assembly that holds its resources.
			translatorManager.LoadAssembly(typeof(EthernetScenarioExtension).Assembly, Dict1);
			translatorManager.LoadAssembly(typeof(LanguageApplicationFramework).Assembly, Dict2);

			// Manual release of services from container is required.
			workContext.Container().Release(translatorManager);
		}
	}
}
