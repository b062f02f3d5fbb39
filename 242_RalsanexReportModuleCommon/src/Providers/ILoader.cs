/*
 * Contract for anything that supplies an XML document as an XDocument.
 */
using System.Xml.Linq;

namespace Ralsanex.Report.Module.Common.Providers
{
    public interface ILoader
    {
        XDocument Document { get; }
    }
}
