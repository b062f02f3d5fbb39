/*
 * Builds the OTDR plug-in's description for the host: the file extensions, open-file filters,
 * measurement combinations and measurement type it supports, plus the helper services it exposes.
 * The constructor runs a fixed chain of initializers that fill private collections, and the
 * measurement-info step then reads them. InitPlug, called afterwards, registers this object and
 * several settings objects in ServiceRepository and turns on automatic distance formatting.
 * SetMatchingRule is internal, so it can be called again later to reapply the stored matching
 * setting.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.BL;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug {
   public class OtdrPlugServices : IPlugService {
      private OtdrProperties otdrProperties;
      private FeatureController featureController;
      /// <summary>
      /// Holds lower-case extensions with a leading dot, such as ".a_b", produced from the pattern
      /// list by InitSupportedFileExtensions.
      /// </summary>
      private readonly List<string> supportedFileExtensions =  new List<string>();
      /// <summary>
      /// The outer key is the measurement type ("OTDR"); each inner key is a complete filter string
      /// mapped to the direction it selects.
      /// </summary>
      private readonly Dictionary<string, Dictionary<string, MeasurementDirection>> supportedFilterIndex =  new Dictionary<string, Dictionary<string, MeasurementDirection>>();

      public List<string> SupportedMeasurementCombination { get; } = new List<string>();
      public List<SupportedMeasurementTypeInfo> SupportedMeasurementInfo { get; } = new List<SupportedMeasurementTypeInfo>();
      public int Priority { get; } = 2;

      public OtdrPlugServices() {
         InitializePlugServices();
      }

      /// <summary>
      /// The order matters: SetMatchingRule needs FileMatchingInformation from
      /// InitHelperProperties, and InitSupportedMeasurementInfo reads the extensions and the "OTDR"
      /// filter entry built just before it.
      /// </summary>
      private void InitializePlugServices() {
         InitHelperProperties();
         SetMatchingRule();
         InitSupportedFileExtensions();
         InitSupportedFilterIndex();
         InitSupportedMeasurementCombination();
         InitSupportedMeasurementInfo();
         otdrProperties = OtdrProperties.CreateInstance();
      }

      internal void SetMatchingRule() {
         // Returns without change when the property is null or holds some other
         // IFileMatchingInformation implementation.
         if (FileMatchingInformation is not FileMatchingInformation current)
            return;
         // Stored values 0 and 1 both select matching by file content; any other value switches
         // automatic matching off.
         current.CurrentMatchingRule = OtdrProperties.CreateInstance().AutomaticFileMatchingRule switch {
            0 => FileMatchingRule.ByInformationPresentInFile,
            1 => FileMatchingRule.ByInformationPresentInFile,
            _ => FileMatchingRule.None
         };
      }

      private void InitHelperProperties() {
         FileServices = new FileServices(this);
         FileMatchingInformation = new FileMatchingInformation();
         ProjectPropertiesServices = new ProjectPropertiesServices();
         ExcelReportingServices = new ExcelReportingServices();
      }

      private void InitSupportedMeasurementInfo() {
         // The indexer throws KeyNotFoundException if InitSupportedFilterIndex has not yet added
         // the "OTDR" entry.
         SupportedMeasurementTypeInfo supportedMeasurementTypeInfo = new SupportedMeasurementTypeInfo {
            Name = Resource.OTDR_MeasurementDetails,
            SupportedFilterIndex = supportedFilterIndex["OTDR"]
         };
         supportedMeasurementTypeInfo.SupportedExtensions.AddRange(supportedFileExtensions);
         List<FieldOfApplication> fieldOfApplications = new List<FieldOfApplication> { FieldOfApplication.TransmissionExperiment };
         // The type gets its own copy of the one-element list.
         supportedMeasurementTypeInfo.SupportedFoa = new List<FieldOfApplication>(fieldOfApplications);
         supportedMeasurementTypeInfo.SupportedMeasurementType = "OTDR";
         SupportedMeasurementInfo.Add(supportedMeasurementTypeInfo);
      }

      private void InitSupportedMeasurementCombination() {
         SupportedMeasurementCombination.Add("OTDR");
         SupportedMeasurementCombination.Add("BDR");
         // Both orders of the pair are listed, so a lookup finds the combination in either form.
         SupportedMeasurementCombination.Add("OTDR,BDR");
         SupportedMeasurementCombination.Add("BDR,OTDR");
      }

      private void InitSupportedFilterIndex() {
         Dictionary<string, MeasurementDirection> dictionary = new Dictionary<string, MeasurementDirection>();
         // Trace: commas become semicolons, then ";*.B_A" is removed, leaving
         // "*.trc;*.trcx;*.sor;*.bdr;*.ftb100;*.ftb300;*.A_B".
         string abPatterns = "*.trc,*.trcx,*.sor,*.bdr,*.ftb100,*.ftb300,*.A_B,*.B_A".Replace(",", ";").Replace(";*.B_A", string.Empty);
         // Forms a label and a pattern list separated by "|", with the label showing the same
         // patterns in parentheses.
         string abFilter = "(" + abPatterns + ")|" + abPatterns;
         string key1 = "OTDR A->B " + abFilter;
         dictionary.Add(key1, MeasurementDirection.AB);
         // Trace: removing ";*.A_B" and ";*.trcx" leaves
         // "*.trc;*.sor;*.bdr;*.ftb100;*.ftb300;*.B_A", so B->A offers no .trcx files.
         string baPatterns = "*.trc,*.trcx,*.sor,*.bdr,*.ftb100,*.ftb300,*.A_B,*.B_A".Replace(",", ";").Replace(";*.A_B", string.Empty).Replace(";*.trcx", string.Empty);
         string baFilter = "(" + baPatterns + ")|" + baPatterns;
         string key2 = "OTDR B->A " + baFilter;
         dictionary.Add(key2, MeasurementDirection.BA);
         supportedFilterIndex.Add("OTDR", dictionary);
      }

      private void InitSupportedFileExtensions() {
         // Example: "*.A_B" is lower-cased to "*.a_b" and its "*" is stripped to give ".a_b".
         // Unlike the filter strings, these keep no upper case.
         List<string> list = new List<string>("*.trc,*.trcx,*.sor,*.bdr,*.ftb100,*.ftb300,*.A_B,*.B_A".Split(",".ToCharArray()));
         foreach (string str in list)
            supportedFileExtensions.Add(str.ToLower().Replace("*", ""));
      }

      public IFastReporterServicesProvider FastReporterHaServiceProvider { get; set; }

      public virtual void InitPlug() {
         // FastReporterHaServiceProvider must be assigned before InitPlug runs, because its
         // current value is copied here.
         ServiceRepository.FastReporterHaService = FastReporterHaServiceProvider;
         ServiceRepository.AddService(this, typeof(OtdrPlugServices));
         // otdrProperties is created as the last step of the constructor, so it is already set by
         // the time it is registered here.
         ServiceRepository.AddService<IPrecisionService>(otdrProperties);
         ServiceRepository.AddService<IColumnsVisibility>(new ColumnsVisibility());
         ServiceRepository.AddService<IOtdrPlugSetting>(new OtdrPlugSetting());
         OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
      }

      public IFileServices FileServices { get; private set; }
      public IProjectPropertiesServices ProjectPropertiesServices { get; private set; }
      public IFileMatchingInformation FileMatchingInformation { get; private set; }
      public IReportingServices ReportingServices { get; protected set; }
      public IExcelReportingServices ExcelReportingServices { get; private set; }

   }
}
