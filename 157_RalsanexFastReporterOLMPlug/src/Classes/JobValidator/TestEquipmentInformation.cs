/*
 * Holds the test-equipment part of a job validator: a direction field chosen from
 * OlmConstants.DirectionData and a calibration date, each with a flag that says whether it is
 * validated. Values come from one of three sources: defaults, a loaded test file (direction and
 * earliest calibration date derived from its measurements), or an XML node saved earlier.
 * SaveTestEquipmentInformation writes the same four child elements that the XML overload reads
 * back. The date is stored in invariant "dd/MM/yyyy" form so it round-trips, and missing or
 * unparseable date text falls back to the current time.
 */
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using System;
using System.Xml;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    public class TestEquipmentInformation
    {
        public JobValidatorField Direction { get; set; }
        public Boolean CalibrationDateValidate { get; set; }
        public DateTime CalibrationDateValue { get; set; }

        public TestEquipmentInformation()
        {
            Direction = new JobValidatorField(false);
            Direction.Values = OlmConstants.DirectionData;
            // The first DirectionData entry is the default display value here and in both reset
            // paths.
            Direction.DisplayValue = OlmConstants.DirectionData[0];
            CalibrationDateValidate = false;
            CalibrationDateValue = DateTime.Now;
        }

        /// <summary>
        /// Restores the default direction and date but leaves the validate flags untouched; the
        /// null-node path pairs it with ResetValidates to clear them too.
        /// </summary>
        public void UpdateTestEquipmentInformation()
        {
            Direction.DisplayValue = OlmConstants.DirectionData[0];
            CalibrationDateValue = DateTime.Now;
        }

        /// <summary>
        /// A file marked Bidir wins outright. Otherwise one measurement gives its own direction,
        /// and several give their shared direction only when all agree. Mixed directions or an
        /// empty list yield AB; for example [BA, BA] gives "B-&gt;A" and [BA, AB] gives "A-&gt;B".
        /// </summary>
        private String GetMeasurementDirection(ContractLayer.ITestFile testFile)
        {
            var measurementDirection = MeasurementDirection.AB;

            if (testFile.Direction == MeasurementDirection.Bidir)
            {
                measurementDirection = MeasurementDirection.Bidir;
            }
            else if (testFile.Measurements.Count == 1)
            {
                measurementDirection = testFile.Measurements[0].Direction;
            }
            else if (testFile.Measurements.Count > 1)
            {
                measurementDirection = testFile.Measurements[0].Direction;
                foreach (var measurement in testFile.Measurements)
                {
                    if (measurement.Direction != measurementDirection)
                    {
                        measurementDirection = MeasurementDirection.AB;
                        break;
                    }
                }
            }

            return GetMeasurementDirectionString(measurementDirection);
        }

        /// <summary>
        /// Returns the current time for an empty measurement list, otherwise the earliest
        /// per-measurement date. A measurement with neither date filled contributes the current
        /// time to that comparison.
        /// </summary>
        private DateTime GetCalibrationDate(ContractLayer.ITestFile testFile)
        {
            if (testFile.Measurements.Count == 1)
            {
                return GetCalibrationDateFromMeasurement(testFile.Measurements[0]);
            }
            else if (testFile.Measurements.Count > 1)
            {
                DateTime? earligestCalibrationDate = null;
                foreach (var measurement in testFile.Measurements)
                {
                    DateTime measurementDate = GetCalibrationDateFromMeasurement(measurement);
                    earligestCalibrationDate = (earligestCalibrationDate == null ||
                                                measurementDate < earligestCalibrationDate)
                        ? measurementDate
                        : earligestCalibrationDate;
                }

                if (earligestCalibrationDate == null)
                    return DateTime.Now;

                return (DateTime)earligestCalibrationDate;
            }
            else
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Reads both location calibration dates from the Identification group, using
        /// resource-looked-up group keys. An empty value becomes DateTime.MaxValue so the other
        /// side wins the comparison. Convert.ToDateTime parses with the current culture.
        /// </summary>
        private DateTime GetCalibrationDateFromMeasurement(ContractLayer.IMeasurement measurement)
        {
            string calibrationDateALocationAString =
                measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                    .GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")]
                    .Fields["Calibration date A"]?.Value?.ToString();
            string calibrationDateBLocationBString =
                measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                    .GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")]
                    .Fields["Calibration date B"]?.Value?.ToString();

            DateTime dateTimeLocationA = string.IsNullOrEmpty(calibrationDateALocationAString)
                ? DateTime.MaxValue
                : Convert.ToDateTime(calibrationDateALocationAString);
            DateTime dateTimeLocationB = string.IsNullOrEmpty(calibrationDateBLocationBString)
                ? DateTime.MaxValue
                : Convert.ToDateTime(calibrationDateBLocationBString);

            // For example, with A empty and B filled, A is MaxValue and not less than B, so B is
            // returned. When both are equal, the else branch returns B, which is the same value.
            // When both are empty, both tests fail and the current time is returned.
            if (dateTimeLocationA < dateTimeLocationB)
            {
                return dateTimeLocationA;
            }
            else if (dateTimeLocationB != DateTime.MaxValue)
            {
                return dateTimeLocationB;
            }

            //fallback if both are not filled.
            return DateTime.Now;
        }

        /// <summary>
        /// A null test file leaves the current values as they are; the validate flags are never
        /// changed here.
        /// </summary>
        public void UpdateTestEquipmentInformation(ContractLayer.ITestFile testFile)
        {

            if (testFile != null)
            {
                Direction.DisplayValue = GetMeasurementDirection(testFile);
                CalibrationDateValue = GetCalibrationDate(testFile);
            }
        }

        /// <summary>
        /// Any value other than BA and Bidir, AB included, maps to "A-&gt;B".
        /// </summary>
        private String GetMeasurementDirectionString(MeasurementDirection direction)
        {
            switch (direction)
            {
                case MeasurementDirection.BA:
                    return "B->A";
                case MeasurementDirection.Bidir:
                    return "Bidir";
                default:
                    return "A->B";
            }
        }

        /// <summary>
        /// A present node restores the flags and values written by SaveTestEquipmentInformation. A
        /// null node resets everything to defaults with both flags cleared.
        /// </summary>
        internal void UpdateTestEquipmentInformation(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                // A missing flag element reads as true, so older or partial XML enables
                // validation.
                Direction.Validate = GetValidateFromNode(xmlNode, "DirectionValidate");
                CalibrationDateValidate = GetValidateFromNode(xmlNode, "CalibrationDateValidate");

                String directionValue = GetValueFromNode(xmlNode, "DirectionValue");
                if (String.IsNullOrEmpty(directionValue))
                {
                    directionValue = OlmConstants.DirectionData[0];
                }
                Direction.DisplayValue = directionValue;
                var calibrationDateValue = GetValueFromNode(xmlNode, "CalibrationDateValue");
                DateTime dateValue;

                // This format must match the one SaveTestEquipmentInformation writes, or saved
                // dates are replaced by the current time on load.
                string[] formats = { "dd/MM/yyyy" };
                if (DateTime.TryParseExact(calibrationDateValue, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateValue))
                {
                    CalibrationDateValue = dateValue;
                }
                else
                {
                    CalibrationDateValue = DateTime.Now;
                }

            }
            else
            {
                UpdateTestEquipmentInformation();
                ResetValidates();
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True"/"False" in any case and throws FormatException on other
        /// text. An absent element returns true.
        /// </summary>
        private bool GetValidateFromNode(XmlNode xmlNode, string nodeName)
        {
            var node = xmlNode.SelectSingleNode(nodeName);
            if (node != null)
            {
                return Convert.ToBoolean(node.InnerText);
            }

            return true;
        }

        /// <summary>
        /// An absent element gives an empty string, which callers treat as "use the default".
        /// </summary>
        private string GetValueFromNode(XmlNode xmlNode, string nodeName)
        {
            var node = xmlNode.SelectSingleNode(nodeName);
            if (node != null)
            {
                return node.InnerText;
            }

            return string.Empty;
        }

        /// <summary>
        /// Given a node, this reloads only the two flags from it and leaves the values untouched.
        /// Without a node, it switches both flags off.
        /// </summary>
        internal void ResetValidates(XmlNode xmlNode = null)
        {
            if (xmlNode != null)
            {
                Direction.Validate = GetValidateFromNode(xmlNode, "DirectionValidate");
                CalibrationDateValidate = GetValidateFromNode(xmlNode, "CalibrationDateValidate");
            }
            else
            {
                Direction.Validate = false;
                CalibrationDateValidate = false;
            }
        }

        /// <summary>
        /// Appends one TestEquipmentInformation element under olmElement on each call, so calling
        /// it twice on the same parent produces duplicate sections.
        /// </summary>
        internal void SaveTestEquipmentInformation(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement testCableId = olmDoc.CreateElement("TestEquipmentInformation");
            olmElement.AppendChild(testCableId);
            AppendValidateNode(olmDoc, testCableId, "DirectionValidate", Direction.Validate);
            AppendValidateNode(olmDoc, testCableId, "CalibrationDateValidate", CalibrationDateValidate);
            AppendValueNode(olmDoc, testCableId, "DirectionValue", Direction.DisplayValue);
            AppendValueNode(olmDoc, testCableId, "CalibrationDateValue", CalibrationDateValue.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
        }

        private void AppendValidateNode(XmlDocument olmDoc, XmlNode parentNode, string child, Boolean validate)
        {
            XmlNode childNode = olmDoc.CreateNode(XmlNodeType.Element, child, "");
            // Writes literal "True"/"False", which GetValidateFromNode reads back through
            // Convert.ToBoolean.
            childNode.InnerText = validate ? "True" : "False";
            parentNode.AppendChild(childNode);
        }

        private void AppendValueNode(XmlDocument olmDoc, XmlNode parentNode, string childNode, string value)
        {
            XmlNode node = olmDoc.CreateNode(XmlNodeType.Element, childNode, "");
            node.InnerText = value;
            parentNode.AppendChild(node);
        }
    }
}
