// Stand-in for JosePCL (not served): its compact JWS calls go to the served jose-jwt package.
using System.Collections.Generic;

namespace JosePCL
{
    public static class JwsAlgorithms
    {
        public const string HS256 = "HS256";
    }

    public static class Jwt
    {
        private static readonly Dictionary<string, Jose.JwsAlgorithm> Algorithms = new Dictionary<string, Jose.JwsAlgorithm>
        {
            { JwsAlgorithms.HS256, Jose.JwsAlgorithm.HS256 }
        };

        /// <summary>Signs the payload into a compact JWS.</summary>
        public static string Encode(string payload, string algorithm, byte[] key)
            => Jose.JWT.Encode(payload, key, Algorithms[algorithm]);

        /// <summary>Returns the payload after checking the signature; a wrong signature throws.</summary>
        public static string Decode(string token, byte[] key)
            => Jose.JWT.Decode(token, key);
    }
}
