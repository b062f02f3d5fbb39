using System.IO;

namespace Ralsanex.Fip.Models.TestParameters
{
    /// <summary>
    /// Converts a stream of xml data to the given Test Parameters object.
    /// </summary>
    public interface IXmlTestParameters
    {
        /// <summary>
        /// Import the given XML file (<paramref name="stream"/>).
        /// </summary>
        /// <param name="stream">Stream of XML data.</param>
        ITestParameters Import(Stream stream);
    }
}
