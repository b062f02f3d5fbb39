/*
 * Loads the OLM smart template settings into the inherited fields, either as fixed defaults or
 * from the "OLM/SmartTemplate" element of a settings XML document, and copies each flag and
 * percentage into a Default* property so the starting values stay available. When the given
 * document has no OLM node, or that node has no SmartTemplate child, the factory-default project
 * settings from OlmProperties are read instead. Each child element is routed by name, and
 * unparseable text becomes false or 0.
 */
using FastReporter.OLMPlug;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.ProjectManagementControl;
using Ralsanex.FastReporter.Common.UI.Controls.SkinControl;
using Ralsanex.FastReporter.Common.UI.Reporting;
using System;
using System.Xml;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    public class OlmSmartTemplateSettings : SmartTemplateSetting
    {
        /// <summary>
        /// the default values
        /// </summary>
        public bool DefaultIsEnableSmartTemplateFlag { get; set; }
        public bool DefaultIsEnableInsertFlag { get; set; }
        public bool DefaultIsEnableDeleteFlag { get; set; }
        /// <summary>
        /// Holds the add-event percentage from the settings, not the add-event count.
        /// </summary>
        public int DefaultValueAddCount { get; set; }
        public int DefaultValueDeleteCount { get; set; }

        internal void InitDefaultSmartTemplate()
        {
            // Each chained assignment sets the Default* property first and then copies the same
            // value into the inherited field.
            this.isEnableSmartTemplate = DefaultIsEnableSmartTemplateFlag = true;
            this.isEnableAddEvent = DefaultIsEnableInsertFlag = true;
            this.isEnableDeleteEvent = DefaultIsEnableDeleteFlag = true;
            this.defaultAddEventPercentage = DefaultValueAddCount = 60;
            this.defaultDeleteEventPercentage = DefaultValueDeleteCount = 20;
            // The two event counts have no Default* copy, so only the inherited values are reset
            // here.
            this.defaultAddEventCount = this.DefaultDeleteEventCount = 0;
        }
        internal void InitSmartTemplate(XmlDocument factoryDefaultSettings)
        {
            // An exception, such as a null DocumentElement, ends loading silently and keeps
            // whatever values were already assigned.
            try
            {
                XmlNode node = factoryDefaultSettings.DocumentElement.SelectSingleNode("OLM");
                if (node == null)
                {
                    node = OlmProperties.CreateInstance().FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM");
                }
                if (node != null)
                {
                    var smartEventNode = node.SelectSingleNode("SmartTemplate");
                    // If the SmartTemplate child is missing, the factory defaults are used even
                    // when the OLM node came from the given document.
                    if (smartEventNode == null)
                    {
                        XmlElement root = OlmProperties.CreateInstance().FactorydefaultProjectSettings.DocumentElement;
                        if (root != null)
                        {
                            smartEventNode = root.SelectSingleNode("OLM")?.SelectSingleNode("SmartTemplate");
                        }
                    }
                    if (smartEventNode != null)
                    {
                        // Elements are applied in document order, so a repeated element name
                        // overwrites the earlier value.
                        foreach (XmlNode childNode in smartEventNode.ChildNodes)
                        {
                            BuildSmartTemplateSettingFromFactoryDefault(childNode);
                        }
                    }
                }
            }
            catch { }
        }
        private void BuildSmartTemplateSettingFromFactoryDefault(XmlNode childNode)
        {
            // Element names not listed here are ignored and leave their settings unchanged.
            switch (childNode.LocalName)
            {
                case "EnableSmartTemplate":
                    IsEnableSmartTemplate = BuildSmartTemplateSettingForBoolValue(childNode);
                    DefaultIsEnableSmartTemplateFlag = IsEnableSmartTemplate;
                    break;
                case "EnableAddEvent":
                    this.isEnableAddEvent = BuildSmartTemplateSettingForBoolValue(childNode);
                    DefaultIsEnableInsertFlag = this.isEnableAddEvent;
                    break;
                case "EnableDeleteEvent":
                    this.isEnableDeleteEvent = BuildSmartTemplateSettingForBoolValue(childNode);
                    DefaultIsEnableDeleteFlag = this.isEnableDeleteEvent;
                    break;
                case "AddEventPercentage":
                    this.defaultAddEventPercentage = BuildSmartTemplateSettingForIntValue(childNode);
                    DefaultValueAddCount = this.defaultAddEventPercentage;
                    break;
                case "DeleteEventPercentage":
                    this.defaultDeleteEventPercentage = BuildSmartTemplateSettingForIntValue(childNode);
                    DefaultValueDeleteCount = this.defaultDeleteEventPercentage;
                    break;
                // Counts are applied to the inherited values only and have no Default* copy.
                case "AddEventCount":
                    this.defaultAddEventCount = BuildSmartTemplateSettingForIntValue(childNode);
                    break;
                case "DeleteEventCount":
                    this.DefaultDeleteEventCount = BuildSmartTemplateSettingForIntValue(childNode);
                    break;
            }
        }
        private bool BuildSmartTemplateSettingForBoolValue(XmlNode node)
        {
            bool _ret = false;
            if(node != null)
            {
                // TryParse accepts "true" or "false" in any letter case. Other text, such as "1",
                // leaves _ret false.
                bool.TryParse(node.InnerText.Trim(), out _ret);
            }
            return _ret;
        }
        private int BuildSmartTemplateSettingForIntValue(XmlNode node)
        {
            int _ret = 0;
            if (node != null)
            {
                // Surrounding spaces are trimmed, so " 75 " gives 75. Text like "60%" or a number
                // beyond the int range gives 0.
                int.TryParse(node.InnerText.Trim(), out _ret);
            }
            return _ret;
        }
    }
}
