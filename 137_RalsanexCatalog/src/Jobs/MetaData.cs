using System;
using System.IO;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// The bookkeeping of a workspace or task folder, kept in its metadata.xml: the last number
    /// handed out for new job ids, the id of the last publication, and whether the folder's
    /// results still have to be sent to the server. Get reads it (or starts a new one); Dispose
    /// writes it back.
    /// </summary>
    [XmlRoot(ElementName="metadata")]
	public class MetaData : IDisposable {
        private const string FILE_NAME = "metadata.xml";
        private string folder;

        [XmlElement(ElementName="last-id")]
        public int LastID { get; set; }

        [XmlElement(ElementName="update-id")]
        public int UpdateID { get; set; }

        [XmlElement(ElementName="synchronisation-required")]
        public bool SynchronisationRequired { get; set; }

        public static MetaData Get(string folder) {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, FILE_NAME);
            MetaData meta = null;
            if (File.Exists(file)) {
                XmlSerializer serializer = new XmlSerializer(typeof(MetaData));
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read)) {
                    meta = (MetaData)serializer.Deserialize(stream);
                }
            }
            meta = meta ?? new MetaData();
            meta.folder = folder;
            return meta;
        }

        /// <summary>
        /// The next number for a new id.
        /// </summary>
        public int Create() {
            return ++this.LastID;
        }

        /// <summary>
        /// Marks a new publication.
        /// </summary>
        public void Update() {
            this.UpdateID++;
        }

        /// <summary>
        /// The folder's results were sent.
        /// </summary>
        public void Synchronised() {
            this.SynchronisationRequired = false;
        }

        public void Dispose() {
            // A second Dispose (TaskClient disposes inside its using block) writes nothing more.
            if (this.folder == null) {
                return;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(MetaData));
            using (TextWriter writer = new StreamWriter(Path.Combine(this.folder, FILE_NAME))) {
                serializer.Serialize(writer, this);
            }
            this.folder = null;
        }
	}
}
