namespace Ralsanex.FastReporter.Ofm.Results
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Ofm.ExtensionMethods;
    using Ralsanex.FastReporter.Ofm.FileProcessing;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;

    /// <summary>
    /// Class OfmElementDetails.
    /// </summary>
    public sealed class OfmElementDetails
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmElementDetails"/> class.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="olmMeasurement">The olm measurement.</param>
        /// <param name="linkElementStatus">The link element status.</param>
        internal OfmElementDetails(LinkElement linkElement, OlmMeasurement olmMeasurement, LinkElementStatus linkElementStatus)
        {
            // Element stores the link element itself so callers can reach the source object behind
            // the formatted strings.
            this.Element = linkElement;
            var validator = ThresholdsValidator.Create(olmMeasurement);
            this.Position = OtdrFormatter.CurrentFormatter.FormatDistance(linkElement.Position, false);
            // An ONT element, or one whose custom name marks an undetected ONT, has no pass/fail
            // verdict and is always shown as not applicable.
            if (linkElement.Type.Equals(LinkElementType.Ont) || linkElement.CustomElementName.Equals(Resources.OntNotDetected))
            {
                this.ElementStatus = Verdict.Undetermined.ToString();
            }
            else
            {
                // The verdict comes from validating the whole link element against the measurement
                // thresholds and is stored as the enum's name text.
                this.ElementStatus = OfmStatusCalculation.GetVerdictFromMeasureState(validator.ValidateLinkElement(linkElement)).ToString();
            }

            this.IsGroupElement = linkElement.IsGroup();
            this.SpanStatus = OfmStatusCalculation.GetSpanStatus(linkElementStatus);
            // The element type follows the custom name first, so an element named as a detected or
            // undetected ONT is shown as ONT whatever its Type says.
            if (linkElement.CustomElementName.Equals(Resources.OntDetected) || linkElement.CustomElementName.Equals(Resources.OntNotDetected))
            {
                this.ElementType = Resources.ONT;
            }
            else
            {
                // Groups show the group label instead of their own type, so the group check has to
                // run before this line.
                this.ElementType = this.IsGroupElement ? Resources.Group : linkElement.Type.GetElementType();
            }

            // Adding for each element
            foreach (var pe in linkElement.PhysicalEvents)
            {
                // A fresh validator is taken for each physical event because thresholds differ by
                // wavelength.
                var thresholdsValidator = ThresholdsValidator.Create(olmMeasurement).GetValidator(pe.Wavelength);
                var lossReflectance = new LossReflectanceDetails
                    {
                        Loss = pe.PhysicalEvent.Loss.ToString("0.00"),
                        Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(pe.PhysicalEvent.Reflectance, pe.PhysicalEvent.Status),
                        LossPassFailStatus = OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLoss(linkElement, pe.PhysicalEvent.Loss)),
                        ReflectancePassFailStatus = OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateReflectance(linkElement, pe.PhysicalEvent.Reflectance, (pe.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated))
                    };

                // The key is the formatted wavelength, so two events at one wavelength throw
                // ArgumentException on Add.
                this.LossReflectance.Add(OtdrFormatter.CurrentFormatter.FormatWavelength(pe.Wavelength, true), lossReflectance);
                // One changed event at any wavelength is enough to mark the whole element as
                // changed.
                if (pe.PhysicalEvent.Changed)
                {
                    this.IsElementChanged = true;
                }
            }

            LinkReportCollection linkReport = validator.GetLinkReports(linkElement);

            // A null report collection leaves Diagnostics empty and IsDiagnosed false.
            if (linkReport != null)
            {
                // The report descriptions are joined, one per line.
                foreach (LinkReport linkDescription in linkReport)
                {
                    this.Diagnostics = string.IsNullOrEmpty(this.Diagnostics) ? linkDescription.Description : this.Diagnostics + Environment.NewLine + linkDescription.Description;
                    this.IsDiagnosed = true;
                }
            }

            // A group never counts as a link start or end, whatever status flags it carries.
            if (this.IsGroupElement)
            {
                this.IsLinkStartElement = false;
                this.IsLinkEndElement = false;
            }
            else
            {
                // Flags are tested by text on the enum's ToString, so a combined value such as
                // "LinkStart, VOAMarker" still matches.
                this.IsLinkStartElement = linkElement.Status.ToString().Contains(LinkElementStatus.LinkStart.ToString());
                this.IsLinkEndElement = linkElement.Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString());
            }

            // This marks the type cell only when the element itself changed; event changes set
            // IsElementChanged instead.
            this.DisplayStarForType = linkElement.Changed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OfmElementDetails"/> class.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="subLinkElement">The sub link element.</param>
        /// <param name="olmMeasurement">The olm measurement.</param>
        internal OfmElementDetails(LinkElement linkElement, SubLinkElement subLinkElement, OlmMeasurement olmMeasurement)
        {
            // For a sub-element, Element holds the sub-element, while groups and thresholds still
            // use the parent link element.
            this.Element = subLinkElement;
            var validator = ThresholdsValidator.Create(olmMeasurement);

            // The cast to BaseLinkElement reads the base member, so a hidden member of the same
            // name on SubLinkElement is not used.
            if (((BaseLinkElement)subLinkElement).CustomElementName.Equals(Resources.OntDetected) || ((BaseLinkElement)subLinkElement).CustomElementName.Equals(Resources.OntNotDetected))
            {
                this.ElementType = Resources.ONT;
            }
            else
            {
                this.ElementType = subLinkElement.Type.GetElementType();
            }

            this.Position = OtdrFormatter.CurrentFormatter.FormatDistance(subLinkElement.Position, false);
            // Any status that contains the VOA marker flag is cut down to the bare VOAMarker value
            // before the span status is worked out.
            this.SpanStatus = OfmStatusCalculation.GetSpanStatus(subLinkElement.Status.ToString().Contains((LinkElementStatus.NotOnLink | LinkElementStatus.InternalEvent).ToString()) ? (LinkElementStatus.NotOnLink | LinkElementStatus.InternalEvent) : subLinkElement.Status);
            if (subLinkElement.Type.Equals(LinkElementType.Ont) || subLinkElement.CustomElementName.Equals(Resources.OntNotDetected))
            {
                this.ElementStatus = Verdict.Undetermined.ToString();
            }
            else
            {
                this.ElementStatus = OfmStatusCalculation.GetVerdictFromMeasureState(validator.ValidateSubLinkElement(linkElement, subLinkElement)).ToString();
            }

            // IsGroupElement comes from the parent, so it tells whether the enclosing element is a
            // group, not the sub-element.
            this.IsGroupElement = linkElement.IsGroup();
            this.IsLinkStartElement = ((BaseLinkElement)subLinkElement).Status.ToString().Contains(LinkElementStatus.LinkStart.ToString());
            this.IsLinkEndElement = ((BaseLinkElement)subLinkElement).Status.ToString().Contains(LinkElementStatus.LinkEnd.ToString());

            // Adding for each element
            foreach (var pe in subLinkElement.PhysicalEvents)
            {
                // This validator is built from the thresholds for this wavelength together with
                // the parent and sub-element.
                var thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, pe.Wavelength, olmMeasurement);
                var lossReflectance = new LossReflectanceDetails
                    {
                        Loss = pe.PhysicalEvent.Loss.ToString("0.00"),
                        Reflectance = pe.PhysicalEvent.Reflectance.ToString("0.0"),
                        LossPassFailStatus = OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLoss(linkElement, subLinkElement, pe.PhysicalEvent.Loss)),
                        ReflectancePassFailStatus = OfmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateReflectance(linkElement, subLinkElement, pe.PhysicalEvent.Reflectance.ToString(CultureInfo.CurrentCulture)))
                    };
                this.LossReflectance.Add(OtdrFormatter.CurrentFormatter.FormatWavelength(pe.Wavelength, true), lossReflectance);
                if (pe.PhysicalEvent.Changed)
                {
                    // This also sets DisplayStarForType, but the assignment after the loop always
                    // replaces it.
                    this.IsElementChanged = this.DisplayStarForType = true;
                }
            }

            // After the loop, DisplayStarForType depends only on whether the parent element
            // changed.
            this.DisplayStarForType = linkElement.Changed;
        }
        
        /// <summary>
        /// Gets the link element.
        /// </summary>
        /// <value>The element.</value>
        public BaseLinkElement Element { get; }

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        /// <value>The type of the element.</value>
        public string ElementType { get; }

        /// <summary>
        /// Gets the span status.
        /// </summary>
        /// <value>The span status.</value>
        public string SpanStatus { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [link start].
        /// </summary>
        /// <value><c>true</c> if [link start]; otherwise, <c>false</c>.</value>
        public bool IsLinkStartElement
        {
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [link end].
        /// </summary>
        /// <value><c>true</c> if [link end]; otherwise, <c>false</c>.</value>
        public bool IsLinkEndElement
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is diagnosed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is diagnosed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDiagnosed
        {
            get;
        }

        /// <summary>
        /// Gets the element status.
        /// </summary>
        /// <value>
        /// The verdict of the element as text.
        /// </value>
        public string ElementStatus
        {
            get;
        }

        /// <summary>
        /// Gets or sets the diagnostics.
        /// </summary>
        /// <value>
        /// The diagnostics.
        /// </value>
        public string Diagnostics { get; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether this element is added.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this element is added; otherwise, <c>false</c>.
        /// </value>
        public bool IsElementAdded { get; set; }

        /// <summary>
        /// Gets or sets the is element changed.
        /// </summary>
        /// <value>
        /// The is element changed.
        /// </value>
        public bool IsElementChanged
        {
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [display star for position].
        /// </summary>
        /// <value>
        /// <c>true</c> if [display star for position]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayStarForPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [display star for type].
        /// </summary>
        /// <value>
        /// <c>true</c> if [display star for type]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayStarForType
        {
            get;
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        public string Position
        {
            get;
        }

        /// <summary>
        /// Gets or sets the loss reflectance.
        /// </summary>
        /// <value>The loss reflectance.</value>
        public Dictionary<string, LossReflectanceDetails> LossReflectance { get; } = new Dictionary<string, LossReflectanceDetails>();

        /// <summary>
        /// Gets or sets the element location.
        /// </summary>
        /// <value>The element location.</value>
        public string ElementLocation { get; set; }

        /// <summary>
        /// Gets or sets the type of the element for cable view.
        /// </summary>
        /// <value>The type of the element for cable view.</value>
        public string ElementTypeForCableView { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is group element.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is group element; otherwise, <c>false</c>.
        /// </value>
        public bool IsGroupElement { get; }

        /// <summary>
        /// Returns a <see cref="string"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Reflection lists every instance property, non-public ones included, so a new
            // property shows up in this dump on its own.
            var properties = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            var log = new StringBuilder();
            foreach (var element in properties)
            {
                // The per-wavelength dictionary is expanded entry by entry, because its default
                // ToString shows only the type name.
                if (element.PropertyType == typeof(Dictionary<string, LossReflectanceDetails>))
                {
                    var dict = element.GetValue(this, null) as Dictionary<string, LossReflectanceDetails>;
                    // Only the property's type is printed here; its values follow, one block for
                    // each wavelength.
                    log.AppendFormat("{0}:{1}", element.Name, element.PropertyType);
                    log.AppendLine();
                    if (dict != null)
                    {
                        foreach (var key in dict)
                        {
                            log.AppendFormat(" Wavelength:{0}", key.Key);
                            var lossReflectaceProperties = key.Value.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                            log.AppendLine();
                            foreach (var lossReferancefrmValue in lossReflectaceProperties)
                            {
                                log.AppendFormat("  {0}:{1}", lossReferancefrmValue.Name, lossReferancefrmValue.GetValue(key.Value, null));
                                log.AppendLine();
                            }
                        }
                    }
                }
                else
                {
                    log.AppendFormat("{0}:{1}", element.Name, element.GetValue(this, null));
                    log.AppendLine();
                }
            }

            return log.ToString();
        }
    }

    /// <summary>
    /// Class LossReflectanceDetails.
    /// </summary>
    public class LossReflectanceDetails
    {
        /// <summary>
        /// Gets or sets the loss.
        /// </summary>
        /// <value>The loss.</value>
        public string Loss
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or sets the reflectance.
        /// </summary>
        /// <value>The reflectance.</value>
        public string Reflectance
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or sets the loss pass fail status.
        /// </summary>
        /// <value>The loss pass fail status.</value>
        public Verdict LossPassFailStatus
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or sets the reflectance pass fail status.
        /// </summary>
        /// <value>The reflectance pass fail status.</value>
        public Verdict ReflectancePassFailStatus
        {
            get; internal set;
        }
    }
}
