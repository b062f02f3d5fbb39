/*
 * Holds one string that selects a filter end and gives value equality on it, so instances built
 * separately with the same string compare equal under Equals, == and hashing.
 */
using System;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Represents an EPMS testport filter
	/// </summary>
	public class FilterEpmsEnd
	{
		/// <summary>
		/// Each read builds a new instance, so compare with == or Equals, never by reference.
		/// </summary>
		public static FilterEpmsEnd EpmsEndFar
		{
			get { return new FilterEpmsEnd("far"); }
		}

		public static FilterEpmsEnd EpmsEndNear
		{
			get { return new FilterEpmsEnd("near"); }
		}

		private string m_epmsEnd;
		
		public FilterEpmsEnd(string epmsEnd)
		{
			m_epmsEnd = epmsEnd;
		}

		public override bool Equals(object rhs)
		{
			if (ReferenceEquals(this, rhs))
				return true;

			if (rhs == null)
				return false;

			if (!(rhs is FilterEpmsEnd))
				return false;

			return m_epmsEnd == (rhs as FilterEpmsEnd).m_epmsEnd;
		}

		public static bool operator == (FilterEpmsEnd local, FilterEpmsEnd remote) 
		{
			if (ReferenceEquals(local, remote))
				return true;

			if ((object)local == null || (object)remote == null)
				return false;

			return local.Equals(remote);
		}

		public static bool operator != (FilterEpmsEnd local, FilterEpmsEnd remote) 
		{
			return !(local == remote);
		}

		public override int GetHashCode()
		{
			// A null string hashes to 0, which agrees with Equals, since two null strings compare
			// equal.
			return m_epmsEnd == null ? 0 : m_epmsEnd.GetHashCode();
		}

		public string EpmsEnd
		{
			get { return m_epmsEnd; }
		}
	}
}
