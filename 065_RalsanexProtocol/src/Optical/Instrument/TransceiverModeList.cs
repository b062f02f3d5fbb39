/*
 * Copies a transceiver mode list into an int list, then releases the source.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Optical.Instrument
{
	public class TransceiverModeList: IntList, ComTransceiverModeList
	{
		public TransceiverModeList(ITransceiverModeList listToCopy):base(listToCopy.Count)
		{
			// The source is read 1-based and written 0-based, so Count 3 copies [1..3] into slots
			// 0..2.
			for(int i=1;i<=listToCopy.Count;i++)
			{
				SetValue(i-1, listToCopy[i]);
			}
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
		}
	}
}
