/*
 * Mutable rectangle of four integer edges: top, left, bottom, right.
 */
namespace xslfo.utils
{
	public class CRect
	{
		public int top;
		
		public int left;
		
		public int bottom;
		
		public int right;
	}
}
