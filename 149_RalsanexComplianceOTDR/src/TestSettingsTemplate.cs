/*
 * Loads the test settings section of a template into flags that choose which fiber settings are
 * checked, plus a tree of expected values. There is one TestSettingWavelength per Wavelength
 * child, each with its expected wavelength number, the name of the selected fiber core and one
 * FiberCoreSize per FiberCoreSize child. A FiberCoreSize holds the expected core size text and the
 * expected IOR, backscatter, helix factor and splice, reflectance, end-of-fiber and splitter
 * detection thresholds for that core. Everything is read once in the constructors, and a null node
 * leaves the matching object's flags false and its ComplianceInfo properties null.
 */
namespace Ralsanex.Compliance.OTDR
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    using Ralsanex.Compliance.Common;

    public class TestSettingsTemplate
    {
        public TestSettingsTemplate(XmlNode testSettingsNode)
        {
            if (testSettingsNode != null)
            {
                // Every flag except SplitterValidate goes straight to Convert.ToBoolean, so a null
                // text gives false but an empty or non-boolean text throws. Some property names
                // differ from their element names: for example, FiberCoreValidate reads
                // FiberCoreSizeValidate and ReflectanceDetectionThresholdValidate reads
                // ReflectanceLossValidate.
                this.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "Validate", true));
                this.IorValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "IORValidate", true));
                this.BackscatterValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "BackscatterValidate", true));
                this.FiberCoreValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "FiberCoreSizeValidate", true));
                this.HelixFactorValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "HelixFactorValidate", true));
                this.SpliceLossDetectionThresholdValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "SpliceLossValidate", true));
                this.ReflectanceDetectionThresholdValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "ReflectanceLossValidate", true));
                this.EndFiberDetectionThresholdValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testSettingsNode, "EndOfFiberValidate", true));
                string splitterValidateText = XmlOperations.GetValueFromNode(testSettingsNode, "SplitterValidate", true);
                // SplitterValidate alone is tolerant: null or empty text counts as false, so
                // templates without that element still load.
                this.SplitterDetectionThresholdValidate = !string.IsNullOrEmpty(splitterValidateText) ? Convert.ToBoolean(splitterValidateText) : false;
                // Wavelengths is created only here, so it is null when the section node is null
                // and empty when there are no Wavelength children.
                this.Wavelengths = new List<TestSettingWavelength>();

                // SelectNodes with a relative name matches only direct child elements called
                // Wavelength, not deeper descendants.
                XmlNodeList wavelengthNodeList = testSettingsNode.SelectNodes("Wavelength");
                
                if (wavelengthNodeList != null && wavelengthNodeList.Count > 0)
                {
                    foreach (XmlNode testParameterWavelengthNode in wavelengthNodeList)
                    {
                        var wavelength = new TestSettingWavelength(testParameterWavelengthNode);
                        if (wavelength != null)
                        {
                            this.Wavelengths.Add(wavelength);
                        }
                    }
                }
            }
        }

        internal bool ToValidate { get; }

        internal bool FiberCoreValidate { get; }

        internal bool IorValidate { get; }

        internal bool BackscatterValidate { get; }

        internal bool HelixFactorValidate { get; }

        internal bool SpliceLossDetectionThresholdValidate { get; }

        internal bool EndFiberDetectionThresholdValidate { get; }

        internal bool SplitterDetectionThresholdValidate { get; }

        internal bool ReflectanceDetectionThresholdValidate { get; }

        internal List<TestSettingWavelength> Wavelengths { get; }
    }

    /// <summary>
    /// One Wavelength element of the test settings section.
    /// </summary>
    public class TestSettingWavelength
    {
        private readonly XmlNode node;

        public TestSettingWavelength(XmlNode node)
        {
            this.node = node;
            // FiberCores is created before the null check, so it is never null, even for a null
            // node.
            this.FiberCores = new List<FiberCoreSize>();

            if (this.node != null)
            {
                if (this.WavelengthValue == null)
                    this.WavelengthValue = new ComplianceInfo<double>();
                
                // The wavelength number is parsed with the current culture and does not pass
                // through UpdateToLocalize, unlike the per-core values; a null text gives 0.
                this.WavelengthValue.ExpectedValue = Convert.ToDouble(XmlOperations.GetValueFromNode(this.node, "WavelengthValue", true));                
                
                if (this.SelectedFiberCoreSize == null)
                    this.SelectedFiberCoreSize = new ComplianceInfo<string>();

                this.SelectedFiberCoreSize.ExpectedValue = XmlOperations.GetValueFromNode(this.node, "SelectedFiberCore", true);

                XmlNodeList fiberCoreNodeList = this.node.SelectNodes("FiberCoreSize");

                if (fiberCoreNodeList != null && fiberCoreNodeList.Count > 0)
                {
                    foreach (XmlNode fiberCoreNode in fiberCoreNodeList)
                    {
                        var fiberCore = new FiberCoreSize(fiberCoreNode);
                        if (fiberCore != null)
                        {
                            this.FiberCores.Add(fiberCore);
                        }
                    }
                }
            }
        }

        public ComplianceInfo<double> WavelengthValue { get; set; }

        public ComplianceInfo<string> SelectedFiberCoreSize { get; set; }

        public List<FiberCoreSize> FiberCores { get; set; }
    }

    /// <summary>
    /// One fiber core option within a wavelength, read from a FiberCoreSize element.
    /// </summary>
    public class FiberCoreSize
    {
        private readonly XmlNode fiberCoreNode;

        public FiberCoreSize(XmlNode fiberCoreNode)
        {
            this.fiberCoreNode = fiberCoreNode;
            
            if (this.fiberCoreNode != null)
            {
                if (this.FiberCoreSizeValue == null)
                    this.FiberCoreSizeValue = new ComplianceInfo<string>();

                // The core size is kept as raw text, read from the Value child.
                this.FiberCoreSizeValue.ExpectedValue = XmlOperations.GetValueFromNode(this.fiberCoreNode, "Value", true);

                if (this.Ior == null)
                    this.Ior = new ComplianceInfo<double>();

                this.Ior.ExpectedValue = Convert.ToDouble(Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "IOR", true)));

                if (this.Backscatter == null)
                    this.Backscatter = new ComplianceInfo<double>();

                this.Backscatter.ExpectedValue = Convert.ToDouble(Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "Backscatter", true)));

                if (this.HelixFactor == null)
                    this.HelixFactor = new ComplianceInfo<double>();

                this.HelixFactor.ExpectedValue = Convert.ToDouble(Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "HelixFactor", true)));

                if (this.SpliceLossDetectionThreshold == null)
                    this.SpliceLossDetectionThreshold = new ComplianceInfo<double>();

                this.SpliceLossDetectionThreshold.ExpectedValue = Convert.ToDouble(Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "SpliceLossDetectionThreshold", true)));

                if (this.ReflectanceDetectionThreshold == null)
                    this.ReflectanceDetectionThreshold = new ComplianceInfo<double>();

                this.ReflectanceDetectionThreshold.ExpectedValue = Convert.ToDouble(Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "ReflectanceDetectionThreshold", true)));

                if (this.EndOfFiberDetectionThreshold == null)
                    this.EndOfFiberDetectionThreshold = new ComplianceInfo<double>();

                this.EndOfFiberDetectionThreshold.ExpectedValue = Convert.ToDouble(Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "EndOfFiberDetectionThreshold", true)));

                if (this.SplitterDetectionThreshold == null)
                    this.SplitterDetectionThreshold = new ComplianceInfo<double>();

                var splitterThresholdText = Common.HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(this.fiberCoreNode, "SplitterDetectionThreshold", true));
                this.SplitterDetectionThreshold.ExpectedValue = !string.IsNullOrEmpty(splitterThresholdText) ? Convert.ToDouble(splitterThresholdText) : 0;
            }
        }

        internal ComplianceInfo<string> FiberCoreSizeValue { get; set; }

        internal ComplianceInfo<double> Ior { get; set; }

        internal ComplianceInfo<double> Backscatter { get; set; }

        internal ComplianceInfo<double> HelixFactor { get; set; }

        internal ComplianceInfo<double> SpliceLossDetectionThreshold { get; set; }

        internal ComplianceInfo<double> ReflectanceDetectionThreshold { get; set; }

        internal ComplianceInfo<double> EndOfFiberDetectionThreshold { get; set; }

        internal ComplianceInfo<double> SplitterDetectionThreshold { get; set; }
    }
}
