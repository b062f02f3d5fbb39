/*
 * Builds the expected measurement direction and calibration date, each with its own validate flag,
 * from a test equipment information XML node. Both holders stay null when the node is null;
 * otherwise both are created and filled, with defaults when the text is missing or not recognized.
 */
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OLM;
using System;
using System.Globalization;
using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    public class TestEquipmentInformationTemplate
    {
        public TestEquipmentInformationTemplate(XmlNode testEquipmentInformationNode)
        {
            if (testEquipmentInformationNode != null)
            {
                Direction = new ComplianceInfo<MeasurementDirection>();
               
                CalibrationDate = new ComplianceInfo<DateTime>();

                var directionValidate = XmlOperations.GetValueFromNode(testEquipmentInformationNode, "DirectionValidate", isTrim: true);
                var directionValue = XmlOperations.GetValueFromNode(testEquipmentInformationNode, "DirectionValue", isTrim: true);
                var calibrationDateValidate = XmlOperations.GetValueFromNode(testEquipmentInformationNode, "CalibrationDateValidate", isTrim: true);
                var calibrationDateValue = XmlOperations.GetValueFromNode(testEquipmentInformationNode, "CalibrationDateValue", isTrim: true);

                // Missing or empty flag text means false; any other text that is not true or false
                // makes Convert.ToBoolean throw FormatException.
                this.Direction.ToValidate = !string.IsNullOrEmpty(directionValidate) ? Convert.ToBoolean(directionValidate) : false;

                // The template spells directions without spaces, such as "A->B", unlike the "A ->
                // B" strings the validator reports; unknown or missing text falls back to AB.
                switch (directionValue)
                {
                    case "A->B":
                        Direction.ExpectedValue = MeasurementDirection.AB;
                        break;
                    case "B->A":
                        Direction.ExpectedValue = MeasurementDirection.BA;
                        break;
                    case "Bidir":
                        Direction.ExpectedValue = MeasurementDirection.Bidir;
                        break;
                    default:
                        Direction.ExpectedValue = MeasurementDirection.AB;
                        break;
                }

                this.CalibrationDate.ToValidate = !string.IsNullOrEmpty(calibrationDateValidate) ? Convert.ToBoolean(calibrationDateValidate) : false;

                var formats = new[] { "dd/MM/yyyy" };
                DateTime result;

                // Parsing accepts only a two-digit day, a two-digit month and a four-digit year,
                // day first, separated by slashes and independent of the current culture; anything
                // else, including empty text, falls back to the current local date and time, time
                // of day included.
                if (DateTime.TryParseExact(calibrationDateValue, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                {
                    this.CalibrationDate.ExpectedValue = result;
                }
                else
                {
                    this.CalibrationDate.ExpectedValue = DateTime.Now;
                }
            }
        }

        internal ComplianceInfo<MeasurementDirection> Direction { get; }

        public ComplianceInfo<DateTime> CalibrationDate { get; }
    }
}
