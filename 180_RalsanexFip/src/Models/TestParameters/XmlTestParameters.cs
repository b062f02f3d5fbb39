/*
 * Reads probe test parameters from an XML stream into a TestParametersModel. The root element must
 * be TestParameters, and each known child element sets one value. Brightness has nested Auto and
 * Value children. Each value that fails to parse falls back to its own entry in
 * TestParametersDefaultValue, while values absent from the XML keep the model's initial values.
 */
using System;
using System.Xml;
using Ralsanex.Fip.Device;
using System.Globalization;

namespace Ralsanex.Fip.Models.TestParameters
{
    public class XmlTestParameters : IXmlTestParameters
    {
        /// <summary>
        /// XmlNode.Name is matched case-sensitively against these names, so an element such as
        /// &lt;autoanalysis&gt; is ignored.
        /// </summary>
        private const string XML_NODE_PROBE_TEST_PARAMETERS = "TestParameters";
        private const string XML_NODE_AUTO_ANALYSIS_NAME = "AutoAnalysis";
        private const string XML_NODE_AUTO_CAPTURE_NAME = "AutoCapture";
        private const string XML_NODE_AUTO_CENTER_NAME = "AutoCentering";
        private const string XML_NODE_AUTO_FOCUS_NAME = "AutoFocus";
        private const string XML_NODE_MAGNIFICATION_LEVEL_NAME = "MagnificationLevel";
        private const string XML_NODE_BRIGHTNESS_NAME = "Brightness";
        private const string XML_NODE_BRIGHTNESS_AUTO_NAME = "Auto";
        private const string XML_NODE_BRIGHTNESS_VALUE_NAME = "Value";
        private const string XML_NODE_CONNECTOR_NAME = "Connector";

        public ITestParameters Import(System.IO.Stream stream)
        {
            XmlDocument document = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            document.XmlResolver = null;
            document.Load(stream);
            document.PreserveWhitespace = true;
            // Malformed XML makes Load throw XmlException, which reaches the caller; only
            // individual values further down fall back to defaults.
            return LoadTestParameters(document);
        }

        #region Private Methods

        private ITestParameters LoadTestParameters(XmlNode parametersXmlDocument)
        {
            if (parametersXmlDocument == null)
                return null;

            // A bare-name XPath on the document matches only a root element named TestParameters,
            // so any other root gives null.
            XmlNode testParametersNode = parametersXmlDocument.SelectSingleNode(XML_NODE_PROBE_TEST_PARAMETERS);
            if (testParametersNode != null)
                return LoadTestParameters(testParametersNode.ChildNodes);

            return null;
        }

        private ITestParameters LoadTestParameters(XmlNodeList testParametersNodeList)
        {
            // A model is returned even when the element has no children, so the caller gets an
            // object, not null.
            var parameters = new TestParametersModel();

            if (testParametersNodeList == null || testParametersNodeList.Count == 0)
                return parameters;

            foreach (XmlNode child in testParametersNodeList)
            {
                // Unknown elements, comments and text nodes fall through the switch and are
                // ignored. A repeated element overwrites the earlier value, so the last one wins.
                switch (child.Name)
                {
                    case XML_NODE_AUTO_ANALYSIS_NAME:
                        parameters.AutoAnalysis = ValidateBoolean(child, TestParametersDefaultValue.AutoAnalysis);
                        break;
                    case XML_NODE_AUTO_CAPTURE_NAME:
                        parameters.AutoCapture = ValidateBoolean(child, TestParametersDefaultValue.AutoCapture);
                        break;
                    case XML_NODE_AUTO_CENTER_NAME:
                        parameters.AutoCenter = ValidateBoolean(child, TestParametersDefaultValue.AutoCenter);
                        break;
                    case XML_NODE_AUTO_FOCUS_NAME:
                        parameters.AutoFocus = ValidateBoolean(child, TestParametersDefaultValue.AutoFocus);
                        break;
                    case XML_NODE_MAGNIFICATION_LEVEL_NAME:
                        parameters.MagnificationLevel = ValidateMagnification(child, TestParametersDefaultValue.MagnificationLevel);
                        break;
                    case XML_NODE_BRIGHTNESS_NAME:
                        // Brightness values are written into parameters.Brightness, so that object
                        // must already exist on a new model.
                        LoadBrightnessNode(child.ChildNodes, parameters);
                        break;
                    case XML_NODE_CONNECTOR_NAME:
                        parameters.Connector = ValidateConnector(child, TestParametersDefaultValue.Connector);
                        break;
                }
            }

            return parameters;
        }

        private bool ValidateBoolean(XmlNode element, bool defaultBooleanValue)
        {
            if (element == null)
                return defaultBooleanValue;
            try
            {
                // Boolean parsing ignores case and surrounding whitespace but accepts only true or
                // false. Text such as "1" or "yes" throws FormatException and falls back to the
                // default.
                return Convert.ToBoolean(element.InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultBooleanValue;
            }
        }

        private Magnification ValidateMagnification(XmlNode element, Magnification defautlMagnificationValue)
        {
            if (element == null)
                return defautlMagnificationValue;

            try
            {
                Magnification magnification;
                try
                {
                    // Parsing ignores case and accepts member names or numeric text. A number with
                    // no matching member, such as "99", still parses and is returned unchecked,
                    // while empty or unknown text falls back to the default.
                    magnification = (Magnification)Enum.Parse(typeof(Magnification), element.InnerText.ToString(CultureInfo.InvariantCulture), true);
                }
                catch
                {
                    magnification = defautlMagnificationValue;
                }
                return magnification;
            }
            catch
            {
                return defautlMagnificationValue;
            }
        }

        private int ValidateInteger(XmlNode element, int defaultIntegerValue)
        {
            if (element == null)
                return defaultIntegerValue;
            try
            {
                // Only whole numbers parse, so " 42 " works while "4.5" or a value outside the
                // Int32 range yields the default. No range check is applied to brightness here.
                return Convert.ToInt32(element.InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultIntegerValue;
            }
        }

        private ConnectorModel ValidateConnector(XmlNode element, ConnectorModel defaultConnectorValue)
        {
            if (element == null)
                return defaultConnectorValue;

            // Empty text returns the default without constructing a model, and any exception
            // thrown by the ConnectorModel constructor also yields the default.
            if (String.IsNullOrEmpty(element.InnerText))
                return defaultConnectorValue;

            try
            {
                return new ConnectorModel(element.InnerText.ToString(CultureInfo.InvariantCulture));
            }
            catch
            {
                return defaultConnectorValue;
            }
        }

        private void LoadBrightnessNode(XmlNodeList brightnessNodeList, ITestParameters testParameters)
        {
            // An empty <Brightness/> leaves both brightness fields as they were instead of
            // resetting them to defaults.
            if (brightnessNodeList == null || brightnessNodeList.Count == 0)
                return;

            foreach (XmlNode child in brightnessNodeList)
            {
                switch (child.Name)
                {
                    case XML_NODE_BRIGHTNESS_AUTO_NAME:
                        testParameters.Brightness.Auto = ValidateBoolean(child, TestParametersDefaultValue.Brightness.Auto);
                        break;
                    case XML_NODE_BRIGHTNESS_VALUE_NAME:
                        testParameters.Brightness.Value = ValidateInteger(child, TestParametersDefaultValue.Brightness.Value);
                        break;
                }
            }
        }

        #endregion
    }
}
