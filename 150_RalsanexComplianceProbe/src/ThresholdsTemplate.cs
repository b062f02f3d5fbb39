using System;
using System.Collections.Generic;
using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// The analysis setup a job validation template expects of FIP files (JobCompliance/FIP/AnalysisSetup, as the FIP
    /// plug-in's job validator tab saves it): per zone its diameters and its defect and scratch criteria.
    /// </summary>
    public class ThresholdsTemplate
    {
        public ThresholdsTemplate(XmlNode analysisSetupNode)
        {
            string validate = XmlOperations.GetValueFromNode(analysisSetupNode, "Validate");
            ToValidate = !string.IsNullOrEmpty(validate) && Convert.ToBoolean(validate);

            XmlNode zonesNode = XmlOperations.GetNode(analysisSetupNode, "Zones");
            if (zonesNode != null)
            {
                foreach (XmlNode zoneNode in zonesNode.ChildNodes)
                {
                    Zones.Add(new ZoneTemplate(zoneNode));
                }
            }
        }

        public bool ToValidate { get; }

        public List<ZoneTemplate> Zones { get; } = new List<ZoneTemplate>();
    }
}
