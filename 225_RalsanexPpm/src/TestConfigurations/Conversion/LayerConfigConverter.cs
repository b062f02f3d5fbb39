/*
 * Turns a list of layer configurations into the UTF-8 bytes of a compact JWS token signed with
 * HS256 under the base class's SecretKey, and reverses it: bytes to string, token to JSON payload,
 * JSON to list.
 */
using JosePCL;
using Ralsanex.Opm.Conversion;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Ppm.TestConfigurations.Conversion
{
    public class LayerConfigConverter : JwsBytesConverter, ILayerConfigConverter
    {
        public byte[] ConvertToByteArray(IEnumerable<LayerConfigDataModel> layerConfigs)
        {
            var jws = ConvertToJws(layerConfigs);

            return Encoding.UTF8.GetBytes(jws);
        }

        private static string ConvertToJws(IEnumerable<LayerConfigDataModel> layerConfigs)
        {
            var layerConfigJson = JsonConvert.SerializeObject(layerConfigs);

            return Jwt.Encode(layerConfigJson, JwsAlgorithms.HS256, SecretKey);
        }

        public IEnumerable<LayerConfigDataModel> ConvertToLayerConfigs(byte[] byteArray)
        {
            return ConvertToLayerConfigs(Encoding.UTF8.GetString(byteArray));
        }

        private static IEnumerable<LayerConfigDataModel> ConvertToLayerConfigs(string jws)
        {
            // Decoded with the same SecretKey used for encoding, so both directions depend on that
            // shared key.
            var layerConfigJson = Jwt.Decode(jws, SecretKey);

            // Default Newtonsoft settings, so JSON members with no matching property are ignored,
            // unlike in PpmTestConfigConverter.
            var layerConfigs = JsonConvert.DeserializeObject<List<LayerConfigDataModel>>(layerConfigJson);

            return layerConfigs;
        }
    }
}
