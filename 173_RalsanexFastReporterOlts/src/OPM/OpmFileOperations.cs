/*
 * Reads and writes OPM optical measurements as JSON. Reading and writing both take their
 * serializer options from SerializationHelper, so saved files use the same settings the reader
 * expects.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Helpers;
using Com.Dorlerex.Models.Opm;
using System.IO;
using System.Text.Json;

namespace Ralsanex.FastReporter.Olts.OPM
{
    public static class OpmFileOperations
    {
        /// <summary>
        /// reads an olts opm measurement from a json file
        /// </summary>
        /// <param name="filename">the file name to be read</param>
        /// <returns>the deserialized optical measurement</returns>
        public static OpticalMeasurement FromJsonFile(string filename)
        {
            OpticalMeasurement opticalMeasurement;
            // OpmResult is registered under TypeID "OPM" on every call, before the JSON is
            // deserialized.
            var opmFile = new RegistryEntry() { TypeID = "OPM" };
            MeasurementRegistry.Register(typeof(OpmResult), opmFile);

            using (var reader = File.OpenText(filename))
            {
                var contents = reader.ReadToEnd();

                var options = SerializationHelper.CreateJsonSerializerOptions();

                opticalMeasurement = JsonSerializer.Deserialize<OpticalMeasurement>(contents, options);
            }

            return opticalMeasurement;
        }

        public static bool ValidateMeasurementTypeSubType(OpticalMeasurement opticalMeasurement)
        {
            // Returns true only for the exact, case-sensitive type "OPM". A null measurement or a
            // missing type returns false.
            if ((opticalMeasurement?.Measurement?.Type ??string.Empty).Equals("OPM"))
            {
                return true;
            }
            return false;
        }

        internal static string ToOpticalJson(OpticalMeasurement data)
        {
            var options = SerializationHelper.CreateJsonSerializerOptions();

            return JsonSerializer.Serialize(data, options);
        }
        public static void ToJsonFile(OpticalMeasurement data, string filename)
        {
            // File.CreateText creates the file or overwrites an existing one. The JSON is written
            // in a single string.
            using (var writer = File.CreateText(filename))
            {
                var serialized = ToOpticalJson(data);

                writer.Write(serialized);
                writer.Flush();
                writer.Close();
            }
        }
    }
}
