using System.IO;
using System.Text;
using Xunit;

namespace Xslfo.Tests
{
    /// <summary>The PDF function objects used by gradients, as written to the document.</summary>
    public class PdfFunctionTests
    {
        [Fact]
        public void FunctionWithData_WritesItsDictionaryBeforeTheStream()
        {
            var rc = new PdfWriter(new SequenceCounter(), null, null, null, null, null, true);
            var output = new MemoryStream();
            rc.SetOutput(output);
            new PdfPostScriptFunction(4, null, null, new StringBuilder("{ dup }")).writeAsPDF(rc);
            string pdf = Encoding.ASCII.GetString(output.ToArray());
            Assert.Matches("^0 0 obj\n<<\n[^>]*/FunctionType 4 [^>]*>> stream\n", pdf);
        }
    }
}
