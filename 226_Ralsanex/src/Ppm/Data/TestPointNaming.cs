/*
 * Builds names as Prefix plus number: with Prefix "TP" and Start 5, index 0 gives "TP5" and index
 * 2 gives "TP7".
 */
namespace Ralsanex.Ppm.Data
{
	public class TestPointNaming
	{
		public string Prefix { get; set; }

		public int Start { get; set; }

		public int End { get; set; }

		public int Count => End - Start + 1;

		public string GetNameAtIndex(int index)
		{
			return $"{Prefix}{Start + index}";
		}
	}
}
