using Ralsanex.Mpc.Instruments;
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Measurements;

using Newtonsoft.Json;

using SQLite;

namespace Ralsanex.Mpc.Measurements
{
    /// <summary>
    /// This is the data model of the <see cref="MpcMeasurement"/> used for storing data in the SQLite database.
    /// Properties marked with <see cref="IgnoreAttribute"/> are stored as JSON strings.
    /// </summary>
    [Table("MpcMeasurement")]
    public class MpcMeasurementSqLiteModel : MeasurementSqLiteModel
    {
        /// <summary>
        /// Gets and sets the <see cref="MpcTestConfigDataModel"/>
        /// </summary>
        [Ignore]
        public MpcTestConfigDataModel TestConfig { get; set; }

        /// <summary>
        /// Stored column for TestConfig: the getter serializes and the setter deserializes, so
        /// SQLite sees only the string.
        /// </summary>
        public string TestConfigJson
        {
            get => JsonConvert.SerializeObject(TestConfig);
            set => TestConfig = JsonConvert.DeserializeObject<MpcTestConfigDataModel>(value);
        }

        /// <summary>
        /// Gets and sets the <see cref="DetectorKind"/>.
        /// </summary>
        public DetectorKind DetectorKind { get; set; }

        /// <summary>
        /// Gets and sets the TX channel.
        /// </summary>
        [Ignore]
        public MpcChannelJsonModel TxChannel { get; set; }

        /// <summary>
        /// Reading this property serializes anew each time; assigning it replaces TxChannel with a
        /// fresh object.
        /// </summary>
        public string TxChannelJson
        {
            get => JsonConvert.SerializeObject(TxChannel);
            set => TxChannel = JsonConvert.DeserializeObject<MpcChannelJsonModel>(value);
        }

        /// <summary>
        /// Gets and sets the <seealso cref="MpcChannelJsonModel"/>.
        /// </summary>
        [Ignore]
        public MpcChannelJsonModel RxChannel { get; set; }

        /// <summary>
        /// Same JSON round trip as the TX column, for the receive channel.
        /// </summary>
        public string RxChannelJson
        {
            get => JsonConvert.SerializeObject(RxChannel);
            set => RxChannel = JsonConvert.DeserializeObject<MpcChannelJsonModel>(value);
        }

        /// <summary>
        /// Gets and sets the <seealso cref="MpcTestResultJsonModel"/>.
        /// </summary>
        [Ignore]
        public MpcTestResultJsonModel TestResult { get; set; }

        /// <summary>
        /// The verdict is stored inside this JSON, taken from the result when the model was built.
        /// </summary>
        public string TestResultJson
        {
            get => JsonConvert.SerializeObject(TestResult);
            set => TestResult = JsonConvert.DeserializeObject<MpcTestResultJsonModel>(value);
        }
    }
}
