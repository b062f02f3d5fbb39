/*
 * Performs the same JWS-over-UTF-8 round trip as LayerConfigConverter, but for test configurations
 * and with stricter parsing on the way back in.
 */
using JosePCL;
using Ralsanex.Opm.Conversion;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Ppm.TestConfigurations.Conversion
{
    public class PpmTestConfigConverter : JwsBytesConverter, IPpmTestConfigConverter
    {
        public byte[] ConvertToByteArray(IEnumerable<PpmTestConfigDataModel> testConfigs)
        {
            var jws = ConvertToJws(testConfigs);

            return Encoding.UTF8.GetBytes(jws);
        }

        private static string ConvertToJws(IEnumerable<PpmTestConfigDataModel> testConfigs)
        {
            var testConfigJson = JsonConvert.SerializeObject(testConfigs);

            // The serialized JSON array becomes the token payload, and the resulting string is
            // what ConvertToByteArray encodes.
            return Jwt.Encode(testConfigJson, JwsAlgorithms.HS256, SecretKey);
        }

        public IEnumerable<PpmTestConfigDataModel> ConvertToPpmTestConfigs(byte[] byteArray)
        {
            return ConvertToPpmTestConfigs(Encoding.UTF8.GetString(byteArray));
        }

        private static IEnumerable<PpmTestConfigDataModel> ConvertToPpmTestConfigs(string jws)
        {
            var testConfigJson = Jwt.Decode(jws, SecretKey);

            // MissingMemberHandling.Error makes deserialization throw a JsonSerializationException
            // when the payload has a property that PpmTestConfigDataModel lacks, such as an extra
            // "Foo" field; the layer converter would ignore that field.
            var testConfigs = JsonConvert.DeserializeObject<List<PpmTestConfigDataModel>>(testConfigJson, 
                new JsonSerializerSettings
                {
                    MissingMemberHandling = MissingMemberHandling.Error
                });

            return testConfigs;
        }
    }
}
