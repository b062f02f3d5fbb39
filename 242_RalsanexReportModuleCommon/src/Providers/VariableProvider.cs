using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Ralsanex.Report.Module.Common.Xslt;

namespace Ralsanex.Report.Module.Common.Providers
{
	/// <summary>
	/// The XSLT variables of a report: plain values, templates, and those read from a variables
	/// document (&lt;variables&gt;&lt;variable name="X"&gt;value&lt;/variable&gt;&lt;/variables&gt;).
	/// </summary>
	public class VariableProvider : IDisposable
	{
		private List<XsltVariable> variables = new List<XsltVariable>();

		public IEnumerable<XsltVariable> Variables
		{
			get { return variables; }
		}

		public static VariableProvider CreateProvider()
		{
			return new VariableProvider();
		}

		public void AddVariable(string name, string value)
		{
			variables.Add(new XsltVariable(name, value ?? string.Empty));
		}

		public void AddTemplate(string name, object content)
		{
			variables.Add(new XsltVariable(name, content));
		}

		public void LoadVariables(ILoader loader)
		{
			foreach (XElement variable in loader.Document.Root.Elements("variable"))
			{
				AddVariable((string)variable.Attribute("name"), variable.Value);
			}
		}

		/// <summary>
		/// A value "$NAME" naming a known variable becomes an xsl:value-of of it; any other value stays as is.
		/// </summary>
		public object ConvertIfVariable(string value)
		{
			if (value != null && value.StartsWith("$") && variables.Any(v => v.Name == value.Substring(1)))
			{
				return new XElement(XNamespace.Get(XsltConstants.LINK_XSL) + XsltConstants.VALUE_OF, new XAttribute(XsltConstants.SELECT, value));
			}

			return value;
		}

		public void Dispose()
		{
			if (variables != null)
			{
				variables.ForEach(v => v.Dispose());
				variables = null;
			}
		}
	}
}
