using System.Reflection;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Catalog.Olm.Utilities
{
    /// <summary>
    /// Load embedded resources
    /// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public class EmbeddedResources
    {
        // embedded resources define in setting
        private const string RESOURCES_SETUP_FOLDER = "Ralsanex.Catalog.Olm.Configs";
        /// <summary>
        ///  This 'methods', load embedded resources into memory... the resources will save in byte.
        /// </summary>
        /// <param name="configFilename">without extension</param>
        public static byte[] GetEmbeddedConfigIntoBytes(string configFilename)
        {
            // Stays null when no resource matches the name; callers must check for null rather
            // than an empty array.
            byte[] embeddedResources = null;
            // The name gets the configs folder prefix and the fixed "iolmcfg" extension, so pass
            // the bare name without an extension.
            using (Stream stream = GetEmbeddedConfigIntoStream(configFilename))
            {
                if (stream == null)
                {
                    return embeddedResources;
                }

                List<byte> lstByte = new List<byte>();
                int currentByte;
				// Reads one byte at a time until ReadByte returns -1 at end of stream; an empty
				// resource yields a zero-length array, not null.
				do
				{
					currentByte = stream.ReadByte();
					if (currentByte == -1)
					{
						embeddedResources = lstByte.ToArray();
						break;
					}
					lstByte.Add((byte)currentByte);
				} while (true);
            }
            return embeddedResources;
        }

        /// <summary>
        /// Does not dispose the stream it is given; the caller keeps ownership.
        /// </summary>
        public static byte[] GetEmbeddedConfigIntoBytes(Stream configStream)
        {
            // A null stream returns null, matching the null result of the lookup by name.
            if (configStream != null)
            {
                List<byte> lstByte = new List<byte>();
                int currentByte;
                do
                {
                    currentByte = configStream.ReadByte();
                    if (currentByte == -1)
                    {
                        return lstByte.ToArray();
                    }
                    lstByte.Add((byte)currentByte);
                } while (true);
            }
            return null;
        }
        /// <summary>
        ///  This 'methods', load embedded resources into memory... the resources will save in byte.
        /// </summary>
        /// <param name="configFilename">without extension</param>
        /// <returns>Stream</returns>
        public static Stream GetEmbeddedConfigIntoStream(string configFilename)
        {
            // With "abc" the resource looked up is "Ralsanex.Catalog.Olm.Configs.abc.iolmcfg". A
            // null result means no such resource exists in this assembly.
            Stream ret = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("{0}.{1}.{2}", RESOURCES_SETUP_FOLDER, configFilename, "iolmcfg"));
            return ret;
        }

        /// <summary>
        ///  This 'methods', load embedded resources into memory... the resources will save in byte.
        /// </summary>
        /// <param name="filename">with extension</param>
        /// <returns>Stream</returns>
        public static Stream GetEmbeddedResourcesIntoStream(string filename)
        {

            // The name must be the full manifest name, namespace and extension included, because
            // nothing is added to it.
            Stream ret = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename);
            return ret;
        }

        /// <summary>
        ///  This 'methods', load embedded resources into memory... the resources will save in byte.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static byte[] GetEmbeddedResourcesIntoBytes(string filename)
        {
            byte[] embeddedResources = null;
            // Returns null when the resource is missing, and an empty array when it exists but
            // holds no bytes.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename))
            {
                if (stream == null)
                {
                    return embeddedResources;
                }

                List<byte> lstByte = new List<byte>();
                int currentByte;
                do
                {
                    currentByte = stream.ReadByte();
                    if (currentByte == -1)
                    {
                        embeddedResources = lstByte.ToArray();
                        break;
                    }
                    lstByte.Add((byte)currentByte);
                } while (true);
            }
            return embeddedResources;
        }

        /// <summary>
        ///  This 'methods', load embedded resources into memory... the resources will save in string.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetEmbeddedResourcesIntoString(string filename)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream stm = null;
            string buff;

            try
            {
                // A missing resource gives a null stream, which makes the StreamReader constructor
                // throw ArgumentNullException.
                stm = asm.GetManifestResourceStream(filename);
                using (StreamReader sr = new StreamReader(stm))
                {
                    // The reader now owns the stream and disposes it, so the finally block must
                    // not dispose it again.
                    stm = null; // only need to dispose of sr
                    buff = sr.ReadToEnd();
                }
            }
            finally
            {
                // Only non-null when the StreamReader constructor threw, leaving the stream
                // without an owner.
                if (stm != null)
                    stm.Dispose();
            }
            return buff;
        }

    }
}
