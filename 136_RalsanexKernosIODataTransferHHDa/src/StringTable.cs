using System;
using System.Resources;

namespace Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer
{
	/// <summary>
	/// Encapsulates the string resources for this component.
	/// </summary>
	public sealed class StringTable
	{
		private static ResourceManager resMan;

		static StringTable() 
		{
			resMan = new ResourceManager(typeof(StringTable));
		}

		private StringTable()
		{
		}

		// Convenience method for retrieving a string resource
		public static string GetString(string stringIdentifier)
		{
			// Resources store line breaks as the two characters backslash and n, and this turns
			// them into real newlines. A missing identifier makes GetString return null, and
			// Replace then throws.
			return resMan.GetString(stringIdentifier).Replace("\\n", "\n");
 		}
	}
}
