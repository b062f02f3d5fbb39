using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// A part of a job (a cable, a link) with the tasks to run on it. It is written in its own
    /// folder of the workspace (jobelement.xml, with its tasks), and its job's folder holds a
    /// marker file per element so that the job finds its elements again when it is loaded.
    /// </summary>
    [XmlRoot(ElementName="job-element")]
	public class JobElement {
        private const string ELEMENT_NAME = @"\jobelement.xml";
        private const string MARKER_EXTENSION = ".jobelement";

        public JobElement() {
            this.Tasks = new List<Task>();
        }

        [XmlElement(ElementName="id")]
		public string Id { get; set; }
        [XmlElement(ElementName="job-id")]
		public string JobId { get; set; }
        [XmlElement(ElementName="name")]
		public string Name { get; set; }
        [XmlElement(ElementName="user")]
		public string User { get; set; }
        [XmlElement(ElementName="identification-scheme")]
		public string IdentificationScheme { get; set; }
        [XmlArray(ElementName="tasks")]
        [XmlArrayItem(ElementName="task")]
		public List<Task> Tasks { get; set; }

        public static void Save(string workspace, JobElement element, bool saveTasks) {
            string path = Job.GetPathFromId(workspace, element.Id);
            Directory.CreateDirectory(path);
            XmlSerializer serializer = new XmlSerializer(typeof(JobElement));
            using (TextWriter textWriter = new StreamWriter(path + ELEMENT_NAME)) {
                serializer.Serialize(textWriter, element);
            }
            if (!string.IsNullOrEmpty(element.JobId)) {
                string jobPath = Job.GetPathFromId(workspace, element.JobId);
                Directory.CreateDirectory(jobPath);
                File.WriteAllText(Path.Combine(jobPath, element.Id + MARKER_EXTENSION), string.Empty);
            }
            if (saveTasks) {
                foreach (Task task in element.Tasks) {
                    Task.Update(workspace, task);
                }
            }
        }

        /// <summary>
        /// The element as saved; each task is read from its own folder when it was updated there
        /// since.
        /// </summary>
        public static JobElement Load(string workspace, string id) {
            string file = Job.GetPathFromId(workspace, id) + ELEMENT_NAME;
            if (!File.Exists(file)) {
                return null;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(JobElement));
            JobElement element;
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read)) {
                element = (JobElement)serializer.Deserialize(stream);
            }
            for (int i = 0; i < element.Tasks.Count; i++) {
                Task saved = Task.Load(workspace, element.Tasks[i].Id);
                if (saved != null) {
                    element.Tasks[i] = saved;
                }
            }
            return element;
        }

        /// <summary>
        /// The ids of the elements of the job whose folder is given.
        /// </summary>
        public static IEnumerable<string> ListId(string jobPath, string jobId) {
            if (!Directory.Exists(jobPath)) {
                return new string[0];
            }
            return Directory.GetFiles(jobPath, "*" + MARKER_EXTENSION).Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
        }

        public override string ToString() {
            return this.Name;
        }
	}
}
