/*
 * VCG member container kinds valued 0 to 3, ordered Sts1v, Au3v, Sts3v, Au4v, unlike the Au3v,
 * Au4v, Sts1v, Sts3v order in ETestTreeNodeType.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'EVcgMemberType'
	//==================
	[Guid("C261DC1C-8AA5-4366-93B8-9BAB8A129810")]
	public enum EVcgMemberType
	{
		VcgMemberTypeSts1v,
		VcgMemberTypeAu3v,
		VcgMemberTypeSts3v,
		VcgMemberTypeAu4v
	}
	//==================
	#endregion
}
