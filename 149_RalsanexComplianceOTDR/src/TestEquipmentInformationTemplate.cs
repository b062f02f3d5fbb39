/*
 * Reads the expected measurement direction and calibration date, each with its own validate flag,
 * from the test equipment section of a template. Both ComplianceInfo objects are created before
 * the node is checked, so TestEquipmentInformationValidator can read them even when the section is
 * absent.
 */
using System;
using System.Xml;
using Ralsanex.Compliance.Common;
using static Ralsanex.Compliance.Common.XmlOperations;

namespace Ralsanex.Compliance.OTDR
{
    public class TestEquipmentInformationTemplate
    {
        public TestEquipmentInformationTemplate(XmlNode testEquipmentInformationNode)
        {
            Direction = new ComplianceInfo<MeasurementDirection>();
            CalibrationDate = new ComplianceInfo<DateTime>();

            if (testEquipmentInformationNode != null)
            {
                var directionValidateText = GetValueFromNode(testEquipmentInformationNode, "DirectionValidate", true);
                var directionValueText = GetValueFromNode(testEquipmentInformationNode, "DirectionValue", true);
                var calibrationDateValidateText = GetValueFromNode(testEquipmentInformationNode, "CalibrationDateValidate", true);
                var calibrationDateValueText = GetValueFromNode(testEquipmentInformationNode, "CalibrationDateValue", true);

                // Null or empty flag text counts as false rather than reaching Convert.ToBoolean,
                // which throws on an empty string.
                Direction.ToValidate = !string.IsNullOrEmpty(directionValidateText) ? Convert.ToBoolean(directionValidateText) : false;

                // These texts match the ones the validator reports; unknown or missing text falls
                // back to A -> B.
                switch (directionValueText)
                {
                    case "A -> B":
                        Direction.ExpectedValue = MeasurementDirection.AB;
                        break;
                    case "B -> A":
                        Direction.ExpectedValue = MeasurementDirection.BA;
                        break;
                    case "Bidir":
                        Direction.ExpectedValue = MeasurementDirection.Bidir;
                        break;
                    default:
                        Direction.ExpectedValue = MeasurementDirection.AB;
                        break;
                }
                
                CalibrationDate.ToValidate = !string.IsNullOrEmpty(calibrationDateValidateText) ? Convert.ToBoolean(calibrationDateValidateText) : false;
                string[] formats = { "dd/MM/yyyy" };
                // The date must be written as day, month and four-digit year separated by slashes.
                // A missing or differently shaped value falls back to the current local date and
                // time, with the time of day included.
                if (DateTime.TryParseExact(calibrationDateValueText, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dt))
                {
                    CalibrationDate.ExpectedValue = dt;
                }
                else
                {
                    CalibrationDate.ExpectedValue = DateTime.Now;
                }
                

            }
        }

        internal ComplianceInfo<MeasurementDirection> Direction { get;}
        public ComplianceInfo<DateTime> CalibrationDate { get;}
    }
}
