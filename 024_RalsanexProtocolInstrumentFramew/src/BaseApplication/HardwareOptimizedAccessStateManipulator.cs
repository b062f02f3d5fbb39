namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Command ids of the test operation that the instrument handles itself; the other commands
    /// of the test operation follow from 101.
    /// </summary>
    internal static class HardwareOptimizedAccessStateManipulator
    {
        public const uint TestOperationOperationClockModeCommandID = 100u;
    }
}
