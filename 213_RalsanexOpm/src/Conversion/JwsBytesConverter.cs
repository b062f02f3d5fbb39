using System.Text;

namespace Ralsanex.Opm.Conversion
{
    /// <summary>
    /// Base of the converters whose files are HS256-signed JWS: holds the signing key.
    /// </summary>
    public abstract class JwsBytesConverter
    {
        protected static readonly byte[] SecretKey = Encoding.UTF8.GetBytes("SIGNING-KEY-PLACEHOLDER-32-BYTES");
    }
}
