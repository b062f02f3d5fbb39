/*
 * Fetches, creates and uploads tasks through the job manager endpoints. Monitor walks every job,
 * element and task, and hands each task to TaskSynchronise. TaskSynchronise reads the task's
 * MetaData from its workspace folder and uploads only when synchronisation is required, then marks
 * it synchronised and raises TaskSynchronised. Both uploads build the whole multipart body in a
 * MemoryStream first, so ContentLength is known before the request stream is opened. Result files
 * are read from the folder workspace\taskId, and every request uses the inherited server, profile,
 * boundary and header template.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Xml.Serialization;
using Ralsanex;
using Ralsanex.Catalog.Accounts;



namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// This class will observer the state of elements, and upload any Job Results that are written to the Job Element Workspace
    /// </summary>
    class TaskClient : BaseClient
    {
        /// <summary>
        /// Relative endpoint paths; each request prefixes them with PROTOCOL and server.
        /// </summary>
        private const string UPDATE_INPUT_API = "/JobManager/Task/UpdateInputs";
        private const string UPDATE_RESULT_API = "/JobManager/Task/UpdateResult";
        private const string CREATE_API = "/JobManager/Task/Create";
        private const string GET_API = "/JobManager/Task/Get";
        private const string GETRESULT_API = "/JobManager/Task/GetResultFile";
        private const string GETINPUT_API = "/JobManager/Task/GetInputFile";

        public TaskClient(string server, Profile profile, string workspace)
            : base(server, profile, workspace)
        {
        }

        /// <summary>
        /// Unlike Create, this sends the request even without a profile, and the id is appended
        /// without escaping.
        /// </summary>
        public Task GetTask(string id)
        {
            string uri = PROTOCOL + server + GET_API + "?id=" + id + "&xml=true";

            return GetXml<Task>(uri);
        }

        /// <summary>
        /// Only the name is escaped. There is no xml flag, and the bytes come back exactly as
        /// GetBytes returns them.
        /// </summary>
        public byte[] GetResult(string id, string name)
        {
            string uri = PROTOCOL + server + GETRESULT_API + "?id=" + id + "&name=" + Uri.EscapeDataString(name);

            return GetBytes(uri);
        }

        public byte[] GetInput(string id, string name)
        {
            string uri = PROTOCOL + server + GETINPUT_API + "?id=" + id + "&name=" + Uri.EscapeDataString(name);

            return GetBytes(uri);
        }

        /// <summary>
        /// Returns null without sending anything when there is no profile. Neither jobElementId nor
        /// type is escaped, and count is written in decimal, so 3 becomes "&amp;count=3".
        /// </summary>
        public List<Task> Create(string jobElementId, string type, int count)
        {
            if (profile == null)
            {
                return null;
            }

            string uri = PROTOCOL + server + CREATE_API + "?jobElementId=" + jobElementId + "&type=" + type + "&count=" + count + "&xml=true";

            return GetXml<List<Task>>(uri);
        }

        /// <summary>
        /// Writes the results part, which UploadTask places before any file parts. The part is
        /// named "result" with the file name results.xml, and task.Results is serialised straight
        /// into the shared stream after the part header.
        /// </summary>
        private void WriteResults(Stream stream, Task task)
        {
            stream.Write(boundarybytes, 0, boundarybytes.Length);
            string formitem = string.Format(HEADER_TEMPLATE, "result", "results.xml", "application/xml");
            byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
            stream.Write(formitembytes, 0, formitembytes.Length);

            XmlSerializer s = new XmlSerializer(typeof(Results));
            s.Serialize(stream, task.Results);
        }

        /// <summary>
        /// A null list adds no parts. For each path the boundary is written before the existence
        /// check, and only files that exist get a header and content.
        /// </summary>
        private void WriteInput(Stream stream, List<string> list)
        {
            if (list == null)
            {
                return;
            }

            foreach (string file in list)
            {
                stream.Write(boundarybytes, 0, boundarybytes.Length);

                if (File.Exists(file))
                {
                    // The content type is "application/" plus the extension with its dot, so
                    // "data.csv" gives "application/.csv".
                    string formitem = string.Format(HEADER_TEMPLATE, "files", Path.GetFileName(file), "application/" + Path.GetExtension(file));
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    stream.Write(formitembytes, 0, formitembytes.Length);

                    // FileShare.ReadWrite lets the file be opened while another process still
                    // holds it open for writing. The file is copied in 4096-byte chunks.
                    using (Stream inputstream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        byte[] buffer = new byte[4096];
                        int bytesRead = 0;
                        inputstream.Position = 0;
                        while ((bytesRead = inputstream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            stream.Write(buffer, 0, bytesRead);
                        }

                        inputstream.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Adds nothing unless Results, ResultFiles and Files are all non-null. Each file is looked
        /// up under the workspace, so workspace "C:\ws", task "42" and file "out.txt" give
        /// "C:\ws\42\out.txt".
        /// </summary>
        private void WriteFiles(Stream stream, Task task)
        {
            if (task.Results != null && task.Results.ResultFiles != null && task.Results.ResultFiles.Files != null)
            {
                foreach (ResultFile file in task.Results.ResultFiles.Files)
                {
                    stream.Write(boundarybytes, 0, boundarybytes.Length);
                    string path = workspace + "\\" + task.Id + "\\" + file.Name;
                    if (File.Exists(path))
                    {
                        string formitem = string.Format(HEADER_TEMPLATE, "files", file.Name, "application/" + file.Type);
                        byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                        stream.Write(formitembytes, 0, formitembytes.Length);

                        using (Stream inputstream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {

                            byte[] buffer = new byte[4096];
                            int bytesRead = 0;
                            inputstream.Position = 0;
                            while ((bytesRead = inputstream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                stream.Write(buffer, 0, bytesRead);
                            }

                            inputstream.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tasks are visited in list order, and the result of TaskSynchronise is ignored. A failed
        /// upload therefore does not stop the remaining tasks, although a thrown exception does.
        /// </summary>
        public void Monitor(List<Job> jobs)
        {
            foreach (Job job in jobs)
            {
                foreach (JobElement element in job.JobElements)
                {
                    foreach (Task task in element.Tasks)
                    {
                        TaskSynchronise(task);
                    }
                }
            }
        }	

        /// <summary>
        /// Returns true when no synchronisation is needed or the upload succeeds. Returns false
        /// only when an upload was tried and failed; in that case Synchronised is not called, so
        /// the task is tried again on a later pass.
        /// </summary>
        public bool TaskSynchronise(Task task)
        {
            using (MetaData meta = MetaData.Get(Task.GetPathFromId(workspace, task.Id)))
            {
                if(meta.SynchronisationRequired)
                {
                    if(UploadTask(task))
                    {
                        meta.Synchronised();
                        // Dispose is called here before the event is raised, so handlers run after
                        // the metadata has been disposed. The using block disposes it again on
                        // exit.
                        meta.Dispose();
                        if(TaskSynchronised!=null)
                        {
                            TaskSynchronised(this,new TaskEventArgs(task));
                        }
                        return (true);
                    }
                    else
                    {
                        return (false);
                    }
                }
            }
            return(true);
           
        }
        
        /// <summary>
        /// Returns false without a profile. Only a WebException is caught, so errors while reading
        /// the local files propagate to the caller. The id is not escaped.
        /// </summary>
        public bool UploadInput(string id, List<string> filepath)
        {
            if (profile == null)
            {
               return (false);
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(PROTOCOL + server + UPDATE_INPUT_API + "?Id=" + id);

            request.Method = "POST";

            // The same boundary must appear in this header, before every part and in the trailer,
            // or the server cannot split the parts.
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            request.KeepAlive = false;
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    
                    //Compose Inputs
                    WriteInput(ms, filepath);

                    //Now we write TRAILING boundary
                    byte[] trailer = System.Text.Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                    // The closing "--boundary--" marks the end of the multipart body.
                    ms.Write(trailer, 0, trailer.Length);

                    // Buffering the body first is what makes its exact length available here.
                    request.ContentLength = ms.Length;

                    // The profile token is sent unchanged as the Cookie header value.
                    string cookie = profile.Token;

                    request.Headers.Add("Cookie", cookie);

                    using (Stream stream = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[4096];
                        int bytesRead = 0;
                        ms.Position = 0;
                        while ((bytesRead = ms.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            stream.Write(buffer, 0, bytesRead);
                        }
                        stream.Flush();
                        stream.Close();
                        // The response body is read and then discarded. A failing HTTP status
                        // makes GetResponse throw a WebException, and the method then returns
                        // false.
                        using (WebResponse wresponse = request.GetResponse())
                        {
                            using (Stream responseStream = wresponse.GetResponseStream())
                            {
                                using (StreamReader sr = new StreamReader(responseStream))
                                {
                                    sr.ReadToEnd();
                                }

                            }
                            return (true);
                        }
                    }

                }
            }
            catch (WebException) { }
            return (false);
        }


        /// <summary>
        /// Works like UploadInput, except that the body is the results XML part followed by one
        /// part per result file. Returns true only when the server responds without a WebException.
        /// </summary>
        public bool UploadTask(Task task)
        {
            if (profile == null)
            {
               return (false);
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(PROTOCOL + server + UPDATE_RESULT_API + "?Id=" + task.Id);

            request.Method = "POST";

            request.ContentType = "multipart/form-data; boundary=" + boundary;

            request.KeepAlive = false;
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {

                    //Compose Results
                    WriteResults(ms, task);
                    // Must follow WriteResults, so the results part comes before the file parts in
                    // the body.
                    WriteFiles(ms, task);

                    //Now we write TRAILING boundary
                    byte[] trailer = System.Text.Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                    ms.Write(trailer, 0, trailer.Length);

                    request.ContentLength = ms.Length;

                    string cookie = profile.Token;

                    request.Headers.Add("Cookie", cookie);

                    using (Stream stream = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[4096];
                        int bytesRead = 0;
                        ms.Position = 0;
                        while ((bytesRead = ms.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            stream.Write(buffer, 0, bytesRead);
                        }
                        stream.Flush();
                        stream.Close();
                        using (WebResponse wresponse = request.GetResponse())
                        {
                            using (Stream responseStream = wresponse.GetResponseStream())
                            {
                                using (StreamReader sr = new StreamReader(responseStream))
                                {
                                    sr.ReadToEnd();
                                }
                                
                            }
                            return (true);
                        }
                    }

                }
            }
            catch (WebException) { }
            return (false);
        }

        /// <summary>
        /// Raised only by TaskSynchronise after a successful upload, with this client as the sender
        /// and the uploaded task in the arguments.
        /// </summary>
        public event EventHandler<TaskEventArgs> TaskSynchronised;


        /// <summary>
        /// Empty override: this client holds no resources between calls, because each request and
        /// stream is disposed inside its own method.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
