/*
 * Holds the one regenerator-section error kind, B1, at value 0; its trigger counterpart is
 * ESdtTriggerRsB1, 0x00032000.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'ERegeneratorSectionErrorType'
	//==================================
	[Guid("A9DDABA2-DFF5-4FFB-936F-94664C4EDD27")]
	public enum ERegeneratorSectionErrorType
	{
		RegSectionErrorTypeB1
	}
	//==================================
	#endregion
}
