/*
 * Groups test points under a job whose verdict is recomputed from theirs on each read; Create
 * builds a local job with one test point per generated name.
 */
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsanex.Ppm.Data
{
	public class Job : BindableObject, IIdentity<Guid>
	{
		public static readonly Guid LocalJobId = new Guid("3b2a00ee-f7d6-439a-ad2a-fcd07198ca74");

		[PrimaryKey]
		public Guid Id
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		public string Name
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Company, Customer, Operator and TestPointNaming are plain auto-properties, so assigning
		/// them raises no PropertyChanged.
		/// </summary>
		public string Company { get; set; }

		public string Customer { get; set; }

		public string Operator { get; set; }

		public bool IsLocal
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public Verdict Verdict => GetVerdict();

		public TestPointNaming TestPointNaming { get; set; }

		public Collection<TestPoint> TestPoints
		{
			get { return Get<Collection<TestPoint>>(); }
			set { Set(value); }
		}

		private Verdict GetVerdict()
		{
			// NotDone when there are no test points or all are NotDone; Pass only if all pass; any
			// other mix, such as one Pass and one NotDone, gives Fail.
			if (TestPoints == null || TestPoints.Count == 0 || TestPoints.All(x => x.Verdict == Verdict.NotDone))
			{
				return Verdict.NotDone;
			}
			else if (TestPoints.All(x => x.Verdict == Verdict.Pass))
			{
				return Verdict.Pass;
			}
			return Verdict.Fail;
		}

		public static Job Create(TestPointNaming autoNamingConfig, Guid configId)
		{
			var job = new Job { Id = Guid.NewGuid(), IsLocal = true, TestPointNaming = autoNamingConfig, TestPoints = new Collection<TestPoint>() };

			// Count is End - Start + 1, so Start 1 and End 3 add three points, while End below
			// Start adds none.
			for (var i = 0; i < autoNamingConfig.Count; i++)
			{
				job.TestPoints.Add(new TestPoint { Id = Guid.NewGuid(), Name = autoNamingConfig.GetNameAtIndex(i), TestConfigId = configId });
			}

			return job;
		}
	}
}
