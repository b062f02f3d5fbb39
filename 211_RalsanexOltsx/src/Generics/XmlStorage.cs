using System.IO;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Threading;

namespace Ralsanex.Oltsx.Generics
{
    /// <summary>
    /// Provides storage of any serializable type in XML format.
    /// </summary>
    public static class XmlStorage<T>
    {
        #region Fields (2)

        /// <summary>
        /// One cached serializer is kept per closed type T, because each generic instantiation has
        /// its own statics.
        /// </summary>
        static XmlSerializer serializer = null;
        static Thread threadCreateXmlSerializer = null;

        #endregion Fields

        #region Methods (8)

        // Public Methods (7) 
        
        /// <summary>
        /// Decompresses a serialized file.
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <returns>An unpacked instance of T</returns>
        public static T Decompress(Stream stream)
        {

            // Disposing the GZipStream also closes the caller's stream, unlike Compress, which
            // leaves it open.
            using (GZipStream zipStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                return Load(zipStream);
            }
        }

        /// <summary>
        /// Compresses an instance into a stream.
        /// </summary>
        /// <param name="instance">A packable instance</param>
        /// <param name="stream">Output stream</param>
        public static void Compress(T instance, Stream stream)
        {
            // The stream is left open so the caller can keep using it; the GZip footer is only
            // written when this block disposes the zip stream.
            using (GZipStream zipStream = new GZipStream(stream, CompressionMode.Compress, true))
            {
                Save(instance, zipStream);
            }
        }

        /// <summary>
        /// Create an instance of T from an input file
        /// </summary>
        /// <param name="filename">Serialized T object</param>
        /// <returns>A T object</returns>
        public static T Load(string filename)
        {
            using (FileStream inputStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Load(inputStream);
            }
        }

        /// <summary>
        /// Creates an instance of T from an input stream
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <returns>A deserialzied instance of T</returns>
        public static T Load(Stream stream)
        {
            return (T)XmlStorage<T>.GetXmlSerializer().Deserialize(stream);
        }

        /// <summary>
        /// Saves instance to output file
        /// </summary>
        /// <param name="instance">A serializable instance of T</param>
        /// <param name="filename">File containing serialized T object</param>
        /// <param name="overwrite">Whether to overwrite or not to the output file</param>
        public static void Save(T instance, string filename, bool overwrite)
        {
            // With overwrite false, FileMode.CreateNew throws if the file already exists instead
            // of replacing it.
            using (FileStream output = new FileStream(filename, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                XmlStorage<T>.GetXmlSerializer().Serialize(output, instance);
            }
        }

        /// <summary>
        /// Saves instance to output file without printing ident.
        /// </summary>
        /// <param name="instance">A serializable instance of T</param>
        /// <param name="filename">File containing serialized T object</param>
        /// <param name="overwrite">Whether to overwrite or not to the output file</param>        
        public static void SaveToXmlWithoutIdent(T instance, string filename, bool overwrite)
        {
            using (FileStream output = new FileStream(filename, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter writer = new StreamWriter(output))
                {
                    var settings = new System.Xml.XmlWriterSettings();
                    settings.Indent = false;

                    using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(writer, settings))
                    {
                        var ns = new XmlSerializerNamespaces();
                        // The empty prefix mapping keeps the serializer from adding the default
                        // xsi/xsd namespace declarations to the root element.
                        ns.Add("", "");

                        XmlStorage<T>.GetXmlSerializer().Serialize(xmlWriter, instance, ns);
                    }
                }
            }
        }

        /// <summary>
        /// Saves instance to output stream
        /// </summary>
        /// <param name="instance">A serializable instance of T</param>
        /// <param name="stream">Output stream</param>
        public static void Save(T instance, Stream stream)
        {
            XmlStorage<T>.GetXmlSerializer().Serialize(stream, instance);
        }
        

        // Private Methods (1) 

        private static void CreateXmlSerializerThread()
        {
            XmlStorage<T>.serializer = CreateXmlSerializer();
        }

        #endregion Methods 
        #region More Methods

        public static XmlSerializer GetXmlSerializer()
        {
            // If a background build was started, this waits for it, so callers always see the
            // finished serializer instead of starting a second build.
            Thread thread = XmlStorage<T>.threadCreateXmlSerializer;
            if (thread != null)
            {
                thread.Join();
                XmlStorage<T>.threadCreateXmlSerializer = null;
            }
            // Without a prior PrepareXmlSerializer call, the serializer is built synchronously on
            // the first use.
            return XmlStorage<T>.serializer ?? (XmlStorage<T>.serializer = XmlStorage<T>.CreateXmlSerializer());
        }

        /// <summary>
        /// This starts building the serializer in the background so that a later GetXmlSerializer
        /// call blocks less or not at all.
        /// </summary>
        public static void PrepareXmlSerializer()
        {
            if (XmlStorage<T>.serializer == null && XmlStorage<T>.threadCreateXmlSerializer == null)
            {
                XmlStorage<T>.threadCreateXmlSerializer = new Thread(CreateXmlSerializerThread);
                // As a background thread it does not keep the process alive at exit.
                XmlStorage<T>.threadCreateXmlSerializer.IsBackground = true;
                XmlStorage<T>.threadCreateXmlSerializer.Start();
            }
        }

        #endregion More Methods
        static XmlSerializer CreateXmlSerializer()
        {
            if (XmlStorage<T>.serializer == null)
            {
                string directory = Directory.GetCurrentDirectory();
                try
                {
                    // The process current directory is switched to the temp path while the
                    // serializer is built and then always restored, even on failure. Because it is
                    // process-wide, other threads see the temp path for that time.
                    Directory.SetCurrentDirectory(Path.GetTempPath());
                    XmlStorage<T>.serializer = new XmlSerializer(typeof(T));
                }
                finally
                {
                    Directory.SetCurrentDirectory(directory);
                }
            }

            return XmlStorage<T>.serializer;
        }

    }
}
