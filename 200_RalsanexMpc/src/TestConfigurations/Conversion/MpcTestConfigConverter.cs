/*
 * Converts MPC test configs to and from a signed byte form. On export, the list is serialized to
 * JSON, wrapped in an HS256 JWS with the base class's SecretKey, and encoded as UTF-8. Import
 * reverses these steps with the same key. Deserialization is strict, so any JSON property the
 * model does not have makes it fail.
 */
using System.Collections.Generic;
using System.Text;
using JosePCL;
using Ralsanex.Opm.Conversion;
using Newtonsoft.Json;

namespace Ralsanex.Mpc.TestConfigurations.Conversion
{
    public class MpcTestConfigConverter : JwsBytesConverter, IMpcTestConfigConverter
    {
        public byte[] ConvertToByteArray(IEnumerable<MpcTestConfigDataModel> testConfigs)
        {
            var jws = ConvertToJws(testConfigs);
            var byteArray = Encoding.UTF8.GetBytes(jws);
            return byteArray;
        }

        private static string ConvertToJws(IEnumerable<MpcTestConfigDataModel> testConfigs)
        {
            var jsonText = JsonConvert.SerializeObject(testConfigs);
            // The signature ties the JSON to SecretKey; on import it is checked by decoding with
            // that same key.
            var jws = Jwt.Encode(jsonText, JwsAlgorithms.HS256, SecretKey);
            return jws;
        }

        public IEnumerable<MpcTestConfigDataModel> ConvertToMpcTestConfigs(byte[] byteArray)
        {
            var jws = Encoding.UTF8.GetString(byteArray);
            return ConvertToMpcTestConfigs(jws);
        }

        private static IEnumerable<MpcTestConfigDataModel> ConvertToMpcTestConfigs(string jws)
        {
            var jsonText = Jwt.Decode(jws, SecretKey);
            var mpcTestConfigs =
                JsonConvert.DeserializeObject<List<MpcTestConfigDataModel>>(jsonText,
                    new JsonSerializerSettings {MissingMemberHandling = MissingMemberHandling.Error});
            return mpcTestConfigs;
        }
    }
}
