/*
 * Reads the direction check settings of a test equipment template from an XML node into one
 * ComplianceInfo, which TestEquipmentInformationValidator later compares against a file's first
 * measure.
 */
using System;
using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// Class to handle test equipment information template
    /// </summary>
    public class TestEquipmentInformationTemplate
    {
        #region Construct Members

        public TestEquipmentInformationTemplate(XmlNode testEquipmentInformationNode)
        {
            // With a null node Direction stays null, and the validator's null-conditional check
            // then skips the direction test.
            if (testEquipmentInformationNode != null)
            {
                Direction = new ComplianceInfo<MeasurementDirection>();

                string validateDirection = XmlOperations.GetValueFromNode(testEquipmentInformationNode, "DirectionValidate", true);
                string expectedDirection = XmlOperations.GetValueFromNode(testEquipmentInformationNode, "DirectionValue", true);

                // Empty text means no check; text other than a boolean word makes
                // Convert.ToBoolean throw.
                Direction.ToValidate = !string.IsNullOrEmpty(validateDirection) ? Convert.ToBoolean(validateDirection) : false;
                switch (expectedDirection)
                {
                    case "A -> B":
                        Direction.ExpectedValue = MeasurementDirection.AB;
                        break;

                    case "B -> A":
                        Direction.ExpectedValue = MeasurementDirection.BA;
                        break;

                    // Any other direction text falls back to A -> B.
                    default:
                        Direction.ExpectedValue = MeasurementDirection.AB;
                        break;
                }
            }
        }
        #endregion

        #region Internal Members

        internal ComplianceInfo<MeasurementDirection> Direction { get; }
        #endregion
    }
}
