/*
 * Installs the shell. The plain installer names TelecomDir as the default director. The Ftb1UI
 * installer allows multiple directors and registers, in the work context's container, a
 * test-application page layout with three categories.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Ftb8xx.Properties;

namespace Ralsanex.Protocol.Ftb8xx
{
	[CoverageExcludeAttribute]
	internal sealed class Ftb8xxShellInstaller : ApplicationShellInstaller
	{
		protected override string GetDefaultDirectorName()
		{
			return "TelecomDir";
		}
	}

	[CoverageExcludeAttribute]
	internal sealed class Ftb8xxShellFtb1UIInstaller : ApplicationShellUIInstaller
	{
		protected override bool SupportsMultipleDirectors()
		{
			return true;
		}

		protected override void OnApplicationInstall(
			Kernos.Framework.Core.IWorkContext workContext)
		{
			// Each category gets a key, a localized title and an index from 0 to 2 that follows
			// the order in which it is added.
			var testCategoryDescriptorList = new List<Application.Core.TestApplicationCategoryDescriptor>();
			
			testCategoryDescriptorList.Add(new Application.Core.TestApplicationCategoryDescriptor(
				"TransportTestApplication",
				LanguageResources.TransportTestApplications,
				0));

			testCategoryDescriptorList.Add(new Application.Core.TestApplicationCategoryDescriptor(
				"EthernetTestApplication",
				LanguageResources.EthernetTestApplications,
				1));

            testCategoryDescriptorList.Add(new Application.Core.TestApplicationCategoryDescriptor(
                "EthernetTools",
                LanguageResources.EthernetTools,
                2));

			var testPageLayoutContainer = new Application.Core.TestApplicationPageLayoutParam(testCategoryDescriptorList);

			Castle.MicroKernel.Registration.IRegistration[] registrations = new Castle.MicroKernel.Registration.IRegistration[]
			{
				Castle.MicroKernel.Registration.Component.For<Application.Core.ITestApplicationPageLayoutParam>().Instance(testPageLayoutContainer)
			};
			// Registers the layout as a fixed instance in the work context's Castle Windsor
			// container, so ITestApplicationPageLayoutParam always resolves to this object.
			Kernos.Framework.Core.WorkContextExtensions.Container(workContext).Register(registrations);
		}
	}
}
