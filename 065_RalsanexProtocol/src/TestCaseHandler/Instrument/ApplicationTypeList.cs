/*
 * Copies a COM application-type list into a local int list, then releases the COM list.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Pattern.Instrument;
	using Ralsanex.Protocol.Instrument.Interop;

	///	<summary>
	///	Type of application that is currently running
	///	</summary>
	public class ApplicationTypeList : IntList, ComApplicationTypeList
	{
		public ApplicationTypeList(IApplicationTypeList listToCopy) : base(listToCopy.Count)
		{
			// The COM list is read from 1 to Count and stored from 0; Release then repeats until
			// it returns 0.
			for (int i = 1; i <= listToCopy.Count; i++)
				SetValue(i - 1, listToCopy[i]);

			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
		}
	}
}
