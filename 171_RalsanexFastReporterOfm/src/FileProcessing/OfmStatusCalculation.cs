/*
 * Rolls an OLM measurement's per-item states up into one Verdict, and turns verdicts, span markers
 * and advisor ratings into report text or numbers. SetStatus collapses the detailed states into a
 * single MeasureState and hands it to GetVerdictFromMeasureState, the one mapping from
 * MeasureState to Verdict. GetStatus then turns a Verdict into display text. All members are
 * static and keep no state.
 */
using Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.Ofm.FileProcessing
{
    internal class OfmStatusCalculation
    {

        /// <summary>
        /// Advisor-mode measurements return Undetermined before the detailed status is read. A null
        /// measurement keeps MeasureState.Unknown, which maps to Pass. So does a non-empty
        /// dictionary with no Tbd or Fail entry. An empty dictionary becomes Tbd. Example: {Pass,
        /// Tbd} ends at Tbd, while {Tbd, Fail, Pass} ends at Fail.
        /// </summary>
        public static Verdict SetStatus(OlmMeasurement olmMeasurement)
        {
            Verdict status;
            MeasureState measureState = MeasureState.Unknown;
            if (null == olmMeasurement)
            {
                return GetVerdictFromMeasureState(measureState);
            }

            if (!olmMeasurement.AdvisorMode)
            {
                Dictionary<string, MeasureState> detailedMeasureState = olmMeasurement.GetDetailedStatus();
                if (detailedMeasureState.Count > 0)
                {
                    foreach (KeyValuePair<string, MeasureState> currentMeasureState in detailedMeasureState)
                    {
                        // Fail always wins and Tbd never overwrites it, so the order of the
                        // entries does not change the result. Any other state is skipped and
                        // leaves the running state as it was.
                        switch (currentMeasureState.Value)
                        {
                            case MeasureState.Tbd:
                                if (measureState != MeasureState.Fail)
                                {
                                    measureState = MeasureState.Tbd;
                                }

                                break;
                            case MeasureState.Fail:
                                measureState = MeasureState.Fail;
                                break;
                        }
                    }
                }
                else
                {
                    measureState = MeasureState.Tbd;
                }
            }
            else
            {
                return Verdict.Undetermined;
            }

            status = GetVerdictFromMeasureState(measureState);
            return status;
        }
        /// <summary>
        /// Pass, Success and Unknown (the roll-up of SetStatus with nothing failed) map to Pass, as does a link length
        /// within its limits (207's ExceedThresholdWarning); Fail, ExceedThresholdFail, Irrelevant and Relevant map to
        /// Fail, and Tbd or any unlisted state gives NotAvailable.
        /// </summary>
        public static Verdict GetVerdictFromMeasureState(MeasureState measureState)
        {
            // Tbd, and any state without a case, leave this at Verdict.Unknown.
            Verdict status = Verdict.Unknown;
            switch (measureState)
            {
                case MeasureState.Fail:
                case MeasureState.ExceedThresholdFail:
                    status = Verdict.Fail;
                    break;
                case MeasureState.Irrelevant:
                    status = Verdict.Fail;
                    break;
                case MeasureState.Tbd:
                    status = Verdict.Unknown;
                    break;
                case MeasureState.Unknown:
                    status = Verdict.Pass;
                    break;
                case MeasureState.Relevant:
                    status = Verdict.Fail;
                    break;
                case MeasureState.Pass:
                case MeasureState.Success:
                case MeasureState.ExceedThresholdWarning:
                    status = Verdict.Pass;
                    break;
                default:
                    break;
            }

            return status;
        }

        public static string GetSpanStatus(LinkElementStatus linkElementStatus)
        {
            // Matches on the enum's name text, checked in the order LinkStart, LinkEnd, NotOnLink,
            // and returns the first hit. The NotOnLink text is a fixed English literal rather than
            // a resource, and no match gives an empty string.
            if (linkElementStatus.ToString().Contains(LinkElementStatus.LinkStart.ToString()))
                return Ralsanex.FastReporter.Common.Properties.Resources.LinkStart;
            if (linkElementStatus.ToString().Contains(LinkElementStatus.LinkEnd.ToString()))
                return Ralsanex.FastReporter.Common.Properties.Resources.LinkEnd;
            if (linkElementStatus.ToString().Contains(LinkElementStatus.NotOnLink.ToString()))
                return "Not on Link";
            return String.Empty;
        }

        /// <summary>
        /// Only Fail and Pass have their own text. Unknown, Undetermined and every other verdict
        /// share the StatusUnknown text.
        /// </summary>
        public static string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Fail:
                    return Common.Properties.Resources.StatusFail;
                case Verdict.Pass:
                    return Common.Properties.Resources.StatusPass;
                default:
                    return Common.Properties.Resources.StatusUnknown;
            }
        }

        /// <summary>
        /// Divides the rating by 20 and rounds to the nearest half. For 73: 73/20 is 3.65, doubled
        /// 7.3, rounded 7, halved 3.5. For 75: doubled 7.5, which AwayFromZero rounds up to 8,
        /// giving 4.0. The measurement must be non-null, since it is read directly.
        /// </summary>
        public static double GetAdvisorRatingValue(OlmMeasurement olmMeasurement)
        {
            return Math.Round(olmMeasurement.AdvisorRating / 20.0 * 2, MidpointRounding.AwayFromZero) / 2;
        }
    }
}
