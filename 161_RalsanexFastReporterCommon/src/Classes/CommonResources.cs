/*
 * Declares an empty class with no fields, members or behaviour.
 */
namespace Ralsanex.FastReporter.Common.Classes
{
    public class CommonResources
    {
    }
}
