namespace Ralsanex.TestFlow.JobManager.Client
{
    public static class StringExtensions
    {
        /// <summary>
        /// Overwrites characters starting at index without changing length; e.g.
        /// "abcde".ReplaceAt(1, "XY") gives "aXYde".
        /// </summary>
        public static string ReplaceAt(this string input, int index, string newString)
        {
            // adapt input string to char array
            char[] tmpCharArray = input.ToCharArray();

            // replace contents in char array
            int j = index;
            // index plus newString.Length must not exceed input.Length, or the array write throws
            // IndexOutOfRangeException.
            for (int i = 0; i < newString.Length; i++)
            {
                tmpCharArray[j] = newString[i];
                j++;
            }

            // adapt char array back to string
            return new string(tmpCharArray);
        }
    }
}
