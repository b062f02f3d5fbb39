using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Xslfo.Tests
{
    /// <summary>Fixed table layout, as FixedColumnWidthCalculator shares out the width, formatted through xslfo.FODocument.</summary>
    public class FixedColumnWidthCalculatorTests
    {
        private static string PageContent(string flowContent)
        {
            string fo = "<?xml version='1.0'?><fo:root xmlns:fo='http://www.w3.org/1999/XSL/Format'>"
                + "<fo:layout-master-set><fo:simple-page-master master-name='A4' page-width='210mm' page-height='297mm'>"
                + "<fo:region-body margin='2cm'/></fo:simple-page-master></fo:layout-master-set>"
                + "<fo:page-sequence master-reference='A4'><fo:flow flow-name='xsl-region-body'>"
                + flowContent + "</fo:flow></fo:page-sequence></fo:root>";
            var pdf = new MemoryStream();
            new xslfo.FODocument().generate(new MemoryStream(Encoding.UTF8.GetBytes(fo)), pdf, false);
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            var content = new StringBuilder();
            foreach (Match m in Regex.Matches(latin1.GetString(pdf.ToArray()), "stream\n(.*?)endstream", RegexOptions.Singleline))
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
        public void FixedColumnsWiderThanTheRegion_LeaveProportionalColumnsNoWidthNotANegativeOne()
        {
            string body = "<fo:table-body><fo:table-row><fo:table-cell><fo:block>Second</fo:block></fo:table-cell></fo:table-row></fo:table-body></fo:table>";
            string expected = PageContent("<fo:table><fo:table-column column-width='20cm'/>" + body);
            string actual = PageContent("<fo:table><fo:table-column column-width='proportional-column-width(1)'/><fo:table-column column-width='20cm'/>"
                + body.Replace("<fo:table-cell>", "<fo:table-cell><fo:block/></fo:table-cell><fo:table-cell>"));
            Assert.Equal(expected, actual);
        }
    }
}
