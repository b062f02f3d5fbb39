/*
 * Builds one ElementThreshold per direct Wavelength child of the given node, in document order. A
 * null node leaves ElementThresholds null; a node without such children yields an empty list. The
 * corrector reads only the first entry.
 */
using System.Collections.Generic;
using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
	public class WavelengthDependentElementThreshold
	{
		internal WavelengthDependentElementThreshold(XmlNode waveLengthDependentThresholdsNode)
		{
			if (waveLengthDependentThresholdsNode == null)
			{
				return;
			}

			this.ElementThresholds = new List<ElementThreshold>();
			var waveLengthDependentThresholdsNodeList = waveLengthDependentThresholdsNode.SelectNodes("Wavelength");

			if (waveLengthDependentThresholdsNodeList != null && waveLengthDependentThresholdsNodeList.Count > 0)
			{
				foreach (XmlNode node in waveLengthDependentThresholdsNodeList)
				{
					var elementThreshold = new ElementThreshold(node);
					if (elementThreshold != null)
					{
						this.ElementThresholds.Add(elementThreshold);
					}
				}
			}
		}

		#region Public Properties

		public List<ElementThreshold> ElementThresholds { get; set; }
		#endregion
	}
}
