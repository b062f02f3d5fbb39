using System;
using System.Collections;

using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	using CollectionBase = System.Collections.CollectionBase;

	/// <summary>
	/// Implementation of the NetworkStackedVlanList object.
	/// </summary>
	public class NetworkStackedVlanList
	: Ralsanex.Protocol.Design.Instrument.IntList
	, Interop.ComNetworkStackedVlanList
	, Interop.INetworkStackedVlanList
	{
		/// <summary>
		/// Default constructor of the NetworkStackedVlanList object.
		/// </summary>
		public NetworkStackedVlanList(Interop.INetworkStackedVlanList listToCopy)
		: base(listToCopy.Count)
		{
			// This converts from the 1-based COM list to the 0-based local list.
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
