using Ralsanex.Kernos;

namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// The unit the EC server gives distances in.
    /// </summary>
    internal static class DistanceConstants
    {
        internal const Unit METRES = Unit.m;
    }
}
