/*
 * Reports whether a string contains any character in the Unicode OtherLetter category, checked one
 * char at a time.
 */
using System.Globalization;

namespace Ralsanex.Otdr.Globalization
{
    public static class ResourceHelper
    {
        public static bool IsAsianCharactersDetected(string inputString)
        {
            string asianString = inputString;
            foreach (var character in asianString)
            {
                // OtherLetter also covers letters with no case in scripts such as Arabic or
                // Hebrew, not only CJK.
                if (CharUnicodeInfo.GetUnicodeCategory(character) == UnicodeCategory.OtherLetter)
                {
                    return true;
                }
            }
            // An empty string also ends here.
            return false;
        }
    }
}
