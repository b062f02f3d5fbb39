/*
 * Models a job with an id, owner, name, location, state and elements, and stores it as XML in a
 * workspace folder named by the id. Save writes only the job fields to job.xml and, when asked,
 * saves each element through JobElement. Load reads job.xml back and appends every element found
 * by JobElement.ListId. Publish toggles between Published and Editing and touches the workspace
 * metadata only when publishing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


namespace Ralsanex.Catalog.Jobs {
	public class Job {

        /// <summary>
        /// The leading backslash lets this be appended straight to the job folder path from
        /// GetPathFromId.
        /// </summary>
        private const string JOB_NAME = @"\job.xml";

        private Job() {
        }

		public Job(Accounts.Profile owner, string name, string location, string workspace) {
            this.JobElements = new List<JobElement>();
            using (MetaData meta = MetaData.Get(workspace)) {
                // The id is the name stripped to letters, digits, spaces and hyphens, with the
                // spaces then removed, followed by the metadata counter; for example, "North Site
                // #2" with 7 gives "NorthSite27".
                this.Id = GenerateId(meta.Create(), name);
                this.Owner = owner;
                this.Name = name;
                this.State = JobState.Editing;
                this.Location = location;
            }
        }

        public bool AutoComplete { get; set; }

        private JobResult jobResult = JobResult.All;
        public JobResult JobResult
        {
            get
            {
                return jobResult;
            }
            set
            {
                jobResult = value;
            }
        }

        public JobState State { get; set;  }
        public string Location { get; set; }
        public string Id { get; set; }
		public string Name { get; set; }
		public Accounts.Profile Owner { get; set; }
        public List<JobElement> JobElements { get; set; }

        public static string GetPathFromId(string workspace, string id) {
            return workspace + @"\" + id;
        }

        private string GenerateId(int value, string name) {
            Regex reg = new Regex("[^a-zA-Z0-9 -]");
            name = reg.Replace(name, "");
            name = name.Replace(" ", "");
            return name + value;
        }

        public static void Delete(string workspace, string id) {
            string path = GetPathFromId(workspace, id);
            // Removes the folder and its contents; a folder that is already gone is ignored.
            try {
                Directory.Delete(path, true);
            }
            catch (DirectoryNotFoundException) {
            }
        }

        public static void Save(string workspace, Job job, bool saveJobElements) {
            string path = GetPathFromId(workspace, job.Id);

            Directory.CreateDirectory(path);

            List<JobElement> jobElements = job.JobElements;
            // The element list is swapped for an empty one during serialization so job.xml holds
            // no elements, and it is put back afterwards even if serialization throws.
            job.JobElements = new List<JobElement>();
            try {
                XmlSerializer serializer = new XmlSerializer(typeof(Job));
                using (TextWriter textWriter = new StreamWriter(path + JOB_NAME)) {
                    serializer.Serialize(textWriter, job);
                    textWriter.Close();
                }
            }
            catch (Exception e) {
                job.JobElements = jobElements;
                throw e;
            }
            finally{
                job.JobElements = jobElements;
            }

            // Elements are saved to their own files only when requested.
            if (!saveJobElements)
            {
                return;
            }
            foreach (JobElement elem in jobElements) {
                JobElement.Save(workspace, elem, saveJobElements);
            }
        }

        public static Job Load(string workspace, string jobId) {
            string path = GetPathFromId(workspace, jobId);

            // A missing job folder returns null rather than raising an error.
            if (Directory.Exists(path)){
                XmlSerializer serializer = new XmlSerializer(typeof(Job));
                using (FileStream stream = new FileStream(path + JOB_NAME, FileMode.Open, FileAccess.Read)) {
                    Job job = (Job)serializer.Deserialize(stream);
                    foreach (string elemId in JobElement.ListId(path, jobId)) {
                        JobElement elem = JobElement.Load(workspace, elemId);
                        job.JobElements.Add(elem);
                    }
                    return job;
                }
            }

            return null;
        }

        public static int LastPublishID(string workspace) {
            using (MetaData meta = MetaData.Get(workspace)) {
                return meta.UpdateID;
            }
        }

        public static void Publish(string workspace, Job job) {
            // Publishing a job that is already published takes it back to Editing; only a new
            // publication calls meta.Update, whose UpdateID LastPublishID returns.
            if (job.State == JobState.Published) {
                job.State = JobState.Editing;
            }
            else {
                job.State = JobState.Published;
                using (MetaData meta = MetaData.Get(workspace)) {
                    meta.Update();
                }
            }

            // Only job.xml is rewritten; the elements stay as they are on disk.
            Save(workspace, job, false);
        }

        public override string ToString() {
            return this.Name;
        }
    }
}
