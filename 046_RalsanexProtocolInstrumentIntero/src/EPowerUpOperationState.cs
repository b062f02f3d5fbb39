/*
 * Power-up progress codes. Completed is 0, so a default value reads as completed rather than as in
 * progress.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("05a62386-9fa9-4d20-b404-db3e6eb424b8")]
	public enum EPowerUpOperationState
	{
		
		PowerUpOperationCompleted = 0,
		
		PowerUpOperationValidation = 1,
		
		PowerUpOperationInProgress = 2,
	}
}
