/*
 * Groups a ribbon tab item, its panel and an index.
 */
using DevComponents.DotNetBar;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	public class RibbonTabInfo
	{
		public int RibbonIndex { get; set; }
		public RibbonTabItem RibbonTabItem { get; set; }
		public RibbonPanel RibbonPanel { get; set; }
	}
}
