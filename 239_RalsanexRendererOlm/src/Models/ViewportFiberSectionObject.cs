/*
 * Pairs a fiber section with the fraction of it that is visible; the setter clamps values to 0
 * through 1, so 1.4 is stored as 1 and -0.2 as 0.
 */
using Ralsanex.Olm;

namespace Ralsanex.Renderer.Olm.Models
{
	public class ViewportFiberSectionObject
	{
		private double percentVisible;
		
		public OlmFiberSection FiberSection { get; set; }
		
		public double PercentVisible
		{
			get { return percentVisible; }
			set 
			{
				if (value < 0)
					percentVisible = 0;
				else if (value > 1)
					percentVisible = 1;
				else
					percentVisible = value; 
			}
		}
	}
}
