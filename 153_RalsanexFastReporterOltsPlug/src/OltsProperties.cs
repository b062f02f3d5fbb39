using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OltsPlug.Properties;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// The OLTS settings of the project (one instance for the plug-in): whether the application thresholds are used,
    /// the predefined threshold set chosen, the custom thresholds per wavelength and the reference power unit. They
    /// are read from and written to the project's XML under Project/Olts (OltsConstants node names).
    /// </summary>
    internal sealed class OltsProperties
    {
        private const string ThresholdNode = "Threshold";
        private const string NameAttribute = "Name";
        private const string ValueAttribute = "Value";
        private const string UnitAttribute = "Unit";
        private const string ComparatorAttribute = "Comparator";

        private static OltsProperties instance;

        private OltsProperties()
        {
        }

        public event EventHandler ProjectPropertiesModified;

        public bool UseApplicationThreshold { get; set; }

        public string ThresholdIdentifier { get; set; } = Resource.NoneThreshold;

        public string ReferenceUnit { get; set; } = string.Empty;

        public Dictionary<double, ThresholdItemCollection> ThresholdsList { get; set; } = new Dictionary<double, ThresholdItemCollection>();

        /// <summary>
        /// The settings of a new project: application thresholds not used, no predefined set, no custom thresholds,
        /// the reference unit of the user's preference.
        /// </summary>
        public XmlDocument FactorydefaultProjectSettings
        {
            get
            {
                var defaults = new OltsProperties();
                return defaults.GetOltsProperties();
            }
        }

        public static OltsProperties CreateInstance()
        {
            return instance ?? (instance = new OltsProperties());
        }

        public void OnProjectPropertiesModified(object sender, EventArgs e)
        {
            ProjectPropertiesModified?.Invoke(sender, e);
        }

        public XmlDocument GetOltsProperties()
        {
            var document = new XmlDocument();
            document.LoadXml(OltsConstants.PROJECT_ROOT_NODE_XML);
            XmlElement olts = document.CreateElement(OltsConstants.OLTS_NODE_XML);
            document.DocumentElement.AppendChild(olts);
            AddNode(olts, OltsConstants.USE_APPLICATION_THRESHOLD_NODE_XML, UseApplicationThreshold.ToString());
            AddNode(olts, OltsConstants.THRESHOLD_IDENTIFIER_NODE_XML, ThresholdIdentifier);
            AddNode(olts, OltsConstants.REFERENCE_UNIT_NODE_XML, ReferenceUnit);

            XmlElement thresholds = document.CreateElement(OltsConstants.THRESHOLD_NODE_XML);
            olts.AppendChild(thresholds);
            foreach (KeyValuePair<double, ThresholdItemCollection> wavelengthThresholds in ThresholdsList)
            {
                XmlElement wavelength = document.CreateElement(OltsConstants.WAVELENGTH_NODE_XML);
                wavelength.SetAttribute(ValueAttribute, wavelengthThresholds.Key.ToString(CultureInfo.InvariantCulture));
                thresholds.AppendChild(wavelength);
                foreach (ThresholdItem item in wavelengthThresholds.Value)
                {
                    XmlElement threshold = document.CreateElement(ThresholdNode);
                    threshold.SetAttribute(NameAttribute, item.Name);
                    threshold.SetAttribute(OltsConstants.IS_APPLY, Convert.ToString(item.IsApply?.Value, CultureInfo.InvariantCulture));
                    threshold.SetAttribute(OltsConstants.FAIL_LOSS, Convert.ToString(item.FailValue?.Value, CultureInfo.InvariantCulture));
                    threshold.SetAttribute(UnitAttribute, item.FailValue?.Unit ?? string.Empty);
                    threshold.SetAttribute(ComparatorAttribute, item.ComparisonOperator.ToString());
                    wavelength.AppendChild(threshold);
                }
            }

            return document;
        }

        /// <summary>
        /// Takes the OLTS settings of the project; a project without them takes those of the default project.
        /// </summary>
        public void InitOltsSettings(XmlDocument projectSettings, XmlDocument defaultProjectSettings)
        {
            XmlNode olts = projectSettings?.SelectSingleNode("//Project/" + OltsConstants.OLTS_NODE_XML)
                           ?? defaultProjectSettings?.SelectSingleNode("//Project/" + OltsConstants.OLTS_NODE_XML);
            UseApplicationThreshold = false;
            ThresholdIdentifier = Resource.NoneThreshold;
            ReferenceUnit = string.Empty;
            ThresholdsList = new Dictionary<double, ThresholdItemCollection>();
            if (olts == null)
            {
                return;
            }

            bool useApplicationThreshold;
            if (bool.TryParse(olts[OltsConstants.USE_APPLICATION_THRESHOLD_NODE_XML]?.InnerText, out useApplicationThreshold))
            {
                UseApplicationThreshold = useApplicationThreshold;
            }

            ThresholdIdentifier = olts[OltsConstants.THRESHOLD_IDENTIFIER_NODE_XML]?.InnerText ?? ThresholdIdentifier;
            ReferenceUnit = olts[OltsConstants.REFERENCE_UNIT_NODE_XML]?.InnerText ?? string.Empty;

            XmlNodeList wavelengths = olts.SelectNodes(OltsConstants.THRESHOLD_NODE_XML + "/" + OltsConstants.WAVELENGTH_NODE_XML);
            foreach (XmlNode wavelength in wavelengths)
            {
                double wavelengthValue;
                if (!double.TryParse(wavelength.Attributes?[ValueAttribute]?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out wavelengthValue))
                {
                    wavelengthValue = double.NaN;
                }

                var items = new ThresholdItemCollection();
                foreach (XmlNode threshold in wavelength.SelectNodes(ThresholdNode))
                {
                    items.Add(ReadThresholdItem(threshold, wavelengthValue));
                }

                ThresholdsList[wavelengthValue] = items;
            }
        }

        /// <summary>
        /// The identifiers of a measurement as the files and measurements windows show them: its matching fields that
        /// have a value, joined by "; ".
        /// </summary>
        public string GetIdentifiers(IMeasurement measurement)
        {
            var identifiers = new List<string>();
            foreach (Field field in measurement.MatchingInfo)
            {
                if (field != null && !string.IsNullOrEmpty(field.DisplayValue))
                {
                    identifiers.Add(field.DisplayValue.Trim());
                }
            }

            return string.Join("; ", identifiers);
        }

        private static void AddNode(XmlElement parent, string name, string value)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            node.InnerText = value ?? string.Empty;
            parent.AppendChild(node);
        }

        private ThresholdItem ReadThresholdItem(XmlNode threshold, double wavelength)
        {
            string name = threshold.Attributes?[NameAttribute]?.Value ?? string.Empty;
            bool isApply;
            bool.TryParse(threshold.Attributes?[OltsConstants.IS_APPLY]?.Value, out isApply);
            double failValue;
            if (!double.TryParse(threshold.Attributes?[OltsConstants.FAIL_LOSS]?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out failValue))
            {
                failValue = double.NaN;
            }

            ThresholdComparator comparator;
            Enum.TryParse(threshold.Attributes?[ComparatorAttribute]?.Value, out comparator);
            string unit = threshold.Attributes?[UnitAttribute]?.Value ?? string.Empty;
            var failField = new RangeField(name, failValue, unit, 3, 0, failValue, failValue);
            var isApplyField = new Field(OltsConstants.IS_APPLY, isApply, isApply);
            return new ThresholdItem(name, ThresholdIdentifier, isApplyField, failField, null,
                double.IsNaN(wavelength) ? (double?)null : wavelength, comparator, default(ThresholdType), false);
        }
    }
}
