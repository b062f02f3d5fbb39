using System;
using System.Collections.Generic;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Contains helper methods for reporting link diagnostics.
	/// </summary>
	public class LinkReportTools
	{
		/// <summary>
		/// Gets the all Olm diagnostics.
		/// </summary>
		public static List<LinkReport> GetAllOlmDiagnostics
		{
			get
			{
				List<LinkReport> offlines = new List<LinkReport>();
				Type offline = typeof(LinkReport);
				// Only types in LinkReport's own assembly are found; every subclass there needs a
				// public parameterless constructor or CreateInstance throws.
				foreach (Type otherType in offline.Assembly.GetTypes())
				{
					if (offline.IsAssignableFrom(otherType) && offline != otherType)
					{
						LinkReport other = (LinkReport)Activator.CreateInstance(otherType);
						offlines.AddRange(other.GetAllPossibleInstanceVariations());
					}
				}
				return offlines;
			}
		}
	}
}
