using System;
using System.IO;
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
    }
}
