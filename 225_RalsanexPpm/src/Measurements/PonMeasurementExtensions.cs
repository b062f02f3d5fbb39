/*
 * Copies PonMeasurement objects by a JSON round trip and shifts every wavelength value by a random
 * offset. CopyAndRandomize combines both steps, so the source is left unchanged.
 */
using System;
using System.Collections.ObjectModel;
using Ralsanex.Opm.Measurements;
using Newtonsoft.Json;

namespace Ralsanex.Ppm.Measurements
{
    internal static class PonMeasurementExtensions
    {
        public static PonMeasurement Copy(this PonMeasurement source)
        {
            // Newtonsoft rebuilds a new object graph from the serialized text. A null source
            // serializes to "null" and comes back as null.
            return JsonConvert.DeserializeObject<PonMeasurement>(JsonConvert.SerializeObject(source));
        }

        private static readonly Random _random = new Random();
        public static void Randomize(this PonMeasurement source, double minimum, double maximum)
        {
           foreach(var channel in source.ChannelMeasurements)
           {
               foreach (var wavelength in channel.WavelengthMeasurements)
               {
                   // The offset lies in [minimum, maximum). For example, minimum -0.5, maximum 0.5
                   // and NextDouble 0.25 give 0.25 × 1.0 − 0.5 = −0.25.
                   wavelength.Value = wavelength.Value + (_random.NextDouble() * (maximum - minimum) + minimum);
               }
           }
        }
        public static PonMeasurement CopyAndRandomize(this PonMeasurement source, double min, double max)
        {
            var result = source.Copy();
            result.Randomize(min, max);
            return result;
        }
    }

    public class PonMeasurementJsonModel
    {
        public int SchemaVersion { get; set; }

        public Collection<ChannelMeasurementJsonModel> ChannelMeasurements { get; set; }
    }
}
