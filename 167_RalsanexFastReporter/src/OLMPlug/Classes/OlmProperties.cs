/*
 * Holds the OLM project settings as one shared object. It reads them from a project XML document,
 * falling back setting by setting to a factory-default document. It writes them back as a
 * Project/OLM element tree. Most public properties forward either to a private GeneralProperties
 * instance or to SmartTemplate, and the nested class writes several values back through the static
 * singleton, which routes them into that same instance. Callers obtain the object from
 * CreateInstance and then call InitOlmSettings or InitDefaultOlmSettings before reading
 * thresholds. Threshold sections come in two XML layouts: one is read directly per fiber type, and
 * the other is rebuilt into six per-fiber-type tables.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Convert = Ralsanex.Kernos.Convert;
using Ralsanex.FastReporter.OLMPlug.Classes.FiberThused;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OtdrOlm.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Olm.Settings;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// The constructor is private, so CreateInstance is the only way to obtain an object. This
    /// makes the static olmProperties field and this object's generalProjectProperties a single
    /// pair for the whole process, and the nested class depends on that pairing.
    /// </summary>
    public class OlmProperties : IOtdrOlmProperties
    {
        #region Variables declaration
        /// <summary>
        /// Starts as an empty document whose DocumentElement is null. GetOlmProperties writes
        /// nothing until it is loaded. Almost every fallback lookup in GeneralProperties
        /// dereferences its OLM element, so InitOlmSettings must assign it before any project
        /// document is parsed.
        /// </summary>
        public XmlDocument FactorydefaultProjectSettings { get; set; } = new XmlDocument();

        /// <summary>
        /// InitApplicationThresholds sets this to true only when the project OLM node itself has an
        /// ApplyUnidirBidirThresholds element, and to false otherwise. It remains true if settings
        /// are never read from XML.
        /// </summary>
        public bool AdvanceBidirThresholdsVisible { get; set; } = true;

        /// <summary>
        /// Lazily created by CreateInstance. GeneralProperties writes settings through this field,
        /// so it must already be assigned when any of that class's Init methods run.
        /// </summary>
        private static OlmProperties olmProperties;

        /// <summary>
        /// Backing store for most forwarded settings. It is created once in the constructor and
        /// never replaced. Its ApplicationThresholds and ApplicationStandards stay null until one
        /// of the Init methods fills them, so reading or saving thresholds before initialization
        /// meets null collections.
        /// </summary>
        private readonly GeneralProperties generalProjectProperties;
        #endregion

        #region  Contruction

        /// <summary>
        /// Private so that only CreateInstance builds the object and the singleton field is the
        /// only reference handed out.
        /// </summary>
        private OlmProperties()
        {
            generalProjectProperties = new GeneralProperties();

            // Empty until threshold initialization, default or from XML, sets it to OS1.
            SelectedFiberType = string.Empty;
            // A fresh holder whose values only become meaningful after InitSmartTemplate or
            // InitDefaultSmartTemplate runs on it.
            SmartTemplate = new OlmSmartTemplateSettings();
        }
        #endregion

        #region GeneralProperties accessible
        /// <summary>
        /// This property and the five after it forward straight to SmartTemplate. They always read
        /// whichever object SmartTemplate currently points to, so assigning a new SmartTemplate
        /// changes all six at once.
        /// </summary>
        public bool IsEnableSmartTemplate
        {
            get { return SmartTemplate.IsEnableSmartTemplate; }
            set
            {
                SmartTemplate.IsEnableSmartTemplate = value;
            }
        }
        public bool IsEnableAddEvent
        {
            get { return SmartTemplate.IsEnableAddEvent; }
            set
            {
                SmartTemplate.IsEnableAddEvent = value;
            }
        }
        public bool IsEnableDeleteEvent
        {
            get { return SmartTemplate.IsEnableDeleteEvent; }
            set
            {
                SmartTemplate.IsEnableDeleteEvent = value;
            }
        }
        public int DefaultAddEventPercentage
        {
            get { return SmartTemplate.DefaultAddEventPercentage; }
            set { SmartTemplate.DefaultAddEventPercentage = value; }
        }
        /// <summary>
        /// Forwards to SmartTemplate.DefaultDeleteEventPercentage. SaveSmartTemplateData writes it
        /// as the DeleteEventPercentage element.
        /// </summary>
        public int DefaultDeleteEventPercenatge
        {
            get { return SmartTemplate.DefaultDeleteEventPercentage; }
            set { SmartTemplate.DefaultDeleteEventPercentage = value; }
        }
        /// <summary>
        /// Not written by SaveSmartTemplateData, so this choice is not part of the saved OLM
        /// section.
        /// </summary>
        public string PreferedAddDeleteEvent
        {
            get { return SmartTemplate.AddDeleteEventBy; }
            set { SmartTemplate.AddDeleteEventBy = value; }
        }
        /// <summary>
        /// Static, so the remembered tab index is shared process-wide. It is never saved to XML and
        /// never reset by the Init methods.
        /// </summary>
        private static int olmProjectPropertiesTabIndex;
        public int OlmProjectPropertiesTabIndex
        {
            get { return olmProjectPropertiesTabIndex; }
            set { olmProjectPropertiesTabIndex = value; }
        }

        /// <summary>
        /// From here on, properties forward to generalProjectProperties. None of the setters raises
        /// an event, so code that changes a value must call the matching On... method itself if
        /// listeners should react.
        /// </summary>
        public double ElementTolerance
        {
            get { return generalProjectProperties.ElementTolerance; }
            set
            {
                generalProjectProperties.ElementTolerance = value;
            }
        }

        /// <summary>
        /// Saved as the DisplayVirtualBdr element with bool.ToString, giving True or False, which
        /// bool.TryParse reads back case-insensitively.
        /// </summary>
        public bool DisplayVirtualBdr
        {
            get { return generalProjectProperties.DisplayVirtualBdr; }
            set
            {
                generalProjectProperties.DisplayVirtualBdr = value;
            }
        }

        /// <summary>
        /// Saved under the element name FTTxMode, not the property name; InitEnableFtTxMode reads
        /// that name.
        /// </summary>
        public bool EnableFtTxMode
        {
            get { return generalProjectProperties.EnableFtTxMode; }
            set
            {
                generalProjectProperties.EnableFtTxMode = value;
            }
        }

        /// <summary>
        /// Saved with the current culture's number format. On load, a non-numeric project value is
        /// replaced by the factory LoopLength parsed as an integer, so a factory text such as 2.5
        /// yields 0.
        /// </summary>
        public double LoopLength
        {
            get { return generalProjectProperties.LoopLength; }
            set
            {
                generalProjectProperties.LoopLength = value;
            }
        }

        /// <summary>
        /// Read back as Automatic only for the exact text Automatic; any other text, including
        /// automatic in lower case, becomes Manual.
        /// </summary>
        public LinkViewData.LinkViewData.LoopbackCreationMode LoopBackMode
        {
            get { return generalProjectProperties.LoopBackMode; }
            set
            {
                generalProjectProperties.LoopBackMode = value;
            }
        }

        /// <summary>
        /// Saved and read as KeepOriginalFilesInProject. An unparsable project value takes the
        /// factory value, or false if that is missing too.
        /// </summary>
        public bool KeepOriginalFilesInProject
        {
            get { return generalProjectProperties.KeepOriginalFilesInProject; }
            set
            {
                generalProjectProperties.KeepOriginalFilesInProject = value;
            }
        }

        /// <summary>
        /// Saved as the CustomThresholds element. When neither document has it, reading yields
        /// true.
        /// </summary>
        public bool ApplyCustomThresholds
        {
            get { return generalProjectProperties.ApplyCustomThresholds; }
            set
            {
                generalProjectProperties.ApplyCustomThresholds = value;
            }
        }

        /// <summary>
        /// Saved as FixedThresholds. When neither document has it, reading yields true.
        /// </summary>
        public bool ApplyFixedThresholds
        {
            get { return generalProjectProperties.ApplyFixedThresholds; }
            set
            {
                generalProjectProperties.ApplyFixedThresholds = value;
            }
        }

        /// <summary>
        /// Saved as DynamicThresholds. When neither document has it, reading yields false.
        /// </summary>
        public bool ApplyDynamicThresholds
        {
            get { return generalProjectProperties.ApplyDynamicThresholds; }
            set
            {
                generalProjectProperties.ApplyDynamicThresholds = value;
            }
        }
        /// <summary>
        /// A plain auto-property on this object, not forwarded and not written to XML. Both default
        /// and project initialization set it to OS1.
        /// </summary>
        public string SelectedFiberType { get; set; }

        /// <summary>
        /// Saved as ElementsThresholds. When neither document has it, reading yields true.
        /// </summary>
        public bool ApplyElementsThresholds
        {
            get { return generalProjectProperties.ApplyElementsThresholds; }
            set
            {
                generalProjectProperties.ApplyElementsThresholds = value;
            }
        }

        /// <summary>
        /// Read only when the project OLM node contains the element; otherwise it is forced to
        /// false whatever the factory file holds.
        /// </summary>
        public bool ApplyUnidirBidirThresholds
        {
            get { return generalProjectProperties.ApplyUnidirBidirThresholds; }
            set
            {
                generalProjectProperties.ApplyUnidirBidirThresholds = value;
            }
        }
        /// <summary>
        /// Stored in XML as ApplyUnidirThreshold. It is read only when that element exists in the
        /// project OLM node, and otherwise resets to false.
        /// </summary>
        public bool ApplyUnidir
        {
            get { return generalProjectProperties.ApplyUnidirThresholds; }
            set
            {
                generalProjectProperties.ApplyUnidirThresholds = value;
            }
        }
        /// <summary>
        /// Stored as IgnoreUnidirElements. It becomes false when the project node lacks the
        /// element.
        /// </summary>
        public bool IgnoreUnidir
        {
            get { return generalProjectProperties.IgnoreUnidir; }
            set
            {
                generalProjectProperties.IgnoreUnidir = value;
            }
        }

        /// <summary>
        /// The GeneralProperties backing field starts true, so this reads true even before any Init
        /// method runs.
        /// </summary>
        public bool UseThresholdsFromFile
        {
            get { return generalProjectProperties.UseThresholdsFromFile; }
            set
            {
                generalProjectProperties.UseThresholdsFromFile = value;
            }
        }

        /// <summary>
        /// Selected standard names. They are saved as one |-separated ThresholdName string, so a
        /// name that itself contains | comes back as two names after a reload.
        /// </summary>
        public List<string> ApplicationStandards
        {
            get { return generalProjectProperties.ApplicationStandards; }
            set
            {
                generalProjectProperties.ApplicationStandards = value;
            }
        }

        /// <summary>
        /// Keyed by fiber type name, for example OS1. Keys become XML element names on save and are
        /// parsed back into FiberTypes with Enum.Parse in the direct layout, so every key has to be
        /// a FiberTypes name.
        /// </summary>
        public Dictionary<string, OlmThresholds> ApplicationThresholds
        {
            get { return generalProjectProperties.ApplicationThresholds; }
            set
            {
                generalProjectProperties.ApplicationThresholds = value;
            }
        }

        /// <summary>
        /// Saved as the enum name. Reading maps only the exact ByNumber name to ByNumber and
        /// everything else to ByPosition, and outside FullState feature mode the reader always sets
        /// ByPosition.
        /// </summary>
        public LinkViewData.LinkViewData.MatchingType ElementMatchingMethod
        {
            get { return generalProjectProperties.ElementMatchingMethod; }
            set
            {
                generalProjectProperties.ElementMatchingMethod = value;
            }
        }

        /// <summary>
        /// Settable, so replacing it swaps the object behind all six forwarding smart template
        /// properties above.
        /// </summary>
        public OlmSmartTemplateSettings SmartTemplate { get; set; }
        #endregion

        #region Unit changed event


        /// <summary>
        /// Maps a unit abbreviation stored in a threshold field to Unit. Matching is exact and
        /// case-sensitive. Any other string, including null or KM, falls back to km.
        /// </summary>
        private Unit FindOldDistanceUnit(string oldUnit)
        {
            var oldUnitType = Unit.km;
            switch (oldUnit)
            {
                case "km":
                    oldUnitType = Unit.km;
                    break;
                case "kft":
                    oldUnitType = Unit.kft;
                    break;
                case "m":
                    oldUnitType = Unit.m;
                    break;
                case "mi":
                    oldUnitType = Unit.mi;
                    break;
                case "ft":
                    oldUnitType = Unit.ft;
                    break;
            }
            return oldUnitType;
        }

        /// <summary>
        /// Rewrites the maximum and minimum link length items of every fiber type in the current
        /// application distance unit. For each item, the stored fail value is converted from the
        /// unit recorded in the field to the current unit. A new RangeField, with bounds and
        /// default also converted, then replaces the old one. Other threshold items are left as
        /// they are. ApplicationThresholds must be initialized first, because its Values are
        /// enumerated directly.
        /// </summary>
        public void UpdateThresholdsForDistanceUnitChanged()
        {
            var thresholdCollection = new ThresholdItemCollection();
            foreach (var thresholds in ApplicationThresholds.Values)
            {
                // Only the wavelength-independent list is scanned, which is where the link length
                // items are kept.
                foreach (ThresholdItem thresholdItem in thresholds.WavelengthIndependentThresholds)
                {
                    // Matched by comparing Name with the resource string, so an item whose name
                    // differs from that text is not converted.
                    if (thresholdItem.Name == Resources.MAXIMUM_LINK_LENGTH)
                    {
                        // The unit label of the new field is the enum name of the current unit,
                        // such as km or ft. That is exactly the form FindOldDistanceUnit accepts
                        // on the next change, so repeated unit changes chain correctly.
                        String unit = BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString();
                        double value = 0;
                        // The source unit comes from the field's own label, not from a remembered
                        // previous setting, so each item is converted from whatever unit it was
                        // last written in.
                        var oldUnitType = FindOldDistanceUnit(thresholdItem.FailValue.Unit);

                        var defaultVal = new DefaultValues();
                        // In this branch the bounds are taken from DefaultValues in metres and
                        // converted to the current unit, so the allowed range follows the unit
                        // change.
                        double min = Convert.ToUnit(defaultVal.MinimumLinkLength,
                            (int)Unit.m, (int)(BaseServiceRepository.ApplicationSetting.DistanceUnit));
                        var max = Convert.ToUnit(defaultVal.MaximumLinkLength,
                            (int)Unit.m, (int)(BaseServiceRepository.ApplicationSetting.DistanceUnit));
                        // Displayed precision is derived from the single-mode default maximum
                        // length expressed in the current unit.
                        var significantDigit = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
                            OtdrOlmConversionHelper.TransformValueByMeters(
                                defaultVal.DefaultSmMaximumLinkLength, BaseServiceRepository.ApplicationSetting.DistanceUnit));

                        // The value passes through its string form and double.Parse, so the
                        // current culture applies, and a non-numeric value throws FormatException.
                        value = (Convert.ToUnit(double.Parse(thresholdItem.FailValue.Value.ToString()), (int)oldUnitType, (int)BaseServiceRepository.ApplicationSetting.DistanceUnit));
                        // The default shown for the field is the default maximum link length,
                        // given in metres and converted to the current unit.
                        double defVal = Convert.ToUnit(defaultVal.DefaultMaximumLinkLength, (int)Unit.m,
                            (int)(BaseServiceRepository.ApplicationSetting.DistanceUnit));

                        // The last two arguments come from the same significant-digit helper,
                        // applied to the minimum and maximum link length defaults in the current
                        // unit.
                        RangeField rangeField = new RangeField(string.Empty, string.Empty, value, unit,
                            significantDigit, min, max, defVal, OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
                            OtdrOlmConversionHelper.TransformValueByMeters(
                                defaultVal.MinimumLinkLength, BaseServiceRepository.ApplicationSetting.DistanceUnit)),
                            OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
                            OtdrOlmConversionHelper.TransformValueByMeters(
                                defaultVal.MaximumLinkLength, BaseServiceRepository.ApplicationSetting.DistanceUnit)));
                        // Assigning a new field instead of editing the old one means any code
                        // still holding the previous FailValue keeps the old unit and value.
                        thresholdItem.FailValue = rangeField;

                    }
                    else if (thresholdItem.Name == Resources.MINIMUM_LINK_LENGTH)
                    {
                        // Same steps as the maximum branch, applied to the minimum link length
                        // item.
                        String unit = BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString();
                        double value = 0;
                        var oldUnitType = FindOldDistanceUnit(thresholdItem.FailValue.Unit);

                        // In this branch the minimum and maximum bounds are converted from
                        // kilometres to the current unit.
                        const Unit OTDR_SM_DEFAULT_DISTANCE_UNIT = Unit.km;
                        var defaultVal = new DefaultValues();
                        double min = Convert.ToUnit(defaultVal.MinimumLinkLength, (int)OTDR_SM_DEFAULT_DISTANCE_UNIT,
                            (int)(BaseServiceRepository.ApplicationSetting.DistanceUnit));
                        var max = Convert.ToUnit(defaultVal.MaximumLinkLength,
                            (int)OTDR_SM_DEFAULT_DISTANCE_UNIT, (int)(BaseServiceRepository.ApplicationSetting.DistanceUnit));
                        // Precision here comes from the raw minimum default, without converting it
                        // to the current unit.
                        var significantDigit = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
                            defaultVal.DefaultMinimumLinkLength);

                        // The stored value is converted from its recorded unit, just as in the
                        // maximum branch.
                        value = Convert.ToUnit(double.Parse(thresholdItem.FailValue.Value.ToString()),
                            (int)oldUnitType, (int)BaseServiceRepository.ApplicationSetting.DistanceUnit);
                        double defVal = Convert.ToUnit(defaultVal.DefaultMaximumLinkLength, (int)Unit.m,
                            (int)(BaseServiceRepository.ApplicationSetting.DistanceUnit));

                        RangeField rangeField = new RangeField(string.Empty, string.Empty, value, unit,
                            significantDigit, min, max, defVal, OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultVal.MinimumLinkLength), OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultVal.MaximumLinkLength));
                        new Field(string.Empty, thresholdItem.IsApply.Value, OtdrOlmValueRange.MaximumLinkLengthApplyDefaultValue);
                        // The converted field replaces the old one, so the item's unit label now
                        // names the current distance unit.
                        thresholdItem.FailValue = rangeField;
                    }
                }
            }
        }
        #endregion

        #region Event


        /// <summary>
        /// Each of these four events is raised only through its On... method below; nothing else in
        /// this class raises them.
        /// </summary>
        public event EventHandler ProjectPropertiesModified;

        public event EventHandler FtTxModesModified;

        public event EventHandler ToleranceModified;

        public event EventHandler ElementMatchingMethodModified;

        /// <summary>
        /// Passes the given sender and arguments through unchanged. With no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        public void OnToleranceModified(object sender, EventArgs eventArgs)
        {
            ToleranceModified?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// Raised only when a caller invokes it explicitly; the property setters do not call it.
        /// </summary>
        public void OnProjectPropertiesModified(object sender, EventArgs eventArgs)
        {
            ProjectPropertiesModified?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// Passes the caller's sender and arguments unchanged to FtTxModesModified subscribers.
        /// </summary>
        public void OnFTTxModesModified(object sender, EventArgs eventArgs)
        {
            FtTxModesModified?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// Passes the caller's sender and arguments unchanged to ElementMatchingMethodModified
        /// subscribers.
        /// </summary>
        public void OnElementMatchingMethodModified(object sender, EventArgs eventArgs)
        {
            ElementMatchingMethodModified?.Invoke(sender, eventArgs);
        }
        #endregion Event

        #region Get OLM properties.
        /// <summary>
        ///     Returns OLM Project properties to be saved in .vnd file.
        /// </summary>
        public XmlDocument GetOlmProperties()
        {
            // A new document is built on every call. If the factory defaults were never loaded,
            // the method returns an empty XmlDocument with no root element.
            var olmProperties = new XmlDocument();

            if (FactorydefaultProjectSettings.DocumentElement != null)
            {
                FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM");
                // The output has the shape Project containing OLM. The Save helpers append their
                // elements to OLM in call order.
                olmProperties.LoadXml("<Project></Project>");
                var rootNode = olmProperties.DocumentElement;
                XmlElement olmData = olmProperties.CreateElement("OLM");

                if (rootNode != null)
                {
                    rootNode.AppendChild(olmData);
                }

                // Resulting order: ElementTolerance, ElementMatchingMethod, DisplayVirtualBdr,
                // FTTxMode, the three loopback elements, the eight threshold flags, ThresholdName,
                // ApplicationThresholds, then SmartTemplate. The readers look elements up by name,
                // so this order only shapes the file layout. The one exception is the first child
                // of ApplicationThresholds, which decides how that section is read.
                SaveElementToleranceData(olmProperties, olmData);
                SaveElementMatchingMethodData(olmProperties, olmData);
                SaveDisplayVirtualBdr(olmProperties, olmData);
                SaveFtTxModeData(olmProperties, olmData);
                SaveLoopbackData(olmProperties, olmData);
                SaveApplicationThresholdsData(olmProperties, olmData);
                SaveSmartTemplateData(olmProperties, olmData);
            }

            return olmProperties;
        }

        /// <summary>
        /// Save all Loophack project settings.
        /// </summary>
        /// <param name="olmDoc"></param>
        /// <param name="olmData"></param>
        private void SaveLoopbackData(XmlDocument olmDoc, XmlElement olmData)
        {
            // Writes LoopLength, LoopBackMode and KeepOriginalFilesInProject, in that order,
            // directly under OLM.
            SaveLoopLengthData(olmDoc, olmData);
            SaveLoopbackMode(olmDoc, olmData);
            SaveKeepOriginalFilesLb(olmDoc, olmData);
        }

        private void SaveKeepOriginalFilesLb(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement keepOriginalFilesInProjectxml = olmDoc.CreateElement("KeepOriginalFilesInProject");
            // bool.ToString writes True or False; InitKeepOriginalFilesLoopback parses that text
            // back.
            keepOriginalFilesInProjectxml.InnerText = KeepOriginalFilesInProject.ToString();
            rootNode.AppendChild(keepOriginalFilesInProjectxml);
        }


        /// <summary>
        /// Save all OLM project Settings thresholds.
        /// </summary>
        /// <param name="olmDoc"></param>
        /// <param name="olmData"></param>
        private void SaveApplicationThresholdsData(XmlDocument olmDoc, XmlElement olmData)
        {
            // The flags come first, then the standard names, then the per-fiber-type tables nested
            // under ApplicationThresholds.
            SaveUseThresholdsFromFile(olmDoc, olmData);
            SaveThresholdName(olmDoc, olmData);
            SaveAppThresholds(olmDoc, olmData);
        }

        /// <summary>
        /// Writes all eight threshold flags, each as its own element directly under OLM, using the
        /// names InitApplicationThresholds looks up.
        /// </summary>
        private void SaveUseThresholdsFromFile(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement useThresholdFromFile = olmDoc.CreateElement("UseThresholdsFromFile");
            useThresholdFromFile.InnerText = UseThresholdsFromFile.ToString();
            rootNode.AppendChild(useThresholdFromFile);
            XmlElement customThresholdApply = olmDoc.CreateElement("CustomThresholds");
            customThresholdApply.InnerText = ApplyCustomThresholds.ToString();
            rootNode.AppendChild(customThresholdApply);
            XmlElement fixedThresholdApply = olmDoc.CreateElement("FixedThresholds");
            fixedThresholdApply.InnerText = ApplyFixedThresholds.ToString();
            rootNode.AppendChild(fixedThresholdApply);
            XmlElement dynamicThresholdApply = olmDoc.CreateElement("DynamicThresholds");
            dynamicThresholdApply.InnerText = ApplyDynamicThresholds.ToString();
            rootNode.AppendChild(dynamicThresholdApply);
            XmlElement elementThresholdApply = olmDoc.CreateElement("ElementsThresholds");
            elementThresholdApply.InnerText = ApplyElementsThresholds.ToString();
            rootNode.AppendChild(elementThresholdApply);
            XmlElement advThresholdApply = olmDoc.CreateElement("ApplyUnidirBidirThresholds");
            advThresholdApply.InnerText = ApplyUnidirBidirThresholds.ToString();
            rootNode.AppendChild(advThresholdApply);
            // These two element names differ from their property names (ApplyUnidirThreshold,
            // IgnoreUnidirElements), and the reader uses these XML names.
            var unidirApply = olmDoc.CreateElement("ApplyUnidirThreshold");
            unidirApply.InnerText = ApplyUnidir.ToString();
            rootNode.AppendChild(unidirApply);
            var ignoreUnidirApply = olmDoc.CreateElement("IgnoreUnidirElements");
            ignoreUnidirApply.InnerText = IgnoreUnidir.ToString();
            rootNode.AppendChild(ignoreUnidirApply);
        }

        private void SaveThresholdName(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement thresholdNameNode = olmDoc.CreateElement("ThresholdName");
            // Joins the non-empty names with |. For example, A, an empty string and B become A|B.
            // An empty list gives an empty element, which InitThresholdName reads back as an empty
            // list.
            var character = string.Empty;
            foreach (var t in ApplicationStandards)
            {
                if (!string.IsNullOrEmpty(t))
                    character += t + "|";
            }

            // The trim removes the separator the loop leaves after the last name.
            thresholdNameNode.InnerText = character.TrimEnd('|');
            rootNode.AppendChild(thresholdNameNode);
        }

        private void SaveAppThresholds(XmlDocument olmDoc, XmlElement rootNode)
        {
            // Each dictionary entry becomes a child element named after its key, and
            // OlmThresholds.CreateXml fills that child. This is the layout the direct branch of
            // InitApplicationThresholds recognises.
            XmlElement thresholdNode = olmDoc.CreateElement("ApplicationThresholds");
            rootNode.AppendChild(thresholdNode);

            foreach (KeyValuePair<string, OlmThresholds> xmlNode in ApplicationThresholds)
            {
                // The empty namespace argument keeps the child element without a namespace, so
                // SelectSingleNode by plain name finds it on load.
                XmlNode thresholdsNode = olmDoc.CreateNode(XmlNodeType.Element, xmlNode.Key, "");
                thresholdNode.AppendChild(thresholdsNode);
                xmlNode.Value.CreateXml(olmDoc, thresholdsNode);
            }
        }


        private void SaveElementToleranceData(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement element = olmDoc.CreateElement("ElementTolerance");
            // double.ToString uses the current culture, which matches the double.TryParse used on
            // load on the same machine.
            element.InnerText = ElementTolerance.ToString();
            rootNode.AppendChild(element);
        }

        private void SaveFtTxModeData(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement ftTxMode = olmDoc.CreateElement("FTTxMode");
            ftTxMode.InnerText = EnableFtTxMode.ToString();
            rootNode.AppendChild(ftTxMode);
        }

        private void SaveElementMatchingMethodData(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement elementMatchingMethod = olmDoc.CreateElement("ElementMatchingMethod");
            // Enum.ToString writes the member name, which InitElementMatchingMethod compares
            // against MatchingType.ByNumber.ToString().
            elementMatchingMethod.InnerText = ElementMatchingMethod.ToString();
            rootNode.AppendChild(elementMatchingMethod);
        }

        private void SaveDisplayVirtualBdr(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement displayVirtualBdr = olmDoc.CreateElement("DisplayVirtualBdr");
            displayVirtualBdr.InnerText = DisplayVirtualBdr.ToString();
            rootNode.AppendChild(displayVirtualBdr);
        }

        private void SaveLoopLengthData(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement loopLength = olmDoc.CreateElement("LoopLength");
            // Written with the current culture, like ElementTolerance.
            loopLength.InnerText = LoopLength.ToString();
            rootNode.AppendChild(loopLength);
        }

        private void SaveLoopbackMode(XmlDocument olmDoc, XmlElement rootNode)
        {
            XmlElement loopbackMode = olmDoc.CreateElement("LoopBackMode");
            // Writes the enum member name; only the exact name Automatic maps back to Automatic on
            // load.
            loopbackMode.InnerText = LoopBackMode.ToString();
            rootNode.AppendChild(loopbackMode);
        }

        /// <summary>
        /// Save the smart template settings.
        /// </summary>
        /// <param name="olmDoc"></param>
        /// <param name="olmData"></param>
        private void SaveSmartTemplateData(XmlDocument olmDoc, XmlElement olmData)
        {
            // Smart template values are nested in their own SmartTemplate element instead of
            // sitting directly under OLM.
            XmlElement xmlNode = olmDoc.CreateElement("SmartTemplate");
            olmData.AppendChild(xmlNode);

            XmlElement isSmartTemplateEnable = olmDoc.CreateElement("EnableSmartTemplate");
            xmlNode.AppendChild(isSmartTemplateEnable);
            // Each child is appended before its text is set; the resulting XML is the same as
            // setting the text first.
            isSmartTemplateEnable.InnerText = IsEnableSmartTemplate.ToString();

            XmlElement isAddEventEnable = olmDoc.CreateElement("EnableAddEvent");
            xmlNode.AppendChild(isAddEventEnable);
            isAddEventEnable.InnerText = IsEnableAddEvent.ToString();

            XmlElement isDeleteEvent = olmDoc.CreateElement("EnableDeleteEvent");
            xmlNode.AppendChild(isDeleteEvent);
            isDeleteEvent.InnerText = IsEnableDeleteEvent.ToString();

            // Percentages are written as plain integers.
            XmlElement addEventPercentageItem = olmDoc.CreateElement("AddEventPercentage");
            xmlNode.AppendChild(addEventPercentageItem);
            addEventPercentageItem.InnerText = DefaultAddEventPercentage.ToString();

            XmlElement deleteEventPercentageItem = olmDoc.CreateElement("DeleteEventPercentage");
            xmlNode.AppendChild(deleteEventPercentageItem);
            deleteEventPercentageItem.InnerText = DefaultDeleteEventPercenatge.ToString();
        }

        #endregion Get OLM properties.
        #region Class GeneralProperties
        /// <summary>
        /// Private store for the general project settings, together with the XML readers for them.
        /// Its Init methods read from a project OLM node and, for each element, fall back to the
        /// factory-default OLM node. Several of them write through OlmProperties.olmProperties.
        /// Because only the singleton ever creates a GeneralProperties, those writes forward back
        /// into this same instance.
        /// </summary>
        private class GeneralProperties
        {
            /// <summary>
            /// Starts true, unlike the other flags, so UseThresholdsFromFile reads true until an
            /// Init method runs.
            /// </summary>
            private bool useThresholdsFromFile = true;

            /// <summary>
            /// Filled directly by double.TryParse in InitElementTolerance, so a failed parse first
            /// sets it to 0 before the factory fallback replaces it.
            /// </summary>
            private double elementTolerance;

            private bool displayVirtualBdr;
            /// <summary>
            /// Both splitter dictionaries are filled from AppThresholdHelperClass during default
            /// and project threshold initialization.
            /// </summary>
            private Dictionary<int, double> splitterLossDefaultValue = new Dictionary<int, double>();
            private Dictionary<int, double> twoByNSplitterLossDefaultValue = new Dictionary<int, double>();
            private bool enableFtTxMode;
            private double loopLength;

            public double ElementTolerance
            {
                get
                {
                    return elementTolerance;
                }
                set
                {
                    elementTolerance = value;
                }

            }

            /// <summary>
            /// Auto-property, so the reader assigns it directly instead of going through a field
            /// with TryParse.
            /// </summary>
            public LinkViewData.LinkViewData.MatchingType ElementMatchingMethod { get; set; }

            public bool DisplayVirtualBdr
            {
                get
                {
                    return displayVirtualBdr;
                }
                set
                {
                    displayVirtualBdr = value;
                }
            }

            /// <summary>
            /// These flag auto-properties are set through the singleton's forwarding properties by
            /// the threshold readers below.
            /// </summary>
            public bool ApplyCustomThresholds { get; set; }

            public bool ApplyFixedThresholds { get; set; }

            public bool ApplyDynamicThresholds { get; set; }

            public bool ApplyElementsThresholds { get; set; }

            public bool ApplyUnidirBidirThresholds { get; set; }

            public bool ApplyUnidirThresholds { get; set; }

            public bool IgnoreUnidir { get; set; }

            public double LoopLength
            {
                get
                {
                    return loopLength;
                }
                set { loopLength = value; }
            }

            public LinkViewData.LinkViewData.LoopbackCreationMode LoopBackMode { get; set; }

            private bool keepOriginalFilesInProject;

            public bool KeepOriginalFilesInProject
            {
                get { return keepOriginalFilesInProject; }
                set { keepOriginalFilesInProject = value; }
            }

            public bool UseThresholdsFromFile
            {
                get { return useThresholdsFromFile; }
                set { useThresholdsFromFile = value; }
            }

            /// <summary>
            /// Null until InitDefaultThresholdSettings or InitThresholdName assigns a list.
            /// </summary>
            public List<string> ApplicationStandards { get; set; }

            /// <summary>
            /// Replaced with a new empty dictionary at the start of both default and project
            /// initialization.
            /// </summary>
            public Dictionary<string, OlmThresholds> ApplicationThresholds { get; set; }

            public bool EnableFtTxMode
            {
                get
                {
                    return enableFtTxMode;
                }
                set { enableFtTxMode = value; }
            }

            #region Initialize settings
            /// <summary>
            /// Initializes default OLM Project settings.
            /// </summary>
            public void InitDefaultGeneralSettings()
            {
                // Default initialization builds no fiber-type tables, so ApplicationThresholds
                // stays empty afterwards.
                ApplicationThresholds = new Dictionary<string, OlmThresholds>();
                // Defaults: tolerance 5, position matching, no virtual BDR, FTTx off, loop length
                // 0, automatic loopback and original files not kept.
                elementTolerance = 5;
                ElementMatchingMethod = MatchingType.ByPosition;
                displayVirtualBdr = false;
                enableFtTxMode = false;
                loopLength = 0;

                LoopBackMode = LoopbackCreationMode.Automatic;
                keepOriginalFilesInProject = false;

                // Must run after the singleton field is assigned, because the threshold defaults
                // are written through it.
                InitDefaultThresholdSettings();
            }

            private void InitDefaultThresholdSettings()
            {

                // The helper instance supplies the splitter loss defaults that both initialization
                // paths load.
                var thresholdInstance = AppThresholdHelperClass.CreateInstance();
                splitterLossDefaultValue = thresholdInstance.SplitterLossDefaultValue;
                twoByNSplitterLossDefaultValue = thresholdInstance.TwoByNSplitterLossDefaultValue;

                // Written through the singleton, which forwards back into this object. The
                // defaults are: thresholds from file, custom, fixed and element thresholds on;
                // dynamic and unidir/bidir off; no standards; OS1 fiber. ApplyUnidir, IgnoreUnidir
                // and AdvanceBidirThresholdsVisible are not touched here.
                OlmProperties.olmProperties.UseThresholdsFromFile = true;
                OlmProperties.olmProperties.ApplyCustomThresholds = true;
                OlmProperties.olmProperties.ApplyFixedThresholds = true;
                OlmProperties.olmProperties.ApplyDynamicThresholds = false;
                OlmProperties.olmProperties.ApplyElementsThresholds = true;
                OlmProperties.olmProperties.ApplyUnidirBidirThresholds = false;
                OlmProperties.olmProperties.ApplicationStandards = new List<string>();
                OlmProperties.olmProperties.SelectedFiberType = "OS1";

            }

            /// <summary>
            /// Initializes OLM Project settings.
            /// </summary>
            /// <param name="projectSettings">The OLM project settings</param>
            public void InitGeneralSettings(XmlDocument projectSettings)
            {
                // Any exception during the read, such as a null DocumentElement or an unknown
                // fiber type name, surfaces as a new Exception with the message iOLM
                // Generalsettings failed and without the original attached as an inner exception.
                try
                {
                    // Starting from an empty dictionary each time keeps tables from a previously
                    // loaded project out of the new one.
                    ApplicationThresholds = new Dictionary<string, OlmThresholds>();

                    // If the project has no OLM section, the whole factory OLM section is read
                    // instead. If neither exists, nothing is read and earlier values remain, apart
                    // from the cleared thresholds.
                    XmlNode olmNode = projectSettings.DocumentElement.SelectSingleNode("OLM");

                    if (olmNode == null)
                    {
                        olmNode = OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM");
                    }

                    if (olmNode != null)
                    {
                        // InitApplicationThresholds runs last and is the only reader that fills
                        // ApplicationThresholds.
                        InitElementTolerance(olmNode);
                        InitElementMatchingMethod(olmNode);
                        InitDisplayVirtualBdr(olmNode);
                        InitEnableFtTxMode(olmNode);

                        InitDisplayLoopback(olmNode);
                        InitApplicationThresholds(olmNode);
                    }
                }
                catch (Exception)
                {
                    throw new Exception("iOLM Generalsettings failed");
                }
            }

            /// <summary>
            /// Reads the three loopback elements, each with its own project-then-factory fallback.
            /// </summary>
            private void InitDisplayLoopback(XmlNode olmNode)
            {
                InitDisplayLoopLength(olmNode);
                InitLoopbackMode(olmNode);
                InitKeepOriginalFilesLoopback(olmNode);
            }

            /// <summary>
            /// Shows the pattern shared by the Init readers. Take the project element, or else the
            /// factory element, and parse it into the field; on a failed parse, use the factory
            /// value through the matching Build helper. If both elements are missing, the field
            /// keeps its previous value.
            /// </summary>
            private void InitKeepOriginalFilesLoopback(XmlNode olmNode)
            {
                XmlNode keepOriginalFilesNode = olmNode.SelectSingleNode("KeepOriginalFilesInProject");
                if (keepOriginalFilesNode == null)
                {
                    keepOriginalFilesNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("KeepOriginalFilesInProject");
                }

                if (keepOriginalFilesNode != null)
                    if (!bool.TryParse(keepOriginalFilesNode.InnerText.Trim(), out keepOriginalFilesInProject))
                    {
                        // The TryParse failure has already set the field to false; this replaces
                        // it with the factory value, which is itself false if missing or
                        // unparsable.
                        keepOriginalFilesInProject = BuildKeepOriginalFilesfromFactoryDefaultTemplate();
                    }

            }

            /// <summary>
            /// General boolean reader for the threshold flags; it returns the value instead of
            /// storing it. If the element is missing in both documents, the result is defaultValue.
            /// A parsable value is returned as is. Text that is not a boolean yields the factory
            /// UseThresholdsFromFile value, whichever xmlNode was requested, or false if that is
            /// missing too.
            /// </summary>
            private Boolean InitUseThresholdsFromFile(XmlNode olmNode, string xmlNode, bool defaultValue)
            {
                var unUsedThresholdFromFile = defaultValue;
                var applyVal = false;
                XmlNode useThresholdFromFileNode = olmNode.SelectSingleNode(xmlNode);
                if (useThresholdFromFileNode == null)
                {
                    useThresholdFromFileNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode(xmlNode);
                }

                // Only a present node changes the result; otherwise the default set at the top is
                // returned.
                if (useThresholdFromFileNode != null)
                    if (!bool.TryParse(useThresholdFromFileNode.InnerText.Trim(), out applyVal))
                    {
                        unUsedThresholdFromFile = BuildUseThresholdsFromFilefromFactoryDefaultTemplate();
                    }
                    else
                    {
                        unUsedThresholdFromFile = applyVal;
                    }

                return unUsedThresholdFromFile;
            }


            /// <summary>
            /// Splits the saved text on |; for example A|B gives A and B. The placeholders Custom
            /// thresholds and Custom Threshold mean no standards, as does empty text. If neither
            /// document has ThresholdName, ApplicationStandards keeps its previous value.
            /// </summary>
            private void InitThresholdName(XmlNode olmNode)
            {
                XmlNode xmlThresholdNode = olmNode.SelectSingleNode("ThresholdName");
                if (xmlThresholdNode == null)
                {
                    xmlThresholdNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("ThresholdName");
                }

                if (xmlThresholdNode != null)
                {
                    var thresholdCharacter = xmlThresholdNode.InnerText.Trim();
                    // Split keeps empty entries, so A||B gives A, an empty string and B.
                    // SaveThresholdName drops the empty one on the next save.
                    if (thresholdCharacter != "Custom thresholds" && thresholdCharacter != "Custom Threshold" && !string.IsNullOrEmpty(thresholdCharacter))
                        ApplicationStandards = thresholdCharacter.Split("|".ToCharArray()).ToList();
                    else
                        ApplicationStandards = new List<string>();
                }
            }

            /// <summary>
            /// Writes through the singleton, which forwards to this instance's LoopBackMode. If
            /// neither document has the element, the mode is left unchanged.
            /// </summary>
            private void InitLoopbackMode(XmlNode olmNode)
            {
                XmlNode loopBackModeNode = olmNode.SelectSingleNode("LoopBackMode");
                if (loopBackModeNode == null)
                {
                    loopBackModeNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("LoopBackMode");
                }

                if (loopBackModeNode != null)
                {
                    if (loopBackModeNode.InnerText.Trim() == "Automatic") OlmProperties.olmProperties.LoopBackMode = LoopbackCreationMode.Automatic;
                    else OlmProperties.olmProperties.LoopBackMode = LoopbackCreationMode.Manual;
                }
            }

            /// <summary>
            /// A non-numeric project value is replaced by the factory LoopLength parsed as an
            /// integer.
            /// </summary>
            private void InitDisplayLoopLength(XmlNode olmNode)
            {
                XmlNode loopLengthValNode = olmNode.SelectSingleNode("LoopLength");
                if (loopLengthValNode == null)
                {
                    loopLengthValNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("LoopLength");
                }

                if (loopLengthValNode != null)
                    if (!double.TryParse(loopLengthValNode.InnerText.Trim(), out loopLength))
                    {
                        loopLength = BuildLoopLengthfromFactoryDefaultTemplate();
                    }
            }

            /// <summary>
            /// A non-numeric project tolerance is replaced by the factory value parsed as an
            /// integer, so factory text 5.5 gives 0 while 5 gives 5.
            /// </summary>
            private void InitElementTolerance(XmlNode olmNode)
            {
                XmlNode elementTolNode = olmNode.SelectSingleNode("ElementTolerance");

                if (elementTolNode == null)
                {
                    elementTolNode = OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("ElementTolerance");
                }

                if (elementTolNode != null)
                    if (!double.TryParse(elementTolNode.InnerText.Trim(), out elementTolerance))
                    {
                        elementTolerance = BuildElementTolerancefromFactoryDefaultTemplate();
                    }
            }

            /// <summary>
            /// Only FullState feature mode reads the setting at all. Every other mode forces
            /// ByPosition, as does the case where neither document has the element. Empty text
            /// takes the factory value, and any other text becomes ByNumber only if it equals that
            /// enum name exactly.
            /// </summary>
            private void InitElementMatchingMethod(XmlNode olmNode)
            {
                if (BaseServiceRepository.FeatureController.Mode == (int)Ralsanex.FastReporter.ProductManagement.FeatureController.FeatureMode.FullState)
                {
                    XmlNode elementMatchingMethodNode = olmNode.SelectSingleNode("ElementMatchingMethod");

                    if (elementMatchingMethodNode == null)
                        elementMatchingMethodNode = OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("ElementMatchingMethod");

                    if (elementMatchingMethodNode != null)
                    {
                        if (string.IsNullOrEmpty(elementMatchingMethodNode.InnerText.Trim()))
                            ElementMatchingMethod =
                                BuildElementMatchingMethodFromFactoryDefaultTemplate();
                        else
                            ElementMatchingMethod =
                                (elementMatchingMethodNode.InnerText.Trim() == MatchingType.ByNumber.ToString())
                                    ? MatchingType.ByNumber
                                    : MatchingType.ByPosition;
                    }
                    else ElementMatchingMethod = MatchingType.ByPosition;
                }
                else ElementMatchingMethod = MatchingType.ByPosition;
            }

            /// <summary>
            /// Reads only the factory ElementMatchingMethod; a missing element or unmatched text
            /// gives ByPosition.
            /// </summary>
            private LinkViewData.LinkViewData.MatchingType BuildElementMatchingMethodFromFactoryDefaultTemplate()
            {
                LinkViewData.LinkViewData.MatchingType elementMatchingMethod = MatchingType.ByPosition;
                XmlNode matchingVal =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("ElementMatchingMethod");

                if (matchingVal != null)
                    elementMatchingMethod = (matchingVal.InnerText.Trim() == MatchingType.ByNumber.ToString()) ? MatchingType.ByNumber : MatchingType.ByPosition;

                return elementMatchingMethod;
            }

            /// <summary>
            /// Parsed as int although the tolerance is a double, so a missing node or non-integer
            /// text such as 5.5 gives 0.
            /// </summary>
            private int BuildElementTolerancefromFactoryDefaultTemplate()
            {
                int elementTol = 0;
                XmlNode elementTolNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("ElementTolerance");

                if (elementTolNode != null)
                    int.TryParse(elementTolNode.InnerText.Trim(), out elementTol);

                return elementTol;
            }

            /// <summary>
            /// Parsed as int, so fractional or missing factory text gives 0.
            /// </summary>
            private int BuildLoopLengthfromFactoryDefaultTemplate()
            {
                var loopLengthVal = 0;
                XmlNode loopLengthValNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("LoopLength");

                if (loopLengthValNode != null)
                    int.TryParse(loopLengthValNode.InnerText.Trim(), out loopLengthVal);

                return loopLengthVal;
            }

            /// <summary>
            /// Same pattern as the other readers. If both elements are missing, the previous value
            /// is kept.
            /// </summary>
            private void InitDisplayVirtualBdr(XmlNode olmNode)
            {
                XmlNode displayVirtualbdNode = olmNode.SelectSingleNode("DisplayVirtualBdr");

                if (displayVirtualbdNode == null)
                {
                    displayVirtualbdNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("DisplayVirtualBdr");
                }

                if (displayVirtualbdNode != null)
                    if (!bool.TryParse(displayVirtualbdNode.InnerText.Trim(), out displayVirtualBdr))
                    {
                        displayVirtualBdr = BuildDisplayVirtialBdrfromFactoryDefaultTemplate();
                    }
            }

            /// <summary>
            /// Unlike the other readers, this one resets the mode to false when neither document
            /// has the element, instead of keeping the previous value.
            /// </summary>
            private void InitEnableFtTxMode(XmlNode olmNode)
            {
                XmlNode dualFiberTxModeNode = olmNode.SelectSingleNode("FTTxMode");
                if (dualFiberTxModeNode == null)
                {
                    dualFiberTxModeNode = OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("FTTxMode");
                }

                if (dualFiberTxModeNode != null)
                {
                    if (!bool.TryParse(dualFiberTxModeNode.InnerText.Trim(), out enableFtTxMode))
                    {
                        enableFtTxMode = BuildFtTxModefromFactoryDefaultTemplate();
                    }
                }
                else
                {
                    enableFtTxMode = false;
                }
            }

            /// <summary>
            /// Build display virtual bdr from factory deafult file
            /// </summary>
            /// <returns></returns>
            private bool BuildDisplayVirtialBdrfromFactoryDefaultTemplate()
            {
                var displayVirtualBdr = false;
                XmlNode displayVirtualBdrNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("DisplayVirtualBdr");

                if (displayVirtualBdrNode != null)
                    bool.TryParse(displayVirtualBdrNode.InnerText.Trim(), out displayVirtualBdr);

                return displayVirtualBdr;
            }

            /// <summary>
            /// Build Ft Tx Mode.
            /// </summary>
            /// <returns></returns>
            private bool BuildFtTxModefromFactoryDefaultTemplate()
            {
                bool enableFtTxMode = false;
                XmlNode dualFiberTxModeNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("FTTxMode");

                if (dualFiberTxModeNode != null)
                    bool.TryParse(dualFiberTxModeNode.InnerText.Trim(), out enableFtTxMode);

                return enableFtTxMode;
            }

            /// <summary>
            /// Building Keep Original files configuration from factory deafult file.
            /// </summary>
            /// <returns></returns>
            private bool BuildKeepOriginalFilesfromFactoryDefaultTemplate()
            {
                bool keepOriginalFilesInProject = false;
                XmlNode keepOriginalFilesNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("KeepOriginalFilesInProject");
                if (keepOriginalFilesNode != null)
                    bool.TryParse(keepOriginalFilesNode.InnerText.Trim(), out keepOriginalFilesInProject);

                return keepOriginalFilesInProject;
            }

            /// <summary>
            /// Building Irrelevelant Thresholds from from factory deafult file.
            /// </summary>
            /// <returns></returns>
            private bool BuildUseThresholdsFromFilefromFactoryDefaultTemplate()
            {
                bool unUsedThresholdFromFile = false;
                XmlNode useThresholdFromFileNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("UseThresholdsFromFile");

                if (useThresholdFromFileNode != null)
                    bool.TryParse(useThresholdFromFileNode.InnerText.Trim(), out unUsedThresholdFromFile);

                return unUsedThresholdFromFile;
            }
            /// <summary>
            /// Initializes Thresholds of OLM Project settings.
            /// </summary>
            /// <param name="olmNode">section from Thresholds in in OLM project settings</param>
            private void InitApplicationThresholds(XmlNode olmNode)
            {
                // Both splitter dictionaries are reloaded from the helper before any thresholds
                // are read.
                var thresholdInstance = AppThresholdHelperClass.CreateInstance();
                splitterLossDefaultValue = thresholdInstance.SplitterLossDefaultValue;
                twoByNSplitterLossDefaultValue = thresholdInstance.TwoByNSplitterLossDefaultValue;
                // The defaults passed here apply only when neither document has the element: true
                // for the file, custom, fixed and element flags, and false for dynamic.
                OlmProperties.olmProperties.UseThresholdsFromFile = InitUseThresholdsFromFile(olmNode, "UseThresholdsFromFile", true);
                OlmProperties.olmProperties.ApplyCustomThresholds = InitUseThresholdsFromFile(olmNode, "CustomThresholds", true);
                OlmProperties.olmProperties.ApplyFixedThresholds = InitUseThresholdsFromFile(olmNode, "FixedThresholds", true);
                OlmProperties.olmProperties.ApplyDynamicThresholds = InitUseThresholdsFromFile(olmNode, "DynamicThresholds", false);
                OlmProperties.olmProperties.ApplyElementsThresholds = InitUseThresholdsFromFile(olmNode, "ElementsThresholds", true);

                // Presence is checked in the project node only. A project without this element
                // gets false and hides the advanced bidirectional controls, even if the factory
                // file has the element.
                if (olmNode.SelectSingleNode("ApplyUnidirBidirThresholds") != null)
                {
                    OlmProperties.olmProperties.ApplyUnidirBidirThresholds = InitUseThresholdsFromFile(olmNode, "ApplyUnidirBidirThresholds", false);
                    OlmProperties.olmProperties.AdvanceBidirThresholdsVisible = true;
                }
                else
                {
                    OlmProperties.olmProperties.ApplyUnidirBidirThresholds = false;
                    OlmProperties.olmProperties.AdvanceBidirThresholdsVisible = false;
                }

                // Same project-only presence check as above; without the element, ApplyUnidir
                // becomes false.
                if (olmNode.SelectSingleNode("ApplyUnidirThreshold") != null)
                {
                    OlmProperties.olmProperties.ApplyUnidir = InitUseThresholdsFromFile(olmNode, "ApplyUnidirThreshold", false);
                }
                else
                {
                    OlmProperties.olmProperties.ApplyUnidir = false;
                }

                // Same project-only presence check; without the element, IgnoreUnidir becomes
                // false.
                if (olmNode.SelectSingleNode("IgnoreUnidirElements") != null)
                {
                    OlmProperties.olmProperties.IgnoreUnidir = InitUseThresholdsFromFile(olmNode, "IgnoreUnidirElements", true);
                }
                else
                {
                    OlmProperties.olmProperties.IgnoreUnidir = false;
                }

                InitThresholdName(olmNode);
                // The fiber type selection is reset to OS1 on every project load.
                OlmProperties.olmProperties.SelectedFiberType = "OS1";

                // Falls back to the factory ApplicationThresholds element when the project lacks
                // one.
                XmlNode thresholdsNode = olmNode.SelectSingleNode("ApplicationThresholds");
                if (thresholdsNode == null)
                {
                    thresholdsNode =
                        OlmProperties.olmProperties.FactorydefaultProjectSettings.DocumentElement.SelectSingleNode("OLM").SelectSingleNode("ApplicationThresholds");
                }

                // Decides the layout from the first child only. If that child contains a
                // WavelengthDependentThresdhols element, every child is taken as a complete
                // per-fiber-type table named after its type.
                if (thresholdsNode.FirstChild.SelectSingleNode("WavelengthDependentThresdhols") != null)
                {
                    foreach (XmlNode xmlNode in thresholdsNode.ChildNodes)
                    {
                        // Enum.Parse throws on a name outside FiberTypes, and Add throws on a
                        // repeated name; InitGeneralSettings turns either into its generic
                        // exception.
                        var fiberType = (FiberTypes)Enum.Parse(typeof(FiberTypes), xmlNode.Name);
                        var thresholds = new OlmThresholds(xmlNode, fiberType);
                        OlmProperties.olmProperties.ApplicationThresholds.Add(xmlNode.Name, thresholds);
                    }
                }
                else if (thresholdsNode != null)
                {
                    // In the other layout, the children are per-wavelength groups shared by all
                    // fiber types, and one table is built for each of the six listed types from
                    // the same XML. The wavelength carries over between groups: a group with no
                    // children reuses the previous group's wavelength.
                    var wavelength = double.NaN;

                    var fiberTypes = new List<FiberTypes>
                    {
                        FiberTypes.OS1,
                        FiberTypes.OS2,
                        FiberTypes.MultiMode,
                        FiberTypes.PM1550,
                        FiberTypes.NZDNVD,
                        FiberTypes.TB
                    };

                    foreach (var type in fiberTypes)
                    {
                        // ORL, element and splitter items accumulate in this table across all
                        // groups and are merged by name. Link loss items instead go into a fresh
                        // collection for each group.
                        var newThresholds = new OlmThresholds();

                        foreach (XmlNode nextNode in thresholdsNode.ChildNodes)
                        {
                            var thresholdItemCollection = new ThresholdItemCollection();

                            if (nextNode.HasChildNodes)
                            {
                                // The first child's text is taken as the group's wavelength, so
                                // text 1550 gives 1550.0. A failed parse sets the wavelength to 0.
                                double.TryParse(nextNode.FirstChild.InnerText.Trim(), out wavelength);
                            }

                            // Each child is used only to reach its next sibling. The switch
                            // therefore sees the second through last children and never the first,
                            // which holds the wavelength; the last child's null sibling is
                            // skipped.
                            foreach (XmlNode xmlNode in nextNode.ChildNodes)
                            {
                                XmlNode childNode = xmlNode.NextSibling;
                                if (childNode != null)
                                    switch (childNode.Name)
                                    {
                                        #region MaximumLinkLoss
                                        case "MaximumLinkLoss":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                // Link loss limits are built for this wavelength and
                                                // fiber type and kept in this group's collection, so
                                                // each wavelength gets its own values.
                                                thresholdItemCollection.Add(thresholdInstance.GetMaximumLinkLoss(wavelength, failDefaultValue, isApply, type));
                                            }
                                            break;
                                        #endregion
                                        #region MinimumLinkLoss
                                        case "MinimumLinkLoss":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                thresholdItemCollection.Add(thresholdInstance.GetMinimumLinkLoss(wavelength, failDefaultValue, isApply, type));
                                            }
                                            break;
                                        #endregion
                                        #region MaximumLinkOrl
                                        case "MaximumLinkOrl":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                var maximumLinkOrlItem = thresholdInstance.GetMaximumLinkOrl(wavelength, failDefaultValue, isApply, type);

                                                // ORL goes into the shared wavelength-independent
                                                // list. Across groups, ConvertToNewSetting keeps the
                                                // smaller fail and warning values.
                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.WavelengthIndependentThresholds,
                                                    maximumLinkOrlItem);
                                            }
                                            break;
                                        #endregion
                                        #region UnidirSpliceLoss
                                        case "UnidirSpliceLoss":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                // Unidir and bidir splice loss use the same getter
                                                // and differ only in the resource label passed in.
                                                var maxUndirSpliceLossItem = thresholdInstance.GetMaxUndirSpliceLoss(wavelength, failDefaultValue, isApply,
                                                    Resources.MAXIMUM_SPLICE_LOSS, type);

                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxUndirSpliceLossItem);
                                            }
                                            break;
                                        #endregion
                                        #region BidirSpliceLoss
                                        case "BidirSpliceLoss":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);

                                                var maxUndirSpliceLossItem = thresholdInstance.GetMaxUndirSpliceLoss(wavelength, failDefaultValue, isApply,
                                                    Resources.MAXIMUM_BIDIR_SPLICE_LOSS, type);

                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxUndirSpliceLossItem);
                                            }
                                            break;
                                        #endregion
                                        #region UnidirConnectorLoss
                                        case "UnidirConnectorLoss":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);

                                                var maxUndirConnectorLossItem = thresholdInstance.GetMaxUndirConnectorLoss(wavelength, failDefaultValue, isApply,
                                                    Resources.MAXIMUM_CONNECTOR_LOSS, type);

                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxUndirConnectorLossItem);

                                                // Besides the connector loss itself, first and last
                                                // connector items are created from the DefaultValues
                                                // defaults. ConvertToNewSetting only lowers them to
                                                // this node's fail and warning values when an item
                                                // of the same name already exists.
                                                var defaultvalueforslot = new DefaultValues();
                                                var firstconloss = thresholdInstance.GetFirstConnectorLoss(wavelength, defaultvalueforslot.DefaultFirstConnectorLoss, isApply,
                                                   Resources.MAXIMUM_CONNECTOR_LOSS, type);
                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, firstconloss);

                                                var lastconloss = thresholdInstance.GetLastConnectorLoss(wavelength, defaultvalueforslot.DefaultLastConnectorLoss, isApply,
                                                    Resources.MAXIMUM_CONNECTOR_LOSS, type);
                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, lastconloss);
                                            }
                                            break;
                                        #endregion
                                        #region BidirConnectorLoss
                                        case "BidirConnectorLoss":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);

                                                var maxUndirConnectorLossItem = thresholdInstance.GetMaxUndirConnectorLoss(wavelength, failDefaultValue, isApply,
                                                    Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, type);

                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxUndirConnectorLossItem);
                                            }
                                            break;
                                        #endregion
                                        #region ConnectorReflectance
                                        case "ConnectorReflectance":
                                            {
                                                double failDefaultValue, warningDefaultValue;
                                                bool isApply;

                                                ParseThresholdNode(childNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                var maxConnectorReflectanceItem = thresholdInstance.GetMaxConnectorReflectance(wavelength, failDefaultValue, isApply,
                                                    Resources.MAXIMUM_CONNECTOR_REFLECTANCE, type);

                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxConnectorReflectanceItem);

                                                // As with connector loss, the first and last
                                                // connector reflectance items start from
                                                // DefaultValues defaults and are merged by name.
                                                var defaultvalueforslot = new DefaultValues();
                                                var firstconlosslc = thresholdInstance.GetFirstConnectorReflectance(wavelength, defaultvalueforslot.DefaultFirstConnectorReflectance, isApply,
                                                    Resources.MAXIMUM_CONNECTOR_REFLECTANCE, type);

                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, firstconlosslc);

                                                var lastconnector = thresholdInstance.GetLastConnectorReflectance(wavelength, defaultvalueforslot.DefaultLastConnectorReflectance, isApply,
                                                    Resources.MAXIMUM_CONNECTOR_REFLECTANCE, type);
                                                ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, lastconnector);
                                            }
                                            break;
                                        #endregion
                                        #region SplitterThreshold
                                        case "SplitterThreshold":
                                            // A splitter node can hold three kinds of children:
                                            // 1xN types, 2xN types and one reflectance node. Any
                                            // other child is ignored.
                                            foreach (XmlNode splitterChild in childNode.ChildNodes)
                                            {
                                                //Get Splitter1x32 for OS1, OS2, NZDNVD and Etc
                                                if (splitterChild.Name == "SplitterTypes")
                                                {
                                                    foreach (XmlNode splitterType in splitterChild.ChildNodes)
                                                    {
                                                        try
                                                        {
                                                            int splitterVal;
                                                            // The ratio number comes from the type node's
                                                            // InnerText, so text 32 gives 1:32. A failed parse
                                                            // leaves 0 and gives 1:0.
                                                            int.TryParse(splitterType.InnerText.Trim(), out splitterVal);

                                                            // Same sibling pattern as the group loop: each
                                                            // child's next sibling carries the Fail, Warning and
                                                            // Applicable attributes.
                                                            foreach (XmlNode splitterRatio in splitterType.ChildNodes)
                                                            {
                                                                XmlNode splitterNextNode = splitterRatio.NextSibling;
                                                                if (splitterNextNode != null)
                                                                {
                                                                    double failDefaultValue, warningDefaultValue;
                                                                    bool isApply;

                                                                    ParseThresholdNode(splitterNextNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                                    var splitterRatioValue = "1:" + splitterVal;
                                                                    var maxSplitterRatioItem = thresholdInstance.GetMaxSplitterRatio(wavelength, failDefaultValue, isApply, splitterRatioValue);

                                                                    ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxSplitterRatioItem);
                                                                }
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                            //skip this since its not containing the expected value
                                                        }
                                                    }
                                                }
                                                else if (splitterChild.Name == "TwoByNSplitterTypes")
                                                {
                                                    foreach (XmlNode splitterType in splitterChild.ChildNodes)
                                                    {
                                                        try
                                                        {
                                                            int splitterVal;
                                                            int.TryParse(splitterType.InnerText.Trim(), out splitterVal);

                                                            foreach (XmlNode twoByNSplitterRatio in splitterType.ChildNodes)
                                                            {
                                                                XmlNode splitterNextNode = twoByNSplitterRatio.NextSibling;
                                                                if (splitterNextNode != null)
                                                                {
                                                                    double failDefaultValue, warningDefaultValue;
                                                                    bool isApply;

                                                                    ParseThresholdNode(splitterNextNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                                    // 2xN ratios use a 2: prefix, so a parsed 32 gives
                                                                    // 2:32.
                                                                    var twoByNSplitterRatioVal = "2:" + splitterVal;
                                                                    var maxTwoByNSplitterRatioItem = thresholdInstance.GetMaxTwoByNSplitterRatio(wavelength,
                                                                        failDefaultValue, isApply, twoByNSplitterRatioVal);

                                                                    ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxTwoByNSplitterRatioItem);
                                                                }
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                    }
                                                }
                                                else if (splitterChild.Name == "SplitterReflectance")
                                                {
                                                    double failDefaultValue, warningDefaultValue;
                                                    bool isApply;

                                                    // The reflectance attributes sit on the
                                                    // SplitterReflectance node itself rather than on a
                                                    // sibling.
                                                    ParseThresholdNode(splitterChild, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                                    var maxSplitterReflectanceItem = thresholdInstance.GetMaxSplitterReflectance(wavelength, failDefaultValue, isApply);

                                                    ConvertToNewSetting(failDefaultValue, warningDefaultValue, newThresholds.ElementsThresholds, maxSplitterReflectanceItem);
                                                }
                                            }

                                            break;
                                        #endregion
                                        default:
                                            break;
                                    }
                            }

                            // Attenuation defaults are added to this group's collection only when
                            // its wavelength is not yet a key in this fiber type's table.
                            if (!newThresholds.WavelengthDependentThresholds.ContainsKey(wavelength))
                            {
                                AddMaxAttenuation(thresholdItemCollection, wavelength);
                                newThresholds.WavelengthDependentThresholds.Add(wavelength, thresholdItemCollection);

                                AddFiberSectionAttenuation(thresholdItemCollection, wavelength);
                                newThresholds.WavelengthDependentThresholds.Add(wavelength, thresholdItemCollection);
                            }

                            // Link length items are matched on the group node's own name rather
                            // than on its children, and their getters take no wavelength.
                            switch (nextNode.Name)
                            {
                                #region MaximumLinkLength
                                case "MaximumLinkLength":
                                    {
                                        double failDefaultValue, warningDefaultValue;
                                        bool isApply;

                                        ParseThresholdNode(nextNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                        var maximumLinkLengthItem = thresholdInstance.GetMaxLinkLength(failDefaultValue, isApply, type);

                                        if (!newThresholds.WavelengthIndependentThresholds.Contains(maximumLinkLengthItem))
                                        {
                                            // Maximum link length is inserted at index 0 and
                                            // minimum at index 1, which keeps them at the head of
                                            // the wavelength-independent list, ahead of ORL items
                                            // added through ConvertToNewSetting.
                                            newThresholds.WavelengthIndependentThresholds.Insert(0, maximumLinkLengthItem);
                                        }
                                    }

                                    break;
                                #endregion
                                #region MinimumLinkLength
                                case "MinimumLinkLength":
                                    {
                                        double failDefaultValue, warningDefaultValue;
                                        bool isApply;

                                        ParseThresholdNode(nextNode, out failDefaultValue, out warningDefaultValue, out isApply, wavelength);
                                        var minimumLinkLengthItem = thresholdInstance.GetMinLinkLength(failDefaultValue, isApply, type);

                                        if (!newThresholds.WavelengthIndependentThresholds.Contains(minimumLinkLengthItem))
                                        {
                                            newThresholds.WavelengthIndependentThresholds.Insert(1, minimumLinkLengthItem);
                                        }
                                    }

                                    break;
                                    #endregion

                            }
                        }

                        // A clone of the finished table is stored under the fiber type name, for
                        // example OS1; Add throws if that name is already a key.
                        OlmProperties.olmProperties.ApplicationThresholds.Add(type.ToString(), newThresholds.Clone() as OlmThresholds);

                    }
                }
            }
            #endregion

            /// <summary>
            /// Merges one item into a collection by name. With no item of that name, the new item
            /// is added as built. Otherwise the existing fail and warning values are lowered to
            /// failValue and warningValue when their displayed numbers are larger, and the item is
            /// marked applicable. Example: an existing fail of 0.5 with an incoming 0.3 gives 0.3,
            /// while an incoming 0.7 keeps 0.5.
            /// </summary>
            private void ConvertToNewSetting(double failValue, double warningValue, ThresholdItemCollection thresholdCollection, ThresholdItem thresholdItem)
            {
                var maxThreshold = CheckIfThresholdPresent(thresholdCollection, thresholdItem.Name);
                if (maxThreshold == null)
                {
                    thresholdCollection.Add(thresholdItem);
                    return;
                }
                // The comparison parses DisplayValue text; if that does not parse, the fail value
                // is left unchanged.
                if (double.TryParse(maxThreshold.FailValue.DisplayValue, out var doubleVal) && doubleVal > failValue)
                {
                    maxThreshold.FailValue.Value = failValue;
                }

                // Items without a warning field skip this step.
                if (maxThreshold.WarningValue != null && double.TryParse(maxThreshold.WarningValue.DisplayValue, out var doubleValSec) && doubleValSec > warningValue)
                {
                    maxThreshold.WarningValue.Value = warningValue;
                }

                // Marked applicable on every merge, even when the incoming node had Applicable
                // false, because the incoming item's own flag is not consulted.
                maxThreshold.IsApply.Value = true;
            }

            /// <summary>
            /// Adds a disabled MaximumAttenuation item unless one with that name is already in the
            /// collection. The default fiber attenuation is multiplied by 1000 before being passed
            /// to the getter.
            /// </summary>
            private void AddMaxAttenuation(ThresholdItemCollection thresholdCollection, double wavelength)
            {
                if (CheckIfThresholdPresent(thresholdCollection, "MaximumAttenuation") != null)
                {
                    return;
                }
                var defaultVal = new DefaultValues();
                var thresholdInstance = AppThresholdHelperClass.CreateInstance();
                thresholdCollection.Add(thresholdInstance
                    .GetMaximumAttenuation(wavelength, defaultVal.DefaultFiberAttenuation * 1000, false));
            }

            /// <summary>
            /// Same as AddMaxAttenuation, but for a disabled FiberSectionAttenuation item.
            /// </summary>
            private void AddFiberSectionAttenuation(ThresholdItemCollection thresholdCollection, double wavelength)
            {
                if (CheckIfThresholdPresent(thresholdCollection, "FiberSectionAttenuation") != null)
                {
                    return;
                }
                var defaultVal = new DefaultValues();
                var thresholdInstance = AppThresholdHelperClass.CreateInstance();
                thresholdCollection.Add(thresholdInstance.GetFiberSectionAttenuation(wavelength, defaultVal.DefaultFiberAttenuation * 1000, false));
            }

            /// <summary>
            /// Linear search that returns the first item whose Name equals thresholdName exactly,
            /// or null when none does.
            /// </summary>
            private static ThresholdItem CheckIfThresholdPresent(ThresholdItemCollection thresholdCollection, string thresholdName)
            {

                ThresholdItem maxAttenuation = null;
                foreach (ThresholdItem thresholdItem in thresholdCollection)
                {
                    if (thresholdItem.Name != thresholdName) continue;

                    maxAttenuation = thresholdItem;
                    break;
                }

                return maxAttenuation;
            }

            /// <summary>
            /// Reads the Fail, Warning and Applicable attributes. A value that does not parse
            /// becomes 0 or false, and a missing attribute throws NullReferenceException when Value
            /// is read.
            /// </summary>
            private void ParseThresholdNode(XmlNode nextNode, out double failValue, out double warningValue, out bool isApply, double wavelength)
            {
                double.TryParse(nextNode.Attributes["Fail"].Value.Trim(), out failValue);
                double.TryParse(nextNode.Attributes["Warning"].Value.Trim(), out warningValue);
                bool.TryParse(nextNode.Attributes["Applicable"].Value.Trim(), out isApply);
            }
        }
        #endregion Class GeneralProperties

        #region Initialize OLM settings

        /// <summary>
        /// Initializes OLM Project settings.
        /// </summary>
        /// <param name="projectSettings">The OLM project settings.</param>
        /// <param name="factoryDefaultProjectSettings">The factory default template.</param>
        public void InitOlmSettings(XmlDocument projectSettings, XmlDocument factoryDefaultProjectSettings)
        {
            // The factory defaults are stored first, because every fallback in InitGeneralSettings
            // reads them.
            this.FactorydefaultProjectSettings = factoryDefaultProjectSettings;

            generalProjectProperties.InitGeneralSettings(projectSettings);

            // Smart template settings are read from the full project document, not from its OLM
            // node.
            SmartTemplate.InitSmartTemplate(projectSettings);
        }


        /// <summary>
        /// Initialize default OLM Project settings.
        /// </summary>
        public void InitDefaultOlmSettings()
        {
            // Needs no factory document, since the default path reads no XML.
            generalProjectProperties.InitDefaultGeneralSettings();

            SmartTemplate.InitDefaultSmartTemplate();
        }

        /// <summary>
        /// Returns the one shared instance, creating it on the first call. GeneralProperties relies
        /// on this field already being set when its Init methods run. That holds because those
        /// methods are reachable only through an instance returned here.
        /// </summary>
        public static OlmProperties CreateInstance()
        {
            if (olmProperties != null)
            {
                return olmProperties;
            }
            else
            {
                olmProperties = new OlmProperties();
                return olmProperties;
            }
        }

        #endregion

    }

}
