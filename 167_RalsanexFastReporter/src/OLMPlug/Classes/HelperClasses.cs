/*
 * Declares the internal class HelperClasses, which has no members.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal class HelperClasses
    {
    }
}
