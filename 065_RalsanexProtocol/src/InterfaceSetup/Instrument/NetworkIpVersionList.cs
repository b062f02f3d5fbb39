/*
 * Copies an IIpVersionList into an IntList of equal length, then releases the source through
 * ComObjectRelease.Release until that call returns zero.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.InterfaceSetup.Instrument
{
	/// <summary>
	/// Summary description for IpVersionList object.
	/// </summary>
	public class NetworkIpVersionList : IntList, ComIpVersionList
    {
		public NetworkIpVersionList(IIpVersionList listToCopy) : base(listToCopy.Count)
		{
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                // Shifts each 1-based source index down by one.
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;  
		}
    }
}
