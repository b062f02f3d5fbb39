/*
 * Loads an XML document from a file path, parsing the file anew on every read of Document.
 */
using System.Xml.Linq;

namespace Ralsanex.Report.Module.Common.Providers
{
	public class FileLoader : ILoader
	{
		private readonly string fileName;

		public FileLoader(string fileName)
		{
			this.fileName = fileName;
		}

		public XDocument Document
		{
			get
			{
				return XDocument.Load(this.fileName);
			}
		}
	}
}
