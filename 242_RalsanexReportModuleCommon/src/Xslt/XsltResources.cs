/*
 * Loads a report's embedded main template and builds, once, the set of XSLT streams the report
 * depends on. Localized resource strings are always included, while variables, styles and common
 * templates are added only when their embedded files exist. Each stream is keyed by a file name
 * prefixed with the report's namespace. A single XsltWriter, created over the main template,
 * renders every generated stream. Disposing closes the main stream, the writer, the file provider
 * and every cached dependency stream.
 */
namespace Ralsanex.Report.Module.Common.Xslt
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Resources;
	using Ralsanex.Report.Module.Common;
	using Ralsanex.Report.Module.Common.Interfaces;
	using Ralsanex.Report.Module.Common.Metadata;
	using Ralsanex.Report.Module.Common.Providers;

	public class XsltResources : IDisposable
	{
		private bool disposed;
		private readonly AssemblyAdapterBase reportAssembly;
		private EmbeddedFilesProvider filesProvider;
		private Dictionary<string, Stream> dependancies;

		public Stream MainStream { get; private set; }

		public XsltWriter XsltWriter { get; private set; }

		public XsltResources(string reportPrefix, AssemblyAdapterBase reportAssembly)
		{
			this.reportAssembly = reportAssembly;
			filesProvider = new EmbeddedFilesProvider(reportPrefix, reportAssembly);
			MainStream = filesProvider.TemplateStream;
			this.XsltWriter = Ralsanex.Report.Module.Common.Xml.XmlWriter.CreateXsltWriter(MainStream);
		}

		/// <summary>
		/// The metadata of the first call decides the cached result, and later calls return the
		/// same dictionary whatever metadata they pass.
		/// </summary>
		public Dictionary<string, Stream> BuildDependancies(MetaData metadata)
		{
			if (dependancies != null)
			{
				return dependancies;
			}

			dependancies = new Dictionary<string, Stream>();
			ResourceManager resxManager = reportAssembly.CreateResourceManager(metadata);
			ResourceManager defaultResxManager = reportAssembly.CreateDefaultResourceManager(metadata);

			using (ResourceParser resourceParser = new ResourceParser(resxManager, defaultResxManager))
			{
				Dictionary<string, string> localizedStrings = resourceParser.GetFormattedStrings(metadata);
				// The managers are released right after the strings are read; disposing the parser
				// releases them again and clears its fields.
				resxManager.ReleaseAllResources();
				defaultResxManager.ReleaseAllResources();
				Stream resources = XsltStreamHelper.GetVariablesAsXsltStream(this.XsltWriter, localizedStrings);
				dependancies.Add(reportAssembly.PrefixNamespace("resources.xslt"), resources);
			}

			Stream xmlVariables = filesProvider.XmlVariablesStream;
			// This provider stays empty when there is no variables XML, and it is still passed to
			// AddStyles below.
			VariableProvider variables = new VariableProvider();

			if (xmlVariables != null)
			{
				using (StreamLoader streamLoader = new StreamLoader(xmlVariables))
				{
					variables.LoadVariables(streamLoader);
				}

				Stream variablesStream = XsltStreamHelper.GetVariablesAsXsltStream(this.XsltWriter, variables);
				dependancies.Add(reportAssembly.PrefixNamespace("variables.xslt"), variablesStream);
			}

			Stream styles = filesProvider.XmlStyleSheetStream;

			if (styles != null)
			{
				using (StyleProvider styleProvider = new StyleProvider())
				{
					using (StreamLoader streamLoader = new StreamLoader(styles))
					{
						styleProvider.LoadStyleSheet(streamLoader);
					}

					Stream stylesStream = XsltStreamHelper.CreateXsltStream(this.XsltWriter.AddStyles(styleProvider.Styles, variables));
					dependancies.Add(reportAssembly.PrefixNamespace("styles.xslt"), stylesStream);
				}
			}

			Stream commonTemplatStream = filesProvider.CommonTemplateStream;

			if (commonTemplatStream != null)
			{
				// The common templates stream is stored as it is, without being rendered through
				// the writer.
				dependancies.Add(reportAssembly.PrefixNamespace("common_templates.xslt"), commonTemplatStream);
			}

			return dependancies;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (MainStream != null)
					{
						MainStream.Dispose();
						MainStream = null;
					}

					if (this.XsltWriter != null)
					{
						this.XsltWriter.Dispose();
						this.XsltWriter = null;
					}

					if (filesProvider != null)
					{
						filesProvider.Dispose();
						filesProvider = null;
					}

					// Streams handed out by BuildDependancies are disposed here, so callers must
					// not read them after disposal.
					if (dependancies != null)
					{
						foreach (KeyValuePair<string, Stream> dependancy in dependancies)
						{
							dependancy.Value.Dispose();
						}

						dependancies = null;
					}
				}

				disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
