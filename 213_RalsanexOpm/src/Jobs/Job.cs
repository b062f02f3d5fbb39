/*
 * A job record, keyed by Guid, whose overall verdict is computed from its test points. Create
 * builds a local job with a new id and one test point for each number in the naming range. Every
 * test point gets a fresh id and the given config id. LocalJobId is a fixed Guid constant.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Ralsanex.Common.Models;
using Ralsanex.Opm.Measurements;
using SQLite;

namespace Ralsanex.Opm.Jobs
{
    public class Job : BindableObject, IIdentity<Guid>
    {
        public static readonly Guid LocalJobId = new Guid("3b2a00ee-f7d6-439a-ad2a-fcd07198ca74");

        [PrimaryKey]
        public Guid Id
        {
            get => Get<Guid>(nameof(Id));
            set => Set(value);
        }

        public string Name
        {
            get => Get<string>(nameof(Name));
            set => Set(value);
        }

        public string Company { get; set; }

        public string Customer { get; set; }

        public string Operator { get; set; }

        public bool IsLocal
        {
            get => Get<bool>(nameof(IsLocal));
            set => Set(value);
        }

        /// <summary>
        /// Computed on every read, never stored, so it reflects the current test point
        /// measurements.
        /// </summary>
        public Verdict Verdict => GetVerdict();

        public TestPointNaming TestPointNaming { get; set; }

        public Collection<TestPoint> TestPoints
        {
            get => Get<Collection<TestPoint>>(nameof(TestPoints));
            set => Set(value);
        }

        /// <summary>
        /// Null, empty or all-NotDone gives NotDone; otherwise every point must pass. For example,
        /// [Pass, NotDone] gives Fail, and [Pass, Pass] gives Pass.
        /// </summary>
        private Verdict GetVerdict()
        {
            if (TestPoints == null || TestPoints.Count == 0 ||
                TestPoints.All(x => x.Verdict == Verdict.NotDone))
            {
                return Verdict.NotDone;
            }

            return TestPoints.All(x => x.Verdict == Verdict.Pass) ? Verdict.Pass : Verdict.Fail;
        }

        /// <summary>
        /// For example, prefix "TP" with Start 1 and End 3 yields TP1, TP2 and TP3. A range with
        /// End below Start yields no test points.
        /// </summary>
        public static Job Create(TestPointNaming testPointNaming, Guid configId)
        {
            var job = new Job
            {
                Id = Guid.NewGuid(),
                IsLocal = true,
                TestPointNaming = testPointNaming,
                TestPoints = new Collection<TestPoint>()
            };

            for (var i = 0; i < testPointNaming.Count; i++)
            {
                job.TestPoints.Add(new TestPoint
                {
                    Id = Guid.NewGuid(),
                    Name = testPointNaming.GetNameAtIndex(i),
                    TestConfigId = configId
                });
            }
                
            return job;
        }
    }
}
