/*
 * Holds the FIP analysis setup used as validation thresholds, plus a Validate flag. The setup is a
 * list of zones, each with inner and outer diameters, switches for scratch and defect analysis,
 * and criteria with size bounds and tolerance counts. It is taken either from the first
 * measurement of a test file that carries one, or from a saved AnalysisSetup XML element.
 * SaveThresholds writes the element layout that UpdateThresholds(XmlNode) reads back. Reading XML
 * always replaces the setup, while a null test file keeps the previous one.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Fip.Models;
using System.Xml;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    public class Thresholds
    {
        /// <summary>
        /// The last test file passed to UpdateThresholds; LoadThresholds reads its measurements.
        /// </summary>
        private ITestFile testFile;

        public bool Validate { get; internal set; }

        public AnalysisSetup AnalysisSetup { get; internal set; }

        internal void UpdateThresholds(ITestFile testfile, bool setDefault = false)
        {
            this.testFile = testfile;
            LoadThresholds(setDefault);
        }

        private void LoadAnalysisSetup(List<IMeasurement> measurements)
        {
            // Reset first, so a file with no usable measurement leaves null and SaveThresholds
            // then writes nothing.
            this.AnalysisSetup = null;
            foreach (var measure in measurements)
            {
                AnalysisSetup analysisSetup = null;
                // Only the two Cmax reader types are checked. The first non-null setup wins and
                // the loop stops; for example, if measurements 2 and 3 both carry one, measurement
                // 2's is used.
                if (measure.MeasurementReaderObject is CmaxV2Measure)
                {
                    analysisSetup = (measure.MeasurementReaderObject as CmaxV2Measure).AnalysisSetup;
                }
                else if (measure.MeasurementReaderObject is CmaxV2MultiMeasures3Images)
                {
                    analysisSetup = (measure.MeasurementReaderObject as CmaxV2MultiMeasures3Images).AnalysisSetup;
                }
                if (analysisSetup != null)
                {
                    this.AnalysisSetup = analysisSetup;
                    break;
                }
            }
        }

        private void LoadThresholds(bool setDefault)
        {
            // With a null file nothing is loaded and the previous AnalysisSetup stays.
            if (this.testFile != null)
            {
                LoadAnalysisSetup(this.testFile.Measurements);
            }
        }

        internal void SaveThresholds(XmlDocument fipDoc, XmlElement documentElement)
        {
            // Without a setup no AnalysisSetup element is written, so the Validate flag is not
            // saved either.
            if (this.AnalysisSetup != null)
            {
                XmlElement analysisSetupElement = fipDoc.CreateElement("AnalysisSetup");
                documentElement.AppendChild(analysisSetupElement);

                XmlNode validateNode = fipDoc.CreateNode(XmlNodeType.Element, "Validate", "");
                validateNode.InnerText = this.Validate ? "True" : "False";
                analysisSetupElement.AppendChild(validateNode);

                XmlElement zonesElement = fipDoc.CreateElement("Zones");
                analysisSetupElement.AppendChild(zonesElement);

                // Zones are written in list order, and that index, not zone.Name, produces the
                // saved name.
                for (int index = 0; index < this.AnalysisSetup.Zones.Count; index++)
                {
                    Zone zone = this.AnalysisSetup.Zones[index];

                    XmlElement zoneElement = fipDoc.CreateElement("Zone");
                    zonesElement.AppendChild(zoneElement);

                    XmlElement zoneNameElement = fipDoc.CreateElement("Name");
                    zoneNameElement.InnerText = GetAnalysisZoneName(index);
                    zoneElement.AppendChild(zoneNameElement);

                    XmlElement diameterElement = fipDoc.CreateElement("Diameter");
                    zoneElement.AppendChild(diameterElement);

                    XmlElement internalDiameterElement = fipDoc.CreateElement("InternalDiameter");
                    diameterElement.AppendChild(internalDiameterElement);
                    internalDiameterElement.InnerText = zone.InternalDiameter.ToString();
                    XmlElement externalDiameterElement = fipDoc.CreateElement("ExternalDiameter");
                    diameterElement.AppendChild(externalDiameterElement);
                    externalDiameterElement.InnerText = zone.ExternalDiameter.ToString();

                    XmlElement isScratchesAnalysisActiveElement = fipDoc.CreateElement("IsScratchesAnalysisActive");
                    zoneElement.AppendChild(isScratchesAnalysisActiveElement);
                    isScratchesAnalysisActiveElement.InnerText = zone.IsScratchesAnalysisActive.ToString();

                    XmlElement isDefectsAnalysisActiveElement = fipDoc.CreateElement("IsDefectsAnalysisActive");
                    zoneElement.AppendChild(isDefectsAnalysisActiveElement);
                    isDefectsAnalysisActiveElement.InnerText = zone.IsDefectsAnalysisActive.ToString();

                    XmlElement defectsCriteriaElement = fipDoc.CreateElement("DefectsCriteria");
                    zoneElement.AppendChild(defectsCriteriaElement);

                    foreach (Criterion<Defect> criterion in zone.DefectsCriteria)
                    {
                        XmlElement defect = fipDoc.CreateElement("Defect");
                        defectsCriteriaElement.AppendChild(defect);

                        XmlElement defectMaximumSize = fipDoc.CreateElement("MaximumSize");
                        defect.AppendChild(defectMaximumSize);

                        // Positive infinity, meaning no upper size bound, is written as "∞", which
                        // the reader turns back into infinity. Other values use XmlConvert's
                        // invariant format, so 2.5 becomes "2.5" under any culture.
                        defectMaximumSize.InnerText = double.IsPositiveInfinity(criterion.MaximumSize) ? "∞" : XmlConvert.ToString(criterion.MaximumSize);

                        XmlElement defectMinimumSize = fipDoc.CreateElement("MinimumSize");
                        defect.AppendChild(defectMinimumSize);

                        defectMinimumSize.InnerText = XmlConvert.ToString(criterion.MinimumSize);

                        XmlElement defectToleranceCount = fipDoc.CreateElement("ToleranceCount");
                        defect.AppendChild(defectToleranceCount);

                        defectToleranceCount.InnerText = criterion.ToleranceCount.ToString();
                    }

                    // Scratch criteria use the same element layout as defect criteria, under their
                    // own parent element.
                    XmlElement scratchesCriteriaElement = fipDoc.CreateElement("ScratchesCriteria");
                    zoneElement.AppendChild(scratchesCriteriaElement);

                    foreach (Criterion<Scratch> criterion in zone.ScratchesCriteria)
                    {
                        XmlElement scratch = fipDoc.CreateElement("Scratch");
                        scratchesCriteriaElement.AppendChild(scratch);

                        XmlElement scratchMaximumSize = fipDoc.CreateElement("MaximumSize");
                        scratch.AppendChild(scratchMaximumSize);

                        scratchMaximumSize.InnerText = double.IsPositiveInfinity(criterion.MaximumSize) ? "∞" : XmlConvert.ToString(criterion.MaximumSize);

                        XmlElement scratchMinimumSize = fipDoc.CreateElement("MinimumSize");
                        scratch.AppendChild(scratchMinimumSize);

                        scratchMinimumSize.InnerText = XmlConvert.ToString(criterion.MinimumSize);

                        XmlElement scratchToleranceCount = fipDoc.CreateElement("ToleranceCount");
                        scratch.AppendChild(scratchToleranceCount);

                        scratchToleranceCount.InnerText = criterion.ToleranceCount.ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Maps zone positions 0 to 3 to fixed labels; index 4 or higher gets an empty name. For
        /// example, the third zone, index 2, is saved as "C: Adhesive".
        /// </summary>
        private string GetAnalysisZoneName(int i)
        {
            switch (i)
            {
                case 0:
                    return "A: Core";
                case 1:
                    return "B: Cladding";
                case 2:
                    return "C: Adhesive";
                case 3:
                    return "D: Contact";
                default:
                    return string.Empty;
            }
        }

        internal void UpdateThresholds(XmlNode xmlNode)
        {
            // A new empty setup is created even for a null node, so AnalysisSetup is afterwards
            // never null and a later save writes an AnalysisSetup element with no zones.
            AnalysisSetup = new AnalysisSetup();
            if (xmlNode != null)
            {
                var zonesNode = xmlNode.SelectSingleNode("Zones");
                XmlNode validate = xmlNode.SelectSingleNode("Validate");
                // Validate changes only when the element has text; otherwise the previous value
                // stays. The text is trimmed and lowercased before Convert.ToBoolean, which throws
                // for anything other than true or false.
                if (validate != null && !string.IsNullOrEmpty(validate.InnerText))
                {
                    Validate = System.Convert.ToBoolean(validate.InnerText.Trim().ToLower());
                }
                // The node must contain Zones, and each zone needs Name, both diameters, both
                // analysis flags and both criteria lists. A missing element makes SelectSingleNode
                // return null and the next access throws. Zones are rebuilt in document order.
                foreach (XmlNode zoneNode in zonesNode.ChildNodes)
                {
                    var zone = new Zone();
                    var zoneName = zoneNode.SelectSingleNode("Name");
                    // The name is taken as saved, such as "A: Core", rather than rebuilt from the
                    // zone's position.
                    zone.Name = zoneName.InnerText;
                    var innerDiameter = zoneNode.SelectSingleNode("Diameter/InternalDiameter");
                    zone.InternalDiameter = System.Convert.ToDouble(innerDiameter.InnerText);
                    var outerDiameter = zoneNode.SelectSingleNode("Diameter/ExternalDiameter");
                    zone.ExternalDiameter = System.Convert.ToDouble(outerDiameter.InnerText);

                    XmlNode scratchNode = zoneNode.SelectSingleNode("IsScratchesAnalysisActive");
                    zone.IsScratchesAnalysisActive = System.Convert.ToBoolean(scratchNode.InnerText);
                    scratchNode = zoneNode.SelectSingleNode("IsDefectsAnalysisActive");
                    zone.IsDefectsAnalysisActive = System.Convert.ToBoolean(scratchNode.InnerText);

                    var defectsCriteriaNode = zoneNode.SelectSingleNode("DefectsCriteria");
                    foreach (XmlNode defectCriteria in defectsCriteriaNode.ChildNodes)
                    {
                        var criteria = new Criterion<Defect>();
                        XmlNode maximumSizeNode = defectCriteria.SelectSingleNode("MaximumSize");
                        // "∞" is read back by parsing "Infinity", restoring the unbounded maximum
                        // that SaveThresholds wrote; other values parse with XmlConvert's
                        // invariant rules.
                        criteria.MaximumSize = maximumSizeNode.InnerText == "∞" ? XmlConvert.ToDouble("Infinity") : XmlConvert.ToDouble(maximumSizeNode.InnerText);
                        XmlNode minimumSizeNode = defectCriteria.SelectSingleNode("MinimumSize");
                        criteria.MinimumSize = XmlConvert.ToDouble(minimumSizeNode.InnerText);
                        XmlNode toleranceCountNode = defectCriteria.SelectSingleNode("ToleranceCount");
                        criteria.ToleranceCount = XmlConvert.ToInt32(toleranceCountNode.InnerText);

                        zone.DefectsCriteria.Add(criteria);
                    }
                    var scratchesCriteriaNode = zoneNode.SelectSingleNode("ScratchesCriteria");
                    foreach (XmlNode scratchCriteria in scratchesCriteriaNode.ChildNodes)
                    {
                        var criteria = new Criterion<Scratch>();
                        XmlNode maximumSizeNode = scratchCriteria.SelectSingleNode("MaximumSize");
                        criteria.MaximumSize = maximumSizeNode.InnerText == "∞" ? XmlConvert.ToDouble("Infinity") : XmlConvert.ToDouble(maximumSizeNode.InnerText);
                        XmlNode minimumSizeNode = scratchCriteria.SelectSingleNode("MinimumSize");
                        criteria.MinimumSize = XmlConvert.ToDouble(minimumSizeNode.InnerText);
                        XmlNode toleranceCountNode = scratchCriteria.SelectSingleNode("ToleranceCount");
                        criteria.ToleranceCount = XmlConvert.ToInt32(toleranceCountNode.InnerText);

                        zone.ScratchesCriteria.Add(criteria);
                    }

                    AnalysisSetup.Zones.Add(zone);
                }
            }
        }
    }
}
