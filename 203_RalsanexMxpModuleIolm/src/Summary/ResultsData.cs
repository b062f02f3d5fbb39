/*
 * Turns IOLM link measurement results into the strings a summary report shows. Values are
 * formatted with the current OTDR formatter and passed through Services.FormatValue, statuses come
 * from Services.GetStatus, and the short "gt"/"lt" comment flags mark values reported as bounds.
 * Every threshold check goes through ThresholdValid first, so a null validator or a NaN value
 * gives the Unknown status without calling the validator. Link-level statuses also pass through
 * GetLinkStatus. The element numbering and accumulated-loss helpers walk the link's elements in
 * collection order, so their results depend on that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
	public static class ResultsData
	{
		/// <summary>
		/// Direction codes for GetElementLossDirection. Unlike the "A-B"/"B-A" labels of
		/// GetBidirectionalDirection they have no hyphen, and any other direction gives an empty
		/// string there.
		/// </summary>
		private const string AB_DIRECTION = "AB";
		private const string BA_DIRECTION = "BA";

		/// <summary>
		/// Any direction other than AToB or BToA, including no direction, is shown as "Bidir".
		/// </summary>
		internal static string GetBidirectionalDirection(OlmPhysicalEvent physicalEvent)
		{
			switch (physicalEvent.GetBidirectionalDirection())
			{
                case LocationsDirection.AToB: return "A-B";
                case LocationsDirection.BToA: return "B-A";
				default: return "Bidir";
			}
		}

		/// <summary>
		/// Wraps the value in a Distance so its accuracy is formatted along with it, using the "N"
		/// format and the formatter's distance settings. The overload below formats the raw double
		/// instead.
		/// </summary>
		internal static string GetLinkLength(double linkLength, ValueAccuracy valueAccuracy)
		{
			return (new Distance(linkLength, valueAccuracy)).ToString("N", OtdrFormatter.CurrentFormatter.Distance);
		}

		internal static string GetLinkLength(double linkLength)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(linkLength, false));
		}

		internal static string GetLinkLengthStatus(double linkLength, Olm.ThresholdsValidator thresholdsValidator)
		{
			return GetLinkStatus(ThresholdValid(thresholdsValidator, linkLength) ? thresholdsValidator.ValidateLinkLength(linkLength) : MeasureState.Unknown);
		}

		/// <summary>
		/// Counts the elements whose Hidden flag is false. An empty collection gives 0.
		/// </summary>
		internal static int GetNumberVisibleElements(LinkElementCollection elements)
		{
			return elements.Count(element => !element.Hidden);
		}

		internal static string GetLinkLoss(double linkLoss)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(linkLoss, false));
		}

        internal static string GetLinkLossComment(bool underestimated)
        {
            // Marks a loss flagged as underestimated with "gt"; otherwise the comment column stays
            // empty.
            return underestimated ? "gt" : string.Empty; 
        }

		internal static string GetLinkLossStatus(double linkLoss, ThresholdsValidator thresholdsValidator)
		{
			return GetLinkStatus(ThresholdValid(thresholdsValidator, linkLoss) ? thresholdsValidator.ValidateLinkLoss(linkLoss) : MeasureState.Unknown);
		}

		/// <summary>
		/// Same as the overload above, but the underestimated flag is also handed to the validator,
		/// so the status can take the bound into account.
		/// </summary>
		internal static string GetLinkLossStatus(double linkLoss, bool underEstimated, ThresholdsValidator thresholdsValidator)
		{
			return GetLinkStatus(ThresholdValid(thresholdsValidator, linkLoss) ? thresholdsValidator.ValidateLinkLoss(linkLoss, underEstimated) : MeasureState.Unknown);
		}

		internal static string GetLinkOrl(double linkOrl)
		{
			// The formatter can prefix "<". That marker is stripped here and reported separately
			// as "lt" by GetLinkOrlComment, so the report shows only the number in this column.
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl, false)).TrimStart(new[] { '<' });
		}

		internal static string GetLinkOrlComment(double linkOrl)
		{
            // Uses the same formatting call as GetLinkOrl, so the "lt" flag matches exactly the
            // values whose "<" was trimmed there.
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatOrl(linkOrl, false)).StartsWith("<")
                       ? "lt"
                       : string.Empty;
		}

		internal static string GetLinkOrlStatus(double linkOrl, ThresholdsValidator thresholdsValidator)
		{
			return GetLinkStatus(ThresholdValid(thresholdsValidator, linkOrl) ? thresholdsValidator.ValidateLinkOrl(linkOrl) : MeasureState.Unknown);
		}

		/// <summary>
		/// scaledUnit receives the unit the formatter scaled the delay to, so the caller can label
		/// the returned number.
		/// </summary>
		internal static string GetLinkPropagationDelay(double linkPropDelay, out Unit scaledUnit)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatPropagationDelay(linkPropDelay, false, out scaledUnit));
		}

		/// <summary>
		/// Returns the 1-based display number of the element at elementIndex, counting only
		/// numbered elements. An element is numbered if it is a group with a sub-element inside
		/// spans, or if no HighResAttenuation element came before it and its position is a number
		/// at or above 0. Example: positions [0, NaN, 120] with elementIndex 2 give "1" for the
		/// first element, skip the second, and return "2". An index past the end gives an empty
		/// string.
		/// </summary>
		internal static string GetElementNumber(IEnumerable<LinkElement> elements, int elementIndex)
		{
			var visibleElementCount = 1;
			var i = 0;
            var outOfRangeEventFound = false;
            foreach (var linkElement in elements)
			{
                if (linkElement.IsGroupWithSubElementInsideSpans() || 
                    (!outOfRangeEventFound && !double.IsNaN(linkElement.Position) && linkElement.Position >= 0))
                {
                    if (i == elementIndex)
                        return visibleElementCount.ToString(CultureInfo.InvariantCulture);
                    visibleElementCount++;
                }
                else if (outOfRangeEventFound || i == elementIndex)
                    return string.Empty;

                // The flag is set after the element was tested, so a HighResAttenuation element
                // can still be numbered itself and only later elements are affected.
                if ((linkElement.Status & LinkInfoStatus.HighResAttenuation) == LinkInfoStatus.HighResAttenuation)
                    outOfRangeEventFound = true;
				i++;
			}
			return string.Empty;
		}
	
		internal static string GetElementPosition(double position)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(position, false));
		}

		internal static string GetElementType(LinkElement element)
		{
            // An element with any sub-elements is labelled "Group" whatever its Type says.
            return ((element.SubLinkElements != null) && element.SubLinkElements.Count > 0)
                ? "Group"
                : element.Type.ToString();
		}

		internal static string GetElementSplitterRatio(int splitterRatio, bool twoByNSplitter)
		{
			// Examples: (8, false) gives "1:8", and (0, true) gives "2:?". A ratio of 0 is shown
			// as "?".
			return !twoByNSplitter ? "1:" + (splitterRatio != 0 ? splitterRatio.ToString(CultureInfo.InvariantCulture) : "?") : "2:" + (splitterRatio != 0 ? splitterRatio.ToString(CultureInfo.InvariantCulture) : "?");            
		}

		internal static string GetElementRatio(float ratio)
		{

			// ratio is a fraction of 1 turned into a rounded percent, with the rest shown after
			// the slash. For example 0.3 gives 30 and "30/70". Math.Round's default rounds a
			// midpoint such as 12.5 to the even 12.
			var leftPower = (int) Math.Round(ratio*100);
			return (leftPower) + "/" + (100 - leftPower).ToString(CultureInfo.InvariantCulture);
		}

        internal static string GetElementLoss(OlmPhysicalEvent olmPhysicalEvent)
        {
            // Empty when either the wrapper or its PhysicalEvent is null; otherwise formatted like
            // any element loss.
            if (olmPhysicalEvent != null && olmPhysicalEvent.PhysicalEvent != null)
                return GetElementLoss(olmPhysicalEvent.PhysicalEvent.Loss);
            return string.Empty;
        }

        internal static string GetElementLossDirection(OlmPhysicalEvent olmPhysicalEvent)
        {
            switch (olmPhysicalEvent.GetBidirectionalDirection())
			{
                case LocationsDirection.AToB: return AB_DIRECTION;
                case LocationsDirection.BToA: return BA_DIRECTION;
				default: return string.Empty;
			}
        }

        /// <summary>
        /// Running loss from the start of the link up to and including physicalEvent, at that
        /// event's wavelength (matched within 1e-13). Elements with EndDetectionAbort are skipped.
        /// For each matching event, the loss of its previous visible fiber section is added, unless
        /// the element has NormalEnd or that loss is NaN, and then the event's own loss is added.
        /// Example: sections 0.2 and 0.3 with events 0.5 and 0.4 give 0.2+0.5+0.3+0.4 = 1.4 at the
        /// second event. A total near zero, or never meeting the event, gives an empty string.
        /// </summary>
        internal static string GetElementAccumulatedLoss(LinkElementCollection linkElements, OlmPhysicalEvent physicalEvent)
        {
            if (physicalEvent != null && linkElements != null)
            {
                double sectionPhysicalEventWavelength = physicalEvent.Wavelength;
                double sectionAccumulatedAttenuationValue = 0;
                foreach (LinkElement linkElement in linkElements)
                {
                    if ((linkElement.Status & LinkInfoStatus.EndDetectionAbort) != LinkInfoStatus.EndDetectionAbort)
                    {
                        foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                        {
                            if (Math.Abs(olmPhysicalEvent.Wavelength - sectionPhysicalEventWavelength) < 0.0000000000001)
                            {
                                if (olmPhysicalEvent.PreviousFiberSectionVisible != null &&
                                   (linkElement.Status & LinkInfoStatus.NormalEnd) != LinkInfoStatus.NormalEnd &&
                                   !double.IsNaN(olmPhysicalEvent.PreviousFiberSectionVisible.Loss))
                                    sectionAccumulatedAttenuationValue += olmPhysicalEvent.PreviousFiberSectionVisible.Loss;

                                if (!double.IsNaN(olmPhysicalEvent.PhysicalEvent.Loss))
                                    sectionAccumulatedAttenuationValue += olmPhysicalEvent.PhysicalEvent.Loss;

                                // The test comes after the event's own loss was added, so this
                                // total includes the event.
                                if (olmPhysicalEvent == physicalEvent)
                                    return Math.Abs(sectionAccumulatedAttenuationValue) < 0.0000000000001 ?
                                                          string.Empty : (OtdrFormatter.CurrentFormatter.FormatLoss(sectionAccumulatedAttenuationValue));
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Like GetElementAccumulatedLoss, but it stops at the event whose previous visible section
        /// has the same length and position as physicalEvent's section. That match is tested after
        /// the section loss is added but before the event's loss. It also keeps EndDetectionAbort
        /// elements that carry HighResAttenuation. Example: sections 0.2 and 0.3 with events 0.5
        /// and 0.4 give 0.2+0.5+0.3 = 1.0 at the second event.
        /// </summary>
        internal static string GetSectionAccumulatedLoss(LinkElementCollection linkElements, OlmPhysicalEvent physicalEvent)
        {
            if (physicalEvent != null && linkElements != null)
            {
                double sectionPhysicalEventWavelength = physicalEvent.Wavelength;
                double sectionAccumulatedAttenuationValue = 0;
                foreach (LinkElement linkElement in linkElements)
                {
                    if ((linkElement.Status & LinkInfoStatus.EndDetectionAbort) != LinkInfoStatus.EndDetectionAbort ||
                         ((linkElement.Status & LinkInfoStatus.HighResAttenuation) == LinkInfoStatus.HighResAttenuation))
                    {
                        foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                        {
                            if (Math.Abs(olmPhysicalEvent.Wavelength - sectionPhysicalEventWavelength) < 0.0000000000001)
                            {
                                if (olmPhysicalEvent.PreviousFiberSectionVisible != null &&
                                   (linkElement.Status & LinkInfoStatus.NormalEnd) != LinkInfoStatus.NormalEnd &&
                                   !double.IsNaN(olmPhysicalEvent.PreviousFiberSectionVisible.Loss))
                                    sectionAccumulatedAttenuationValue += olmPhysicalEvent.PreviousFiberSectionVisible.Loss;

                                if (olmPhysicalEvent.PreviousFiberSectionVisible != null &&
                                   Math.Abs(olmPhysicalEvent.PreviousFiberSectionVisible.Length - physicalEvent.PreviousFiberSectionVisible.Length) < 0.0000000000001 &&
                                   Math.Abs(olmPhysicalEvent.PreviousFiberSectionVisible.Position - physicalEvent.PreviousFiberSectionVisible.Position) < 0.0000000000001)
                                    return Math.Abs(sectionAccumulatedAttenuationValue) < 0.0000000000001 ?
                                                          string.Empty : (OtdrFormatter.CurrentFormatter.FormatLoss(sectionAccumulatedAttenuationValue));

                                if (!double.IsNaN(olmPhysicalEvent.PhysicalEvent.Loss))
                                    sectionAccumulatedAttenuationValue += olmPhysicalEvent.PhysicalEvent.Loss;
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

		internal static string GetElementLoss(double loss)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(loss, false));
		}

		internal static string GetElementLossComment(OlmPhysicalEvent olmPhysicalEvent)
		{
            if (olmPhysicalEvent != null && (olmPhysicalEvent.PhysicalEvent != null))
                return ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.EstimatedEndEvent) == PhysicalEventInfoStatus.EstimatedEndEvent)
                    ? "gt" : string.Empty;
			return string.Empty;
		}

		internal static string GetElementLossStatus(LinkElement element, SubLinkElement subElement, OlmPhysicalEvent olmPhysicalEvent, ThresholdsValidator thresholdsValidator)
		{
            // A null event, a NaN loss or a null validator gives Unknown. With a bidirectional
            // measurement, the detailed validation states are reduced to the AB direction's
            // status. Otherwise the plain ValidateLoss is used. subElement chooses the sub-element
            // overload in both cases.
            if (olmPhysicalEvent != null && (olmPhysicalEvent.PhysicalEvent != null) && ThresholdValid(thresholdsValidator, olmPhysicalEvent.PhysicalEvent.Loss))
            {
                if (thresholdsValidator.BidirectionalMeasurement != null)
                    return Services.GetStatus((subElement == null) 
                        ? thresholdsValidator.FindStatusByDirection(thresholdsValidator.ValidateLossDetails(element, olmPhysicalEvent.PhysicalEvent, olmPhysicalEvent.Wavelength) .States, ThresholdsValidator.BidirMeasurementDirection.AB)
                        : thresholdsValidator.FindStatusByDirection(thresholdsValidator.ValidateSubElementLossDetails(element, subElement, olmPhysicalEvent.PhysicalEvent, olmPhysicalEvent.Wavelength).States, ThresholdsValidator.BidirMeasurementDirection.AB));

                return Services.GetStatus((subElement == null)
                    ? thresholdsValidator.ValidateLoss(element, olmPhysicalEvent.PhysicalEvent.Loss)
                    : thresholdsValidator.ValidateLoss(element, subElement, olmPhysicalEvent.PhysicalEvent.Loss));
            }
            return Services.GetStatus(MeasureState.Unknown);
		}

		internal static string GetElementReflectance(OlmPhysicalEvent olmPhysicalEvent)
		{
            if (olmPhysicalEvent != null && (olmPhysicalEvent.PhysicalEvent != null))
                return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatReflectance(olmPhysicalEvent.PhysicalEvent.Reflectance, false));
            return string.Empty;
		}

        internal static string GetElementReflectanceComment(OlmPhysicalEvent olmPhysicalEvent)
		{
            if (olmPhysicalEvent != null && (olmPhysicalEvent.PhysicalEvent != null))
                return (((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.UnmatchedFiber) == PhysicalEventInfoStatus.UnmatchedFiber) ||
                        ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.EstimatedEndReflectanceValue) == PhysicalEventInfoStatus.EstimatedEndReflectanceValue))
                    ? "gt" : string.Empty;
            return string.Empty;
		}

		internal static string GetElementReflectanceStatus(LinkElement element, SubLinkElement subElement, OlmPhysicalEvent olmPhysicalEvent, ThresholdsValidator thresholdsValidator)
		{
            if (olmPhysicalEvent != null && (olmPhysicalEvent.PhysicalEvent != null) && ThresholdValid(thresholdsValidator, olmPhysicalEvent.PhysicalEvent.Reflectance))
                return Services.GetStatus((subElement == null)
                    ? thresholdsValidator.ValidateReflectance(element, olmPhysicalEvent.PhysicalEvent.Reflectance, ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.UnmatchedFiber) == PhysicalEventInfoStatus.UnmatchedFiber || ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.EstimatedEndReflectanceValue) == PhysicalEventInfoStatus.EstimatedEndReflectanceValue)))
                    : thresholdsValidator.ValidateReflectance(element, subElement, olmPhysicalEvent.PhysicalEvent.Reflectance, ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.UnmatchedFiber) == PhysicalEventInfoStatus.UnmatchedFiber || ((olmPhysicalEvent.PhysicalEvent.Status & PhysicalEventInfoStatus.EstimatedEndReflectanceValue) == PhysicalEventInfoStatus.EstimatedEndReflectanceValue))));
            return Services.GetStatus(MeasureState.Unknown);
		}

		internal static string GetElementAttenuation(double attenuation)
		{
			return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAttenuation(attenuation, false));
		}

		internal static string GetElementAttenuationStatus(LinkElement element, OlmPhysicalEvent olmPhysicalEvent, ThresholdsValidator thresholdsValidator)
		{
            // The guard and the value that gets validated both come from
            // PreviousFiberSectionVisible.
            if (olmPhysicalEvent != null && (olmPhysicalEvent.PreviousFiberSectionVisible != null) && ThresholdValid(thresholdsValidator, olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation))
                return Services.GetStatus(thresholdsValidator.ValidateAttenuation(element, olmPhysicalEvent.PreviousFiberSectionVisible.Attenuation));
            return Services.GetStatus(MeasureState.Unknown);
		}

		public static string GetElementDiagnostics(LinkElement element, SubLinkElement subElement, ThresholdsValidator thresholdValidator)
		{
			// A null element gives an empty string. So does an element that has sub-elements when
			// no subElement is given, leaving a group's own row without diagnostics; the
			// sub-element rows carry them.
			return element != null ? (subElement == null ? (element.SubLinkElements.Count != 0 ? string.Empty : GetReportMessage(element, null, thresholdValidator)) : GetReportMessage(element, subElement, thresholdValidator)) : string.Empty;
		}

		public static string GetPonName(PMMeasure pmMeasure)
		{
			// Takes the PON standard text of the first measure, the same value IsMeasurePon tests
			// for being non-empty.
			return IsMeasurePon(pmMeasure) ? pmMeasure.Measures.FirstOrDefault().GetPonStandardText() : string.Empty;
		}

        public static bool IsMeasurePon(PMMeasure pmMeasure)
		{
			return !string.IsNullOrEmpty(pmMeasure.Measures.FirstOrDefault().GetPonStandardText());
		}

		private static string GetReportMessage(LinkElement element, SubLinkElement subElement, ThresholdsValidator thresholdValidator)
		{
			// Joins the distinct trimmed, non-empty report descriptions, each followed by a
			// newline. The first is prefixed with "• " and the later ones with " • ". The
			// Hashtable keeps duplicates out, since Add throws on a repeated key. Example: ["A", "
			// A ", "B"] gives "• A" and " • B".
			var elementReports = subElement == null ? thresholdValidator.GetLinkReports(element).ToList() : thresholdValidator.GetLinkReports(element, subElement).ToList();
			StringBuilder message = new StringBuilder();
			var messageControl = new Hashtable();
			foreach (var elementReport in elementReports)
			{
				if (!string.IsNullOrEmpty(elementReport.Description))
				{
					if (string.IsNullOrEmpty(message.ToString()))
					{
						message.AppendLine(string.Format("{0}{1}", "• ", elementReport.Description.Trim()));
						messageControl.Add(elementReport.Description.Trim(), elementReport.Description.Trim());
					}
					else
					{
						if (!messageControl.ContainsKey(elementReport.Description.Trim()))
						{
							message.AppendLine(" • " + elementReport.Description.Trim());
							messageControl.Add(elementReport.Description.Trim(), elementReport.Description.Trim());
						}
					}
				}
			}

			return message.ToString();
		}

		/// <summary>
		/// Hands the link validators' ExceedThresholdFail (past a limit) on to the common summary as Fail, and their
		/// ExceedThresholdWarning (within a limit) as Pass; any other state as it is.
		/// </summary>
		private static string GetLinkStatus(MeasureState state)
		{
			switch (state)
			{
				case MeasureState.ExceedThresholdFail:
					return Services.GetStatus(MeasureState.Fail);
				case MeasureState.ExceedThresholdWarning:
					return Services.GetStatus(MeasureState.Pass);
				default:
					return Services.GetStatus(state);
			}
		}

		private static bool ThresholdValid(ThresholdsValidator thresholdsValidator, double value)
		{
			// A null validator or a NaN value makes callers report Unknown instead of validating.
			return thresholdsValidator != null && !Double.IsNaN(value);
		}
		
        internal static string GetBlobFileType(string extension)
        {
            // The lower-cased extension is compared with ".iolmbdr", which returns "123"; any
            // other extension returns "111".
            string fileExtension = extension.ToLower();
			if (fileExtension == ".iolmbdr")
				return "123";
            return "111";
        }
	}
}
