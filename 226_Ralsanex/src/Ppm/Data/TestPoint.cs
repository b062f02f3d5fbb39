/*
 * A named test point tied to a test config, with a verdict derived from its measurement on each
 * read.
 */
using System;

namespace Ralsanex.Ppm.Data
{
	public class TestPoint : BindableObject, IIdentity<Guid>
	{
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

		public Guid TestConfigId
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		public Verdict Verdict => GetVerdict();

		public Measurement Measurement
		{
			get { return Get<Measurement>(); }
			set { Set(value); }
		}

		private Verdict GetVerdict()
		{
			if (Measurement == null)
			{
				return Verdict.NotDone;
			}
			else
			{				
				// Requires Measurement.TestResult to be set; a measurement without a test result
				// makes this read throw NullReferenceException.
				return Measurement.TestResult.Verdict;
			}
		}
	}
}
