/*
 * Wraps a GFP frame-type keyword string as a typed value; each static property builds a new
 * instance, so compare by FrameType rather than by reference, and ToString returns the same
 * keyword.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
	public class FilterGfpFrameType {
		private readonly string m_frameType;

		/// <summary>
		/// Accepts any string, including null, unchecked.
		/// </summary>
		public FilterGfpFrameType(string frameType) {
			m_frameType = frameType;
		}

		public static FilterGfpFrameType GfpFrameData
		{
			get { return new FilterGfpFrameType("data"); }
		}

		public static FilterGfpFrameType GfpFrameDataOrderedSet
		{
			get { return new FilterGfpFrameType("OrderedSets"); }
		}

		public static FilterGfpFrameType GfpFrameManagement
		{
			get { return new FilterGfpFrameType("mgt"); }
		}

		public static FilterGfpFrameType GfpFrameReserved
		{
			get { return new FilterGfpFrameType("reserved"); }
		}

		public string FrameType
		{
			get { return m_frameType; }
		}

		public override string ToString() {
			return m_frameType;
		}
	}
}
