using System;
using System.Collections;

using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Stream.Instrument
{
	using CollectionBase = System.Collections.CollectionBase;

	/// <summary>
	/// Implementation of the IpOverheadDsEcnList object.
	/// </summary>
	public class IpOverheadDsEcnList
	: Ralsanex.Protocol.Design.Instrument.IntList
	, Interop.ComIpOverheadDsEcnList
	, Interop.IIpOverheadDsEcnList
	{
		/// <summary>
		/// Default constructor of the IpOverheadDsEcnList object.
		/// </summary>
		public IpOverheadDsEcnList(Interop.IIpOverheadDsEcnList listToCopy)
		: base(listToCopy.Count)
		{
			// The source list is indexed from 1 and the local collection from 0, so the loop runs
			// 1..Count and stores each value at index - 1.
			for (int index = 1; index <= listToCopy.Count; index ++)
			{
				// Add the element to the class collection
				this.SetValue(
					index - 1,
					listToCopy[index]
				);
			}

			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;
		}
	}
}
