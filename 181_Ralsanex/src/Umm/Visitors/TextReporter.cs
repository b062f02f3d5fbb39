using System.Globalization;
using System.IO;
using System;

namespace Ralsanex.Umm.Visitors
{
    /// <summary>
    /// This reporter generates a simple text output of message structure values
    /// in [name]-separated blocks of simple text lines.
    /// </summary>
    public class TextReporter : IOpticalReporter
    {
        private TextWriter textWriter;
        private bool noEmptyField;

        public TextReporter(TextWriter pStreamWriter, bool pNoEmptyField)
        {
            textWriter = pStreamWriter;
            noEmptyField = pNoEmptyField;
        }

        public void Header()
        {
        }

        public void CollectionOpen(String pCollection)
        {
            // The leading "\r\n" writes a blank line before every bracketed header, so blocks are
            // separated even when the writer's own newline differs; each header therefore emits
            // two line breaks.
            textWriter.WriteLine("\r\n[" + pCollection + "]");
        }

        public void CollectionClose(String pCollection)
        {
        }

        public void BlockOpen(String pBlock)
        {
            textWriter.WriteLine("\r\n[" + pBlock + "]");
        }

        public void BlockClose(String pBlock)
        {
        }

        public void EmptyBlock(String pBlock)
        {
            // With noEmptyField set, an empty block leaves no trace at all, not even its header.
            if(!noEmptyField)
            {
                textWriter.WriteLine("\r\n[" + pBlock + "]");
            }
        }
        
        /// <summary>
        /// Enumeration field value.
        /// </summary>
        /// <param name="pField">field name</param>
        /// <param name="pValue">field value</param>
        public void FieldValue(String pField, Enum pValue)
        {
            // Unlike Version, a null enum throws instead of being reported as empty.
            if (pValue == null)
            {
                throw new ArgumentNullException("pValue");
            }
            string txt = pValue.ToString();
            FieldValue(pField, txt);
        }

        /// <summary>
        /// Date-Time field value.
        /// </summary>
        /// <param name="pField">field name</param>
        /// <param name="pValue">field value</param>
        public void FieldValue(String pField, DateTime pValue)
        {
            // Both parts follow the current culture, so the same instant reads differently per
            // machine; seconds are dropped by the short time format.
            string txt = pValue.ToShortDateString() +
                         " " + pValue.ToShortTimeString();
            FieldValue(pField, txt);
        }

        /// <summary>
        /// Timespan field value.
        /// </summary>
        /// <param name="pField">field name</param>
        /// <param name="pValue">field value</param>
        public void FieldValue(String pField, TimeSpan pValue)
        {
            string txt = pValue.ToString();
            FieldValue(pField, txt);
        }

        /// <summary>
        /// Version field value.
        /// </summary>
        /// <param name="pField">field name</param>
        /// <param name="pValue">field value</param>
        public void FieldValue(String pField, Version pValue)
        {
            if (pValue == null)
            {
                // A null version is written as an empty field.
                FieldValue(pField, String.Empty);
                return;
            }
            string txt = pValue.ToString();
            FieldValue(pField, txt);
        }

        public void FieldValue(String pField, bool pValue)
        {
            // Current culture keeps numbers in the reader's local format, e.g. 1.5 may appear as
            // "1,5".
            FieldValue(pField, pValue.ToString(CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, decimal pValue)
        {
            FieldValue(pField, pValue.ToString(CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, int pValue)
        {
            FieldValue(pField, pValue.ToString(CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, long pValue)
        {
            FieldValue(pField, pValue.ToString(CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, float pValue)
        {
            FieldValue(pField, pValue.ToString(CultureInfo.CurrentCulture));
        }

        public void FieldValue(String pField, double pValue)
        {
            FieldValue(pField, pValue.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Generate a common text field. Use this a default method for text fields.
        /// </summary>
        /// <param name="pField">field name</param>
        /// <param name="pValue">field value</param>
        public void FieldValue(String pField, String pValue)
        {
            // Null and whitespace-only values count as empty; non-empty values lose leading and
            // trailing spaces.
            string txt = pValue != null ? pValue.Trim() : "";
            if (txt.Length == 0)
            {
                if (!noEmptyField)
                {
                    // Empty values keep the name with a bare colon and no tab, so the field stays
                    // visible in the report.
                    textWriter.WriteLine(pField + ":");
                }
            }
            else
            {
                // A tab separates name and value, giving e.g. "Count:\t3".
                textWriter.WriteLine(pField + ":\t" + txt);
            }
        }
    }
}
