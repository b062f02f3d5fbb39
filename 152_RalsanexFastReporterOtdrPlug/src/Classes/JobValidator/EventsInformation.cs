/*
 * Holds the event-related validation settings for a job: a top-level validate flag, a flag for
 * whether events were changed by the user, the allowed number of differing events from a
 * reference, and a splitter detection threshold. The settings are loaded from an "Events" XML
 * element and written back to one with the same child names: Validate, EventsModifiedByUser,
 * NoOfDifferentEventsFromReference and SplitterDetectionThreshold. On load, a child that is
 * missing leaves its current value in place. The splitter threshold object reads, writes and
 * resets its own values; both update paths hand that work to it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    /// <summary>
    /// Events Information
    /// </summary>
    public class EventsInformation
    {
        /// <summary>
        /// Gets or sets the value that indicates whether validation is to be performed or not.
        /// </summary>
        public bool Validate { get; set; }

        /// <summary>
        /// Gets or sets the value that indicates whether event is modified or not.
        /// </summary>
        public bool EventModified { get; set; }

        /// <summary>
        /// Event Number Information
        /// </summary>
        public OtdrCommon EventNumberInformation { get; set; } //No Of Different Events From Reference

        /// <summary>
        /// Gets or sets the splitter detection threshold.
        /// </summary>
        public SplitterDetectionThreshold SplitterDetectionThreshold { get; set; }

        /// <summary>
        /// Event Information's default constructor
        /// </summary>
        public EventsInformation()
        {
            // These are the same flag defaults that ResetValidates() restores. That method does
            // not rebuild EventNumberInformation, so its value is set only here.
            Validate = false;
            EventModified = true;
            // The event count starts at 5, which is also the only predefined choice, and its
            // allowed range is 2 to 1000. Value is stored as the string "5", while DefaultValue
            // holds the number.
            EventNumberInformation = new OtdrCommon()
            {
                Validate = true,
                PreDefineList = new List<string>() { 5.ToString() },
                DefaultValue = 5,
                Value = 5.ToString(),
                MaxValue = 1000d,
                MinValue = 2d
            };

            SplitterDetectionThreshold = new SplitterDetectionThreshold();
        }

        /// <summary>
        /// Update Default EventInformation values
        /// </summary>
        public void UpdateEventInformation(bool setDefault, IMeasurement measurement = null)
        {
            // The measurement is passed through as given, so calling without it passes null to
            // UpdateOtdrField.
            EventNumberInformation.UpdateOtdrField(measurement);
            SplitterDetectionThreshold.UpdateSplitterDetectionThreshold(setDefault);
        }

        /// <summary>
        /// Reset validates
        /// </summary>
        public void ResetValidates()
        {
            // Only the flags are reset; the event-number Value and the splitter threshold keep
            // their current values.
            Validate = false;
            EventModified = true;
            EventNumberInformation.Validate = true;
        }

        #region Load JobSetting.xml
        internal void UpdateEventInformation(XmlNode xmlNode)
        {
            if (xmlNode ==null) 
            {
                return;
            }
            AssignvalidateNode(xmlNode);
            AssignEventModifiedNode(xmlNode);
            AssignEventNumberNode(xmlNode);
            // SelectSingleNode returns null when the child is absent, and that null is passed on
            // without a check.
            SplitterDetectionThreshold.UpdateSplitterDetectionThreshold(xmlNode.SelectSingleNode("SplitterDetectionThreshold"));
        }

        private void AssignEventNumberNode(XmlNode xmlNode)
        {
            XmlNode eventNumberNode = xmlNode.SelectSingleNode("NoOfDifferentEventsFromReference");
            if (eventNumberNode != null)
            {
                EventNumberInformation.UpdateOtdrField(eventNumberNode, string.Empty);
            }
        }

        private void AssignEventModifiedNode(XmlNode xmlNode)
        {
            XmlNode eventModifiedNode = xmlNode.SelectSingleNode("EventsModifiedByUser");
            if (eventModifiedNode != null)
            {
                // Convert.ToBoolean accepts "True" or "False" in any case. Any other text,
                // including an empty element, throws FormatException.
                EventModified = Convert.ToBoolean(eventModifiedNode.InnerText);
            }
        }

        private void AssignvalidateNode(XmlNode xmlNode)
        {
            XmlNode validateNode = xmlNode.SelectSingleNode("Validate");
            if (validateNode != null)
            {
                Validate = Convert.ToBoolean(validateNode.InnerText);
            }
        }

        #endregion

        #region Save JobSetting.xml
        /// <summary>
        /// Writes the layout that UpdateEventInformation(XmlNode) reads back. Only Validate and
        /// Value of the event-number field are stored; its range, default and predefined list are
        /// not.
        /// </summary>
        internal void SaveEventInformation(XmlDocument otdrDoc,XmlElement otdrElement)
        {
            XmlElement eventElement = otdrDoc.CreateElement("Events");
            otdrElement.AppendChild(eventElement);
            XmlNode node = otdrDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            node.InnerText = Validate ? "True" : "False";
            eventElement.AppendChild(node);

            node = otdrDoc.CreateNode(XmlNodeType.Element, "EventsModifiedByUser", "");
            node.InnerText = EventModified ? "True" : "False";
            eventElement.AppendChild(node);

            XmlNode numberOfEvent = otdrDoc.CreateNode(XmlNodeType.Element, "NoOfDifferentEventsFromReference", "");
                node = otdrDoc.CreateNode(XmlNodeType.Element, "Validate", "");
                node.InnerText = EventNumberInformation.Validate ? "True" : "False";
                numberOfEvent.AppendChild(node);

                node = otdrDoc.CreateNode(XmlNodeType.Element, "Value", "");
                node.InnerText = EventNumberInformation.Value;
                numberOfEvent.AppendChild(node);
            // The event-number element is attached after its children are built, so the order is
            // Validate, EventsModifiedByUser, NoOfDifferentEventsFromReference, then the splitter
            // element.
            eventElement.AppendChild(numberOfEvent);

            SplitterDetectionThreshold.SaveSplitterDetectionThreshold(otdrDoc, eventElement);
        }

        /// <summary>
        /// Unlike the load path, a missing NoOfDifferentEventsFromReference node or Validate child
        /// here sets EventNumberInformation.Validate to false rather than keeping it. The node
        /// itself must be non-null, because SelectSingleNode is called on it directly.
        /// </summary>
        internal void ResetValidates(XmlNode node)
        {
            AssignvalidateNode(node);
            AssignEventModifiedNode(node);
            XmlNode eventNumberNode = node.SelectSingleNode("NoOfDifferentEventsFromReference");
            EventNumberInformation.Validate = GetValidateValue(eventNumberNode);
        }

        private bool GetValidateValue(XmlNode parentNode)
        {
            bool returnValue = false;
            if (parentNode != null)
            {
                XmlNode validateNode = parentNode.SelectSingleNode("Validate");
                if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
                {
                    // On unparsable text TryParse sets returnValue to false, so this read never
                    // throws. For example, "yes" gives false.
                    bool.TryParse(validateNode.InnerText, out returnValue);
                }
            }
           return returnValue;
        }

        #endregion
    }    
}
