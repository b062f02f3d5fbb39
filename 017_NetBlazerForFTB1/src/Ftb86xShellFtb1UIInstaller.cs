using Ralsanex.Protocol.Application.Core;
using System.Collections.Generic;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos.Framework.Core;
using Castle.Windsor;
using Castle.MicroKernel.Registration;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Class that regroups all the currently required information to control a A300/EX360 NetBlazer
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class Ftb86xShellFtb1UIInstaller : Ralsanex.Protocol.Application.Framework.ApplicationShellUIInstaller
    {
        /// <summary>
        /// Indicates if this view supports multiple directors
        /// </summary>
        /// <returns>True if it supports multiple directors, false otherwise</returns>
        protected override bool SupportsMultipleDirectors()
        {
            // True, because the test application page lists categories from more than one
            // director.
            return true;
        }

        protected override void OnApplicationInstall(IWorkContext workContext)
        {
            // The integers give the order of the categories on the page: test applications first,
            // tools second.
            var pageDescs = new List<TestApplicationCategoryDescriptor>()
            {
                new TestApplicationCategoryDescriptor(
                    "EthernetTestApplication",
                    LanguageApplicationFramework.TestApplication_Ethernet_TestApplication_Title ,0),
                new TestApplicationCategoryDescriptor(
                    "EthernetTools",
                    LanguageApplicationFramework.TestApplication_Ethernet_Tools_Title ,1)
            };
            // Registered as a fixed instance so every resolver gets this same layout.
            TestApplicationPageLayoutParam _testApplicationsPageLayoutParam = new TestApplicationPageLayoutParam(pageDescs);
            workContext.Container().Register(
                    Component.For<ITestApplicationPageLayoutParam>().Instance(_testApplicationsPageLayoutParam));
        }
    }
}
