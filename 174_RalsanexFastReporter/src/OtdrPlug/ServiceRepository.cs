using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.Resources;

namespace Ralsanex.FastReporter.OtdrPlug
{
	/// <summary>
	/// Repository to store the services of FastReporter Home Application
	/// </summary>
	internal class ServiceRepository
	{
		/// <summary>
		/// Holds the host provider; every Add and Get call below goes through it, so they only work
		/// after the FastReporterHaService setter has run.
		/// </summary>
		private static IFastReporterServicesProvider fastReporterHaService = null;

		#region Properties

		/// <summary>
		/// Get or Set Fast Reporter Home Application Service
		/// </summary>
		public static IFastReporterServicesProvider FastReporterHaService
		{
			get
			{
				return fastReporterHaService;
			}
			set
			{
				// The field has to be assigned before SetServices, because SetServices reads every
				// service back out of this provider.
				fastReporterHaService = value;
				// Each assignment refreshes all cached service properties, so replacing the
				// provider replaces what they hold.
				SetServices();
			}
		}

		/// <summary>
		/// Gets application setting service
		/// </summary>
		public static IApplicationSetting ApplicationSetting { get; private set; }

		/// <summary>
		/// Gets report settings service
		/// </summary>
		public static IReportSettings ReportSettings { get; private set; }

		/// <summary>
		/// Gets feature controller service
		/// </summary>
		public static FeatureController FeatureController { get; private set; }

		/// <summary>
		/// Gets resource manager service
		/// </summary>
		public static ResourceManager ResourceManager { get; private set; }

		/// <summary>
		/// Gets matching service
		/// </summary>
		public static IMatchingService MatchingService { get; private set; }

		/// <summary>
		/// Gets report configurations service
		/// </summary>
		public static IReportConfigurations ReportConfigurations { get; private set; }

		/// <summary>
		/// Gets measurement selection service
		/// </summary>
		public static IMeasurementSelectionService MeasurementSelectionService { get; private set; }

		/// <summary>
		/// Gets file selection service
		/// </summary>
		public static IFilesSelectionService FilesSelectionService { get; private set; }

		/// <summary>
		/// Gets matching data service
		/// </summary>
		public static IMatchingDataService MatchingDataService { get; private set; }

		/// <summary>
		/// Gets base graph service
		/// </summary>
		public static IGraphService BaseOtdrGraph { get; private set; }

		/// <summary>
		/// Gets Axs Fibers view settings service
		/// </summary>
		public static ISettings AxsFibersViewSettings { get; private set; }

		/// <summary>
		/// Cached from the host like the other services; it is null if the host did not register
		/// it.
		/// </summary>
		public static IDuplicatedMeasurementsFinderService DuplicateMeasurementFinderService { get; private set; }

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Registers the service with the host under the type T, so other plug-ins can resolve it
		/// from the same provider.
		/// </summary>
		public static void AddService<T>(T service)
		{
			fastReporterHaService.AddService<T>(service);
		}

		/// <summary>
		/// Resolves the service from the host provider each time instead of from the cached
		/// properties, so it sees services added after SetServices ran.
		/// </summary>
		public static T GetService<T>()
		{
			return (T)(object)fastReporterHaService.GetService<T>();
		}

		/// <summary>
		/// Registers a service under an explicit key type, for callers that only know the type at
		/// run time.
		/// </summary>
		public static void AddService(object service, Type key)
		{
			fastReporterHaService.AddService(service, key);
		}

		#endregion Public Methods

		/// <summary>
		/// Sets the available services
		/// </summary>
		private static void SetServices()
		{
			//Get Services
			ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
			// FeatureController and ResourceManager are looked up by concrete type, so the host
			// must have registered them under that exact type.
			FeatureController = fastReporterHaService.GetService<FeatureController>();
			ResourceManager = fastReporterHaService.GetService<ResourceManager>();
			DuplicateMeasurementFinderService = fastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>();
			MatchingService = fastReporterHaService.GetService<IMatchingService>();
			FilesSelectionService = fastReporterHaService.GetService<IFilesSelectionService>();
			MeasurementSelectionService = fastReporterHaService.GetService<IMeasurementSelectionService>();
			ReportConfigurations = fastReporterHaService.GetService<IReportConfigurations>();
			ReportSettings = fastReporterHaService.GetService<IReportSettings>();
			MatchingDataService = fastReporterHaService.GetService<IMatchingDataService>();
			
			// A graph service is created only when the host has none. It is then registered, so
			// later lookups and other plug-ins share this same instance.
			if (fastReporterHaService.GetService<IGraphService>() == null)
			{
				var tmpObj = new BaseGraphService();
				fastReporterHaService.AddService<IGraphService>(tmpObj);
				BaseOtdrGraph = tmpObj;
			}
			else
				BaseOtdrGraph = fastReporterHaService.GetService<IGraphService>();
			// A new settings object is created on every provider assignment and is not fetched
			// from the host.
			AxsFibersViewSettings = new AxsFibersViewSettings();
		}
	}
}
