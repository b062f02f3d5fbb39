using System;
using System.Xml;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class represents all the information required to
    /// validate any custom identifiers added by the user.
    /// </summary>
    public class CustomIdentifiersTemplate
    {
        internal CustomIdentifiersTemplate(XmlNode customIdentifierNode)
        {
            if (customIdentifierNode != null)
            {
                // Convert.ToBoolean throws on text other than "True" or "False", but returns false
                // for null.
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(customIdentifierNode, @"Validate"));

                XmlNodeList childNodes = customIdentifierNode.SelectNodes(@"CustomID");

                if (childNodes != null && childNodes.Count > 0)
                {
                    foreach (XmlNode node in childNodes)
                    {
                        // Entries with a missing or non-numeric Level are skipped, and that
                        // identifier stays null.
                        string lvlValue = XmlOperations.GetValueFromNode(node, @"Level");
                        int level;
                        if (!string.IsNullOrEmpty(lvlValue))
                        {
                            if (int.TryParse(lvlValue, out level))
                            {
                                UpdateIdentifiers(node, level);
                            }
                        }
                    }
                }
            }
        }
        
        private void UpdateIdentifiers(XmlNode node, int level)
        {
            // Levels outside 0..4 are ignored. A repeated level overwrites the earlier entry.
            switch (level)
            {
                case 0:
                    Identifier1 = UpdateIdentifierValues(node);
                    break;
                case 1:
                    Identifier2 = UpdateIdentifierValues(node);
                    break;
                case 2:
                    Identifier3 = UpdateIdentifierValues(node);
                    break;
                case 3:
                    Identifier4 = UpdateIdentifierValues(node);
                    break;
                case 4:
                    Identifier5 = UpdateIdentifierValues(node);
                    break;
            }
        }

        private CustomIdentifiersComplianceInfo UpdateIdentifierValues(XmlNode node)
        {
            string stepValue = XmlOperations.GetValueFromNode(node, @"IncrementStep");
            return new CustomIdentifiersComplianceInfo()
            {
                IdentifierName = XmlOperations.GetValueFromNode(node, @"Name"),
                IdentifierValue = XmlOperations.GetValueFromNode(node, @"Value", false),
                AutoIncrement = Convert.ToBoolean(XmlOperations.GetValueFromNode(node, @"AutoIncrement")),
                Start = XmlOperations.GetValueFromNode(node, @"IncrementStart"),
                Stop = XmlOperations.GetValueFromNode(node, @"IncrementStop"),
                Step = string.IsNullOrEmpty(stepValue) ? default(int) : int.Parse(stepValue),
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(node, @"Validate"))
            };
        }

        /// <summary>
        /// Specified if the custom identifiers should be validated
        /// </summary>
        public bool ToValidate { get; set; }

        /// <summary>
        /// Returns an instance of CustomIdentifiersComplianceInfo which
        /// represents all the information required to validate the first
        /// custom identifier.
        /// </summary>
        public CustomIdentifiersComplianceInfo Identifier1 { get; private set; }

        /// <summary>
        /// Returns an instance of CustomIdentifiersComplianceInfo which
        /// represents all the information required to validate the second
        /// custom identifier.
        /// </summary>
        public CustomIdentifiersComplianceInfo Identifier2 { get; private set; }

        /// <summary>
        /// Returns an instance of CustomIdentifiersComplianceInfo which
        /// represents all the information required to validate the third
        /// custom identifier.
        /// </summary>
        public CustomIdentifiersComplianceInfo Identifier3 { get; private set; }

        /// <summary>
        /// Returns an instance of CustomIdentifiersComplianceInfo which
        /// represents all the information required to validate the fourth
        /// custom identifier.
        /// </summary>
        public CustomIdentifiersComplianceInfo Identifier4 { get; private set; }

        /// <summary>
        /// Returns an instance of CustomIdentifiersComplianceInfo which
        /// represents all the information required to validate the fifth
        /// custom identifier.
        /// </summary>
        public CustomIdentifiersComplianceInfo Identifier5 { get; private set; }
    }
}
