/*
 * Copies a COM list of integer data-link-layer type values into a managed IntList, then calls
 * ComObjectRelease.Release on it until that returns 0.
 */
namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	using System.Runtime.InteropServices;
	using Ralsanex.Protocol.Design.Instrument;
	using Ralsanex.Protocol.Instrument.Interop;

	public class NetworkDataLinkLayerTypeList : IntList, ComNetworkDataLinkLayerTypeList
	{

		public NetworkDataLinkLayerTypeList(INetworkDataLinkLayerTypeList listToCopy)
			: base(listToCopy.Count)
		{
			// COM items are 1-based; item 1 goes to slot 0.
			for (int index = 1; index <= listToCopy.Count; index++)
			{
				this.SetValue(index - 1, listToCopy[index]);
			}

			// It is important to release the Com object (this calls IUnknown::Release).
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
		}
	}
}
