/*
 * Maps a PPM measurement onto the SQLite-net table "Measurement", adding columns to the base row
 * model. Object-valued properties are marked [Ignore] and are persisted instead through paired
 * string properties. Each getter serializes the object with Newtonsoft.Json on every read, and
 * each setter deserializes on every write, so the object and its JSON column stay in step.
 */
using Ralsanex.Opm.Measurements;
using Newtonsoft.Json;
using SQLite;

namespace Ralsanex.Ppm.Measurements
{
    [Table("Measurement")]
    public class PpmMeasurementSqLiteModel : MeasurementSqLiteModel
    {
        [Ignore]
        public TestConfigurations.PpmTestConfigDataModel TestConfig
        {
            get;
            set;
        }
        public string TestConfigJson
        {
            // A null TestConfig is stored as the text "null", which deserializes back to null, so
            // absent values round-trip.
            get { return JsonConvert.SerializeObject(TestConfig); }
            set { TestConfig = JsonConvert.DeserializeObject<TestConfigurations.PpmTestConfigDataModel>(value); }
        }

        public UpstreamStatus UpstreamStatus { get; set; }

        public Signal UpstreamSignal { get; set; }

        public bool ReferenceIsEdited { get; set; }

        [Ignore]
        public PonMeasurementJsonModel PowerPonMeasurement { get; set; }
        public string PowerPonMeasurementJson
        {
            get { return JsonConvert.SerializeObject(PowerPonMeasurement); }
            set { PowerPonMeasurement = JsonConvert.DeserializeObject<PonMeasurementJsonModel>(value); }
        }

        [Ignore]
        public PonMeasurementJsonModel ReferencePonMeasurement { get; set; }
        public string ReferencePonMeasurementJson
        {
            get { return JsonConvert.SerializeObject(ReferencePonMeasurement); }
            set { ReferencePonMeasurement = JsonConvert.DeserializeObject<PonMeasurementJsonModel>(value); }
        }

        [Ignore]
        public PpmTestResultJsonModel TestResult { get; set; }
        public string TestResultJson
        {
            get { return JsonConvert.SerializeObject(TestResult); }
            set { TestResult = JsonConvert.DeserializeObject<PpmTestResultJsonModel>(value); }
        }
    }
}
