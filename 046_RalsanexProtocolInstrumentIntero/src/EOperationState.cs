/*
 * Operation result codes. 0 is Completed and 1 is InProgress, and values 2 through 11 each name a
 * different outcome, so a success check must compare with 0 rather than test whether the value is
 * nonzero.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	[Guid("55770adf-aca7-4665-9ff6-0b9452d787c6")]
	public enum EOperationState
	{
		
		OperationCompleted = 0,
		
		OperationInProgress = 1,
		
		OperationHardwareFailure = 2,
		
		OperationCommunicationTimeout = 3,
		
		OperationMissingFileFailure = 4,
		
		OperationFileCompareFailed = 5,
		
		OperationAnalyzingRequest = 6,
		
		OperationNoUpdate = 7,
		
		OperationMovingFpgaHeaderFailed = 8,
		
		OperationConnectionNotLocal = 9,
		
		OperationModuleModelNotSupported = 10,
		
		OperationInitNotCalled = 11,
	}
}
