/*
 * Keeps two process-wide plug-in registries: one maps a lower-cased file extension to every plug
 * registered for it, and the other maps a lower-cased measurement combination name to the first
 * plug that claimed it. The registration methods must run before the lookups, because until then
 * every lookup finds nothing. Keys are lower-cased on the way in and on the way out, so matching
 * ignores case.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;

namespace FastReporter.BL.PlugOperations;

public static class PlugOperationServices
{
    public static Dictionary<string, IPlugService> MeasurementCombinationDictionary { get; } = new Dictionary<string, IPlugService>();

    public static Dictionary<string, List<IPlugService>> FileExtensionDictionary { get; } = new Dictionary<string, List<IPlugService>>();


    public static List<IPlugService> GetPlugBySupportedFileExtension(string fileExtension)
    {

        // The method returns the registry's own list rather than a copy, so a caller who changes
        // it changes later lookups. An unknown extension gets a new empty list instead of null.
        if (FileExtensionDictionary.TryGetValue(fileExtension.ToLower(), out List<IPlugService> listOfPlugs))
        {
            return listOfPlugs;
        }
        else
        {
            return new List<IPlugService>();
        }
    }

    public static void AddPlugToSupportedFileExtension(string extension, IPlugService plug)
    {
        if (!FileExtensionDictionary.TryGetValue(extension.ToLower(), out List<IPlugService> listOfPlugs))
        {
            listOfPlugs = new List<IPlugService>();
            FileExtensionDictionary.Add(extension.ToLower(), listOfPlugs);
        }

        // If the same plug is registered twice for one extension, even as ".SOR" and ".sor", only
        // one entry is kept.
        if (!listOfPlugs.Contains(plug))
        {
            listOfPlugs.Add(plug);
        }
    }


    /// <summary>
    /// The first plug to claim a combination keeps it, and later plugs naming it are skipped. Where
    /// is evaluated lazily, item by item, so a plug that lists both "OTDR" and "otdr" adds only the
    /// first and never hits a duplicate-key Add.
    /// </summary>
    public static void MapMeasurementCombinationWithPlug(IPlugService iPlug)
    {
        //Fill in the MeasurementCombinationDictionary with available measurement combination with Name as Key and IPlugService as Value
        foreach (var supportedMeasurementType in iPlug.SupportedMeasurementCombination.Where(supportedMeasurementType => !MeasurementCombinationDictionary.ContainsKey(supportedMeasurementType.ToLower())))
        {
            MeasurementCombinationDictionary.Add(supportedMeasurementType.ToLower(), iPlug);
        }
    }

    public static IPlugService? GetPlugBySupportedMeasurementCombination(string measurementType)
    {
        MeasurementCombinationDictionary.TryGetValue(measurementType.ToLower(), out IPlugService? plugService);
        return plugService;
    }

    public static List<IPlugService> GetListOfPLugsBySupportedMeasurementCombination(string selectedMeasurementTypes)
    {
        char[] comma = ",".ToCharArray();
        // The split does no trimming, so in "OTDR, iOLM" the second name is looked up as " iolm"
        // with its leading space.
        string[] selectedMeasurementComb = selectedMeasurementTypes.Split(comma);

        List<IPlugService> listOfPlugService = new List<IPlugService>();

        foreach (var measurementCombinationType in selectedMeasurementComb)
        {

            IPlugService? plugService = GetPlugBySupportedMeasurementCombination(measurementCombinationType);

            // Names that match no plug are dropped. A plug that serves several of the names is
            // added once, at the position of its first match, so "otdr,iolm,OTDR" gives at most
            // two plugs.
            if (plugService is not null && !listOfPlugService.Contains(plugService))
            {
                listOfPlugService.Add(plugService);
            }
        }
        return listOfPlugService;
    }
}
