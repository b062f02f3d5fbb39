namespace Ralsanex.FastReporter.CDPlug
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Controls;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.ProductManagement;
    using Ralsanex.FastReporter.CdPmd;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
    using Ralsanex.FastReporter.Contracts;

    /// <summary>
    /// Represents the SedaPlugService repository
    /// </summary>
    internal class ServiceRepository
    {
        /// <summary>
        /// field reference of IFastReporterServicesProvider service
        /// </summary>
        private static IFastReporterServicesProvider fastReporterHaService;
        /// <summary>
        /// Gets/sets IFastReporterHaService service reference.
        /// </summary>
        public static IFastReporterServicesProvider FastReporterHaService
        {
            get
            {
                return fastReporterHaService;
            }

            set
            {
                fastReporterHaService = value;
                // Assigning the provider refreshes every cached service, so it must be assigned
                // before any of them is read; the cached values are replaced each time it is set.
                SetServices();
            }
        }

        /// <summary>
        /// Gets the IHAViewControllerServices
        /// </summary>
        public static IHaViewControllerServices HaViewControllerService { get; private set; }

        /// <summary>
        /// Gets IMatchingService
        /// </summary>
        public static IMatchingService MatchingService { get; private set; }

        /// <summary>
        /// Gets resource manager
        /// </summary>
        public static ResourceManager ResourceManager { get; private set; }

        /// <summary>
        /// Gets FeatureController
        /// </summary>
        public static FeatureController FeatureController { get; private set; }

        /// <summary>
        /// Gets  IMeasurementWindowServices
        /// </summary>
        public static IMeasurementWindowServices MeasurementWindowServices { get; private set; }

        /// <summary>
        /// Gets the spceified service.
        /// </summary>
        /// <typeparam name="T">Type parameter</typeparam>
        /// <returns>Returns specified service</returns>
        public static T GetService<T>()
        {
            // Throws NullReferenceException if FastReporterHaService has not been assigned.
            return fastReporterHaService.GetService<T>();
        }

        /// <summary>
        /// Sets all constants required services
        /// </summary>
        private static void SetServices()
        {
            // Each lookup stores whatever the provider returns, so a service it lacks is kept as
            // that result, not reported.
            ResourceManager = fastReporterHaService.GetService<ResourceManager>();
            HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
            MatchingService = fastReporterHaService.GetService<IMatchingService>();
            FeatureController = fastReporterHaService.GetService<FeatureController>();
            MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
        }
    }
}
