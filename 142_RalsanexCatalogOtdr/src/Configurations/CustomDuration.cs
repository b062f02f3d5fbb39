using System;

namespace Ralsanex.Catalog.Otdr.Configurations
{
	/// <summary>
	/// Represents a user-defined duration
	/// </summary>
	public class CustomDuration : ICloneable
	{
		private TimeSpan duration = new TimeSpan(0, 0, 0);

		/// <summary>
		/// Initializes a new instance of the CustomDuration class.
		/// </summary>
		public CustomDuration()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CustomDuration class.
		/// </summary>
		/// <param name="duration">The duration of the CustomDuration object</param>
		public CustomDuration(TimeSpan duration)
		{
			this.duration = duration;
		}

		/// <summary>
		/// Gets or sets the duration of the CustomDuration object.
		/// </summary>
		public TimeSpan Duration
		{
			get
			{
				return this.duration;
			}
			set
			{
				this.duration = value;
			}
		}
		
		#region Clone / Equals

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Determines whether the specified object is equal to the current object.
			return (
				obj is CustomDuration &&
				this.duration.Ticks == ((CustomDuration)obj).duration.Ticks);
		}
		
		/// <summary>
		/// Internal function to get the hash key of the objet, used in Hashtable.
		/// </summary>
		public override int GetHashCode()
		{
			// Gets the HashCode from the base.
			return base.GetHashCode();
		}

		/// <summary>
		/// Formated duration
		/// </summary>
		public string FormatedDuration
		{
			get
			{
                // Rounds to whole seconds, so 1.6 s displays as "2".
                return Convert.ToInt32(this.duration.TotalSeconds).ToString();
			}
			set
			{
				int dFormatedValue;
				string sFormatedValue;
				// The parse result is ignored. Text that does not parse sets whatever number
				// TryParse left in its output, which is 0 if it follows the usual TryParse
				// convention.
				FormatDuration(value, out dFormatedValue, out sFormatedValue);
				this.duration = new TimeSpan(0, 0, dFormatedValue);
			}
		}

		/// <summary>
		/// Parses the text, rounds it to whole seconds, and outputs both the integer and its
		/// display string. For example, "12.6" gives 13 and "13". Returns whether the text parsed.
		/// </summary>
		public static bool FormatDuration(string inputValue, out int iFormatedValue, out string sFormatedValue)
		{
			sFormatedValue = inputValue;

			double dFormatedValue;
			bool isDouble = Ralsanex.Otdr.Mathematics.TryParse(inputValue, out dFormatedValue);
			// Math.Round uses banker's rounding, so 2.5 rounds to 2 and 3.5 rounds to 4.
			iFormatedValue = (int)Math.Round(dFormatedValue, 0);
			sFormatedValue = new CustomDuration(new TimeSpan(0, 0, iFormatedValue)).FormatedDuration;

            return isDouble;
		}
		
		#endregion

		#region ICloneable Members
		
		public object Clone()
		{
			return new CustomDuration(duration);
		}

		#endregion
	}
}
