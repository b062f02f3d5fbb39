using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Xslfo.Tests
{
    /// <summary>
    /// Formats small XSL-FO documents with xslfo.FODocument.generate, the way 106's
    /// ReportFormatDataPdf calls it, and reads the resulting PDF.
    /// </summary>
    public class FormatterTests
    {
        private const string FoNamespace = "http://www.w3.org/1999/XSL/Format";

        private static string Document(string flowContent, string regionMargin = "2cm", string masterReference = "A4")
        {
            return "<?xml version='1.0'?><fo:root xmlns:fo='" + FoNamespace + "'>"
                + "<fo:layout-master-set><fo:simple-page-master master-name='A4' page-width='210mm' page-height='297mm'>"
                + "<fo:region-body margin='" + regionMargin + "'/></fo:simple-page-master></fo:layout-master-set>"
                + "<fo:page-sequence master-reference='" + masterReference + "'><fo:flow flow-name='xsl-region-body'>"
                + flowContent + "</fo:flow></fo:page-sequence></fo:root>";
        }

        private static byte[] Format(string fo)
        {
            var pdf = new MemoryStream();
            new xslfo.FODocument().generate(new MemoryStream(Encoding.UTF8.GetBytes(fo)), pdf, false);
            return pdf.ToArray();
        }

        /// <summary>All content streams of the PDF, inflated (they are written FlateDecode).</summary>
        private static string PageContent(byte[] pdf)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(pdf);
            var content = new StringBuilder();
            foreach (Match m in Regex.Matches(text, "stream\n(.*?)endstream", RegexOptions.Singleline))
            {
                byte[] zlib = Encoding.GetEncoding("ISO-8859-1").GetBytes(m.Groups[1].Value);
                using (var inflater = new DeflateStream(new MemoryStream(zlib, 2, zlib.Length - 2), CompressionMode.Decompress))
                using (var reader = new StreamReader(inflater, Encoding.GetEncoding("ISO-8859-1")))
                {
                    content.Append(reader.ReadToEnd());
                }
            }
            return content.ToString();
        }

        /// <summary>The x position (points) of the text whose first shown string is the given one.</summary>
        private static double XOf(string content, string firstString)
        {
            Match m = Regex.Match(content, @"1 0 0 1 ([-\d.]+) ([-\d.]+) Tm\[\(" + Regex.Escape(firstString) + @"\)");
            Assert.True(m.Success, "text '" + firstString + "' not found in:\n" + content);
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void WithoutLicenceFile_LicenceCheckRefusesAndTheDocumentIsAnEvaluationCopy()
        {
            string engineDirectory = Path.GetDirectoryName(typeof(xslfo.FODocument).Assembly.Location);
            Assert.False(File.Exists(Path.Combine(engineDirectory, "torbera.lic")));

            // The licence check itself refuses: there is no licence file to validate.
            Exception refused = Assert.ThrowsAny<Exception>(() => LicenseManager.EnsureValidated());
            Assert.Contains("license", refused.Message);

            // The document is still parsed and laid out, and comes out as an evaluation copy. Once
            // the engine's 30-day evaluation period (kept in isolated storage) is over, it refuses
            // to format instead.
            byte[] pdf;
            try
            {
                pdf = Format(Document("<fo:block>Hello world</fo:block>"));
            }
            catch (torbera.exceptions.EvaluationExpiredException)
            {
                return;
            }
            string text = Encoding.ASCII.GetString(pdf);
            Assert.StartsWith("%PDF-1.", text);
            Assert.EndsWith("%%EOF", text.TrimEnd());
            Assert.True(DocumentIdGenerator.CheckEvaluationLicense());
            Assert.Matches(@"/Producer \([^)]*/Evaluation\)", text);
            string content = PageContent(pdf);
            Assert.Contains("(Hello)", content);
            Assert.Contains("(created)", content);
            Assert.Contains("aluation)", content);
        }

        [Theory]
        [InlineData("2cm", 56.693)]
        [InlineData("1in", 72.0)]
        [InlineData("36pt", 36.0)]
        [InlineData("20mm", 56.693)]
        public void RegionMarginLength_IsConvertedToPointsAndStartsTheLine(string margin, double expectedX)
        {
            string content = PageContent(Format(Document("<fo:block>Hello</fo:block>", margin)));
            Assert.Equal(expectedX, XOf(content, "Hello"), 2);
        }

        [Fact]
        public void TextAlignCenter_PutsHalfTheFreeSpaceBeforeTheLine()
        {
            string content = PageContent(Format(Document("<fo:block text-align='center'>Hello world</fo:block>")));
            // Times-Roman 12pt: "Hello" 26.664pt, space 3pt, "world" 27.996pt less 0.12pt kerning
            // of "wo"; the region is 595.276 - 2 x 56.693 = 481.89pt wide.
            double lineWidth = 26.664 + 3.0 + 27.996 - 0.12;
            double expected = 56.693 + (481.89 - lineWidth) / 2;
            Assert.Equal(expected, XOf(content, "Hello"), 2);
        }

        [Theory]
        [InlineData("<fo:block>One</fo:block>", "auto-odd", "3")]
        [InlineData("<fo:block>One</fo:block><fo:block break-before='page'>Two</fo:block>", "auto-even", "4")]
        public void InitialPageNumberAutoOddOrEven_GivesTheFirstPageThatParity(string firstSequence, string initialPageNumber, string expected)
        {
            // The first sequence forces no blank page, so the running number has the other parity
            // when the second sequence starts.
            string fo = "<?xml version='1.0'?><fo:root xmlns:fo='" + FoNamespace + "'>"
                + "<fo:layout-master-set><fo:simple-page-master master-name='A4' page-width='210mm' page-height='297mm'>"
                + "<fo:region-body margin='2cm'/></fo:simple-page-master></fo:layout-master-set>"
                + "<fo:page-sequence master-reference='A4' force-page-count='no-force'><fo:flow flow-name='xsl-region-body'>"
                + firstSequence + "</fo:flow></fo:page-sequence>"
                + "<fo:page-sequence master-reference='A4' initial-page-number='" + initialPageNumber + "'><fo:flow flow-name='xsl-region-body'>"
                + "<fo:block>Page <fo:page-number/></fo:block></fo:flow></fo:page-sequence></fo:root>";
            string content = PageContent(Format(fo));
            // "Page" is written kerned, as (P) 15(age); the number is the next string shown.
            Assert.Matches(@"\(age\)\][^\[]*\[\(" + expected + @"\)\]", content);
        }

        [Fact]
        public void TableCells_AreLaidOutInTheirColumns()
        {
            string table = "<fo:table><fo:table-column column-width='5cm'/><fo:table-column column-width='3cm'/>"
                + "<fo:table-body><fo:table-row><fo:table-cell><fo:block>First</fo:block></fo:table-cell>"
                + "<fo:table-cell><fo:block>Second</fo:block></fo:table-cell></fo:table-row></fo:table-body></fo:table>";
            string content = PageContent(Format(Document(table)));
            Assert.Equal(56.693, XOf(content, "First"), 2);
            Assert.Equal(56.693 + 141.732, XOf(content, "Second"), 2);
        }

        [Fact]
        public void PageSequenceWithUnknownMasterReference_IsRejected()
        {
            Exception e = Assert.ThrowsAny<Exception>(() => Format(Document("<fo:block>x</fo:block>", "2cm", "Letter")));
            Assert.Contains("master-reference attribute 'Letter' which does not exist", e.Message);
        }

        [Fact]
        public void BorderShorthandWithRgbColour_PaintsTheBorderInThatColour()
        {
            string content = PageContent(Format(Document("<fo:block border='2pt solid rgb(255,0,0)'>Box</fo:block>")));
            Assert.Matches(@"q 1 0 0 rg [-\d. ]+ re", content);
        }

        [Fact]
        public void CellThatStartsAndEndsARow_PutsTheNextCellInANewRow()
        {
            string table = "<fo:table><fo:table-column column-width='3cm'/><fo:table-column column-width='3cm'/><fo:table-body>"
                + "<fo:table-cell><fo:block>Aa</fo:block></fo:table-cell>"
                + "<fo:table-cell starts-row='true' ends-row='true'><fo:block>Bb</fo:block></fo:table-cell>"
                + "<fo:table-cell><fo:block>Cc</fo:block></fo:table-cell></fo:table-body></fo:table>";
            Assert.Equal(56.693, XOf(PageContent(Format(Document(table))), "Cc"), 2);
        }
    }
}
