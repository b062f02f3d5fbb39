/*
 * TestTreeNodeTypeRx, TestTreeNodeTypeTx and TestTreeNodeTypeBoth take 0, 1 and 2. Despite the
 * shared prefix, these are directions and are numbered separately from ETestTreeNodeType.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETestTreeNodeDirection'
	//==============================
	[Guid("8319683B-DD2B-4278-9126-F3D75DD52FD6")]
	public enum ETestTreeNodeDirection
	{
		TestTreeNodeTypeRx,
		TestTreeNodeTypeTx,
		TestTreeNodeTypeBoth
	}
	//==============================
	#endregion
}
