using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Xslfo.Tests
{
    /// <summary>Line breaking of left-to-right blocks (InlineLayoutBuilder), through xslfo.FODocument.generate, and the dots of leaders.</summary>
    public class InlineLayoutBuilderTests
    {
        private static byte[] Format(string flowContent)
        {
            string fo = "<?xml version='1.0'?><fo:root xmlns:fo='http://www.w3.org/1999/XSL/Format'>"
                + "<fo:layout-master-set><fo:simple-page-master master-name='A4' page-width='210mm' page-height='297mm'>"
                + "<fo:region-body margin='2cm'/></fo:simple-page-master></fo:layout-master-set>"
                + "<fo:page-sequence master-reference='A4'><fo:flow flow-name='xsl-region-body'>"
                + flowContent + "</fo:flow></fo:page-sequence></fo:root>";
            var pdf = new MemoryStream();
            new xslfo.FODocument().generate(new MemoryStream(Encoding.UTF8.GetBytes(fo)), pdf, false);
            return pdf.ToArray();
        }

        /// <summary>All content streams of the PDF, inflated.</summary>
        private static string PageContent(byte[] pdf)
        {
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            var content = new StringBuilder();
            foreach (Match m in Regex.Matches(latin1.GetString(pdf), "stream\n(.*?)endstream", RegexOptions.Singleline))
            {
                byte[] zlib = latin1.GetBytes(m.Groups[1].Value);
                using (var reader = new StreamReader(new DeflateStream(new MemoryStream(zlib, 2, zlib.Length - 2), CompressionMode.Decompress), latin1))
                {
                    content.Append(reader.ReadToEnd());
                }
            }
            return content.ToString();
        }

        [Fact]
        public void BlockWithNegativeWidth_StillShowsItsText()
        {
            string content = PageContent(Format("<fo:block start-indent='150mm' end-indent='150mm'>Hello</fo:block>"));
            Assert.Contains("(Hello)", content);
        }

        [Fact]
        public void LineWhoseWordsAllKeepTogether_IsLaidOutWithoutMovingMoreWordsThanItHolds()
        {
            var words = new StringBuilder();
            for (int i = 0; i < 40; i++)
            {
                words.Append("<fo:inline keep-with-next.within-line='always' keep-with-previous.within-line='always'>word" + i + " </fo:inline>");
            }
            string text = Encoding.ASCII.GetString(Format("<fo:block>" + words + "</fo:block>"));
            Assert.EndsWith("%%EOF", text.TrimEnd());
        }

        [Fact]
        public void EndSideLeaderWithoutAlignment_DotsStopAtTheRegionEndLessItsExtent()
        {
            var rc = new PdfWriter(null, null, null, null, null, null, true);
            var region = new RegionArea(rc);
            region.yEnd = 90000;
            region.inlineEndPosition = 30000;
            var leader = new AlignmentAdjustable(rc, 12, null);
            leader.setParent(region);
            leader.SetFont(new TimesRomanMetrics());
            leader.isVerticalWriting = true;
            leader.yPosition = 100000;
            leader.startOffset = 50000;
            var dots = new VisitableList();
            typeof(LeaderDotBuilder).GetMethod("createEnd", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { dots, leader, rc, null });
            // A Times-Roman 12pt dot is 3000 wide and dots are 1.6 widths apart; they run from
            // 50000 up to 90000 - 30000 plus one dot.
            var positions = new List<int>();
            foreach (TextRun dot in dots)
            {
                positions.Add(dot.yPosition);
            }
            Assert.Equal(new[] { 50000, 54800, 59600 }, positions);
        }
    }
}
