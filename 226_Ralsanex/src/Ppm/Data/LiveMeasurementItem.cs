/*
 * Holds one live reading: direction, signal, wavelength, power and reference values with their
 * validity, minimum and maximum thresholds, unit and verdict, each a change-notifying
 * BindableObject property.
 */
using Ralsanex.Kernos;

namespace Ralsanex.Ppm.Data
{
	public class LiveMeasurementItem : BindableObject
	{
		public bool HasValue
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public bool IsHeartbeat
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public Direction Direction
		{
			get { return Get<Direction>(); }
			set { Set(value); }
		}

		public Signal Signal
		{
			get { return Get<Signal>(); }
			set { Set(value); }
		}

		public bool IsActive
		{
			get { return Get<bool>(); }
			set { Set(value); }
		}

		public int Wavelength
		{
			get { return Get<int>(); }
			set { Set(value); }
		}

		public Validity PowerValidity
		{
			get { return Get<Validity>(); }
			set { Set(value); }
		}

		public double PowerValue
		{
			get { return Get<double>(); }
			set { Set(value); }
		}

		public Validity ReferenceValidity
		{
			get { return Get<Validity>(); }
			set { Set(value); }
		}

		public double ReferenceValue
		{
			get { return Get<double>(); }
			set { Set(value); }
		}

		public double MinimumThreshold
		{
			get { return Get<double>(); }
			set { Set(value); }
		}

		public double MaximumThreshold
		{
			get { return Get<double>(); }
			set { Set(value); }
		}

		public Unit BaseUnit
		{
			get { return Get<Unit>(); }
			set { Set(value); }
		}

		/// <summary>
		/// Derived from BaseUnit on every read and stored nowhere, so only a BaseUnit change
		/// notifies, under BaseUnit's own name.
		/// </summary>
		public string BaseUnitString => Convert.ToString(BaseUnit);

		public Verdict Verdict
		{
			get { return Get<Verdict>(); }
			set { Set(value); }
		}

		public override string ToString()
		{
			// Gives the value, a space, then the unit text, so PowerValue -3.2 with unit text U
			// becomes "-3.2 U"; interpolation formats the number in the current culture.
			return $"{PowerValue} {BaseUnitString}";
		}
	}
}
