/*
 * Inner and outer rectangles, both created empty by the constructor.
 */
namespace xslfo.utils
{
	public class Corners
	{
		public CRect inner;
		
		public CRect outer;
		
		public Corners()
		{
			inner = new CRect();
			outer = new CRect();
		}
	}}
