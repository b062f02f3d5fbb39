/*
 * Converts a Unit to and from its string form by handing the work to Kernos.Convert, passing the
 * enum as its int value.
 */
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Optical.Cuif.Extensions
{
	public static class UnitExtensions
	{
		public static string AsString(this Unit unit)
		{
			return Kernos.Convert.UnitToString((int)unit, true);
		}

		public static Unit AsUnit(this string unit)
		{
			return Kernos.Convert.UnitParse(unit);
		}
	}
}
