/*
 * Power-up progress states sent over COM, valued in declaration order, so
 * PowerUpOperationCompleted is 0 and PowerUpOperationInProgress is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'EPowerUpOperationState'
	//============================
	[Guid("11C23B4D-D420-446D-AC42-B7DD9BF0CBC4")]
	public enum EPowerUpOperationState
	{
		PowerUpOperationCompleted,
		PowerUpOperationValidation,
		PowerUpOperationInProgress
	}
	//============================
	#endregion
}
