/*
 * Builds an AssemblyName by splitting a display name by hand instead of using the AssemblyName
 * string constructor. The name must have exactly four comma-separated parts, in the order name,
 * Version=, Culture=, PublicKeyToken=. Any other count, or a part that fails to parse, is reported
 * through Guard as an ApplicationException. The public key token is turned into bytes by a small
 * lookup-table hex routine.
 */
using System;
using System.Reflection;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class CfAssemblyNameCreator : IAssemblyNameCreator
    {
        #region Constant Strings

            private const string NeutralCultureString = "neutral";

        #endregion Constant Strings

        #region Callback Methods

        #region IAssemblyNameCreator Members

        public AssemblyName CreateAssemblyName(string fullName)
        {
            return PasrseFullNameToCreateAssemblyName(fullName);
        }

        #endregion IAssemblyNameCreator Members

        #endregion Callback Methods

        #region Private Methods

        private AssemblyName PasrseFullNameToCreateAssemblyName(string fullName)
        {
            AssemblyName assemblyName = new AssemblyName();
            string []tokens = fullName.Split(new char[]{','});

            // Sits outside the try, so a wrong part count is reported with its own message rather
            // than being wrapped by the catch below.
            Guard.ThrowIfFalse(tokens.Length == 4, new ApplicationException("Incomplete/Invalid Assembly Fullname: " + fullName));
            try
            {
                // Set the Name
                assemblyName.Name = tokens[0];
                // Set the Version
                assemblyName.Version = new Version(tokens[1].Split(new char[]{'='})[1]);
                // Set the Culture
                string culture = tokens[2].Split(new char[] { '=' })[1];
                // "neutral" in any case maps to an empty culture name, which is the invariant
                // culture. Any other value must be a valid culture name.
                assemblyName.CultureInfo =
                    new System.Globalization.CultureInfo(culture.ToLower() == NeutralCultureString ? string.Empty : culture);
                // Set the PublicKeyToken
                string publicKeyToken = tokens[3].Split(new char[] { '=' })[1];
                // A token of "null" sets an empty token, marking the name as unsigned. Otherwise
                // each pair of hex digits becomes one byte.
                assemblyName.SetPublicKeyToken(publicKeyToken.ToLower() == "null" ? new byte[0] : HexStringToByteArray(publicKeyToken));
            }
            catch (Exception exception)
            {
                // Wraps any parsing failure, such as a missing '=', bad version text, an unknown
                // culture or bad hex, with the full name, keeping the original as the inner
                // exception.
                Guard.Throw(new ApplicationException("Invalid Assembly Fullname: " + fullName, exception));
            }

            return assemblyName;
        }

        /// <summary>
        /// Converts pairs of hex digits into bytes. For example, "B7" gives (11 &lt;&lt; 4) | 7 =
        /// 183. An odd length, or a character that upper-cases to something outside '0' to 'F',
        /// indexes past the string or the table and throws.
        /// </summary>
        private static byte[] HexStringToByteArray(string hexString)
        {
            byte[] byteArray = new byte[hexString.Length / 2];

            // Indexed by character code minus 48. Entries 0 to 9 are the digits, the seven codes
            // between '9' and 'A' read as zero, and entries 17 to 22 give 'A' to 'F' as 10 to 15.
            int[] lookupTable = new int[]
            {
                0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 0, 0, 0, 0, 0, 0,
                10, 11, 12, 13, 14, 15
            };

            int index = 0;
            for (int stringCounter = 0; stringCounter < hexString.Length; stringCounter += 2)
            {
                /*
                   0-9 corresponds to 48-57
                   A-F corresponds to 65-70
                   a-f corresponds to 97-102
                */
                byteArray[index] =
                    (byte)(
                            // Shift left by 4 leaves the each digital having its own slot. Bitwise OR them to 
                            // get the actual byte digit value.
                           (lookupTable[char.ToUpper(hexString[stringCounter]) - 48] << 4)
                           |
                           lookupTable[char.ToUpper(hexString[stringCounter + 1]) - 48]
                    );

                index++;
            }

            return byteArray;
        }
        #endregion Private Methods
    }
}
