/*
 * Writes a report as XML text to the given TextWriter, tracking nesting depth in indent: each open
 * raises it after writing the start tag, and each close lowers it before writing the end tag.
 * Callers must pair each CollectionOpen or BlockOpen with a matching close in reverse order, since
 * nothing here checks names or balance. Every typed FieldValue overload converts its value to text
 * and ends in the String overload, which trims, escapes and writes one element per line. Empty
 * values become self-closing tags unless noEmptyTag suppresses them.
 */
using System;
using System.IO;

namespace Ralsanex.Umm.Visitors {
    /// <summary>
    /// XmlReporter
    /// </summary>
    public class XmlReporter : IOpticalReporter {
        #region fields...

        private const String L = "<";
        private const String LC = "</";
        private const String R = ">";
        private const String RC = "/>";
        /// <summary>
        /// Current nesting depth, not bounded; an extra close makes it negative, and
        /// WriteIndentation then writes nothing.
        /// </summary>
        private Int32 indent;
        private TextWriter textWriter;
        private Boolean noIndent;
        private Boolean noEmptyTag;
        /// <summary>
        /// Selects four spaces instead of one tab per level; ignored when noIndent is set.
        /// </summary>
        private Boolean spacesForTab;

        #endregion

        #region constructor...

        /// <summary>
        /// Constructor
        /// </summary>
        public XmlReporter(TextWriter pStreamWriter, Boolean pNoIndentation, Boolean pNoEmptyTag, Boolean pSpacesForTag)
            : base() {
            textWriter = pStreamWriter;
            noIndent = pNoIndentation;
            noEmptyTag = pNoEmptyTag;
            spacesForTab = pSpacesForTag;
        }

        #endregion

        #region member functions...

        #region IOpticalReporter implementation

        /// <summary>
        /// The declared UTF-8 is only text; the bytes follow whatever encoding the supplied
        /// TextWriter uses.
        /// </summary>
        public void Header() {
            textWriter.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
        }

        public void CollectionOpen(String pCollection) {
            WriteIndentation();
            textWriter.WriteLine("<" + pCollection + ">");
            indent++;
        }

        /// <summary>
        /// Decrements before indenting so the end tag lines up with its start tag.
        /// </summary>
        public void CollectionClose(String pCollection) {
            indent--;
            WriteIndentation();
            textWriter.WriteLine(LC + pCollection + ">");
        }

        public void BlockOpen(String pBlock) {
            WriteIndentation();
            textWriter.WriteLine("<" + pBlock + ">");
            indent++;
        }

        public void BlockClose(String pBlock) {
            indent--;
            WriteIndentation();
            textWriter.WriteLine(LC + pBlock + ">");
        }

        public void EmptyBlock(String pBlock) {
            if (!noEmptyTag) {
                WriteIndentation();
                textWriter.WriteLine("<" + pBlock + RC);
            }
        }

        public void FieldValue(String pField, Enum pValue) {

            if (pValue == null)
                throw new ArgumentNullException("pValue");

            String xLiteral = pValue.ToString();
            FieldValue(pField, xLiteral);
        }

        public void FieldValue(String pField, DateTime pValue) {

            FieldValue(pField, pValue.ToShortDateString() + " " + pValue.ToShortTimeString());
        }

        public void FieldValue(String pField, TimeSpan pValue) {

            FieldValue(pField, pValue.ToString());
        }

        /// <summary>
        /// A null Version becomes a self-closing element through EmptyBlock, which noEmptyTag can
        /// suppress.
        /// </summary>
        public void FieldValue(String pField, Version pValue) {

            if (pValue == null) {
                EmptyBlock(pField);
                return;
            }

            FieldValue(pField, pValue.ToString());
        }

        public void FieldValue(String pField, Boolean pValue) {
            FieldValue(pField, pValue.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Numbers use the current culture, so 1.5 may appear as "1,5" under a culture with comma
        /// decimals.
        /// </summary>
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

        public void FieldValue(String pField, String pValue) {

            // null values -> empty string
            String xValue = (pValue != null) ? pValue.Trim() : String.Empty;

            if (xValue.Length == 0) {
                if (!noEmptyTag) {
                    WriteIndentation();
                    textWriter.WriteLine("<" + pField + RC);
                }
            } else {

                // Ampersands are replaced first so the '&' of the entities added for '<' and '>'
                // is not escaped again; "a<b&c" becomes "a&lt;b&amp;c". Quotes are left as they
                // are because values appear only as element text.
                if (xValue.IndexOf('&') >= 0)
                    xValue = xValue.Replace("&", "&amp;");

                if (xValue.IndexOf('<') >= 0)
                    xValue = xValue.Replace("<", "&lt;");

                if (xValue.IndexOf('>') >= 0)
                    xValue = xValue.Replace(">", "&gt;");

                WriteIndentation();
                // Field names go into tags unescaped, so they must already be valid XML names.
                textWriter.WriteLine("<" + pField + ">" + xValue + LC + pField + ">");
            }
        }
        #endregion

        #region private functions...

        private void WriteIndentation() {

            if (!noIndent) {

                // Builds the unit once per call and writes it indent times; at depth 2 with spaces
                // this gives eight spaces.
                String xIndentation = spacesForTab ? new String(' ', 4) : "\t";

                for (Int32 i = 0; i < indent; i++)
                    textWriter.Write(xIndentation);
            }
        }

        #endregion

        #endregion
    }
}
