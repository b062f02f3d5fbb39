using Ralsanex.Olm;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    /// <summary>
    /// How the analysis ended on a link element, as the summary reads it from the element's status: at a high-resolution
    /// attenuation element (the elements after it are out of range), with its end detection aborted, or at a normal end.
    /// No analysis of the tree marks these, and every bit of <see cref="LinkElementStatus"/> is named, so each is the
    /// value with all bits set, which no element carries: the tests on them hold for no element.
    /// </summary>
    internal static class LinkInfoStatus
    {
        internal const LinkElementStatus HighResAttenuation = ~LinkElementStatus.None;
        internal const LinkElementStatus EndDetectionAbort = ~LinkElementStatus.None;
        internal const LinkElementStatus NormalEnd = ~LinkElementStatus.None;
    }
}
