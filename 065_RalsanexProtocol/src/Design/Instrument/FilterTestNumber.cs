/*
 * Wraps a uint test number as a filter object with value equality and a decimal ToString.
 * TestNumber1 through TestNumber6 each return a new instance per read, so compare them with == or
 * Equals rather than by reference.
 */
using System;
using Ralsanex.Kernos.Core;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	public class FilterTestNumber
	{
		private uint m_testNumber;

		public FilterTestNumber(uint testNumber)
		{
			m_testNumber = testNumber;
		}

		public override bool Equals(object rhs)
		{
			if (ReferenceEquals(this, rhs))
				return true;
			if (rhs == null)
				return false;
			if (!(rhs is FilterTestNumber))
				return false;

			return (m_testNumber == (rhs as FilterTestNumber).m_testNumber);
		}

		/// <summary>
		/// Null-aware: two nulls are equal, one null is unequal, and otherwise the stored numbers
		/// decide. For example, TestNumber2 == new FilterTestNumber(2) is true.
		/// </summary>
		public static bool operator ==(FilterTestNumber local, FilterTestNumber remote)
		{
			if (ReferenceEquals(local, remote))
			{
				return true;
			}
			if ((object)local == null || (object)remote == null)
				return false;
			else
				return local.Equals(remote);
		}

		public static bool operator !=(FilterTestNumber local, FilterTestNumber remote)
		{
			return !(local == remote);
		}

		/// <summary>
		/// Uses the uint's hash so equal test numbers hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return m_testNumber.GetHashCode();
		}

		public static FilterTestNumber TestNumber1
		{
			get
			{
				return new FilterTestNumber(1);
			}
		}

		public static FilterTestNumber TestNumber2
		{
			get
			{
				return new FilterTestNumber(2);
			}
		}

		public static FilterTestNumber TestNumber3
		{
			get
			{
				return new FilterTestNumber(3);
			}
		}

		public static FilterTestNumber TestNumber4
		{
			get
			{
				return new FilterTestNumber(4);
			}
		}

		public static FilterTestNumber TestNumber5
		{
			get
			{
				return new FilterTestNumber(5);
			}
		}

		public static FilterTestNumber TestNumber6
		{
			get
			{
				return new FilterTestNumber(6);
			}
		}

		/// <summary>
		/// Prints the number alone, for example "3" for TestNumber3.
		/// </summary>
		public override string ToString()
		{
			return m_testNumber.ToString();
		}
	}
}
