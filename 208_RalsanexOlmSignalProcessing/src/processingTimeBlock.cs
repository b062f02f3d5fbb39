/*
 * Names nine processing stages numbered 0 to 8; the trailing blockNumber gets 9, equal to their
 * count.
 */
namespace Ralsanex.Olm.SignalProcessing
{
    internal enum processingTimeBlock
    {
        detectEvent = 0,
        detectSplice = 1,
        validation = 2,
        verifyMerge = 3,
        recovery = 4,
        unmergeEvents = 5,
        endofFiberDetection = 6,
        validateSubEvents = 7,
        finalValidation = 8,
        blockNumber
    }

}
