/*
 * Caches services from the host's provider in static properties and registers the plugin's own
 * graph, bidirectional utilities and settings back into that provider. Assigning
 * FastReporterHaService drives everything: it stores the provider, reads the common resource
 * manager, then fetches each service and adds three new plugin objects. Until that assignment, the
 * properties are null and GetService<T> fails on the null provider. Assigning again fetches
 * everything anew and adds fresh plugin objects.
 */
namespace Ralsanex.FastReporter.OLMPlug
{
  using System.Resources;
  using System.Windows.Forms;

  using Ralsanex.FastReporter.ContractLayer;
  using Ralsanex.FastReporter.ContractLayer.Interfaces;
  using Ralsanex.FastReporter.iOLM.Interface;
  using Ralsanex.FastReporter.OLMPlug.Classes;
  using Ralsanex.FastReporter.OtdrOlm.Interfaces;
  using Ralsanex.FastReporter.ProductManagement;

  internal static class ServiceRepository
  {
    private static IFastReporterServicesProvider fastReporterHaService;

    public static IFastReporterServicesProvider FastReporterHaService
    {
      get => fastReporterHaService; 
      // The field is stored before SetServices runs because SetServices reads it directly; a null
      // value fails at the next line.
      set
      {
        fastReporterHaService = value;
        // Both this and ResourceManager are filled from the same GetService<ResourceManager>
        // request.
        CommonResourceManager = FastReporterHaService.GetService<ResourceManager>();
        SetServices();
      }
    }

    public static ResourceManager CommonResourceManager { get; private set; }
    public static ISettings OlmSettings { get; private set; }
    public static IApplicationSetting ApplicationSetting { get; private set; }
    public static IReportSettings ReportSettings { get; private set; }
    /// <summary>
    /// Filled by SetServices, but the public setter lets callers replace it afterwards.
    /// </summary>
    public static Form MainformService { get; set; }
    public static IResultWindowServices ResultWindowServices { get; set; }
    public static IFileWindowServices FilesWindowServices { get; set; }
    public static IMeasurementWindowServices MeasurementWindowServices { get; private set; }
    public static IIdentifiersWindowServices IdentifierWindowServices { get; private set; }
    public static IDuplicatedMeasurementsFinderService DuplicateMEasurementFinderService { get; set; }
    public static IMatchedWindow MatchWindowServices { get; private set; }
    public static IHaViewControllerServices HaViewControllerService { get; private set; }
    public static IMatchingService MatchingService { get; private set; }
    public static IExcelServices ExcelServices { get; private set; }
    public static IReportConfigurations ReportConfigurations { get; private set; }
    public static FeatureController FeatureController { get; private set; }
    public static ResourceManager ResourceManager { get; private set; }

    /// <summary>
    /// Services the host has not registered leave their properties as whatever the provider returns
    /// for them.
    /// </summary>
    private static void SetServices()
    {
      FilesWindowServices = fastReporterHaService.GetService<IFileWindowServices>();
      
      HaViewControllerService = fastReporterHaService.GetService<IHaViewControllerServices>();
      MatchingService = fastReporterHaService.GetService<IMatchingService>();
      ReportConfigurations = fastReporterHaService.GetService<IReportConfigurations>();
      MeasurementWindowServices = fastReporterHaService.GetService<IMeasurementWindowServices>();
      IdentifierWindowServices = fastReporterHaService.GetService<IIdentifiersWindowServices>();

      MatchWindowServices = fastReporterHaService.GetService<IMatchedWindow>();
      ApplicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
      ReportSettings = fastReporterHaService.GetService<IReportSettings>();
      FeatureController = fastReporterHaService.GetService<FeatureController>();
      ResourceManager = fastReporterHaService.GetService<ResourceManager>();
      DuplicateMEasurementFinderService = fastReporterHaService.GetService<IDuplicatedMeasurementsFinderService>();

      ResultWindowServices = fastReporterHaService.GetService<IResultWindowServices>();
      // The null-conditional keeps this null instead of throwing when no view controller service
      // is registered.
      MainformService = fastReporterHaService.GetService<IHaViewControllerServices>()?.MainForm;

      ExcelServices = fastReporterHaService.GetService<IExcelServices>();

      // Each call creates a new graph object, so reassigning the provider registers a second
      // instance.
      OlmPlugGraph reportingGraph = new OlmPlugGraph();
      fastReporterHaService.AddService<IReportingGraph>(reportingGraph);

      OlmPlugBidirUtilities bidirUtilities = new OlmPlugBidirUtilities();
      fastReporterHaService.AddService<IOlmBidirUtilities>(bidirUtilities);

      // The same settings object is registered as ISettings and kept in OlmSettings, so changes
      // made through either are seen by both.
      OlmPlugSettings settings = new OlmPlugSettings();
      fastReporterHaService.AddService<ISettings>(settings);
      OlmSettings = settings;
    }

    /// <summary>
    /// Forwards straight to the current provider, so it only works after FastReporterHaService has
    /// been assigned.
    /// </summary>
    public static T GetService<T>()
    {
      return (T)(object)fastReporterHaService.GetService<T>();
    }
  }
}
