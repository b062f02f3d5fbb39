/*
 * Writes a report as plain text to the given TextWriter. Each collection or block opens with a
 * blank line and its name in brackets, and each field becomes a "name:" line followed by a tab and
 * the value. Header and the close calls write nothing, so nesting is not visible in the output.
 * Every typed FieldValue overload converts its value to a string and passes it to the String
 * overload, which trims it; when noEmptyField is set, empty fields and empty blocks are left out.
 */
using System;
using System.IO;

namespace Ralsanex.Umm.Visitors {
    internal class TextReporter : IOpticalReporter {
        #region fields

        private TextWriter textWriter;
        private Boolean noEmptyField;

        #endregion

        #region constructor

        public TextReporter(TextWriter pStreamWriter, Boolean pNoEmptyField) {

            textWriter = pStreamWriter;
            noEmptyField = pNoEmptyField;
        }

        #endregion

        #region implementation of IOpticalReporter

        public void Header() {
            // NOP
        }

        public void CollectionOpen(String pCollection) {
            // The leading "\r\n" plus WriteLine's own newline puts a blank line before each
            // section.
            textWriter.WriteLine("\r\n[" + pCollection + "]");
        }

        public void CollectionClose(String pCollection) {
            // NOP
        }

        public void BlockOpen(String pBlock) {
            textWriter.WriteLine("\r\n[" + pBlock + "]");
        }

        public void BlockClose(String pBlock) {
            // NOP
        }

        public void EmptyBlock(String pBlock) {
            if (!noEmptyField)
                textWriter.WriteLine("\r\n[" + pBlock + "]");
        }

        /// <summary>
        /// A null enum throws ArgumentNullException, while a null Version or string becomes an
        /// empty field.
        /// </summary>
        public void FieldValue(String pField, Enum pValue) {

            if (pValue == null)
                throw new ArgumentNullException("pValue");

            String xLiteral = pValue.ToString();
            FieldValue(pField, xLiteral);
        }

        public void FieldValue(String pField, DateTime pValue) {

            // Uses the current culture's short date and time patterns, so the text differs between
            // machines with different cultures.
            FieldValue(pField, pValue.ToShortDateString() + " " + pValue.ToShortTimeString());
        }

        public void FieldValue(String pField, TimeSpan pValue) {

            FieldValue(pField, pValue.ToString());
        }

        public void FieldValue(String pField, Version pValue) {

            if (pValue == null) {
                // A null version is written as an empty field.
                FieldValue(pField, String.Empty);
                return;
            }

            FieldValue(pField, pValue.ToString());
        }

        public void FieldValue(String pField, Boolean pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, Decimal pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, Int32 pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, Int64 pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, Single pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, Double pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Null and whitespace-only values count as empty; with noEmptyField false they still
        /// appear as "name:" with no tab.
        /// </summary>
        public void FieldValue(String pField, String pValue) {

            // null values -> empty string
            String xValue = (pValue != null) ? pValue.Trim() : String.Empty;

            if (xValue.Length == 0) {
                if (!noEmptyField) {
                    textWriter.WriteLine(pField + ":");
                }
            } else {
                textWriter.WriteLine(pField + ":\t" + xValue);
            }
        }

        #endregion
    }
}
