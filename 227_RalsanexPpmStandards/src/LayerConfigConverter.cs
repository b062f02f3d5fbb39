/*
 * Serializes a sequence of Layer objects to JSON, wraps the JSON in an HS256-signed JWS token with
 * a fixed key, and returns the token as UTF-8 bytes. The reverse path turns the bytes back into
 * the token string, decodes it with the same key and deserializes a list of layers.
 */
using System.Collections.Generic;
using System.Text;
using JosePCL;
using Ralsanex.Ppm.Data;
using Newtonsoft.Json;

namespace Ralsanex.Ppm.Standards
{
	public static class LayerConfigConverter
	{
		/// <summary>
		/// Both directions use this key, so bytes produced here only decode with the matching
		/// value.
		/// </summary>
		private static readonly byte[] secretKey = Encoding.UTF8.GetBytes("SIGNING-KEY-PLACEHOLDER-32-BYTES");

		public static byte[] ConvertToByteArray(IEnumerable<Layer> layerConfigs)
		{
			var jws = ConvertToJws(layerConfigs);
			return Encoding.UTF8.GetBytes(jws);
		}

		private static string ConvertToJws(IEnumerable<Layer> layerConfigs)
		{
			var json = JsonConvert.SerializeObject(layerConfigs);
			return Jwt.Encode(json, JosePCL.JwsAlgorithms.HS256, secretKey);
		}

		public static IEnumerable<Layer> ConvertToLayerConfigs(byte[] byteArray)
		{
			var jws = Encoding.UTF8.GetString(byteArray);
			return ConvertToLayerConfigs(jws);
		}

		private static IEnumerable<Layer> ConvertToLayerConfigs(string jws)
		{
			var json = Jwt.Decode(jws, secretKey);
			return JsonConvert.DeserializeObject<List<Layer>>(json);
		}
	}
}
