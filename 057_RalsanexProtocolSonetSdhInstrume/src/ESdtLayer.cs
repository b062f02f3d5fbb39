/*
 * SDT layer codes whose values do not follow declaration order: Electrical is 1 and Optical is 2.
 * Members after ESdtLayerRs = 3 count on from it, so ESdtLayerMs is 4 and ESdtLayerPattern is 19.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ESdtLayer'
	//==============
	[Guid("E7E9DC89-0005-4F02-AAD8-71B15A171FA2")]
	public enum ESdtLayer
	{
		ESdtLayerNone,
		ESdtLayerOptical = 2,
		ESdtLayerElectrical = 1,
		ESdtLayerRs = 3,
		ESdtLayerMs,
		ESdtLayerHop,
		ESdtLayerLop,
		ESdtLayerTu3,
		ESdtLayerDs0,
		ESdtLayerDs1,
		ESdtLayerDs2,
		ESdtLayerDs3,
		ESdtLayerE0,
		ESdtLayerE1,
		ESdtLayerE2,
		ESdtLayerE3,
		ESdtLayerE4,
		ESdtLayerGfp,
		ESdtLayerVCat,
		ESdtLayerPattern
	}
	//==============
	#endregion
}
