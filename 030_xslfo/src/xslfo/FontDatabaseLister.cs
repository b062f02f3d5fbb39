/*
 * Writes an XSL-FO document to a TextWriter that lists fonts, one table per family, filtered by an
 * optional substring pattern. The five built-in names come first, then a rule if any of them was
 * printed, then each entry of FontRegistry's font table. Every table starts with the header row
 * from WriteSectionPrefix, gets one row per non-null face from WriteEntry, and is closed by the
 * caller. The writer is flushed at the end but not closed.
 */
using System;
using System.IO;

namespace xslfo
{
  public class FontDatabaseLister
    {
        TextWriter output;

        public FontDatabaseLister(TextWriter writer)
        {
            output = writer;
        }

        /// <summary>
        /// Each call writes one line; the parameterless overload only flushes.
        /// </summary>
        private void write(string s)
        {
            output.WriteLine(s);
        }

        private void write()
        {
            output.Flush();
        }

        /// <summary>
        /// A null pattern lists everything. Otherwise a name is kept when it contains the pattern,
        /// compared by string.IndexOf, which is case-sensitive and uses the current culture.
        /// </summary>
        public void writeListTo(string pattern)
        {
            write("<fo:root xmlns:fo=\"http://www.w3.org/1999/XSL/Format\" >");
            write("  <fo:layout-master-set>");
            write("     <fo:simple-page-master master-name=\"page\">");
            write("     \t<fo:region-body margin=\"0.5in\" region-name=\"body\"/>");
            write("     </fo:simple-page-master>");
            write("  </fo:layout-master-set>");
            write("  <fo:page-sequence master-reference=\"page\" font-family=\"arial,sans-serif\">");
            write("  <fo:flow flow-name=\"body\">");
            if (pattern != null)
            {
                write("<fo:block space-before='3mm' space-after='3mm'>fonts matching pattern '" + pattern + "' </fo:block>");
            }
            else
            {
                write("<fo:block space-before='3mm' space-after='3mm'>all available fonts</fo:block>");
            }
            bool builtinsPrinted = false;
            foreach (string builtinName in new string[] {
                                                "times", "helvetica", "courier", "symbol", "zapfdingbats"
                                            })
            {
                // For example, the pattern "cour" keeps only courier among the built-ins.
                if (pattern == null || builtinName.IndexOf(pattern) > -1)
                {
                    WriteSectionPrefix(builtinName);
                    var info = new FontFamily();
                    // A default FontFace shows "[builtin]" in the file column. Symbol and
                    // zapfdingbats get only the normal row; the other three reuse one face for all
                    // four styles, so they get four rows.
                    info.Normal = new FontFace();
                    if (!builtinName.Equals("symbol") &&
                        !builtinName.Equals("zapfdingbats"))
                    {
                        info.Bold = info.BoldItalic = info.Italic = info.Normal;
                    }
                    WriteEntry(info, builtinName);
                    write("</fo:table-body>");
                    write("</fo:table>");
                    builtinsPrinted = true;
                }
            }

            // The rule separates the built-ins from the registry fonts and is written only when a
            // built-in matched.
            if (builtinsPrinted)
            {
                write("<fo:block space-after='3mm'><fo:leader  rule-thickness=\"5pt\" leader-length=\"100%\" leader-pattern=\"rule\"/></fo:block>");
            }
            
            FontRegistry d = FontRegistry.GetInstance();
            foreach (
              System.Collections.DictionaryEntry a in d.GetFontTable())
            {
                string name = (string)a.Key;
                // Ampersands are escaped before the pattern test as well as for output, so the
                // pattern is matched against the escaped name. "A&B" becomes "A&amp;B", which the
                // pattern "A&B" does not match.
                if (name.IndexOf("&") > -1)
                {
                    name = name.Replace("&", "&amp;");
                }
                if (pattern == null ||
                    (name != null && name.IndexOf(pattern) > -1))
                {
                    WriteSectionPrefix(name);
                    // Registry values are cast to FontFamily, so a value of any other type throws
                    // InvalidCastException.
                    FontFamily ffa = (FontFamily)a.Value;
                    WriteEntry(ffa, name);
                    write("</fo:table-body>");
                    write("</fo:table>");
                }
            }
            write("    </fo:flow>");
            write("  </fo:page-sequence>");
            write("</fo:root>");
            // Flushes so the whole document reaches the writer's target.
            write();
        }

        /// <summary>
        /// Opens a four-column table and its body and writes the header row. The caller must close
        /// fo:table-body and fo:table after WriteEntry. The family cell spans five rows: the header
        /// plus up to four style rows.
        /// </summary>
        private void WriteSectionPrefix(string family)
        {
            write("<fo:table font='10pt helvetica' border='.2pt solid black' space-after='3mm' keep-together='always'>");
            write("<fo:table-column column-width='20%'/>");
            write("<fo:table-column column-width='30%'/>");
            write("<fo:table-column column-width='25%'/>");
            write("<fo:table-column column-width='25%'/>");
            write("<fo:table-body>");
            write("<fo:table-row keep-together='always'>");
            write("<fo:table-cell number-rows-spanned='5' display-align='center' padding='3pt'>");
            write("<fo:block text-align='center' display-align='center'>" + family + "</fo:block>");
            write("</fo:table-cell>");
            write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
            write("<fo:block>file</fo:block>");
            write("</fo:table-cell>");
            write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
            write("<fo:block>usage</fo:block>");
            write("</fo:table-cell>");
            write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
            write("<fo:block>example</fo:block>");
            write("</fo:table-cell>");
            write("</fo:table-row>");
        }

        /// <summary>
        /// Writes one row per non-null face in the order normal, bold, italic, bold italic. Each
        /// row holds the face's display name, a font shorthand, and a sample block set in that
        /// shorthand.
        /// </summary>
        private void WriteEntry(FontFamily info, string family)
        {
            if (info.Normal != null)
            {
                write("<fo:table-row keep-together='always'>");
                string font = "10pt ";
                // Family names with spaces are quoted in the shorthand: "Times New Roman" gives
                // 10pt 'Times New Roman', while arial gives 10pt arial.
                if (family.IndexOf(" ") > -1)
                {
                    font = font + "'" + family + "'";
                }
                else
                {
                    font += family;
                }
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + info.Normal.DisplayName + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                // The third cell renders the shorthand text in the very font it names.
                write("<fo:block font=\"" + font + "\">" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("</fo:table-row>");
            }
            if (info.Bold != null)
            {
                write("<fo:table-row keep-together='always'>");
                // Bold rows put the weight first, for example bold 10pt courier.
                string font = "bold 10pt ";
                if (family.IndexOf(" ") > -1)
                {
                    font = font + "'" + family + "'";
                }
                else
                {
                    font += family;
                }
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + info.Bold.DisplayName + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block font=\"" + font + "\">" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("</fo:table-row>");
            }
            if (info.Italic != null)
            {
                write("<fo:table-row keep-together='always'>");
                string font = "italic 10pt ";
                if (family.IndexOf(" ") > -1)
                {
                    font = font + "'" + family + "'";
                }
                else
                {
                    font += family;
                }
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + info.Italic.DisplayName + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block font=\"" + font + "\">" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("</fo:table-row>");
            }
            if (info.BoldItalic != null)
            {
                write("<fo:table-row keep-together='always'>");
                // Weight comes before style, giving for example bold italic 10pt 'Times New
                // Roman'.
                string font = "bold italic 10pt ";
                if (family.IndexOf(" ") > -1)
                {
                    font = font + "'" + family + "'";
                }
                else
                {
                    font += family;
                }
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + info.BoldItalic.DisplayName + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block>" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("<fo:table-cell border='.2pt solid black' padding='2pt'>");
                write("<fo:block font=\"" + font + "\">" + font + "</fo:block>");
                write("</fo:table-cell>");
                write("</fo:table-row>");
            }
        }
    }
}
