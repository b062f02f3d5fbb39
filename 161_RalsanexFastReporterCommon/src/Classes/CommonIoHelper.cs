/*
 * Joins a new value onto an existing one with "|" after trimming the existing one; if the existing
 * one is blank, the new value is returned alone.
 */
namespace Ralsanex.FastReporter.Common.Classes
{

    public static class CommonIoHelper
    {
        public static string AppendAttributeValues(string strValue, string strAppendingValues)
        {
            if (string.IsNullOrEmpty(strValue.Trim()))
            {
                return strAppendingValues;
            }
            else
            {
                return strValue.Trim() + "|" + strAppendingValues;
            }
        }
    }
}
