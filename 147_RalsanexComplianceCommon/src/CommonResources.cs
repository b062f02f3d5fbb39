/*
 * Declares a public class that has no members, fields or methods.
 */
namespace Ralsanex.Compliance.Common
{
    public class CommonResources
    {
    }
}
