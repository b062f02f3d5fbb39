using System.IO;
using System.Xml.Serialization;
using Ralsanex.Otdr.Simulation.Generator;
using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator.Repositories
{
    /// <summary>
    /// Repository containing optical link based on an xml file.
    /// </summary>
    public class XmlRepository : IOpticalElementRepository
    {
        #region FIELDS
        /// <summary>
        /// Default optical elements collections.
        /// </summary>
        private static OpticalElementCollection DefaultElements;

        /// <summary>
        /// XML serializer to use when exporting the collection.
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// Path to load the repository from.
        /// </summary>
        private string path;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Constructs a new Xml repository.
        /// </summary>
        public XmlRepository()
        {
        }

        /// <summary>
        /// Constructs a new Xml repository.
        /// </summary>
        /// <param name="path">Path of the Xml repository file.</param>
        public XmlRepository(string path)
        {
            this.path = path;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Hydrates the repository by loading the file.
        /// </summary>
        /// <returns>A collection of optical element.</returns>
        public OpticalElementCollection Hydrate()
        {
            // With no path, the embedded Default.xml resource is loaded once and cached in a
            // static field. The same collection instance is shared by every repository instance.
            if (string.IsNullOrEmpty(path))
            {
                if (DefaultElements == null)
                {
                    using (var stream = GetType().Assembly.GetManifestResourceStream(GetType().Namespace + ".Default.xml"))
                    {
                        // A missing resource gives an empty catalogue rather than an error.
                        DefaultElements = stream != null ? Load(stream) : new OpticalElementCollection();
                    }
                }
                return DefaultElements;
            }
            else
            {
                // A file path is read again on every call, with no caching.
                return Load(path);
            }
        }

        /// <summary>
        /// Dehydrates a collection of optical element.
        /// </summary>
        /// <param name="opticalElements">Collection of optical element to dehydrate.</param>
        public void Dehydrate(OpticalElementCollection opticalElements)
        {
            // Writes to the path given to the constructor. StreamWriter throws when the path is
            // null, which is the case for the parameterless constructor.
            using (StreamWriter writer = new StreamWriter(path))
            {
                XmlSerializer serializer = GetSerializer();
                serializer.Serialize(writer, opticalElements);
            }
        }

        /// <summary>
        /// Loads a collection of optical element from a file.
        /// </summary>
        /// <param name="fileName">Path of the file to load the optical element from.</param>
        /// <returns>Collection of optical element loaded from a file.</returns>
        public static OpticalElementCollection Load(string fileName)
        {
            // The file is opened read-only with read sharing, so other readers can open it at the
            // same time.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Load(stream);
            }
        }

        /// <summary>
        /// Loads a collection of optical element from a stream.
        /// </summary>
        /// <param name="stream">Stream to load the optical element from.</param>
        /// <returns>Collection of optical element loaded from a file.</returns>
        public static OpticalElementCollection Load(Stream stream)
        {
            XmlSerializer serializer = GetSerializer();
            // The cast assumes the root element is an OpticalElementCollection.
            var elements = (OpticalElementCollection)serializer.Deserialize(stream);
            return elements;
        }

        /// <summary>
        /// Gets the (local) static serializer for optical elements collections.
        /// </summary>
        /// <returns>Static serializer.</returns>
        private static XmlSerializer GetSerializer()
        {
            if (serializer == null)
            {
                // The serializer is built lazily and reused. The explicit root name has to match
                // the root element name in the XML files.
                serializer = new XmlSerializer(typeof(OpticalElementCollection), new System.Xml.Serialization.XmlRootAttribute("OpticalElementCollection"));
            }
            return serializer;
        }
        #endregion
    }
}
