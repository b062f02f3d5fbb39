/*
 * Holds one layer's name, active flag, and downstream and upstream live readings, each a
 * change-notifying property through BindableObject.
 */
namespace Ralsanex.Ppm.Data
{
	public class LayerResult : BindableObject
	{
		public string Name
		{
			get { return Get<string>(); }
			set { Set(value); }
		}

		public bool IsActive
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public LiveMeasurementItem DownstreamChannelResult
		{
			get { return Get<LiveMeasurementItem>(); }
			set { Set(value); }
		}

		public LiveMeasurementItem UpstreamChannelResult
		{
			get { return Get<LiveMeasurementItem>(); }
			set { Set(value); }
		}
	}
}
