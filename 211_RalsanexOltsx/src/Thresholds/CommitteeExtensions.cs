/*
 * Builds a committee example sentence. The standard name is first wrapped in a committee-specific
 * resource template, if one exists, and the result is then placed into the general CteeExampleFmt
 * template.
 */
using System.Text;
using System.Xml.Serialization;

using Ralsanex.Kernos;

using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx.Thresholds
{
	public static class CommitteeExtensions
	{
		public static string GetExampleSummary(this Committee committee, string exampleStandardName)
		{
			if (string.IsNullOrEmpty(exampleStandardName))
				return string.Empty;

			string ceeExampleArgument = exampleStandardName;
			// The committee template's resource name is CteeExampleFmt followed by the committee
			// Key.
			string templateText = Resources.ResourceManager.GetString(string.Format("CteeExampleFmt{0}", committee.Key));
			if (!string.IsNullOrEmpty(templateText))
				ceeExampleArgument = string.Format(templateText, exampleStandardName);

			return string.Format(Resources.CteeExampleFmt, ceeExampleArgument);
		}
	}
}
