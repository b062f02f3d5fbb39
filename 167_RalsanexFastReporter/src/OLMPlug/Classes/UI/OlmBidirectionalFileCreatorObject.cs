/*
 * Holds static settings for creating bidirectional files, each with a default value. Also provides
 * an IOlmBidirUtilities implementation whose virtual bidirectional lookup returns the current
 * selection from the measurement selection service.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Interface;

using System.Data;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI;

/// <summary>
/// All properties are static, so one set of values is shared across the process. FileNameType
/// defaults to "ABName", KeepOriginalFilesInProject to true, the two supported-type keys to their
/// own strings, and the rest to empty strings.
/// </summary>
public class OlmBiDirectionalFileCreatorObject
{
    #region Properties
    public static String IdentifierSeparator { get; set; } = String.Empty;
    public static String AutoNameSuffix { get; set; } = String.Empty;
    public static String AutoNamePrefix { get; set; } = String.Empty;
    public static String FileNameType { get; set; } = "ABName";
    public static String FileExtension { get; set; } = String.Empty;
    public static String FileDirectory { get; set; } = String.Empty;
    public static String DocumentationTypeSupported { get; set; } = "atobdocumentationsupported";
    public static String ThresholdTypeSupported { get; set; } = "atobthresholdsupported";
    public static Boolean KeepOriginalFilesInProject { get; set; } = true;
    #endregion
}

public sealed class OlmBidirUtilities : IOlmBidirUtilities
{
    /// <summary>
    /// The selection is fetched from the service on each call; the argument plays no part in the
    /// result.
    /// </summary>
    public List<IMeasurement> GetVirtualBdrMeasurement(List<IMeasurement> selectedOlmMeasurement)
    {
        return Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.FastReporterHaService
            .GetService<IMeasurementSelectionService>().SelectedMeasurements;
    }

    public void GetAbBaDirectionMeasurements(out List<IMeasurement> baDirectionMeasurements,
        out List<IMeasurement> abDirectionMeasurements)
    {
        // Callers receive two new empty lists.
        baDirectionMeasurements = new List<IMeasurement>();
        abDirectionMeasurements = new List<IMeasurement>();
    }

    public List<MatchedFilePair> GetMatchedFilePair(List<IMeasurement> abDirectionFileList,
        List<IMeasurement> baDirectionFileList, DataTable matchedDataTable)
    {
        return null;
    }
}
