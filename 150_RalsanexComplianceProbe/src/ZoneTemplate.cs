using System;
using System.Collections.Generic;
using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// One zone of a template's FIP analysis setup: its name ("A: Core" ...), diameters, which analyses are active and
    /// their criteria.
    /// </summary>
    public class ZoneTemplate
    {
        public ZoneTemplate(XmlNode zoneNode)
        {
            Name = XmlOperations.GetValueFromNode(zoneNode, "Name");
            XmlNode diameterNode = XmlOperations.GetNode(zoneNode, "Diameter");
            Diameter = new Diameter
            {
                InternalDiameter = Convert.ToDouble(XmlOperations.GetValueFromNode(diameterNode, "InternalDiameter")),
                ExternalDiameter = Convert.ToDouble(XmlOperations.GetValueFromNode(diameterNode, "ExternalDiameter")),
            };
            IsScratchesAnalysisActive = Convert.ToBoolean(XmlOperations.GetValueFromNode(zoneNode, "IsScratchesAnalysisActive"));
            IsDefectsAnalysisActive = Convert.ToBoolean(XmlOperations.GetValueFromNode(zoneNode, "IsDefectsAnalysisActive"));

            foreach (XmlNode node in XmlOperations.GetNode(zoneNode, "DefectsCriteria")?.ChildNodes ?? (XmlNodeList)new XmlDocument().ChildNodes)
            {
                DefectsCriteria.Add(BaseCriteria.Read(new DefectCriteria(), node));
            }

            foreach (XmlNode node in XmlOperations.GetNode(zoneNode, "ScratchesCriteria")?.ChildNodes ?? (XmlNodeList)new XmlDocument().ChildNodes)
            {
                ScratchesCriteria.Add(BaseCriteria.Read(new ScratchCriteria(), node));
            }
        }

        public string Name { get; }

        public Diameter Diameter { get; }

        public bool IsScratchesAnalysisActive { get; }

        public bool IsDefectsAnalysisActive { get; }

        public List<DefectCriteria> DefectsCriteria { get; } = new List<DefectCriteria>();

        public List<ScratchCriteria> ScratchesCriteria { get; } = new List<ScratchCriteria>();
    }
}
