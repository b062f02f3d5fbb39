/*
 * Supports loading thresholds: it maps old threshold-set names to their current standard names,
 * moves a single legacy Name into Names, builds a threshold set from a standard key, and reads a
 * default setup from a resource embedded in this assembly. ConvertOldName is applied both when
 * fixing old thresholds and before a standard key is looked up, so either spelling finds the same
 * standard.
 */
using System;
using System.IO;
using System.Reflection;
using Ralsanex.Otdr;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Olm {
  public static class ThresholdsConfigHelper {
    /// <summary>
    /// Manifest resource names join this prefix and the file name, giving
    /// "Ralsanex.Olm.ThresholdConfigs.DefaultSetup.iolmcfg".
    /// </summary>
    private const string CONFIG_RESOURCE_PATH = "Ralsanex.Olm.ThresholdConfigs.";
    private const string CONFIG_RESOURCE_DEFAULT_SETUP = "DefaultSetup.iolmcfg";

    private const string CONFIG_DEFAULT_SETUP_ID = "DefaultSetup";

    public static string DefaultSetupId {
      get {
        return CONFIG_DEFAULT_SETUP_ID;
      }
    }

    /// <summary>
    /// Names not listed are returned unchanged, and several old spellings map to one name, e.g.
    /// "ISO_IEC 11801-2010_OSP" and "ISO_IEC 11801-2010_ISP" both become "ISO/IEC 11801-2010".
    /// </summary>
    internal static string ConvertOldName(string thresholdsName) {
      switch (thresholdsName) {
        case "ANSI_TIA-568-C3_ISP":
          thresholdsName = "TIA-568-C.3 Inside Plant";
          break;
        case "ANSI_TIA-568-C3_OSP":
          thresholdsName = "TIA-568-C.3 Outside Plant";
          break;
        case "ISO_IEC 11801-2002 Fiber Link":
          thresholdsName = "ISO/IEC 11801-2002";
          break;
        case "ISO_IEC 11801-2002 OF-2000 CH":
          thresholdsName = "ISO/IEC 11801-2002 OF-2000 CH";
          break;
        case "ISO_IEC 11801-2002 OF-300 CH":
          thresholdsName = "ISO/IEC 11801-2002 OF-300 CH";
          break;
        case "ISO_IEC 11801-2002 OF-500 CH":
          thresholdsName = "ISO/IEC 11801-2002 OF-500 CH";
          break;
        case "ISO_IEC 11801 - 2010_OS2_OMx":
        case "ISO_IEC 11801 - 2010_OS1_OMx":
        case "ISO_IEC 11801-2010_OS2_OMx":
        case "ISO_IEC 11801-2010_OS1_OMx":
        case "ISO_IEC 11801-2010_OSP":
        case "ISO_IEC 11801-2010_ISP":
          thresholdsName = "ISO/IEC 11801-2010";
          break;
        case "ISO_IEC 14763-3 _2011_OS2_OMx":
        case "ISO_IEC 14763-3 _2011_OS1_OMx":
        case "ISO_IEC 14763 - 3 _2011_OS2_OMx":
        case "ISO_IEC 14763 - 3 _2011_OS1_OMx":
          thresholdsName = "ISO/IEC 14763-3:2011";
          break;
        case "JIS X5150-2004 Fiber Link":
          thresholdsName = "JIS X5150-2004";
          break;
      }
      return thresholdsName;
    }

    /// <summary>
    /// Acts only when Names is empty and Name is set: the converted name becomes the single entry
    /// of Names and Name is cleared, so a second call changes nothing.
    /// </summary>
    internal static void FixOldThresholds(Thresholds thresholds) {
      if (thresholds != null) {
        if (thresholds.Names == null || thresholds.Names.Length == 0) {
          if (!string.IsNullOrEmpty(thresholds.Name)) {
            thresholds.Names = new string[] { ConvertOldName(thresholds.Name) };
            thresholds.Name = string.Empty;
          }
        }
      }
    }

    /// <summary>
    /// Get a copy of a certified builtin Thresholds. 
    /// </summary>
    public static Thresholds GetCertifiedThresholdsFromName(string thresholdsName, bool withGlobalThresholds) {
      string thresholdName = ConvertOldName(thresholdsName);
      // Only the OTDR collection is filled from the standard; the other collections come from the
      // constructor, empty.
      BasicThresholdCollection tEx = withGlobalThresholds ? BasicThresholdCollection.BuildBasicThresholdCollectionWithGlobalThresholdsFromStandardByKey(thresholdName) : BasicThresholdCollection.BuildBasicThresholdCollectionFromStandardByKey(thresholdName);
      Thresholds newDefaultThresholds = new Thresholds() { Otdr = tEx };
      return newDefaultThresholds;
    }

    /// <summary>
    /// Returns the first unidirectional measurement when the resource holds one, otherwise the AB
    /// direction of the first bidirectional measurement, and null when the resource is missing or
    /// both lists are empty.
    /// </summary>
    internal static OlmMeasurement GetDefaultSetup() {
      Assembly assembly = Assembly.GetExecutingAssembly();
      using (Stream stream = assembly.GetManifestResourceStream(CONFIG_RESOURCE_PATH + CONFIG_RESOURCE_DEFAULT_SETUP)) {
        if (stream != null) {
          OlmData olmData = OlmStorage.Load(stream);
          if (IsOlmDataValid(olmData)) {
            return olmData.OlmMeasures[0];
          } else if (IsOlmDataBidirectionalValid(olmData)) {
            return olmData.OlmBidirectionalMeasures[0].MeasurementAB;
          }
        }
        return null;
      }
    }

    private static bool IsOlmDataValid(OlmData olmData) {
      return !(olmData == null || olmData.OlmMeasures == null|| olmData.OlmMeasures.Count <= 0);
    }

    private static bool IsOlmDataBidirectionalValid(OlmData olmData) {
      return !(olmData == null || olmData.OlmBidirectionalMeasures == null || olmData.OlmBidirectionalMeasures.Count <= 0);
    }
  }
}
