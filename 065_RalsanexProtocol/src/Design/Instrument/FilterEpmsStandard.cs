/*
 * Wraps an Epms standard name string and compares instances by that string. Each static property
 * builds a new instance on every read. Two reads are therefore different objects, yet they still
 * compare equal through Equals and ==, and hash alike. Callers read the string back through
 * EpmsStandard.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
	public class FilterEpmsStandard
	{
		/// <summary>
		/// May be null, since the constructor does not check it; Equals and GetHashCode both accept
		/// a null key.
		/// </summary>
		private string m_epmsStandard;

		public FilterEpmsStandard(string epmsStandard)
		{
			m_epmsStandard = epmsStandard;
		}
		
		/// <summary>
		/// Equal only to another FilterEpmsStandard, or a subclass since the check uses is, whose
		/// key matches by string ==. That comparison is ordinal and case-sensitive; for example,
		/// keys "G821" and "g821" are unequal.
		/// </summary>
		public override bool Equals(object rhs)
		{
			if (object.ReferenceEquals(this, rhs)) { return true; }
			if (rhs == null) { return false; }
			if (!(rhs is FilterEpmsStandard)) { return false; }
			return m_epmsStandard == (rhs as FilterEpmsStandard).m_epmsStandard;
		}
		/// <summary>
		/// Uses ReferenceEquals for the null checks, because == on this type would call this
		/// operator again. Two nulls are equal, one null is unequal, and otherwise Equals decides.
		/// </summary>
		public static bool operator ==(FilterEpmsStandard local, FilterEpmsStandard remote)
		{
			if (object.ReferenceEquals(local, remote)) { return true; }
			if (object.ReferenceEquals(local, null) || object.ReferenceEquals(remote, null)) { return false; }
			return local.Equals(remote);
		}
		public static bool operator !=(FilterEpmsStandard local, FilterEpmsStandard remote)
		{
			return !(local == remote);
		}
		/// <summary>
		/// Returns the hash of the key string, so two equal instances hash alike.
		/// Dictionaries and hash sets keyed on this type will find an equal instance.
		/// </summary>
		public override int GetHashCode()
		{
			return m_epmsStandard == null ? 0 : m_epmsStandard.GetHashCode();
		}
		
		/// <summary>
		/// These properties return a fresh instance on every read, so compare results with == or
		/// Equals, not by reference.
		/// </summary>
		public static FilterEpmsStandard EpmsStandardG821
		{
			get { return new FilterEpmsStandard("G821"); }
		}
		public static FilterEpmsStandard EpmsStandardG826Ism
		{
			get { return new FilterEpmsStandard("G826Ism"); }
		}
		public static FilterEpmsStandard EpmsStandardG826osm
		{
			get { return new FilterEpmsStandard("G826Oosm"); }
		}
		public static FilterEpmsStandard EpmsStandardG828Ism
		{
			get { return new FilterEpmsStandard("G828Ism"); }
		}
		public static FilterEpmsStandard EpmsStandardG8280osm
		{
			get { return new FilterEpmsStandard("G828Oosm"); }
		}
		public static FilterEpmsStandard EpmsStandardG829Ism
		{
			get { return new FilterEpmsStandard("G829Ism"); }
		}
		public static FilterEpmsStandard EpmsStandardG8290osm
		{
			get { return new FilterEpmsStandard("G829Oosm"); }
		}
		public static FilterEpmsStandard EpmsStandardM2100Ism
		{
			get { return new FilterEpmsStandard("M2100Ism"); }
		}
		public static FilterEpmsStandard EpmsStandardM2100Oosm
		{
			get { return new FilterEpmsStandard("M2100Oosm"); }
		}
		public static FilterEpmsStandard EpmsStandardM2101Ism
		{
			get { return new FilterEpmsStandard("M2101Ism"); }
		}
		public static FilterEpmsStandard EpmsStandardM21010osm
		{
			get { return new FilterEpmsStandard("M2101Oosm"); }
		}
		
		/// <summary>
		/// Returns the key exactly as it was passed to the constructor.
		/// </summary>
		public string EpmsStandard
		{
			get { return m_epmsStandard; }
		}
	}
}
