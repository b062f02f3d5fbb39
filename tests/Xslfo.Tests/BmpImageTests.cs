using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Xslfo.Tests
{
    /// <summary>A BMP file, as BmpImage loads it, placed through xslfo.FODocument.</summary>
    public class BmpImageTests
    {
        [Fact]
        public void Bmp_IsWrittenAsThreeSamplesPerPixel()
        {
            // A 2x1 24-bit BMP: a red and a blue pixel, stored bottom-up as B, G, R with the row
            // padded to 8 bytes.
            byte[] bmp = new byte[62];
            bmp[0] = (byte)'B'; bmp[1] = (byte)'M'; bmp[2] = 62; bmp[10] = 54; bmp[14] = 40;
            bmp[18] = 2; bmp[22] = 1; bmp[26] = 1; bmp[28] = 24; bmp[34] = 8;
            bmp[56] = 255; bmp[57] = 255;
            string path = Path.Combine(Path.GetTempPath(), "xslfo-tests-2x1.bmp");
            File.WriteAllBytes(path, bmp);
            string fo = "<?xml version='1.0'?><fo:root xmlns:fo='http://www.w3.org/1999/XSL/Format'>"
                + "<fo:layout-master-set><fo:simple-page-master master-name='A4' page-width='210mm' page-height='297mm'>"
                + "<fo:region-body margin='2cm'/></fo:simple-page-master></fo:layout-master-set>"
                + "<fo:page-sequence master-reference='A4'><fo:flow flow-name='xsl-region-body'>"
                + "<fo:block><fo:external-graphic src='url(" + path + ")'/></fo:block></fo:flow></fo:page-sequence></fo:root>";
            var pdf = new MemoryStream();
            new xslfo.FODocument().generate(new MemoryStream(Encoding.UTF8.GetBytes(fo)), pdf, false);

            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            Match image = Regex.Match(latin1.GetString(pdf.ToArray()), @"/Subtype /Image [^>]*>>\s*stream\n(.*?)endstream", RegexOptions.Singleline);
            Assert.True(image.Success);
            byte[] zlib = latin1.GetBytes(image.Groups[1].Value);
            var samples = new MemoryStream();
            using (var inflater = new DeflateStream(new MemoryStream(zlib, 2, zlib.Length - 2), CompressionMode.Decompress))
            {
                inflater.CopyTo(samples);
            }
            Assert.Equal(new byte[] { 255, 0, 0, 0, 0, 255 }, samples.ToArray());
        }
    }
}
