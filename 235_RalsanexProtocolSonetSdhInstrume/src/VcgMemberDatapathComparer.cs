namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;
	using System.Collections;

	/// <summary>
	/// VcgMemberDatapathComparer is an utility class that is used
	/// to order VC-G members based on their data paths.
	/// </summary>
	public class VcgMemberDatapathComparer : IComparer
	{	
		/// <summary>
		/// VcgMemberDatapathComparer is the constructor.
		/// </summary>
		public VcgMemberDatapathComparer()
		{}

		/// <summary>
		/// Compares two objects and returns a value indicating whether one is
		/// less than, equal to, or greater than the other.
		/// </summary>
		/// <param name="x">First object.</param>
		/// <param name="y">Second object.</param>
		/// <returns>Indicator of which object is greater.</returns>
		public int Compare(object x, object y)
		{
			string x_datapath = x as string;
			string y_datapath = y as string;

			// Keys are checked from e down to a, so the e value is the most significant and a
			// decides only when all earlier keys tie.
			string abcdString = "edcba";
			string abcdToCompare = string.Empty;

			int x_posABCD = -1;
			int y_posABCD = -2;
			for(int nextLetter=0; nextLetter<abcdString.Length; ++nextLetter)
			{
				// This builds the key prefix; the letter e gives [@e=' and the number that follows
				// runs up to the next quote.
				abcdToCompare = string.Format(AbcdFormat, abcdString[nextLetter]);
				x_posABCD = x_datapath.IndexOf(abcdToCompare);
				y_posABCD = y_datapath.IndexOf(abcdToCompare);
				
				// When both paths carry the key, they are ordered by its number. A number that
				// cannot be parsed counts as 0.
				if( x_posABCD > -1 && y_posABCD > -1 )
				{
					int x_value = 0;
					int y_value = 0;
					try
					{
						int end = x_datapath.IndexOf("'", x_posABCD + abcdToCompare.Length);
						x_value = Convert.ToInt32(x_datapath.Substring(x_posABCD + abcdToCompare.Length, end - (x_posABCD + abcdToCompare.Length)));
					}
					catch (FormatException)
					{
						// An unparseable value compares as 0 instead of failing the whole sort.
						x_value = 0;
					}
					catch (OverflowException)
					{
						x_value = 0;
					}

					try
					{
						int end = y_datapath.IndexOf("'", y_posABCD + abcdToCompare.Length);
						y_value = Convert.ToInt32(int.Parse(y_datapath.Substring(y_posABCD + abcdToCompare.Length, end - (y_posABCD + abcdToCompare.Length))));
					}
					catch (FormatException)
					{
						y_value = 0;
					}
					catch (OverflowException)
					{
						y_value = 0;
					}

					// Equal numbers fall through to the next, less significant key.
					if(x_value != y_value)
					{
						return(x_value < y_value ? -1 : 1);
					}
				}
				else if(x_posABCD == -1 || y_posABCD == -1)
				{
					// When exactly one path lacks the key, its position of -1 is the smaller one,
					// so the path missing the key sorts first.
					if(!(x_posABCD == -1 && y_posABCD == -1))
					{
						return(x_posABCD < y_posABCD ? -1 : 1);
					}
				}
			}
			// The paths are equal when every key matched or was absent in both.
			return(0);
		}

		private const string AbcdFormat = "[@{0}='";
	}
}
