/*
 * Checks the link definition stored in an OLM measurement file against the values a template
 * expects, and collects every mismatch as a validation result. Validate takes the first entry of
 * fileData.Measures and resolves the measurement, custom elements and link elements from it. It
 * then runs the ICert and splitter checks according to the template's ToValidate flags, and always
 * runs the custom element list comparison. Scalar checks go through ValidateFields into
 * ValidateInformation, which switches on the OlmLinkDefinition kind and compares display strings.
 * Text mismatches go into the returned list, while custom elements whose stored bytes differ are
 * decoded as images and appended to the caller's imageResults list.
 */
namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using Ralsanex.Compliance.Common;
    using Ralsanex.Olm;
    using Settings = Ralsanex.Olm.Settings;
    using Ralsanex.Otdr;

    /// <summary>
    /// Class will validate the OLM LinkDefinition data.
    /// </summary>
    internal class OlmLinkDefinitionValidator
    {
        #region ICert related enum

        /// <summary>
        /// Different OLM LinkDefinition which need to be validated.
        /// </summary>
        private enum OlmLinkDefinition
        {
            /// <summary>
            /// Fiber type.
            /// </summary>
            FiberType,

            /// <summary>
            /// Number of connection.
            /// </summary>
            Connection,

            /// <summary>
            /// Number of splices.
            /// </summary>
            Splices,

            /// <summary>
            /// Custom element.
            /// </summary>
            CustomElement,

            /// <summary>
            /// SplitterRatio e.g. 1:2 or 1:32
            /// </summary>
            SplitterRatioStage1,

            /// <summary>
            /// SplitterRatio e.g. 1:2 or 1:32
            /// </summary>
            SplitterRatioStage2,

            /// <summary>
            /// SplitterRatio e.g. 1:2 or 1:32
            /// </summary>
            SplitterRatioStage3,

            /// <summary>
            /// Unbalanced Splitter
            /// </summary>
            UnbalancedSplitter
        }
        #endregion

        /// <summary>
        /// Validates the input object.
        /// </summary>
        /// <param name="linkDefinitionTemplate">LinkDefinition object from template file.</param>
        /// <param name="fileData">File data object.</param>
        /// <param name="fileName">FileName</param>
        /// <param name="fileType">FileType.</param>
        /// <param name="resourceManager">Resource manger</param>
        /// <param name="imageResults">Image related validation results</param>
        /// <param name="measurementType">iOLM Measurement Type</param>
        /// <returns>Validation results</returns>
        internal static List<ValidatorResults> Validate(LinkDefinitionTemplate linkDefinitionTemplate, OlmData fileData, string fileName, string fileType, ResourceManager resourceManager, List<ImageValidatorResults> imageResults, string measurementType)
        {
            // Only text mismatches are collected here and returned. Image mismatches are appended
            // to the caller-supplied imageResults list instead, so the caller must read both lists
            // to see every failure.
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();
            CustomElementCollection measurementCustomElement = null;
            LinkElementCollection linkElements = null;
            OlmMeasurement measurement = null;
            // Only the first measure is inspected. For a bidirectional file, the scalar checks use
            // its A-to-B measurement, but the custom elements and link elements come from the
            // bidirectional container itself rather than from MeasurementAB.
            if (fileData.Measures[0] is OlmBidirectionalMeasurement specificMeasurement)
            {
                measurement = specificMeasurement.MeasurementAB;
                measurementCustomElement = specificMeasurement.CustomElements;
                linkElements = specificMeasurement.LinkElements;
            }
            else if (fileData.Measures[0] is OlmMeasurement olmMeasurement)
            {
                measurement = olmMeasurement;
                measurementCustomElement = olmMeasurement.CustomElements;
                linkElements = olmMeasurement.LinkElements;
            }

            // If the first measure is neither a bidirectional nor a plain OLM measurement,
            // measurement stays null, no check runs, and an empty list is returned.
            if (measurement != null)
            {
                // Fiber type, connection count, splice count and the selected custom element are
                // checked only when the template enables ICert validation; each check adds at most
                // one result.
                if (linkDefinitionTemplate.ICertParameter.ToValidate)
                {
                    ValidateFields(validatorResults, OlmLinkDefinition.FiberType, linkDefinitionTemplate.ICertParameter.FiberType, measurement, fileName, fileType, resourceManager);
                    ValidateFields(validatorResults, OlmLinkDefinition.Connection, linkDefinitionTemplate.ICertParameter.Connections, measurement, fileName, fileType, resourceManager);
                    ValidateFields(validatorResults, OlmLinkDefinition.Splices, linkDefinitionTemplate.ICertParameter.Splices, measurement, fileName, fileType, resourceManager);
                    // Unlike the per-element list check below, this compares only the single
                    // custom element selected in the template against the measured element that
                    // contributes to maximum link loss.
                    ValidateCustomElementField(validatorResults, OlmLinkDefinition.CustomElement, linkDefinitionTemplate.ICertParameter.CustomElement, measurementCustomElement, fileName, fileType);
                }

                // The two splitter branches are mutually exclusive: a non-empty unbalanced
                // splitter expectation replaces the three per-stage ratio checks with one
                // comparison of the whole splitter description.
                if (linkDefinitionTemplate.SplitterParameter.ToValidate)
                {
                    if (string.IsNullOrEmpty(linkDefinitionTemplate.SplitterParameter.UnbalancedSplitter.ExpectedValue))
                    {
                        ValidateFields(validatorResults, OlmLinkDefinition.SplitterRatioStage1, linkDefinitionTemplate.SplitterParameter.SplitterRatioStage1, measurement, fileName, fileType, resourceManager);
                        ValidateFields(validatorResults, OlmLinkDefinition.SplitterRatioStage2, linkDefinitionTemplate.SplitterParameter.SplitterRatioStage2, measurement, fileName, fileType, resourceManager);
                        ValidateFields(validatorResults, OlmLinkDefinition.SplitterRatioStage3, linkDefinitionTemplate.SplitterParameter.SplitterRatioStage3, measurement, fileName, fileType, resourceManager);
                    }
                    else
                    {
                        ValidateFields(validatorResults, OlmLinkDefinition.UnbalancedSplitter, linkDefinitionTemplate.SplitterParameter.UnbalancedSplitter, measurement, fileName, fileType, resourceManager);
                    }
                }

                // This runs outside both ToValidate blocks. Template and measured custom elements
                // are therefore compared even when ICert validation is switched off, always using
                // the ICertParameter custom element list.
                ValidateCustomElementList(validatorResults, imageResults, OlmLinkDefinition.CustomElement, linkDefinitionTemplate.ICertParameter.CustomElement, measurementCustomElement, fileName, fileType, linkElements, measurement, measurementType);
            }

            return validatorResults;
        }

        /// <summary>
        /// Validate Custom Elements
        /// </summary>
        /// <param name="validatorResults">Validator results</param>
        /// <param name="imageValidatorResults">Validator results</param>
        /// <param name="olmLinkDefinition">Measured ILS and expected ILS</param>
        /// <param name="customElement">Expected Custom element list</param>
        /// <param name="customElements">Measured Custom element list</param>
        /// <param name="fileName">File name</param>
        /// <param name="fileType">File type</param>
        /// <param name="linkElements">measured link elements</param>
        /// <param name="measurement">measured measurement</param>
        /// <param name="measurementType">iOLM Measurement Type</param>
        private static void ValidateCustomElementList(List<ValidatorResults> validatorResults, List<ImageValidatorResults> imageValidatorResults, OlmLinkDefinition olmLinkDefinition,
        CustomElement customElement, CustomElementCollection customElements, string fileName, string fileType, LinkElementCollection linkElements, OlmMeasurement measurement, string measurementType)
        {
            // Holds the auto-correct text for the element currently being reported; each branch
            // below assigns it before building a result.
            string autoCorrectStatus;

            // First pass, over the template's elements: each is matched to the first measured
            // element whose Name equals its Caption. Matching is exact, so a difference in case or
            // spacing counts as a missing element.
            foreach (CustomElementProperties validatorCustomElement in customElement.CustomElements)
            {
                Ralsanex.Olm.CustomElement measuremnetCustomElement = customElements.FirstOrDefault(ele => ele.Name == validatorCustomElement.Caption);

                if (measuremnetCustomElement != null)
                {
                    // A template element of unbalanced splitter type on a measurement that cannot
                    // take a custom unbalanced splitter is Uncorrectable. Otherwise, the element
                    // is Uncorrectable only if a link element already refers to it by name. For
                    // example, an element placed on the link gives Uncorrectable, and one that is
                    // merely defined gives Correctable.
                    if (validatorCustomElement.Type.Equals(LinkElementType.UnbalancedSplitter.ToString()) && !IsCustomUnbalancedSplitterSupported(measurement, measurementType))
                    {
                        autoCorrectStatus = Common.Properties.Resources.Uncorrectable;
                    }
                    else
                    {
                        autoCorrectStatus = IsElementPresentOnLink(linkElements, measuremnetCustomElement.Name) ? Common.Properties.Resources.Uncorrectable : Common.Properties.Resources.Correctable;
                    }

                    // The measured enum type is turned into its name and compared with the
                    // template's type string. A type mismatch is reported as text, and the
                    // element's data is not compared at all.
                    if (!measuremnetCustomElement.Type.ToString().Equals(validatorCustomElement.Type))
                    {
                        ValidatorResults validatorResult = new ValidatorResults()
                        {
                            ActualValue = measuremnetCustomElement.Type.ToString(),
                            ExpectedValue = validatorCustomElement.Type,
                            FailedTopic = OLM.Properties.Resources.Custom_Element,
                            Parameter = validatorCustomElement.Caption,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = autoCorrectStatus
                        };
                        validatorResults.Add(validatorResult);
                    }
                    else if (!CompareCustomElementData(measuremnetCustomElement.Datas, validatorCustomElement.Datas))
                    {
                        // Only the first data entry of each side is decoded as an image, so both
                        // elements must have at least one entry whose bytes are a decodable image.
                        System.Drawing.Image actualImage, expectedImage;

                        // Image.FromStream keeps a dependency on its stream. Copying into a new
                        // Bitmap inside the using blocks gives an image that stays valid after the
                        // stream and the decoded image are disposed.
                        using (MemoryStream memoryStreamActualValue = new MemoryStream(measuremnetCustomElement.Datas[0].Data))
                        using (System.Drawing.Image decodedActualImage = System.Drawing.Image.FromStream(memoryStreamActualValue))
                        {
                            actualImage = new System.Drawing.Bitmap(decodedActualImage);
                        }

                        using (MemoryStream memoryStreamExpectedValue = new MemoryStream(validatorCustomElement.Datas[0].Data))
                        using (System.Drawing.Image decodedExpectedImage = System.Drawing.Image.FromStream(memoryStreamExpectedValue))
                        {
                            expectedImage = new System.Drawing.Bitmap(decodedExpectedImage);
                        }

                        // The mismatched pair is stored as images in the separate image result
                        // list, carrying the same topic, caption, file name and auto-correct
                        // status as a text result would.
                        ImageValidatorResults validatorResult = new ImageValidatorResults()
                        {
                            ActualValue = actualImage,
                            ExpectedValue = expectedImage,
                            FailedTopic = OLM.Properties.Resources.Custom_Element,
                            Parameter = validatorCustomElement.Caption,
                            Type = "iOLM",
                            Problem = Path.GetFileName(fileName),
                            AutoCorrectStatus = autoCorrectStatus
                        };
                        imageValidatorResults.Add(validatorResult);
                    }
                }
                else
                {
                    // The element is missing from the measurement, so link placement cannot apply.
                    // Only the unsupported unbalanced splitter case makes it Uncorrectable.
                    autoCorrectStatus = validatorCustomElement.Type.Equals(LinkElementType.UnbalancedSplitter.ToString()) && !IsCustomUnbalancedSplitterSupported(measurement, measurementType)
                        ? Common.Properties.Resources.Uncorrectable : Common.Properties.Resources.Correctable;

                    // A missing element is reported with an empty actual value and the template
                    // caption as the expected value.
                    ValidatorResults validatorResult = new ValidatorResults()
                    {
                        ActualValue = string.Empty,
                        ExpectedValue = validatorCustomElement.Caption,
                        FailedTopic = OLM.Properties.Resources.Custom_Element,
                        Parameter = OLM.Properties.Resources.Custom_Element_Not_Defined,
                        Type = "iOLM",
                        Problem = Path.GetFileName(fileName),
                        AutoCorrectStatus = autoCorrectStatus
                    };

                    validatorResults.Add(validatorResult);
                }
            }

            // Second pass, over the measured elements: it finds elements whose name matches no
            // template caption. These are extras in the file and are reported with the name as the
            // actual value and an empty expected value.
            foreach (Ralsanex.Olm.CustomElement measuremnetCustomElement in customElements.Where(measurementCustomElement => customElement.CustomElements.All(ele => ele.Caption != measurementCustomElement.Name)))
            {
                // For an extra element, both reasons apply: an unbalanced splitter the measurement
                // cannot support, or an element already used by a link element, makes it
                // Uncorrectable; otherwise it is Correctable.
                autoCorrectStatus = (measuremnetCustomElement.Type == LinkElementType.UnbalancedSplitter && !IsCustomUnbalancedSplitterSupported(measurement, measurementType)) || IsElementPresentOnLink(linkElements, measuremnetCustomElement.Name) ? Common.Properties.Resources.Uncorrectable : Common.Properties.Resources.Correctable;

                ValidatorResults validatorResult = new ValidatorResults()
                {
                    ActualValue = measuremnetCustomElement.Name,
                    ExpectedValue = string.Empty,
                    FailedTopic = OLM.Properties.Resources.Custom_Element,
                    Parameter = OLM.Properties.Resources.Custom_Element_Not_Defined,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = autoCorrectStatus
                };

                validatorResults.Add(validatorResult);
            }
        }

        /// <summary>
        /// Is Custom Unbalanced Splitter present in the given measurement
        /// </summary>
        /// <param name="measurement">measured measurement</param>
        /// <param name="measurementType">measurement type</param>
        /// <returns> True if Custom Unbalanced Splitter supported, else false</returns>
        private static bool IsCustomUnbalancedSplitterSupported(OlmMeasurement measurement, string measurementType)
        {
            // A BDR measurement type, or any measurement with a topology, counts as an unbalanced
            // splitter measurement. In that case custom unbalanced splitters are never supported.
            var isUnbalancedSplitterMeasurement = measurementType.Equals("iOLM BDR") || IsUnbalancedSplitterMeasurement(measurement);

            // For the configuration measurement type, multimode does not matter. For every other
            // type, a multimode measurement also blocks support. For example, a non-configuration
            // type with no topology and IsMultiMode true returns false, while the same measurement
            // with IsMultiMode false returns true.
            if (measurementType.Equals(OLM.Properties.Resources.MeasurementTypeIOLM_Config))
            {
                return !isUnbalancedSplitterMeasurement;
            }

            return !isUnbalancedSplitterMeasurement && !measurement.IsMultiMode;
        }

        /// <summary>
        /// Checks if the measurement includes link elements that allow Unbalanced Splitter
        /// </summary>
        /// <param name="measurement">measured measurement</param>
        /// <returns>True if the measurement includes link elements that allow Unbalanced Splitter, else false</returns>
        private static bool IsUnbalancedSplitterMeasurement(OlmMeasurement measurement)
        {
            // The parameter is already an OlmMeasurement, so the type test only rejects null. The
            // result is true exactly when a non-null measurement has a non-null Topology, whatever
            // that topology contains.
            if (measurement is OlmMeasurement olmMeasurement && olmMeasurement.Topology != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares custom element porperties
        /// </summary>
        /// <param name="datas1">Custom Element properties of parameter 1</param>
        /// <param name="datas2">Custom Element properties of parameter 2</param>
        /// <returns>True if custom element properties of parameter 1 and parameter 2 are equal, else false</returns>
        private static bool CompareCustomElementData(CustomElementDataCollection datas1, CustomElementDataCollection datas2)
        {
            // Collections of different sizes are unequal at once. Two empty collections compare
            // equal.
            if (datas1.Count != datas2.Count)
            {
                return false;
            }

            // Custom element property has the same length, compare property byte to byte
            for (int i = 0; i < datas1.Count; i++)
            {
                // Entries are paired by index, so the same entries in a different order compare
                // unequal. Within each pair, the lengths must match before bytes are compared. For
                // example, {1,2} against {1,3} fails at j = 1.
                if (datas1[i].Data.Length != datas2[i].Data.Length)
                {
                    return false;
                }

                for (int j = 0; j < datas1[i].Data.Length; j++)
                {
                    if (datas1[i].Data[j] != datas2[i].Data[j])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if the element is present on the link
        /// </summary>
        /// <param name="linkElements">Link elements</param>
        /// <param name="elementName">name of the element</param>
        /// <returns>True if element is present, else false</returns>
        private static bool IsElementPresentOnLink(LinkElementCollection linkElements, string elementName)
        {
            // Returns true if any link element names this custom element, using exact ordinal
            // string equality. An empty link element collection gives false.
            return linkElements.Any(ele => ele.CustomElementName == elementName);
        }

        /// <summary>
        /// Validates the custom element field of the ICertParameter.
        /// </summary>
        /// <param name="validatorResults">Validator results.</param>
        /// <param name="olmLinkDefinition">Measured ILS and expected ILS.</param>
        /// <param name="customElement">Expected Custom element.</param>
        /// <param name="customElements">Measured Custom element.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileType">File type.</param>
        private static void ValidateCustomElementField(List<ValidatorResults> validatorResults, OlmLinkDefinition olmLinkDefinition,
            CustomElement customElement, CustomElementCollection customElements, string fileName, string fileType)
        {
            // Delegates directly to ValidateCustomElement, passing on only the results list, the
            // expected element, the measured collection and the file name.
            ValidateCustomElement(validatorResults, customElement, customElements, fileName);
        }

        /// <summary>
        /// Checks the custom element against the expected information.
        /// </summary>
        /// <param name="validatorResults">Validator results.</param>
        /// <param name="customElement">Custom element expected result.</param>
        /// <param name="customElements">Custom elements measured results.</param>
        /// <param name="fileName">Name of the file.</param>
        private static void ValidateCustomElement(List<ValidatorResults> validatorResults, CustomElement customElement, CustomElementCollection customElements, string fileName)
        {
            // A measuredValue that stays null means no mismatch and no result. The status starts
            // as Uncorrectable and becomes Correctable only for a count mismatch on an element
            // whose name matches.
            string measuredValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string autoCorrectStatus = Common.Properties.Resources.Uncorrectable;

            // When the template has no custom element, or none is selected, nothing is compared or
            // reported.
            if (customElement != null && customElement.SelectedCustomElement != null)
            {
                expectedValue = customElement.SelectedCustomElement.Caption;
                // The measured selection is the first element, in collection order, with a
                // positive NumberUsedForMaximumLinkLoss. It is null when no element has a positive
                // count.
                Ralsanex.Olm.CustomElement measuredValues = GetSelectedCustomElement(customElements);

                if (measuredValues != null)
                {
                    var measuredCustomElementName = measuredValues.Name;

                    // A name mismatch is reported first and stays Uncorrectable; the counts are
                    // compared only when the names agree.
                    if (expectedValue != measuredCustomElementName)
                    {
                        measuredValue = measuredCustomElementName;
                        parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, OLM.Properties.Resources.Custom_Element);
                    }
                    else
                    {
                        // The expected and measured variables are reused to hold counts as
                        // strings. For example, a template value of 2 against a measured 3 gives
                        // "2" versus "3", which is reported as a Correctable mismatch naming the
                        // element.
                        expectedValue = customElement.Value.ToString();
                        measuredCustomElementName = measuredValues.NumberUsedForMaximumLinkLoss.ToString();

                        if (expectedValue != measuredCustomElementName)
                        {
                            measuredValue = measuredCustomElementName;
                            parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, string.Format(OLM.Properties.Resources.NumberOfCustomElement, measuredValues.Name));
                            autoCorrectStatus = Common.Properties.Resources.Correctable;
                        }
                    }
                }
                else
                {
                    // With no measured element in use, the template caption is compared with the
                    // localized no-custom-element text. A mismatch is reported unless the template
                    // caption equals that text.
                    var measuredCustomElementName = OLM.Properties.Resources.NoCustomElement;

                    if (expectedValue != measuredCustomElementName)
                    {
                        measuredValue = measuredCustomElementName;
                        parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, OLM.Properties.Resources.Custom_Element);
                    }
                }
            }

            if (measuredValue != null)
            {
                ValidatorResults validatorResult = new ValidatorResults()
                {
                    ActualValue = measuredValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = OLM.Properties.Resources.LINK_DEFINITION,
                    Parameter = parameter,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = autoCorrectStatus
                };

                validatorResults.Add(validatorResult);
            }
        }

        /// <summary>
        /// Checks that the measured number of custom element is expected.
        /// </summary>
        /// <param name="validatorResults">Validator results.</param>
        /// <param name="customElement">Custom element expected result.</param>
        /// <param name="measurement">Measured Custom element.</param>
        /// <param name="fileName">Name of the file.</param>
        private static void ValidateCustomElementNumber(List<ValidatorResults> validatorResults, CustomElement customElement, OlmMeasurement measurement, string fileName)
        {
            // Compares how many custom elements the template lists with how many the measurement
            // holds, both as strings, and adds at most one result. This result has no
            // AutoCorrectStatus set.
            ValidatorResults validatorResult = null;
            string measuredValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string measuredCustomElementName = string.Empty;

            // Nothing is reported when the template or its element list is null. This reads
            // measurement.CustomElements, so the measurement must not be null.
            if (customElement != null && customElement.CustomElements != null)
            {
                expectedValue = customElement.CustomElements.Count.ToString();
                measuredCustomElementName = measurement.CustomElements.Count.ToString();

                if (expectedValue != measuredCustomElementName)
                {
                    measuredValue = measuredCustomElementName;
                    parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, OLM.Properties.Resources.NumberOfCustomElement);
                }

                if (measuredValue != null)
                {
                    validatorResult = new ValidatorResults()
                    {
                        ActualValue = measuredValue,
                        ExpectedValue = expectedValue,
                        FailedTopic = OLM.Properties.Resources.LINK_DEFINITION,
                        Parameter = parameter,
                        Type = "iOLM",
                        Problem = Path.GetFileName(fileName)
                    };

                    validatorResults.Add(validatorResult);
                }
            }
        }

        /// <summary>
        /// Gets the selected custom element.
        /// </summary>
        /// <param name="customElements">Custom elements measured results.</param>
        /// <returns>Selected custom element.</returns>
        private static Ralsanex.Olm.CustomElement GetSelectedCustomElement(CustomElementCollection customElements)
        {
            // Returns the first element, in collection order, whose NumberUsedForMaximumLinkLoss
            // is above zero. It returns null for a null or empty collection, or when every count
            // is zero or negative.
            if (customElements != null && customElements.Count > 0)
            {
                foreach (Ralsanex.Olm.CustomElement element in customElements)
                {
                    if (element.NumberUsedForMaximumLinkLoss > 0)
                    {
                        return element;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Validates the all LinkDefinition fields.
        /// </summary>
        /// <typeparam name="T">Type of the input value.</typeparam>
        /// <param name="validatorResults">Validator results.</param>
        /// <param name="olmLinkDefinition">Type of ICert.</param>
        /// <param name="complianceInfo">ICert information.</param>
        /// <param name="measurement">Measurement results.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileType">File type.</param>
        /// <param name="resourceManager">Resource manger</param>
        private static void ValidateFields<T>(List<ValidatorResults> validatorResults, OlmLinkDefinition olmLinkDefinition, ComplianceInfo<T> complianceInfo,
            OlmMeasurement measurement, string fileName, string fileType, ResourceManager resourceManager)
        {
            // ValidateInformation returns null when the values agree or when the kind is not
            // handled, so only real mismatches are added.
            ValidatorResults validatorResult = ValidateInformation(olmLinkDefinition, complianceInfo, measurement, fileName, fileType, resourceManager);

            if (validatorResult != null)
            {
                validatorResults.Add(validatorResult);
            }
        }

        /// <summary>
        /// Validates the all specific type of LinkDefinition.
        /// </summary>
        /// <typeparam name="T">Type of the compliance information.</typeparam>
        /// <param name="linkDefinition">Link Definition.</param>
        /// <param name="complianceInfo">Compliance information.</param>
        /// <param name="measurement">Measurement results.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileType">File type.</param>
        /// <param name="resourceManager">Resource manger</param>
        /// <returns>Validation results.</returns>
        private static ValidatorResults ValidateInformation<T>(OlmLinkDefinition linkDefinition, ComplianceInfo<T> complianceInfo, OlmMeasurement measurement, string fileName, string fileType, ResourceManager resourceManager)
        {
            // All comparisons below work on strings. measuredValue is set only on a mismatch, and
            // that decides whether a result is built at the end.
            ValidatorResults validatorResult = null;
            string measuredValue = null;
            string expectedValue = null;
            string parameter = string.Empty;
            string measuredAutoCorrectStatus;

            // Only fiber type, connections, splices, the three splitter stages and the unbalanced
            // splitter are handled. Any other kind, such as CustomElement, falls through with
            // measuredValue null and yields no result.
            switch (linkDefinition)
            {
                case OlmLinkDefinition.FiberType:

                    // The fiber type check is skipped silently when there are no OTDR parameters,
                    // or when the first one has no physical fiber characteristics.
                    if (measurement.OtdrParameters != null && measurement.OtdrParameters.Count > 0)
                    {
                        PhysicalFiberCharacteristics physicalFiber = measurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics;

                        if (physicalFiber != null)
                        {
                            // An empty expected value falls back to the default fiber type. Both
                            // sides are turned into localized display strings before comparing, so
                            // the comparison is between display texts, not enum values.
                            if (!string.IsNullOrEmpty(complianceInfo.ExpectedValue.ToString()))
                            {
                                expectedValue = GetFiberTypeAsString(complianceInfo.ExpectedValue.ToString(), resourceManager);
                            }
                            else
                            {
                                expectedValue = GetFiberTypeAsString(Settings.DefaultValues.DefaultFiberType, resourceManager);
                            }

                            // Only an iCERT measurement uses its recorded fiber type. Any other
                            // measurement is treated as having the default type, so it fails only
                            // when the template expects something else.
                            var measuredFiberType = measurement.IsiCERT ? GetFiberTypeAsString(physicalFiber.FiberTypes, resourceManager) : GetFiberTypeAsString(Settings.DefaultValues.DefaultFiberType, resourceManager);

                            if (expectedValue != measuredFiberType)
                            {
                                measuredValue = measuredFiberType;
                                parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, OLM.Properties.Resources.Fiber_type);
                            }
                        }
                    }

                    break;

                case OlmLinkDefinition.Connection:
                    // Counts are compared through ToString. For example, an expected value of 2
                    // against 4 connectors used for maximum link loss reports "4" as the actual
                    // and "2" as the expected value.
                    expectedValue = complianceInfo.ExpectedValue.ToString();
                    var measuredNoofConnections = measurement.NumberOfConnectorsUsedForMaximumLinkLoss.ToString();

                    if (expectedValue != measuredNoofConnections)
                    {
                        measuredValue = measuredNoofConnections;
                        parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, OLM.Properties.Resources.NumberOfConnections);
                    }

                    break;

                case OlmLinkDefinition.Splices:
                    expectedValue = complianceInfo.ExpectedValue.ToString();
                    // Same string comparison as for connections, using the splice count that feeds
                    // the maximum link loss.
                    var measuredNoofSplices = measurement.NumberOfSplicesUsedForMaximumLinkLoss.ToString();

                    if (expectedValue != measuredNoofSplices)
                    {
                        measuredValue = measuredNoofSplices;
                        parameter = string.Format(OLM.Properties.Resources.Certification_Parameter, OLM.Properties.Resources.NumberOfSplices);
                    }

                    break;

                case OlmLinkDefinition.SplitterRatioStage1:
                    expectedValue = complianceInfo.ExpectedValue.ToString();
                    // Stage ratios are read from the measurement's ExpectedLinkElements, not from
                    // its Topology. A template value of "None" matches only when the stage does
                    // not exist.
                    var splitterRatioValue1 = GetSplitterRatioValue(OlmLinkDefinition.SplitterRatioStage1, measurement.ExpectedLinkElements);

                    if (expectedValue != splitterRatioValue1)
                    {
                        // The literal "None" is replaced by its localized text only after the
                        // mismatch has been found, so the comparison itself always uses the
                        // untranslated word.
                        SetLocalizeValuesForNone(ref expectedValue, ref splitterRatioValue1);
                        measuredValue = splitterRatioValue1;
                        parameter = OLM.Properties.Resources.Splitter_ratio_stage1;
                    }

                    break;

                case OlmLinkDefinition.SplitterRatioStage2:
                    expectedValue = complianceInfo.ExpectedValue.ToString();
                    // Stage 2 is the second element after the order is reversed, and it is always
                    // shown with a "1:" prefix.
                    var splitterRatioValue2 = GetSplitterRatioValue(OlmLinkDefinition.SplitterRatioStage2, measurement.ExpectedLinkElements);

                    if (expectedValue != splitterRatioValue2)
                    {
                        SetLocalizeValuesForNone(ref expectedValue, ref splitterRatioValue2);
                        measuredValue = splitterRatioValue2;
                        parameter = OLM.Properties.Resources.Splitter_ratio_stage2;
                    }

                    break;

                case OlmLinkDefinition.SplitterRatioStage3:
                    expectedValue = complianceInfo.ExpectedValue.ToString();
                    // Stage 3 is the third element after reversal; fewer than three elements gives
                    // "None".
                    var splitterRatioValue3 = GetSplitterRatioValue(OlmLinkDefinition.SplitterRatioStage3, measurement.ExpectedLinkElements);

                    if (expectedValue != splitterRatioValue3)
                    {
                        SetLocalizeValuesForNone(ref expectedValue, ref splitterRatioValue3);
                        measuredValue = splitterRatioValue3;
                        parameter = OLM.Properties.Resources.Splitter_ratio_stage3;
                    }

                    break;

                case OlmLinkDefinition.UnbalancedSplitter:
                    expectedValue = complianceInfo.ExpectedValue.ToString();
                    // The whole topology splitter description is compared as one exact string. Any
                    // difference in order, separator, tag or ratio produces a single mismatch.
                    var unbalancedSplitters = GetUnbalancedSplitters(measurement);

                    if (expectedValue != unbalancedSplitters)
                    {
                        measuredValue = unbalancedSplitters;
                        parameter = OLM.Properties.Resources.UnbalancedSplitter;
                    }
                    break;
            }

            if (measuredValue != null)
            {
                // The auto-correct status depends only on the measurement, not on which field
                // failed. Every field mismatch from one measurement therefore gets the same
                // status.
                measuredAutoCorrectStatus = GetAutoCorrectStatus(measurement);

                validatorResult = new ValidatorResults()
                {
                    ActualValue = measuredValue,
                    ExpectedValue = expectedValue,
                    FailedTopic = OLM.Properties.Resources.LINK_DEFINITION,
                    Parameter = parameter,
                    Type = "iOLM",
                    Problem = Path.GetFileName(fileName),
                    AutoCorrectStatus = measuredAutoCorrectStatus
                };
            }

            return validatorResult;
        }

        /// <summary>
        ///  Gets the measured Unbalanced Splitter description
        /// </summary>
        /// <param name="measurement">Measured values</param>
        /// <returns>Measured values of Unbalanced Splitter</returns>
        internal static string GetUnbalancedSplitters(OlmMeasurement measurement)
        {
            // Builds a description of the splitters in the measurement's topology, in topology
            // order and separated by " | ". It returns an empty string when there is no topology,
            // no link element list or no splitter element.
            string measuredValue = string.Empty;

            if (measurement.Topology?.LinkElements != null)
            {
                // Only standard and unbalanced splitters add text; every other link element type
                // is skipped without adding a separator.
                foreach (LinkElement linkElement in measurement.Topology?.LinkElements)
                {
                    if (linkElement.Type == LinkElementType.Splitter)
                    {
                        if (!string.IsNullOrEmpty(measuredValue))
                        {
                            measuredValue += " | ";
                        }

                        // A standard splitter is written as "Stand.-" followed by its
                        // SplitterRatio. For example, SplitterRatio 8 gives "Stand.-8".
                        measuredValue += string.Format("Stand.-{0}", linkElement.SplitterRatio);
                    }
                    else if (linkElement.Type == LinkElementType.UnbalancedSplitter)
                    {
                        if (!string.IsNullOrEmpty(measuredValue))
                        {
                            measuredValue += " | ";
                        }

                        // An unbalanced splitter uses its Tag when one is set, otherwise its Ratio
                        // times 100. For example, Tag "A" with SplitterRatio 2 gives "A-2", so the
                        // whole value might read "Stand.-8 | A-2". The numbers are formatted with
                        // the current culture.
                        measuredValue += string.IsNullOrEmpty(linkElement.Tag) ?
                            string.Format("{0}-{1}", linkElement.Ratio * 100, linkElement.SplitterRatio) :
                            string.Format("{0}-{1}", linkElement.Tag, linkElement.SplitterRatio);
                    }
                }
            }

            return measuredValue;
        }

        /// <summary>
        /// Gets the auto correct status of the fault
        /// </summary>
        /// <param name="measurement">measurement</param>
        /// <returns>auto correct status</returns>
        private static string GetAutoCorrectStatus(OlmMeasurement measurement)
        {
            // Correctable only for an iCERT measurement whose topology has no link elements. A
            // null Topology or null list makes the lifted comparison null > 0 false, which also
            // gives Correctable. A non-iCERT measurement is always Uncorrectable.
            return measurement.IsiCERT ? measurement.Topology?.LinkElements?.Count > 0 ? Common.Properties.Resources.Uncorrectable : Common.Properties.Resources.Correctable : Common.Properties.Resources.Uncorrectable;
        }

        /// <summary>
        /// Set localized values for None
        /// </summary>
        /// <param name="expectedValue">Expected value of ILS</param>
        /// <param name="measureValue">Measured value of ILS</param>
        private static void SetLocalizeValuesForNone(ref string expectedValue, ref string measureValue)
        {
            // Handles the literal "None" that GetSplitterRatioValue returns for a missing stage,
            // or that a template gives, so that both sides show the same localized word in the
            // result.
            if (measureValue.Equals("None"))
            {
                measureValue = OLM.Properties.Resources.None;
            }

            if (expectedValue.Equals("None"))
            {
                expectedValue = OLM.Properties.Resources.None;
            }
        }

        /// <summary>
        /// Gets the fiber type as string.
        /// </summary>
        /// <param name="defaultFiberType">Fiber type value.</param>
        /// <param name="resourceManager">Resource manger</param>
        /// <returns>Fiber type as string.</returns>
        private static string GetFiberTypeAsString(FiberTypes defaultFiberType, ResourceManager resourceManager)
        {
            // Multimode types pass their code and core diameter into the MultimodeString resource
            // format, and singlemode types pass only their code into SinglemodeString. For
            // example, OM1 gives the code "OM1" with "62.5 µm". Unspecified and any other value
            // map to the Unspecified resource.
            switch (defaultFiberType)
            {
                case FiberTypes.OM1:
                    return string.Format(resourceManager.GetString("MultimodeString"), "OM1", "62.5 µm");
                case FiberTypes.OM2:
                    return string.Format(resourceManager.GetString("MultimodeString"), "OM2", "50 µm");
                case FiberTypes.OM3:
                    return string.Format(resourceManager.GetString("MultimodeString"), "OM3", "50 µm");
                case FiberTypes.OM4:
                    return string.Format(resourceManager.GetString("MultimodeString"), "OM4", "50 µm");
                case FiberTypes.OS1:
                    return string.Format(resourceManager.GetString("SinglemodeString"), "OS1");
                case FiberTypes.OS2:
                    return string.Format(resourceManager.GetString("SinglemodeString"), "OS2");
                case FiberTypes.Unspecified:
                default:
                    return resourceManager.GetString("Unspecified");
            }
        }

        /// <summary>
        /// Gets the fiber type as string.
        /// </summary>
        /// <param name="fiberTypeValue">Fiber type value as string.</param>
        /// <param name="resourceManager">Resource manger</param>
        /// <returns>Fiber type as string.</returns>
        private static string GetFiberTypeAsString(string fiberTypeValue, ResourceManager resourceManager)
        {
            // Enum.TryParse is case-sensitive and also accepts numeric strings. If parsing fails,
            // fiberTypes keeps the enum's default value, which is then formatted like any other
            // value, and no error is reported.
            Enum.TryParse<FiberTypes>(fiberTypeValue, out var fiberTypes);
            return GetFiberTypeAsString(fiberTypes, resourceManager);
        }

        /// <summary>
        /// Gets the splitter ratio value.
        /// </summary>
        /// <param name="splitterRatioStage">The splitter ratio stage.</param>
        /// <param name="expectedLinkElements">The expected link elements.</param>
        /// <returns>Splitter ratio value.</returns>
        private static string GetSplitterRatioValue(OlmLinkDefinition splitterRatioStage, LinkElementCollection expectedLinkElements)
        {
            // When there are no expected link elements, the empty string is returned, and it
            // matches only an empty template value.
            string splitterRatioValue = string.Empty;
            var reverseLinkElements = new LinkElementCollection();
            if (expectedLinkElements != null)
            {
                // Copies the elements in reverse, so stage 1 is the last expected link element.
                // For example, [A, B, C] becomes [C, B, A], giving stage 1 = C, stage 2 = B and
                // stage 3 = A.
                for (int index = expectedLinkElements.Count; index > 0; index--)
                {
                    reverseLinkElements.Add(expectedLinkElements[index - 1]);
                }

                switch (splitterRatioStage)
                {
                    case OlmLinkDefinition.SplitterRatioStage1:
                        if (reverseLinkElements.Count > 0)
                        {
                            // Only stage 1 looks at TwoByNSplitter, choosing a "2:" or "1:"
                            // prefix. A ratio of 0 is shown as "?". For example, ratio 32 on a 1xN
                            // splitter gives "1:32", and ratio 0 on a 2xN splitter gives "2:?".
                            splitterRatioValue = reverseLinkElements[0].TwoByNSplitter ? string.Format("{0}{1}", "2:", reverseLinkElements[0].SplitterRatio == 0 ? "?" : reverseLinkElements[0].SplitterRatio.ToString()) :
                                string.Format("{0}{1}", "1:", reverseLinkElements[0].SplitterRatio == 0 ? "?" : reverseLinkElements[0].SplitterRatio.ToString());
                        }
                        else
                        {
                            // The collection is not null but empty, so stage 1 does not exist and
                            // the literal "None" is returned for comparison.
                            splitterRatioValue = "None";
                        }

                        break;

                    case OlmLinkDefinition.SplitterRatioStage2:
                        if (reverseLinkElements.Count > 1)
                        {
                            // Stage 2 always uses the "1:" prefix, even if this element is a
                            // two-by-N splitter, and shows a ratio of 0 as "?".
                            splitterRatioValue = string.Format("{0}{1}", "1:", reverseLinkElements[1].SplitterRatio == 0 ? "?" : reverseLinkElements[1].SplitterRatio.ToString());
                        }
                        else
                        {
                            splitterRatioValue = "None";
                        }

                        break;

                    case OlmLinkDefinition.SplitterRatioStage3:
                        if (reverseLinkElements.Count > 2)
                        {
                            // Stage 3 is formatted the same way as stage 2, from the third element
                            // of the reversed list.
                            splitterRatioValue = string.Format("{0}{1}", "1:", reverseLinkElements[2].SplitterRatio == 0 ? "?" : reverseLinkElements[2].SplitterRatio.ToString());
                        }
                        else
                        {
                            splitterRatioValue = "None";
                        }

                        break;
                }
            }

            return splitterRatioValue;
        }
    }
}
