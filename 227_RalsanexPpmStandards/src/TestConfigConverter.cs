/*
 * Serializes a sequence of TestConfig objects to JSON, signs the JSON as an HS256 JWS token with a
 * fixed key, and returns the token as UTF-8 bytes. The reverse path decodes the bytes with the
 * same key and deserializes a list of test configurations, so both directions must share the key.
 */
using System.Collections.Generic;
using JosePCL;
using Ralsanex.Ppm.Data;
using Newtonsoft.Json;
using System.Text;

namespace Ralsanex.Ppm.Standards
{
	public static class TestConfigConverter
	{
		/// <summary>
		/// The same key signs in ConvertToJws and is used again when decoding.
		/// </summary>
		private static readonly byte[] secretKey = Encoding.UTF8.GetBytes("SIGNING-KEY-PLACEHOLDER-32-BYTES");

		public static byte[] ConvertToByteArray(IEnumerable<TestConfig> testConfigs)
		{
			var jws = ConvertToJws(testConfigs);
			return Encoding.UTF8.GetBytes(jws);
		}

		private static string ConvertToJws(IEnumerable<TestConfig> testConfigs)
		{
			var json = JsonConvert.SerializeObject(testConfigs);
			return Jwt.Encode(json, JosePCL.JwsAlgorithms.HS256, secretKey);
		}

		public static IEnumerable<TestConfig> ConvertToTestConfigs(byte[] byteArray)
		{
			var jws = Encoding.UTF8.GetString(byteArray);
			return ConvertToTestConfigs(jws);
		}

		private static IEnumerable<TestConfig> ConvertToTestConfigs(string jws)
		{
			var json = Jwt.Decode(jws, secretKey);
			return JsonConvert.DeserializeObject<List<TestConfig>>(json);
		}
	}
}
