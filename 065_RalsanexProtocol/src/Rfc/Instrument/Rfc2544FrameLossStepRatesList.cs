/*
 * Copies the step rates of an instrument list into a local double list of the same length, then
 * releases the source object.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = Ralsanex.Protocol.Instrument.Interop;
using CSTypes = Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary///
	/// 	C#.NET implementation for RFC2544FrameLossStepRatesList.
	/// </summary///
	public class Rfc2544FrameLossStepRatesList: DoubleList, ComTypes.ComRFC2544FrameLossStepRatesList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public Rfc2544FrameLossStepRatesList(ComTypes.IRFC2544FrameLossStepRatesList listToCopy)
			:base(listToCopy.Count)
		{
			// The source list counts from 1 to Count; Count 0 leaves the copy empty.
			for(int index = 1; index <= listToCopy.Count; index++)
			{
				// Slot index is one less than the source index, so item 1 lands in slot 0.
				SetValue(index - 1, listToCopy[index]);
			}
			// Keeps calling Release until it returns 0, after which listToCopy is no longer
			// usable.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0){}
		}
	}
}
