/*
 * Kinds of node in the instrument's test tree: the instrument and test, ports, STM and OC rates,
 * AU, TU, STS and VT containers, PDH tributaries and concatenation groups. Every value comes from
 * declaration order, so TestTreeNodeTypeInstrument8100 is 0 and TestTreeNodeTypeSts3e is 57.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ETestTreeNodeType'
	//=======================
	[Guid("3CFCD310-75B9-4CDD-B930-6550BC49EC56")]
	public enum ETestTreeNodeType
	{
		TestTreeNodeTypeInstrument8100,
		TestTreeNodeTypeTest,
		TestTreeNodeTypeBantam1,
		TestTreeNodeTypeBantam2,
		TestTreeNodeTypeBnc1,
		TestTreeNodeTypeBnc2,
		TestTreeNodeTypeOptical,
		TestTreeNodeTypeStm16,
		TestTreeNodeTypeStm4,
		TestTreeNodeTypeStm1, 
		TestTreeNodeTypeStm0,
		TestTreeNodeTypeAu416c,
		TestTreeNodeTypeAu48c,
		TestTreeNodeTypeAu44c,
		TestTreeNodeTypeAu43c,
		TestTreeNodeTypeAu42c,
		TestTreeNodeTypeAu4,      
		TestTreeNodeTypeAu3,
		TestTreeNodeTypeHopBg,
		TestTreeNodeTypeTug3,   
		TestTreeNodeTypeTu3,
		TestTreeNodeTypeTu2,    
		TestTreeNodeTypeTu12,
		TestTreeNodeTypeTu11,
		TestTreeNodeTypeLopBg,
		TestTreeNodeTypeE4,
		TestTreeNodeTypeE3,
		TestTreeNodeTypeE2,
		TestTreeNodeTypeE1,
		TestTreeNodeTypePdhBg,
		/// <summary>
		/// The OC and STS kinds start here at 30, after the SDH and PDH kinds; inserting a member
		/// anywhere above shifts every later value.
		/// </summary>
		TestTreeNodeTypeOc48, 
		TestTreeNodeTypeOc12,
		TestTreeNodeTypeOc3,
		TestTreeNodeTypeSts1SL,
		TestTreeNodeTypeSts48c,
		TestTreeNodeTypeSts24c,
		TestTreeNodeTypeSts12c,
		TestTreeNodeTypeSts9c,
		TestTreeNodeTypeSts6c,
		TestTreeNodeTypeSts3c,
		TestTreeNodeTypeSts1Hop,
		TestTreeNodeTypeVt6,
		TestTreeNodeTypeVt2,
		TestTreeNodeTypeVt15,
		TestTreeNodeTypeDs3, 
		TestTreeNodeTypeDs1,
		TestTreeNodeTypeBulkFilled,
		TestTreeNodeTypeExternalEthernet,
		TestTreeNodeTypeHopVcg,
		TestTreeNodeTypeGfp,
		/// <summary>
		/// Au3v to Sts3v take 50 to 53 and mirror the four EVcgMemberType members, which are
		/// numbered 0 to 3 and in a different order.
		/// </summary>
		TestTreeNodeTypeAu3v,
		TestTreeNodeTypeAu4v,
		TestTreeNodeTypeSts1v,
		TestTreeNodeTypeSts3v,
        TestTreeNodeTypeStm0e,
        TestTreeNodeTypeStm1e,
        TestTreeNodeTypeSts1e,
        TestTreeNodeTypeSts3e
	}
	//=======================
	#endregion
}
