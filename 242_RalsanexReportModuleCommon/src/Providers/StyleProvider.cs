using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Ralsanex.Report.Module.Common.XslFo;
using Ralsanex.Report.Module.Common.Xslt;

namespace Ralsanex.Report.Module.Common.Providers
{
	/// <summary>
	/// The XSL-FO styles of a report, read from a style sheet document
	/// (&lt;styles&gt;&lt;style name="X" parent="Y" font-size="9pt" .../&gt;&lt;/styles&gt;); a style takes the
	/// attributes it lacks from its parent, which comes before it.
	/// </summary>
	public class StyleProvider : IDisposable
	{
		private const string COMMON_STYLE_SHEET = "Ralsanex.Report.Module.Common.XslFo.style.xml";

		private List<XslFoStyle> styles = new List<XslFoStyle>();

		public IEnumerable<XslFoStyle> Styles
		{
			get { return styles; }
		}

		/// <summary>
		/// The provider of the common styles that every report may use.
		/// </summary>
		public static StyleProvider CreateProvider()
		{
			var provider = new StyleProvider();
			using (var loader = new StreamLoader(XsltStreamHelper.GetEmbeddedFileAsStream(COMMON_STYLE_SHEET)))
			{
				provider.LoadStyleSheet(loader);
			}

			return provider;
		}

		public void LoadStyleSheet(ILoader loader)
		{
			foreach (XElement element in loader.Document.Root.Elements("style"))
			{
				string parentName = (string)element.Attribute("parent");
				var style = new XslFoStyle((string)element.Attribute("name"), parentName,
					element.Attributes().Where(a => a.Name != "name" && a.Name != "parent").ToDictionary(a => a.Name.LocalName, a => a.Value));
				XslFoStyle parent = styles.FirstOrDefault(s => s.Name == parentName);
				if (parent != null)
				{
					style.AppliedParentElements(parent);
				}

				styles.Add(style);
			}
		}

		public void Dispose()
		{
			if (styles != null)
			{
				styles.ForEach(s => s.Dispose());
				styles = null;
			}
		}
	}
}
