/*
 * Keeps one fiber core size's seven settings as range fields: index of refraction, backscatter,
 * helix factor, and the splice loss, reflectance, end-of-fiber and splitter detection thresholds.
 * Each field holds a localized display value, a minimum, a maximum and the list of values seen so
 * far. One constructor fills the fields with defaults for a wavelength and core size label, and
 * the other reads them from a saved XML element. UpdateFiberInformation recomputes the defaults
 * when the wavelength changes. SaveFiberCoreSize writes them back under the same element names,
 * and UpdateFiberCore passes them to a settings group.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    internal class FiberCoreSize
    {
        /// <summary>
        /// Set only by the XML constructor, so it stays null for objects built from a core size
        /// label.
        /// </summary>
        private readonly XmlNode fiberCoreNode;

        /// <summary>
        /// Builds every field from library defaults for the fiber type that the label maps to, so
        /// no field is left null.
        /// </summary>
        internal FiberCoreSize(double wavelength, string fiberCoreSizeValue)
        {
            EventDetectionThresholds evenDetectonValues = new EventDetectionThresholds();
            FiberCode fiberCode = GetFiberCode(fiberCoreSizeValue);
            PhysicalFiberCharacteristics defaultFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);
            // Must be assigned before BuildFiberInformation, because the backscatter minimum and
            // maximum switch on FiberCoreSizeValue.
            FiberCoreSizeValue = fiberCoreSizeValue;
            BuildFiberInformation(wavelength, evenDetectonValues, defaultFiber);
        }

        /// <summary>
        /// The wavelength arrives as text and is parsed in the current culture; if parsing fails,
        /// every field keeps its old values. On success the fields are rebuilt from fresh defaults
        /// for the stored core size at the new wavelength.
        /// </summary>
        internal void UpdateFiberInformation(string wavelenghtValue)
        {
            double wavelength;
            if (double.TryParse(wavelenghtValue, out wavelength))
            {
                EventDetectionThresholds eventDetectionValues = new EventDetectionThresholds();
                FiberCode fiberCode = GetFiberCode(FiberCoreSizeValue);
                PhysicalFiberCharacteristics defaultFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);
                BuildFiberInformation(wavelength, eventDetectionValues, defaultFiber);
            }

        }

        /// <summary>
        /// Updates the existing field objects in place, so values gathered earlier in their Values
        /// lists are kept while the display, minimum and maximum are replaced. The precision varies
        /// by field: for example, an index of 1.4677 is shown with format "F6" as "1.467700", and
        /// backscatter uses two decimals.
        /// </summary>
        private void BuildFiberInformation(double wavelength, EventDetectionThresholds eventDetectionValues, PhysicalFiberCharacteristics defaultFiber)
        {
            Ior = GetJobValidatorRangeField(Ior, defaultFiber.Ior.ToString(GetPrecisionValue(6)), PhysicalFiberCharacteristics.MinimumIor.ToString(), PhysicalFiberCharacteristics.MaximumIor.ToString());
            // Unlike the other limits, the backscatter range depends on both the wavelength and
            // the core size.
            Backscatter = GetJobValidatorRangeField(Backscatter, defaultFiber.Rbs.ToString(GetPrecisionValue(2)), GetMinimumRbs(wavelength), GetMaximumRbs(wavelength));
            HelixFactor = GetJobValidatorRangeField(HelixFactor, defaultFiber.HelixFactor.ToString(GetPrecisionValue(2)), PhysicalFiberCharacteristics.MinimumHelixFactor.ToString(CultureInfo.CurrentCulture), PhysicalFiberCharacteristics.MaximumHelixFactor.ToString(CultureInfo.CurrentCulture));
            SpliceLossDetectionThrehold = GetJobValidatorRangeField(SpliceLossDetectionThrehold, eventDetectionValues.SpliceLoss.ToString(GetPrecisionValue(3)), EventDetectionThresholds.MinimumSpliceLoss.ToString(CultureInfo.CurrentCulture), EventDetectionThresholds.MaximumSpliceLoss.ToString(CultureInfo.CurrentCulture));
            ReflectanceDetectionThreshold = GetJobValidatorRangeField(ReflectanceDetectionThreshold, eventDetectionValues.Reflectance.ToString(GetPrecisionValue(1)), EventDetectionThresholds.MinimumReflectance.ToString(CultureInfo.CurrentCulture), EventDetectionThresholds.MaximumReflectance.ToString(CultureInfo.CurrentCulture));
            EndOfFiberDetectionThreshold = GetJobValidatorRangeField(EndOfFiberDetectionThreshold, eventDetectionValues.EndOfFiber.ToString(GetPrecisionValue(3)), EventDetectionThresholds.MinimumEndOfFiber.ToString(CultureInfo.CurrentCulture), EventDetectionThresholds.MaximumEndOfFiber.ToString(CultureInfo.CurrentCulture));
            SplitterDetectionThreshold = GetJobValidatorRangeField(SplitterDetectionThreshold, eventDetectionValues.SplitterDetectionThreshold.ToString(GetPrecisionValue(3)), ValueRange.SplitterDetectionThreshold.MinAllowedValue.ToString(CultureInfo.CurrentCulture), ValueRange.SplitterDetectionThreshold.MaxAllowedValue.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Maps the label text exactly, so "9 µm" gives FiberB, "50 µm" gives FiberC and "62.5 µm"
        /// gives FiberD. Any other text, including a label with different spacing, falls back to
        /// FiberB.
        /// </summary>
        private FiberCode GetFiberCode(string fiberCoreSizeValue)
        {
            switch (fiberCoreSizeValue)
            {
                case "9 µm":
                    return FiberCode.FiberB;
                case "50 µm":
                    return (FiberCode.FiberC);
                case "62.5 µm":
                    return (FiberCode.FiberD);
                default:
                    return FiberCode.FiberB;
            }
        }

        /// <summary>
        /// Writes a FiberCoreSize element with one child per field and appends it to the given
        /// wavelength node. The child names match the ones the XML constructor reads, so a saved
        /// element can be loaded again. Every field must be set before this is called, because each
        /// display value is read.
        /// </summary>
        internal void SaveFiberCoreSize(XmlDocument otdrDoc, XmlNode wavelengthNode)
        {
            XmlNode selectedNode = otdrDoc.CreateNode(XmlNodeType.Element, "FiberCoreSize", "");
            AppendNode(otdrDoc, selectedNode, "Value", FiberCoreSizeValue);
            AppendNode(otdrDoc, selectedNode, "IOR", Ior.DisplayValue.UpdateToGlobalize());
            AppendNode(otdrDoc, selectedNode, "Backscatter", Backscatter.DisplayValue.UpdateToGlobalize());
            AppendNode(otdrDoc, selectedNode, "HelixFactor", HelixFactor.DisplayValue.UpdateToGlobalize());
            AppendNode(otdrDoc, selectedNode, "SpliceLossDetectionThreshold", SpliceLossDetectionThrehold.DisplayValue.UpdateToGlobalize());
            AppendNode(otdrDoc, selectedNode, "ReflectanceDetectionThreshold", ReflectanceDetectionThreshold.DisplayValue.UpdateToGlobalize());
            AppendNode(otdrDoc, selectedNode, "EndOfFiberDetectionThreshold", EndOfFiberDetectionThreshold.DisplayValue.UpdateToGlobalize());
            AppendNode(otdrDoc, selectedNode, "SplitterDetectionThreshold", SplitterDetectionThreshold.DisplayValue.UpdateToGlobalize());
            wavelengthNode.AppendChild(selectedNode);
        }

        /// <summary>
        /// Takes the number before the first space and converts it from micrometres to metres. For
        /// example, "62.5 µm" gives "62.5", which becomes 6.25e-5 m.
        /// </summary>
        private double GetFiberCoreSizeValue(string fiberCoreSizeValue)
        {
            return Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(fiberCoreSizeValue.Split(' ').ToList().FirstOrDefault()), Ralsanex.Kernos.Unit.um, Ralsanex.Kernos.Unit.m);
        }

        private void AppendNode(XmlDocument otdrDoc, XmlNode parentNode, string childNode, string value)
        {
            var selectednode = otdrDoc.CreateNode(XmlNodeType.Element, childNode, "");
            selectednode.InnerText = value;
            parentNode.AppendChild(selectednode);
        }

        /// <summary>
        /// Creates the field only when none exists yet, then localizes the three strings. The
        /// display value is added to Values only if it is not already listed, so rebuilding with
        /// the same value leaves no duplicates.
        /// </summary>
        private JobValidatorRangeFields GetJobValidatorRangeField(JobValidatorRangeFields field, string displayValue, string minValue, string maxValue)
        {
            if (field == null)
            {
                field = new JobValidatorRangeFields();
            }
            field.DisplayValue = displayValue.UpdateToLocalize();
            field.MinValue = minValue.UpdateToLocalize();
            field.MaxValue = maxValue.UpdateToLocalize();
            if (!field.Values.Contains(field.DisplayValue))
            {
                field.Values.Add(field.DisplayValue);
            }
            return field;
        }

        /// <summary>
        /// Any child element missing from the XML leaves its field null, except the splitter
        /// threshold, which falls back to "2.5". If the node itself is null, every field and
        /// FiberCoreSizeValue stay unset.
        /// </summary>
        internal FiberCoreSize(double wavelength, XmlNode fiberCoreNode)
        {
            this.fiberCoreNode = fiberCoreNode;
            if (this.fiberCoreNode != null)
            {
                XmlNode valueNode = this.fiberCoreNode.SelectSingleNode("Value");
                if (valueNode != null && !string.IsNullOrEmpty(valueNode.InnerText))
                {
                    // Read first, because the backscatter range below is chosen from
                    // FiberCoreSizeValue; if Value is missing or empty, that range uses the FiberC
                    // default.
                    FiberCoreSizeValue = valueNode.InnerText;
                }
                XmlNode iorNode = this.fiberCoreNode.SelectSingleNode("IOR");
                if (iorNode != null)
                {
                    // The stored text becomes the display value as it stands; only the minimum and
                    // maximum come from the library.
                    Ior = GetJobValidatorRangeField(Ior, iorNode.InnerText, PhysicalFiberCharacteristics.MinimumIor.ToString(), PhysicalFiberCharacteristics.MaximumIor.ToString());
                }
                XmlNode backscatterNode = this.fiberCoreNode.SelectSingleNode("Backscatter");
                if (backscatterNode != null)
                {
                    Backscatter = GetJobValidatorRangeField(Backscatter, backscatterNode.InnerText, GetMinimumRbs(wavelength), GetMaximumRbs(wavelength));
                }
                XmlNode helixFactorNode = this.fiberCoreNode.SelectSingleNode("HelixFactor");
                if (helixFactorNode != null)
                {
                    HelixFactor = GetJobValidatorRangeField(HelixFactor, helixFactorNode.InnerText, PhysicalFiberCharacteristics.MinimumHelixFactor.ToString(CultureInfo.CurrentCulture), PhysicalFiberCharacteristics.MaximumHelixFactor.ToString(CultureInfo.CurrentCulture));
                }
                XmlNode spliceLossThresholdNode = this.fiberCoreNode.SelectSingleNode("SpliceLossDetectionThreshold");
                if (spliceLossThresholdNode != null)
                {
                    SpliceLossDetectionThrehold = GetJobValidatorRangeField(SpliceLossDetectionThrehold, spliceLossThresholdNode.InnerText, EventDetectionThresholds.MinimumSpliceLoss.ToString(CultureInfo.CurrentCulture), EventDetectionThresholds.MaximumSpliceLoss.ToString(CultureInfo.CurrentCulture));
                }
                XmlNode reflectanceThresholdNode = this.fiberCoreNode.SelectSingleNode("ReflectanceDetectionThreshold");
                if (reflectanceThresholdNode != null)
                {
                    ReflectanceDetectionThreshold = GetJobValidatorRangeField(ReflectanceDetectionThreshold, reflectanceThresholdNode.InnerText, EventDetectionThresholds.MinimumReflectance.ToString(CultureInfo.CurrentCulture), EventDetectionThresholds.MaximumReflectance.ToString(CultureInfo.CurrentCulture));
                }
                XmlNode endOffiberThreshold = this.fiberCoreNode.SelectSingleNode("EndOfFiberDetectionThreshold");
                if (endOffiberThreshold != null)
                {
                    EndOfFiberDetectionThreshold = GetJobValidatorRangeField(EndOfFiberDetectionThreshold, endOffiberThreshold.InnerText, EventDetectionThresholds.MinimumEndOfFiber.ToString(CultureInfo.CurrentCulture), EventDetectionThresholds.MaximumEndOfFiber.ToString(CultureInfo.CurrentCulture));
                }
                XmlNode splitterNode = this.fiberCoreNode.SelectSingleNode("SplitterDetectionThreshold");
                if (splitterNode != null)
                {
                    SplitterDetectionThreshold = GetJobValidatorRangeField(SplitterDetectionThreshold, splitterNode.InnerText, ValueRange.SplitterDetectionThreshold.MinAllowedValue.ToString(CultureInfo.CurrentCulture), ValueRange.SplitterDetectionThreshold.MaxAllowedValue.ToString(CultureInfo.CurrentCulture));
                }
                else
                {
                    // Lets saved elements that have no splitter threshold still produce a usable
                    // field.
                    SplitterDetectionThreshold = GetJobValidatorRangeField(SplitterDetectionThreshold, "2.5", ValueRange.SplitterDetectionThreshold.MinAllowedValue.ToString(CultureInfo.CurrentCulture), ValueRange.SplitterDetectionThreshold.MaxAllowedValue.ToString(CultureInfo.CurrentCulture));
                }
            }
        }
        /// <summary>
        /// The minimum allowed backscatter for the current core size label at the given wavelength.
        /// A label that is not recognized, or is null, uses FiberC here, while GetFiberCode maps
        /// such a label to FiberB.
        /// </summary>
        private string GetMinimumRbs(double wavelength)
        {
            switch (FiberCoreSizeValue)
            {
                case "9 µm":
                    return new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberB).GetMinimumRbs(wavelength).ToString();
                case "50 µm":
                    return (new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberC).GetMinimumRbs(wavelength).ToString());
                case "62.5 µm":
                    return (new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberD).GetMinimumRbs(wavelength).ToString());
                default:
                    return (new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberC).GetMinimumRbs(wavelength).ToString());

            }
        }
        /// <summary>
        /// The maximum counterpart of GetMinimumRbs, using the same label mapping and the same
        /// FiberC fallback.
        /// </summary>
        private string GetMaximumRbs(double wavelength)
        {
            switch (FiberCoreSizeValue)
            {
                case "9 µm":
                    return new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberB).GetMaximumRbs(wavelength).ToString();
                case "50 µm":
                    return (new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberC).GetMaximumRbs(wavelength).ToString());
                case "62.5 µm":
                    return (new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberD).GetMaximumRbs(wavelength).ToString());
                default:
                    return new PhysicalFiberCharacteristics(wavelength, FiberCode.FiberC).GetMaximumRbs(wavelength).ToString();
            }
        }

        /// <summary>
        /// Builds a .NET fixed-point format string, for example 3 gives "F3".
        /// </summary>
        private string GetPrecisionValue(int noOfDigits)
        {
            return "F" + noOfDigits.ToString();
        }

        public JobValidatorRangeFields Ior { get; set; }
        public JobValidatorRangeFields Backscatter { get; set; }
        public JobValidatorRangeFields SpliceLossDetectionThrehold { get; set; }
        public JobValidatorRangeFields EndOfFiberDetectionThreshold { get; set; }
        public JobValidatorRangeFields SplitterDetectionThreshold { get; set; }
        public JobValidatorRangeFields HelixFactor { get; set; }
        public JobValidatorRangeFields ReflectanceDetectionThreshold { get; set; }
        public string FiberCoreSizeValue { get; set; }

        /// <summary>
        /// Looks up the settings group's fields by display names, which differ from the XML element
        /// names (for example "Splice loss threshold"). Expects all seven fields to be set, as they
        /// are after the label constructor or after loading a complete element.
        /// </summary>
        internal void UpdateFiberCore(Group settingGroup)
        {
            Ior.UpdateField(settingGroup.Fields["IOR"]);
            Backscatter.UpdateField(settingGroup.Fields["Backscatter"]);
            HelixFactor.UpdateField(settingGroup.Fields["HelixFactor"]);
            SpliceLossDetectionThrehold.UpdateField(settingGroup.Fields["Splice loss threshold"]);
            ReflectanceDetectionThreshold.UpdateField(settingGroup.Fields["Reflectance threshold"]);
            EndOfFiberDetectionThreshold.UpdateField(settingGroup.Fields["End-of-fiber threshold"]);
            SplitterDetectionThreshold.UpdateField(settingGroup.Fields["SplitterDetectionThreshold"]);
        }
    }
}
