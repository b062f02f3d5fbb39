namespace Ralsanex.Ppm.Data
{
	/// <summary>
	/// Pass range of one direction of a layer at one wavelength (nm).
	/// </summary>
	public class Thresholds : BindableObject
	{
		public int Wavelength
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public double Minimum
		{
			get { return Get<double>(); }
			set { Set(value); }
		}

		public double Maximum
		{
			get { return Get<double>(); }
			set { Set(value); }
		}
	}
}
