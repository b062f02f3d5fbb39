namespace Ralsanex.Ppm.Data
{
	/// <summary>
	/// One network standard tested by a TestConfig, with its thresholds; a null threshold set means
	/// that direction or measurement is not tested.
	/// </summary>
	public class Layer : BindableObject
	{
		public LayerStandard Standard
		{
			get { return Get<LayerStandard>(); }
			set { Set(value); }
		}

		public string FullName
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Class
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string BitRates
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public string Particularities
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		/// <summary>
		/// The description of a Location value, "OLT" or "ONT".
		/// </summary>
		public string Location
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public Thresholds DownstreamPowerThresholds
		{
			get { return Get<Thresholds>(); }
			set { Set(value); }
		}

		public Thresholds UpstreamPowerThresholds
		{
			get { return Get<Thresholds>(); }
			set { Set(value); }
		}

		public Thresholds DownstreamLossThresholds
		{
			get { return Get<Thresholds>(); }
			set { Set(value); }
		}
	}
}
