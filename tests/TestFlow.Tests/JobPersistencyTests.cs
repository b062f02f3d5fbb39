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

        private IPersistencyLocal CreatePersistency()
        {
            var factory = new PersistencyFactoryWindows(null);
            return factory.CreateLocalPersistency(null, new LocalPersistencyOptions { Name = "Local", Path = m_folder });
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
    }
}
