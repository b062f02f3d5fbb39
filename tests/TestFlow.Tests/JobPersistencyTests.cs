using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Client;
using Ralsanex.TestFlow.JobManager.Definitions;
using Xunit;

namespace TestFlow.Tests
{
    /// <summary>
    /// A job definition written to the local SQLite persistency and read back through it.
    /// </summary>
    public class JobPersistencyTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "TestFlowTests", Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_folder))
            {
                Directory.Delete(m_folder, true);
            }
        }

        private IPersistencyLocal CreatePersistency(bool keepHistory = false)
        {
            var factory = new PersistencyFactoryWindows(null);
            return factory.CreateLocalPersistency(null, new LocalPersistencyOptions { Name = "Local", Path = m_folder, IsHistoryRequire = keepHistory });
        }

        [Fact]
        public void SavedJobIsReadBackWithItsDefinition()
        {
            var factory = JobManager.Factory;
            var properties = new List<IGeneralProperty>
            {
                factory.CreateGeneralProperty("Customer", "ACME", true, GeneralPropertyCategory.Custom),
                factory.CreateGeneralProperty("Location", "Site 4", true, GeneralPropertyCategory.Environment,
                    new List<IPredefinedValue> { factory.CreatePredefinedValue("Site 4"), factory.CreatePredefinedValue("Site 5", Constraint.AllTestsMustBePass) })
            };
            var job = factory.CreateNewJob("Feeder 12", properties, JobCategory.Active);

            Assert.True(CreatePersistency().Save(job));
            var read = CreatePersistency().Read(job.ObjectUniqueIdentifier);

            Assert.Equal(job.ObjectUniqueIdentifier, read.ObjectUniqueIdentifier);
            Assert.Equal(JobCategory.Active, read.JobCategory);
            Assert.Equal("ACME", read.GeneralProperties.Single(p => p.DisplayName == "Customer").Value);
            var location = read.GeneralProperties.Single(p => p.DisplayName == "Location");
            Assert.Equal(GeneralPropertyCategory.Environment, location.Category);
            Assert.Equal(new[] { "Site 4", "Site 5" }, location.PredefinedValues.Select(v => v.Value).OrderBy(v => v));
            Assert.Equal(Constraint.AllTestsMustBePass, location.PredefinedValues.Single(v => v.Value == "Site 5").Constraint);
            Assert.Equal(job.GeneralProperties.Count(), read.GeneralProperties.Count());
        }

        [Fact]
        public void JobNeverSavedOrDeletedReadsAsNothing()
        {
            Assert.Null(CreatePersistency().Read(Guid.NewGuid()));

            var job = JobManager.Factory.CreateNewJob("Feeder 13");
            var persistency = CreatePersistency();
            Assert.True(persistency.Save(job));
            Assert.True(persistency.DeleteJob(job.ObjectUniqueIdentifier, false));

            Assert.Null(CreatePersistency().Read(job.ObjectUniqueIdentifier));
        }

        [Fact]
        public void TestWithConfigurationFileIsSavedWhileHistoryIsKept()
        {
            var factory = JobManager.Factory;
            var job = factory.CreateNewJob("Feeder 14");
            var persistency = CreatePersistency(true);
            Assert.True(persistency.Save(job));
            var test = factory.CreateNewTest(Guid.NewGuid(), Guid.NewGuid());
            ((List<ITestConfigurationFile>)test.ConfigurationFiles).Add(factory.CreateTestConfigurationFile("olm.cfg", 12, "OLM"));
            ITest history;

            Assert.True(persistency.SaveEntity(test, true, out history));

            Assert.Equal("olm.cfg", CreatePersistency().Read(job.ObjectUniqueIdentifier).Tests.Single().ConfigurationFiles.Single().FileName);
        }

        [Fact]
        public void DeletedTestLeavesTheResultFilesOfOtherTests()
        {
            var factory = JobManager.Factory;
            var job = factory.CreateNewJob("Feeder 15");
            var persistency = CreatePersistency();
            Assert.True(persistency.Save(job));
            var results = Path.Combine(m_folder, "Local", job.ObjectUniqueIdentifier.ToString(), "TestResults");
            Directory.CreateDirectory(results);
            var tests = new[] { "R1.sor", "R10.sor" }.Select(name =>
            {
                var test = factory.CreateNewTest(Guid.NewGuid(), Guid.NewGuid());
                ((List<IResultFile>)test.Results).Add(factory.CreateResultFile(name));
                File.WriteAllText(Path.Combine(results, name), name);
                ITest history;
                Assert.True(persistency.SaveEntity(test, false, out history));
                return test;
            }).ToList();

            Assert.True(persistency.DeleteJobEntity(tests[0], false));

            Assert.Equal(new[] { "R10.sor" }, Directory.GetFiles(results).Select(Path.GetFileName));
        }

        [Fact]
        public void JobListSinceLastReadHoldsOnlyTheNewJob()
        {
            var held = JobManager.Factory.CreateNewJob("Feeder 14");
            Assert.True(CreatePersistency().Save(held));
            var lastRead = DateTime.UtcNow.Ticks;
            var added = JobManager.Factory.CreateNewJob("Feeder 15");
            Assert.True(CreatePersistency().Save(added));

            var changes = ((IJobListing)CreatePersistency()).GetJobSummaryList(new List<Guid> { held.ObjectUniqueIdentifier }, lastRead).ToList();

            Assert.Equal(new[] { added.ObjectUniqueIdentifier }, changes.Select(s => s.JobId));
            Assert.Equal(JobSummaryState.Added, changes.Single().JobSummaryState);
        }

        [Fact]
        public void UpdatingAUserCommentChangesThatCommentOnly()
        {
            JobManager.Configure(new JobManagerConfiguration("TestFlow.Tests"));
            var factory = JobManager.Factory;
            var job = factory.CreateNewJob("Feeder 14");
            var operations = JobManager.For(job).JobOperations;
            var first = factory.CreateUserComment("Connector cleaned");
            var second = factory.CreateUserComment("Splice redone");
            operations.AddUserComments(first);
            operations.AddUserComments(second);

            operations.UpdateUserComments(second.ObjectUniqueIdentifier, "Splice redone twice");

            Assert.Equal(new[] { "Connector cleaned", "Splice redone twice" }, job.Comments.Select(c => c.Comment).OrderBy(c => c));
        }

        [Fact]
        public void SyncCopyOfAUserIsFlaggedAsSuchAndItsSourceIsNot()
        {
            var user = JobManager.Factory.CreateUser("jdoe", "Jane", "Doe", "ACME");

            var copy = user.CopyForSync<IUser>();

            Assert.True(copy.IsCopyForSync);
            Assert.False(user.IsCopyForSync);
        }
    }
}
