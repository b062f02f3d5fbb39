namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;

	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// VcgMemberList wraps objects of type ComVcgMemberList that are instantiated
	/// from within the vcg8100 library.
	/// </summary>
	[Serializable]
	public class VcgMemberList
		: StringList,
		ComVcgMemberList
	{
		/// <summary>
		/// Constructs a VcgMemberList by copying the elements of a COM member list.
		/// </summary>
        public VcgMemberList(IVcgMemberList listToCopy)
			: base(listToCopy.Count)
		{
			// Populate collection.
			for(int nextElement = 1; nextElement <= listToCopy.Count; nextElement++)
			{
				// COM list indexes are 1-based and local slots are 0-based, so COM element 1 lands
				// in slot 0.
				this.SetValue(nextElement - 1,
					listToCopy[nextElement]);
			}
			
			// Free the COM object.
			while(Marshal.ReleaseComObject(listToCopy) > 0)
			{
			}
		}
	} // end of class VcgMemberList
}
