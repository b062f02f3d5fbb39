using Xunit;

namespace Xslfo.Tests
{
    public class WhitespaceUtilTests
    {
        [Fact]
        public void TrimTrailingBlanks_KeepsABlankLineAndDropsBlanksBeforeLinefeeds()
        {
            char[] source = "A \n \nB".ToCharArray();
            char[] target = new char[source.Length];
            int count = WhitespaceUtil.TrimTrailingBlanks(source, source.Length, target);
            Assert.Equal("A\n\nB", new string(target, 0, count));
        }
    }
}
