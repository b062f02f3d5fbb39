using System;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Extension method provider for <see cref="Ralsanex.Oltsx.AutoNamingSeparator">AutoNamingSeparator</see> values.
	/// </summary>
	/// <remarks><para>C# extension methods must be static methods in static classes.</para></remarks>
	public static class AutoNamingSeparatorExtensions
	{
		/// <summary>
		/// Returns the text representation (e.g. for display to the user) of the specified separator.
		/// </summary>
		/// <returns>Text representation of the separator.</returns>
		/// <param name="separator">The separator to get text for.</param>
		public static string GetText(this AutoNamingSeparator separator)
		{
			switch (separator)
			{
				case AutoNamingSeparator.UnderScore:
				{
					return Ralsanex.Oltsx.Properties.Resources.Underscore;
				}
				case AutoNamingSeparator.Space:
				{
					return Ralsanex.Oltsx.Properties.Resources.Space;
				}
				case AutoNamingSeparator.Dash:
				{
					return Ralsanex.Oltsx.Properties.Resources.Dash;
				}
				case AutoNamingSeparator.Dot:
				{
					return Ralsanex.Oltsx.Properties.Resources.Dot;
				}
				// None and any unknown value both give an empty separator text.
				case AutoNamingSeparator.None:
				default:
				{
					return String.Empty;
				}
			}
		}
	}
}
