/*
 * States returned by GetObjectState and GetMemberState. The zero value is Unsupported, so an
 * uninitialised variable reads as unsupported.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("d84a81cf-cffb-4559-9539-17455e6dc5a9")]
	public enum EObjectState
	{
		
		ObjectStateUnsupported = 0,
		
		ObjectStateUnapplicable = 1,
		
		ObjectStateReadOnly = 2,
		
		ObjectStateEditable = 3,
		
		ObjectStatePending = 4,
	}
}
