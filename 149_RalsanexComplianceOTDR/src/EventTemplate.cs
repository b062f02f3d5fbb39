using System;
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Class representing OTDR Event template used for parsing template and holding templates values required at validation.
    /// </summary>
    public sealed class EventTemplate
    {
        /// <summary>
        /// Constructor used for setting default values and parsing input xml template node.
        /// </summary>
        internal EventTemplate(XmlNode eventsNode)
        {
            // With a null node every property keeps its default: flags false,
            // NoOfDifferentEventsFromReference and SplitterDetectionThresholdsTemplate null.
            if (eventsNode == null)
            {
                return;
            }

            ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(eventsNode, "Validate", true));

            // Read the option to validate if the events are modified by user
            EventsModifiedByUser = Convert.ToBoolean(XmlOperations.GetValueFromNode(eventsNode, "EventsModifiedByUser", true));

            XmlNode noOfDifferentEventsFromReferenceNode = XmlOperations.GetNode(eventsNode, "NoOfDifferentEventsFromReference");
            // If NoOfDifferentEventsFromReferenceNode is null, no parameter needs to be read
            if (noOfDifferentEventsFromReferenceNode == null)
            {
                // Returning here also leaves SplitterDetectionThresholdsTemplate null, even if a
                // SplitterDetectionThreshold node exists, so callers have to allow for null.
                return;
            }

            NoOfDifferentEventsFromReference = new ComplianceInfo<int>
            {
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(noOfDifferentEventsFromReferenceNode, "Validate", true)),
                ExpectedValue = Convert.ToInt32(XmlOperations.GetValueFromNode((noOfDifferentEventsFromReferenceNode as XmlNode), "Value", true))
            };

            // Reached only when NoOfDifferentEventsFromReference is present; the node passed in
            // may still be null.
            this.SplitterDetectionThresholdsTemplate = new SplitterDetectionThresholdsTemplate((XmlOperations.GetNode(eventsNode, "SplitterDetectionThreshold")));
        }

        /// <summary>
        /// Property representing the template value indicating whether validation is required. Default value is true.
        /// </summary>
        internal bool ToValidate { get; }

        /// <summary>
        /// Property representing the template value indicating whether validation of the 'Events Modified by the user' is required.
        /// </summary>
        internal bool EventsModifiedByUser { get; }

        /// <summary>
        /// Property representing the template value indicating whether the number of different events from reference will be compared with measured value. Default value is true.
        /// </summary>
        internal ComplianceInfo<int> NoOfDifferentEventsFromReference { get; }

        internal SplitterDetectionThresholdsTemplate SplitterDetectionThresholdsTemplate { get; }
    }
}
