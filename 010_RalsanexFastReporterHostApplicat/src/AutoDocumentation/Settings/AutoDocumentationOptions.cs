/*
 * Keeps the auto-documentation settings in static fields, so they last for the life of the process
 * and every caller sees the same values. Each property is a plain get and set over its field, with
 * no validation.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.AutoDocumentation.Settings
{
    internal static class AutoDocumentationOptions
    {
        private static Dictionary<string, bool> dictionaryFtTx = new Dictionary<string, bool>();
        private static Dictionary<string, bool> dictionaryBroadband = new Dictionary<string, bool>();
        private static bool copyRefFiles = true;
        private static bool assignFiberId;
        /// <summary>
        /// The defaults are: copy from the reference file on, fiber ID assignment off, prefix from
        /// resources, 4 digits and step 1.
        /// </summary>
        private static string prefix = Properties.Resources.Fiber;
        /// <summary>
        /// Suffix is kept as text and NoOfDigits and Increment as decimal, while
        /// AutoDocumentation.AssignFiberId takes int values, so callers must convert them.
        /// </summary>
        private static string suffix = "0001";
        private static decimal noOfDigits = 4;
        private static decimal increment = 1;
        private static int selectedRow = 1;

        /// <summary>
        /// The setters replace the whole dictionary without a null check.
        /// </summary>
        public static Dictionary<string, bool> DictionaryFtTx
        {
            get { return dictionaryFtTx; }
            set { dictionaryFtTx = value; }
        }

        public static Dictionary<string, bool> DictionaryBroadband
        {
            get { return dictionaryBroadband; }
            set { dictionaryBroadband = value; }
        }

        public static bool AssignFiberId
        {
            get { return assignFiberId; }
            set { assignFiberId = value; }
        }

        public static bool CopyRefFiles
        {
            get { return copyRefFiles; }
            set { copyRefFiles = value; }
        }

        public static string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        public static string Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }

        public static decimal NoOfDigits
        {
            get { return noOfDigits; }
            set { noOfDigits = value; }
        }

        public static decimal Increment
        {
            get { return increment; }
            set { increment = value; }
        }

        public static int SelectedRow
        {
            get { return selectedRow; }
            set { selectedRow = value; }
        }
    }
}
