/*
 * Holds the live state of a measurement in progress: the module, job, test point and test config
 * it belongs to, pause and VFL status, measurement type, verdict, layer names and its live items.
 * Every property goes through BindableObject's Get and Set, so assigning a different value raises
 * PropertyChanged under that property's name.
 */
using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Ppm.Data
{
	public class LiveMeasurement : BindableObject
	{
		public string Name
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string ModuleId
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public Guid JobId
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		public Guid TestPointId 
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}		

		/// <summary>
		/// Stored independently of TestConfig; neither setter touches the other.
		/// </summary>
		public Guid TestConfigId
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		public TestConfig TestConfig
		{
			get { return Get<TestConfig>(); }
			set { Set(value); }
		}

		public bool IsPaused
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public bool HasStoredMeasurement
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public VflStatus VflStatus
		{
			get { return Get<VflStatus>(); }
			set { Set(value); }
		}

		public MeasurementType MeasurementType
		{
			get { return Get<MeasurementType>(); }
			set { Set(value); }
		}

		public UpstreamStatus UpstreamStatus
		{
			get { return Get<UpstreamStatus>(); }
			set { Set(value); }
		}

		public Verdict Verdict
		{
			get { return Get<Verdict>(); }
			set { Set(value); }
		}

		public Collection<string> LayerNames
		{
			get { return Get<Collection<string>>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Replacing the collection notifies, but adding or removing items does not, because
		/// Collection&lt;T&gt; raises no change events.
		/// </summary>
		public Collection<LiveMeasurementItem> Items
		{
			get { return Get<Collection<LiveMeasurementItem>>(); }
			set { Set(value); }
		}
	}
}
