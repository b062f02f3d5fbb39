/*
 * Describes one test configuration with its order, name, description, measurement type, upstream
 * status, location and layers, all through BindableObject so each changed value notifies.
 */
using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Ppm.Data
{
	public class TestConfig : BindableObject, IIdentity<Guid>
	{
		public Guid Id
		{
			get { return Get<Guid>(); }
			set { Set(value); }
		}

		public int Order
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public bool IsFromJob
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public string Name
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Description
		{
			get { return Get<string>(); }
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

		public Location Location
		{
			get { return Get<Location>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Only replacing the Layers collection notifies; Collection&lt;T&gt; raises no events when
		/// layers are added or removed.
		/// </summary>
		public Collection<Layer> Layers
		{
			get { return Get<Collection<Layer>>(); }
			set { Set(value); }
		}
	}
}
