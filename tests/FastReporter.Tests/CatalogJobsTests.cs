using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Ralsanex.Catalog;
using Ralsanex.Catalog.Accounts;
using Ralsanex.Catalog.Jobs;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's JobManager jobs (137) kept in a workspace: a job with an element and a task is
    /// saved, read back with them, and publishing it moves it to Published and counts a publication.
    /// </summary>
    public class CatalogJobsTests
    {
        [Fact]
        public void JobSavedInTheWorkspaceLoadsBackWithItsElementsAndPublishes()
        {
            string root = Path.Combine(Path.GetTempPath(), "catalogjobs-" + Guid.NewGuid().ToString("N"));
            string workspace = Path.Combine(root, "ws");
            try
            {
                var job = new Job(new Profile { UserName = "tech", Token = "t" }, "Site A-1", "Montreal", workspace);
                Assert.Equal("SiteA-11", job.Id);
                var element = new JobElement { Id = "E1", JobId = job.Id, Name = "Cable 1" };
                element.Tasks.Add(new Task { Id = "T1", Type = "iOLM" });
                job.JobElements.Add(element);

                Job.Save(workspace, job, true);
                Assert.True(Task.SynchornisationRequired(workspace, element.Tasks[0]));

                Job loaded = Job.Load(workspace, job.Id);
                Assert.Equal("Site A-1", loaded.Name);
                Assert.Equal("tech", loaded.Owner.UserName);
                Assert.Single(loaded.JobElements);
                Assert.Equal("T1", loaded.JobElements[0].Tasks[0].Id);

                Job.Publish(workspace, loaded);
                Assert.Equal(JobState.Published, Job.Load(workspace, job.Id).State);
                Assert.Equal(1, Job.LastPublishID(workspace));
            }
            finally
            {
                if (Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
            }
        }

        /// <summary>
        /// The JobManager client jobs through the job service, its server set to this machine (a listener of the test
        /// answers the JobManager's task API): a task is created for a job element and kept in the workspace, and once
        /// its result is updated with a result file, the results and the file are uploaded and the task no longer needs
        /// synchronising.
        /// </summary>
        [Fact]
        public void TasksAreCreatedOnTheServerAndTheirResultsUploaded()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/JobManager/");
            server.Start();
            string taskId = "T" + Guid.NewGuid().ToString("N");
            var requests = new List<string>();
            string upload = null;
            var serving = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = server.GetContext();
                        lock (requests) requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + context.Request.Headers["Cookie"]);
                        byte[] body = new byte[0];
                        if (context.Request.Url.AbsolutePath == "/JobManager/Task/Create")
                        {
                            var created = new List<Task> { new Task { Id = taskId, Type = context.Request.QueryString["type"] } };
                            var text = new StringWriter();
                            new XmlSerializer(typeof(List<Task>)).Serialize(text, created);
                            body = Encoding.UTF8.GetBytes(text.ToString());
                        }
                        else if (context.Request.Url.AbsolutePath == "/JobManager/Task/UpdateResult")
                        {
                            using (var reader = new StreamReader(context.Request.InputStream))
                                upload = reader.ReadToEnd();
                        }
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            });
            serving.IsBackground = true;
            serving.Start();
            var jobService = new JobService();
            string resultFile = Path.Combine(Path.GetTempPath(), taskId + ".iolm");
            try
            {
                jobService.Server = "127.0.0.1:" + port;
                jobService.Profile = new Profile { UserName = "tech", Token = "session=1" };
                File.WriteAllText(resultFile, "measured");

                List<Task> tasks = jobService.Task.Create(new JobElement { Id = "E1" }, "iOLM", 1);
                Assert.Equal(taskId, Assert.Single(tasks).Id);
                Assert.Equal("iOLM", tasks[0].Type);

                // The new task is kept in the workspace, as the job that holds it is.
                Task.Update(jobService.Workspace, tasks[0]);
                jobService.Task.SelectedTask = tasks[0];
                Assert.True(jobService.Task.UpdateResult(CompletionStatus.Completed, Verdict.Pass, new List<string> { resultFile }));

                Assert.Contains("GET /JobManager/Task/Create?jobElementId=E1&type=iOLM&count=1&xml=true session=1", requests);
                Assert.Contains("POST /JobManager/Task/UpdateResult?Id=" + taskId + " session=1", requests);
                Assert.Contains("<verdict>Pass</verdict>", upload);
                Assert.Contains("filename=\"" + taskId + ".iolm\"", upload);
                Assert.Contains("measured", upload);
                Assert.False(jobService.Task.SynchronisationRequired(tasks[0]));
            }
            finally
            {
                server.Close();
                jobService.Dispose();
                File.Delete(resultFile);
                string taskFolder = Task.GetPathFromId(jobService.Workspace, taskId);
                if (Directory.Exists(taskFolder))
                {
                    Directory.Delete(taskFolder, true);
                }
            }
        }
    }
}
