using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Sdt.Instrument
{
	///	<summary>
	///	The SdtMeasurementModeList implements a simple collection of
	///	ESdtMeasurementMode objects.
	///	</summary>
	///	
	///	<remarks>
	///	The class is a specialized IntList (see <see cref="Ralsanex.Kernos.Instrument.IntCollection"/>
	///	for further details). The class cannot be instantiated by users. Instead,
	///	you must use the List method in the <see cref="Ralsanex.Protocol.Common.Instrument.SdtMeasurement"/>
	///	class to receive an instance of the list.
	///	</remarks>
	///	
	///	<example>
	///	The following example shows how to read the list of supported
	///	measurement modes:
	///	<code>
	///	SdtMeasurementModeList list = SdtMeasurementModeList.GetList(instrument);
	///	if (list.Contains(ESdtMeasurementMode.Eightypercent))
	///	[
	///		... use eighty percent measurement mode ...
	///	]
	///	</code>
	///	</example>
	public class SdtMeasurementModeList : IntList, ComSdtMeasurementModeList
	{
		///	<summary>
		///	Creates a list and populates it with the contents provided by the passed list.
		///	</summary>
		public SdtMeasurementModeList(ISdtMeasurementModeList listToCopy) : base(listToCopy.Count)
		{
			// The source list is 1-based and the local storage is 0-based, so index i is copied to
			// slot i - 1. A count of 3 reads items 1..3 into slots 0..2.
			for (int i = 1; i <= listToCopy.Count; ++i)
				SetValue(i - 1, listToCopy[i]);

			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
		}
	}
}
