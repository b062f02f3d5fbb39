/*
 * Empties a StringBuilder and shrinks its buffer capacity.
 */
using System.Text;

namespace Ralsanex.Fip.Extensions
{
    internal static class StringBuilderExtensions
    {
        public static void Clear(this StringBuilder value)
        {
            value.Length = 0;
            // Length is zeroed first, since setting Capacity below Length throws.
            value.Capacity = 0;
        }
    }
}
