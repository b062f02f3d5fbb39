/*
 * Holds the test direction shown in the job validator as a JobValidatorField with a predefined
 * choice list, a display value and a Validate flag. The display value comes either from the
 * measurements of a test file or from saved XML. SaveTestEquipmentInformation writes the
 * DirectionValidate and DirectionValue elements that the XML overload reads, so that overload must
 * receive the TestEquipmentInformation element.
 */
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Linq;
using System.Xml;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    public class TestEquipmentInformation
    {
        public JobValidatorField Direction { get; set; }

        public TestEquipmentInformation()
        {
            this.Direction = new JobValidatorField(false);

            // The choices come from a comma-separated resource with each entry trimmed; the
            // initial display is the AB direction.
            this.Direction.Values = Properties.Resources.DirectionPredefinedList.Split(',').Select(s => s.Trim()).ToList();
            this.Direction.DisplayValue = Properties.Resources.DirectionAB;
        }

        public void UpdateTestEquipmentInformation()
        {
            this.Direction.DisplayValue = Properties.Resources.DirectionAB;
        }

        private string GetMeasurementDirectionString(MeasurementDirection direction)
        {
            // Oneway maps to AB and BA maps to BA; any other value falls back to AB.
            switch (direction)
            {
                case MeasurementDirection.Oneway:
                    return Properties.Resources.DirectionAB;
                case MeasurementDirection.BA:
                    return Properties.Resources.DirectionBA;
                default:
                    return Properties.Resources.DirectionAB;
            }
        }

        /// <summary>
        /// A null file leaves the display unchanged. A direction shared by all measurements is
        /// used. Mixed directions, like an empty list, resolve to default(MeasurementDirection)
        /// before mapping; for example, three BA measurements show BA.
        /// </summary>
        public void UpdateTestEquipmentInformation(ContractLayer.ITestFile testFile)
        {
            if (testFile != null)
            {
                MeasurementDirection direction = default(MeasurementDirection);
                if (testFile.Measurements.Count == 1)
                {
                    direction = testFile.Measurements[0].Direction;
                }
                else if (testFile.Measurements.Count > 1)
                {
                    direction = testFile.Measurements[0].Direction;
                    for (int index = 0; index < testFile.Measurements.Count; index++)
                    {
                        if (testFile.Measurements[index].Direction != direction)
                        {
                            direction = default(MeasurementDirection);
                            break;
                        }
                    }
                }
                this.Direction.DisplayValue = GetMeasurementDirectionString(direction);
            }
        }

        internal void UpdateTestEquipmentInformation(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                // A missing DirectionValidate element counts as true, whereas a null node (else
                // branch below) gives false.
                this.Direction.Validate = GetValidateFromNode(xmlNode, "DirectionValidate");

                var directionValue = GetValueFromNode(xmlNode, "DirectionValue");
                // A missing or empty DirectionValue falls back to AB.
                if (string.IsNullOrEmpty(directionValue))
                {
                    directionValue = Properties.Resources.DirectionAB;
                }
                this.Direction.DisplayValue = directionValue;
            }
            else
            {
                UpdateTestEquipmentInformation();
                ResetValidates(null);
            }
        }

        private bool GetValidateFromNode(XmlNode xmlNode, string nodeName)
        {
            var node = xmlNode.SelectSingleNode(nodeName);
            // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
            // FormatException for other text.
            return (node == null) || (Convert.ToBoolean(node.InnerText));
        }

        private string GetValueFromNode(XmlNode xmlNode, string nodeName)
        {
            var node = xmlNode.SelectSingleNode(nodeName);
            if (node == null)
            {
                return string.Empty;
            }

            return node.InnerText;
        }

        /// <summary>
        /// Null resets the flag to false. A node is read as in the XML overload above, so a node
        /// without DirectionValidate gives true.
        /// </summary>
        internal void ResetValidates(XmlNode xmlNode = null)
        {
            if (xmlNode != null)
            {
                this.Direction.Validate = GetValidateFromNode(xmlNode, "DirectionValidate");
            }
            else
            {
                this.Direction.Validate = false;
            }
        }

        internal void SaveTestEquipmentInformation(XmlDocument probeDoc, XmlElement probeElement)
        {
            XmlElement testEquipmentInformationNode = probeDoc.CreateElement("TestEquipmentInformation");
            probeElement.AppendChild(testEquipmentInformationNode);

            AppendValidateNode(probeDoc, testEquipmentInformationNode, "DirectionValidate", this.Direction.Validate);
            AppendValueNode(probeDoc, testEquipmentInformationNode, "DirectionValue", this.Direction.DisplayValue);
        }

        private void AppendValidateNode(XmlDocument probeDoc, XmlNode parentNode, string child, bool validate)
        {
            XmlNode validateNode = probeDoc.CreateNode(XmlNodeType.Element, child, "");
            validateNode.InnerText = validate ? "True" : "False";
            parentNode.AppendChild(validateNode);
        }

        private void AppendValueNode(XmlDocument probeDoc, XmlNode parentNode, string childNode, string value)
        {
            XmlNode workingDirectoryNode = probeDoc.CreateNode(XmlNodeType.Element, childNode, "");
            workingDirectoryNode.InnerText = value;
            parentNode.AppendChild(workingDirectoryNode);
        }
    }
}
