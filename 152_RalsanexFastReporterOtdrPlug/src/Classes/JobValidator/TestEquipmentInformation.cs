/*
 * Holds the direction and calibration-date fields of the OTDR validator, each with its own on/off
 * validation flag. Values come from three sources: saved profile XML
 * (UpdateTestEquipmentInformation with an XmlNode, or ResetValidates for the flags only), a
 * reference trace file (the ITestFile overload), or hard defaults (the parameterless overload).
 * SaveTestEquipmentInformation writes the same element names and the same dd/MM/yyyy date format
 * that the XML reader parses, so a saved profile loads back the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using static Ralsanex.FastReporter.OtdrPlug.ServiceRepository;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System.Globalization;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{ 
    public class TestEquipmentInformation
    {

        public bool DirectionValidate { get; set; }
        public bool CalibrationDateValidate { get; set; }

        public OtdrCommon Direction { get; set; }

        public DateTime CalibrationDate { get; set; }

        public TestEquipmentInformation()
        {
            DirectionValidate = false;
            CalibrationDateValidate = false;
            // Direction offers three fixed choices; the text is split on commas and trimmed, so
            // the list holds "A -> B", "B -> A" and "Bidir".
            Direction = new OtdrCommon()
            {
                Validate = false,
                PreDefineList = new List<string>("A -> B, B -> A, Bidir".Split(',').Select(s => s.Trim())),
                DefaultValue = "A -> B",
                Value = "A -> B"
            };

            CalibrationDate = DateTime.Now;
        }

        /// <summary>
        /// With no node, both flags turn off. With a node, a missing child element turns its flag
        /// on (see GetValidateFromNode).
        /// </summary>
        internal void ResetValidates(XmlNode xmlNode=null)
        { 
            if(xmlNode != null)
            {
                DirectionValidate =  GetValidateFromNode(xmlNode, "DirectionValidate");
                CalibrationDateValidate = GetValidateFromNode(xmlNode, "CalibrationDateValidate"); 

            }
            else
            {
                DirectionValidate = false;
                CalibrationDateValidate = false;
            }
        }

        internal void UpdateTestEquipmentInformation(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                DirectionValidate = GetValidateFromNode(xmlNode, "DirectionValidate");
                CalibrationDateValidate = GetValidateFromNode(xmlNode, "CalibrationDateValidate");

                string value = GetValueFromNode(xmlNode, "DirectionValue");
                // A missing or empty DirectionValue falls back to "A -> B" as both default and
                // current value.
                if (string.IsNullOrEmpty(value))
                    value = "A -> B";
                
                Direction.DefaultValue = value;
                Direction.Value = value;

                string calibrationDateValue=GetValueFromNode(xmlNode, "CalibrationDateValue");
                const string format = "dd/MM/yyyy";
                DateTime temp;
                // The date must match dd/MM/yyyy exactly under the invariant culture; any other
                // text, or a missing node, gives the current time instead.
                if (DateTime.TryParseExact(calibrationDateValue, new[] { format },
                     CultureInfo.InvariantCulture, DateTimeStyles.None, out temp))
                {
                    CalibrationDate = temp;
                }
                else
                {
                    CalibrationDate = DateTime.Now;
                }
            }
            else 
            {                
                // A null node resets the values to defaults and turns both flags off.
                UpdateTestEquipmentInformation();
                ResetValidates();
            }
        }

        private bool GetValidateFromNode(XmlNode xmlNode, string nodeName)
        {
            var validateNode = xmlNode.SelectSingleNode(nodeName);
            // A missing element counts as true. Text that Convert.ToBoolean cannot parse, anything
            // other than "True" or "False" in any case, throws FormatException.
            return validateNode == null || Convert.ToBoolean(validateNode.InnerText);
        }

        /// <summary>
        /// Returns an empty string when the element is missing, so callers can test with
        /// IsNullOrEmpty.
        /// </summary>
        private string GetValueFromNode(XmlNode xmlNode, string nodeName)
        {
            var valuenode = xmlNode.SelectSingleNode(nodeName);
            return (valuenode != null ? valuenode.InnerText : string.Empty);
        }

        /// <summary>
        /// Falls back to A-&gt;B when the file has no measurements, or when its traces point in
        /// different directions. For example, traces BA and BA give "B -&gt; A", while BA and AB
        /// give "A -&gt; B".
        /// </summary>
        private string GetMeasurementDirection(ITestFile testFile)
        {
            //set default value
            MeasurementDirection direction = MeasurementDirection.AB;

            //by default its A->B
            if (testFile.Direction == MeasurementDirection.Bidir) 
            {
                //its bidir measurement
                direction = MeasurementDirection.Bidir;
            }
            else if (testFile.Measurements.Count == 1)
            {
                //single trace measurement
                direction = testFile.Measurements[0].Direction;
            }
            else if (testFile.Measurements.Count > 1)
            {
                //more than one trace measurement
                //use the direction of fist trace
                direction = testFile.Measurements[0].Direction;

                //validate if all the traces has same direction, if not make it default
                foreach (var item in testFile.Measurements)
                {
                    // The first differing trace is enough to fall back to A->B, so the loop stops
                    // there.
                    if(item.Direction != direction)
                    {
                        direction = MeasurementDirection.AB;
                        break;
                    }
                }
            }
            
            return GetMeasurementDirectionString(direction);
        }

        /// <summary>
        /// Maps the enum to one of the strings in Direction.PreDefineList; any value other than BA
        /// or Bidir becomes "A -&gt; B".
        /// </summary>
        private string GetMeasurementDirectionString(MeasurementDirection direction)
        {
            switch (direction)
            {
                case MeasurementDirection.BA:
                    return "B -> A";
                case MeasurementDirection.Bidir:
                    return "Bidir";
                case MeasurementDirection.AB:
                default:
                    return "A -> B";
            }
        }

        /// <summary>
        /// Returns the earliest calibration date across all measurements, or the current time when
        /// the file has none.
        /// </summary>
        private DateTime GetCalibrationDate(ITestFile testFile)
        {
            if (testFile.Measurements.Count == 1)
            {
                return GetCalibrationDateFromMeasurement(testFile.Measurements[0]);
            }
            if (testFile.Measurements.Count > 1)
            {
                DateTime? minDate = null;
                foreach (var item in testFile.Measurements)
                {
                    var measurementCalibrationDate = GetCalibrationDateFromMeasurement(item);

                    // The first measurement seeds minDate; each later one replaces it only if
                    // strictly earlier.
                    minDate = (minDate == null || measurementCalibrationDate < minDate.Value) ? measurementCalibrationDate : minDate;
                }
                return (minDate == null ? DateTime.Now : minDate.Value);
            }
            return DateTime.Now;
        }

        private DateTime GetCalibrationDateFromMeasurement(IMeasurement measurement)
        {
            // Each lookup goes through the Identification section to the location group. The
            // null-conditional operators give null when the field's value is absent, and the empty
            // check below turns that into MaxValue.
            var calibrationDateA = measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("LocationA")].Fields["Calibration date A"]?.Value?.ToString();
            var calibrationDateB = measurement.MeasurementData[ResourceManager.GetString("Identification")].GroupsList[ResourceManager.GetString("LocationB")].Fields["Calibration date B"]?.Value?.ToString();

            // MaxValue marks a missing date so any real date wins the comparison.
            // Convert.ToDateTime parses with the current culture.
            DateTime calDateLocationA = String.IsNullOrEmpty(calibrationDateA) ? DateTime.MaxValue : Convert.ToDateTime(calibrationDateA);
            DateTime calDateLocationB = String.IsNullOrEmpty(calibrationDateB) ? DateTime.MaxValue : Convert.ToDateTime(calibrationDateB); 

            // Picks the earlier of the two dates. If only B is set, A is MaxValue, so the else
            // branch returns B. If neither is set, both are MaxValue and the current time is
            // returned.
            if (calDateLocationA < calDateLocationB)
            {
                return calDateLocationA;
            }
            else
            {
                if (calDateLocationB != DateTime.MaxValue)
                {
                    return calDateLocationB;
                }
                else
                {
                    return DateTime.Now;
                }
            }
        }

        /// <summary>
        /// A null file leaves both values as they were; the validation flags are never touched
        /// here.
        /// </summary>
        internal void UpdateTestEquipmentInformation(ITestFile testFile)
        {
            if (testFile != null)
            {
                Direction.Value = GetMeasurementDirection(testFile);
                CalibrationDate = GetCalibrationDate(testFile);
            }
        }

        internal void UpdateTestEquipmentInformation()
        {
            Direction.DefaultValue = "A -> B";
            Direction.Value = "A -> B";
            CalibrationDate = DateTime.Now;
        }


        internal void SaveTestEquipmentInformation(XmlDocument otdrDoc, XmlElement generalInfoElement)
        {
            XmlElement testEquipmentElement = otdrDoc.CreateElement("TestEquipmentInformation");
            generalInfoElement.AppendChild(testEquipmentElement);

            AppendValidateNode(otdrDoc, testEquipmentElement, "DirectionValidate", DirectionValidate);
            AppendValidateNode(otdrDoc, testEquipmentElement, "CalibrationDateValidate", CalibrationDateValidate);

            AppendValueNode(otdrDoc, testEquipmentElement, "DirectionValue", Direction.Value);
            // Written with the same fixed format and culture that UpdateTestEquipmentInformation
            // parses on load.
            AppendValueNode(otdrDoc, testEquipmentElement, "CalibrationDateValue", CalibrationDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
           
        }

        private void AppendValidateNode(XmlDocument otdrDoc,XmlNode parentNode, string child, bool validate)
        {
            XmlNode validateNode = otdrDoc.CreateNode(XmlNodeType.Element, child, string.Empty);
            // Written as "True" or "False", which Convert.ToBoolean reads back in
            // GetValidateFromNode.
            validateNode.InnerText = validate ? "True" : "False";
            parentNode.AppendChild(validateNode);
        }

        private void AppendValueNode(XmlDocument otdrDoc, XmlNode parentNode, string childNode, string value)
        {
            XmlNode valueNode = otdrDoc.CreateNode(XmlNodeType.Element, childNode, string.Empty);
            valueNode.InnerText = value;
            parentNode.AppendChild(valueNode);
        }
    }
}
