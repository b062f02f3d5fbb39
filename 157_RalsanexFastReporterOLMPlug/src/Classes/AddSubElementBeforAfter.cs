/*
 * Declares an enum whose two values are Before and After.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    public enum AddSubElementBeforAfter
    {
        Before,After

    }
}
