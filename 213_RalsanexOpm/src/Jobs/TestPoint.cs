/*
 * One test point of a job. Measurement is excluded from persistence by Ignore and is attached when
 * the job is loaded. Verdict follows the measurement and is NotDone when there is none.
 */
using System;
using Ralsanex.Common.Models;
using Ralsanex.Opm.Measurements;
using SQLite;

namespace Ralsanex.Opm.Jobs
{
    public class TestPoint : BindableObject, IIdentity<Guid>
    {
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

        public Guid TestConfigId
        {
            get => Get<Guid>(nameof(TestConfigId));
            set => Set(value);
        }

        public Verdict Verdict => GetVerdict();

        [Ignore]
        public Measurement Measurement
        {
            get => Get<Measurement>(nameof(Measurement));
            set => Set(value);
        }

        private Verdict GetVerdict()
        {
            return Measurement?.Verdict ?? Verdict.NotDone;
        }
    }
}
