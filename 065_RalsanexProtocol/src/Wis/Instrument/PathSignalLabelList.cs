/*
 * Builds an IntList snapshot of an IPathSignalLabelList by copying each entry, then releases the
 * source via ComObjectRelease.Release until it returns zero.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Wis.Instrument
{
	/// <summary>
	/// Summary description for PathSignalLabelList object.
	/// </summary>
	public class PathSignalLabelList : IntList, ComPathSignalLabelList
    {
		public PathSignalLabelList(IPathSignalLabelList listToCopy) : base(listToCopy.Count)
		{
            // Loops from 1 through Count inclusive, so a zero Count copies nothing.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) ;  
		}
    }
}
