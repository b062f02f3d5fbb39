/*
 * Reads and writes job definitions as JSON files. Cloud definitions and saved test unit
 * definitions are each deserialized and passed through JobDefinitionValidator before being
 * returned. WriteJobDefinition saves a test unit definition using the shared serializer settings
 * from CreateJsonSerializerOptions.
 */
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Ralsanex.FastReporter.Instrument.Helpers;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob;

internal static class JobDefinitionIoOperation
{
    /// <summary>
    /// Reading the file happens outside the try block, so file errors reach the caller; only a
    /// deserialization failure becomes the invalid-definition message. When validation fails,
    /// errorMessage holds the validator's message.
    /// </summary>
    public static CloudJobDefinition ReadOfflineJobDefinition(string cloudJobPath, out string errorMessage)
    {
        errorMessage = string.Empty;
        
        string cloudJsonString = File.ReadAllText(cloudJobPath);

        JsonSerializerOptions deserialisingOptions = CreateJsonSerializerOptions();
        // This converter is added only for cloud reads, on top of the shared settings.
        deserialisingOptions.Converters.Add(new NumberToStringConverter());
        
        CloudJobDefinition cloudJobDefinition;
        try
        {
            cloudJobDefinition = JsonSerializer.Deserialize<CloudJobDefinition>(cloudJsonString, deserialisingOptions); 
        }
        #pragma warning disable CA1031
        catch
        {
            errorMessage = Resources.Message_InvalidJobDefinition;
            return null;
        }
        #pragma warning restore CA1031

        if (JobDefinitionValidator.ValidateCloudJobDefinition(cloudJobDefinition, out errorMessage))
        {
            return cloudJobDefinition;
        }

        return null;
    }
    
    /// <summary>
    /// Returns null for any failure, including a missing file, bad JSON or a definition that fails
    /// validation, and discards the validation message. It uses default serializer options rather
    /// than the shared ones, so property names must match case exactly. The validator may write a
    /// valid definition back to disk before it is returned.
    /// </summary>
    public static OfflineJobDefinition ReadTestUnitJobDefinition(string filePath)
    {
        try
        {
            string jsonString = File.ReadAllText(filePath);
            JsonSerializerOptions options = new JsonSerializerOptions();
            TestUnitJobDefinition testUnitJobDefinition = JsonSerializer.Deserialize<TestUnitJobDefinition>(jsonString, options);

            if (!JobDefinitionValidator.IsTestUnitJobDefinitionValid(testUnitJobDefinition, filePath, out _))
            {
                return null;
            }
            
            return new OfflineJobDefinition(testUnitJobDefinition, filePath, false);
        }
        #pragma warning disable CA1031
        catch
        {
            return null;
        }
        #pragma warning restore CA1031
    }

    public static void WriteJobDefinition(TestUnitJobDefinition testUnitJobDefinition, string filePath)
    {
        string directory = Path.GetDirectoryName(filePath);
        // Creates the target folder first so that File.WriteAllText does not fail on a missing
        // directory.
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }

        JsonSerializerOptions serializingOptions = CreateJsonSerializerOptions();
        string jsonString = JsonSerializer.Serialize(testUnitJobDefinition, serializingOptions);
        File.WriteAllText(filePath, jsonString);
    }

    /// <summary>
    /// Under the shared settings, names match without regard to case, trailing commas are accepted,
    /// null properties are left out when writing, enums are read and written as strings, and dates
    /// use the given format.
    /// </summary>
    private static JsonSerializerOptions CreateJsonSerializerOptions()
    {
        return new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            AllowTrailingCommas = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Converters =
            {
                new JsonStringEnumConverter(),
                new CustomDateTimeConverter("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'FFFZ")
            }
        };
    }
}
