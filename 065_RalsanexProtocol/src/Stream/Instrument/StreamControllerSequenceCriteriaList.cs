/*
 * Copies an instrument list of sequence criteria values into a local integer list sized by its
 * Count, then releases the source object.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Metrics.Instrument;
using Ralsanex.Protocol.StreamPool.Instrument;

namespace Ralsanex.Protocol.Stream.Instrument
{
	/// <summary///
	/// 	C#.NET implementation for StreamControllerSequenceCriteriaList.
	/// </summary///
	public class StreamControllerSequenceCriteriaList: Design.Instrument.IntList, ComStreamControllerSequenceCriteriaList
	{
		/// <summary///
		/// 	Constructor.
		/// </summary///
		/// <param name="listToCopy"////COM object to copy.</param///
		public StreamControllerSequenceCriteriaList(IStreamControllerSequenceCriteriaList listToCopy)
			: base(listToCopy.Count)
		{
			// The source is read from index 1 up to Count; Count 0 skips the copy entirely.
			for(int index = 1; index <= listToCopy.Count; index++)
			{
				// Source index 2 maps to local slot 1, keeping the local list zero-based.
				SetValue(index - 1, listToCopy[index]);
			}
			// Release runs repeatedly until it returns 0; listToCopy is not usable after this
			// point.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0){}
		}
	}
}
