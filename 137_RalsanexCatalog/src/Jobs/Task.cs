using System.IO;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// A test to run for a job element: its input (identification and input files) and, once run,
    /// its results. A task lives in its own folder of the workspace (task.xml, its result files and
    /// its metadata); Update writes it there and marks it to be sent to the server.
    /// </summary>
    [XmlRoot(ElementName="task")]
	public class Task {
        private const string TASK_NAME = @"\task.xml";

        public Task() {
            this.Input = new Input();
            this.Results = new Results();
        }

        [XmlElement(ElementName="id")]
		public string Id { get; set; }
        [XmlElement(ElementName="type")]
		public string Type { get; set; }
        [XmlElement(ElementName="input")]
		public Input Input { get; set; }
        [XmlElement(ElementName="results")]
		public Results Results { get; set; }

        public static string GetPathFromId(string workspace, string id) {
            // Joined with a backslash like the job folders.
            return workspace + @"\" + id;
        }

        public static bool SynchornisationRequired(string workspace, Task task) {
            using (MetaData meta = MetaData.Get(GetPathFromId(workspace, task.Id))) {
                return meta.SynchronisationRequired;
            }
        }

        public static void Update(string workspace, Task task) {
            string path = GetPathFromId(workspace, task.Id);
            Directory.CreateDirectory(path);
            XmlSerializer serializer = new XmlSerializer(typeof(Task));
            using (TextWriter textWriter = new StreamWriter(path + TASK_NAME)) {
                serializer.Serialize(textWriter, task);
            }
            using (MetaData meta = MetaData.Get(path)) {
                meta.SynchronisationRequired = true;
            }
        }

        /// <summary>
        /// The task as last written by Update, or null when it never was.
        /// </summary>
        public static Task Load(string workspace, string id) {
            string file = GetPathFromId(workspace, id) + TASK_NAME;
            if (!File.Exists(file)) {
                return null;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(Task));
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read)) {
                return (Task)serializer.Deserialize(stream);
            }
        }

        public override string ToString() {
            return this.Id;
        }
	}
}
