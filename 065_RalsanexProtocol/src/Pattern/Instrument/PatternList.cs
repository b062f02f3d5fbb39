#region Using definitions
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
#endregion Using definitions

// Ignore missing XML comments
#pragma warning disable 1591

namespace Ralsanex.Protocol.Pattern.Instrument
{
	public class PatternList : IntList, ComPatternList
	{
		/// <summary>
		/// COM lists are 1-based while IntList is 0-based, so item i is stored at index i - 1; for
		/// example, a count of 3 fills indices 0 to 2.
		/// </summary>
		public PatternList(IPatternList listToCopy)
			: base(listToCopy.Count)
		{
			for (Int32 i = 1; i <= listToCopy.Count; i++)
			{
				SetValue(i - 1, listToCopy[i]);
			}
			#region Release Interop IPatternList
			// Release it 'til better factorized with the special List class to allow creating new ones from interops.
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;
			#endregion
		}
	}
}
