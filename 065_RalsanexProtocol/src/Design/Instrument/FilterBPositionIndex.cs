/*
 * Holds a B position index as an int; ToString gives its text, and equality stays by reference.
 */
using Ralsanex.Kernos.Core;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	public class FilterBPositionIndex
	{
		private int m_bIndex;

		public FilterBPositionIndex(int bIndex)
		{
			m_bIndex = bIndex;
			
		}

		public override string ToString()
		{
			return m_bIndex.ToString();
		}
	}
}
