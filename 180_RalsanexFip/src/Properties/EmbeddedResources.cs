namespace Ralsanex.Fip.Properties
{
	using System.IO;
	using System.Reflection;
	using System.Linq;

	/// <summary>
	/// Helper class for embedded resources.
	/// Resources need to be embedded at compilation time to properly load resource properties in visual studio 2008 and other.
	/// </summary>
	public static class EmbeddedResources
	{
		/// <summary>
		/// Defaults to the assembly that contains this class.
		/// </summary>
		private static readonly Assembly Assembly = Assembly.GetExecutingAssembly();

		public static Stream GetStream(string value)
		{
			return GetStream(Assembly, value);
		}

        public static Stream GetStream(Assembly assembly, string value)
        {
            // Matches by suffix, so the first resource whose full name ends with value is used;
            // the dotted namespace prefix does not need to be known.
            string resource = assembly.GetManifestResourceNames().FirstOrDefault(x => x.EndsWith(value));
            if (resource == null)
            {
                return null;
            }

            Stream stream = assembly.GetManifestResourceStream(resource);
            if (stream == null)
            {
                return null;
            }

            // Returns null when no resource is found; the caller owns the stream and must dispose
            // it.
            stream.Position = 0;
            return stream;
        }
	}
}
