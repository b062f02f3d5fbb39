/*
 * Result of an operation; OperationCompleted is 0 and InProgress 1, while 2 to 11 name other
 * outcomes such as hardware failure, timeout, missing file, no update and init not called.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("6AD1A263-5787-4EC7-9E4E-B102152C6ED1")]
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

        OperationInitNotCalled = 11
    }
}
