/*
 * Checks an OTDR measurement's events against a compliance template and reports each failed check
 * as a ValidatorResults entry. Validate collects physical events from a single-pulse or
 * bidirectional trace. It counts the events that follow an added event and the events and
 * sub-events flagged as changed, then compares both counts with the template's settings.
 * ValidateSplitters runs every splitter threshold over all events and sub-events. ProcessEvent and
 * AddEntryToUndetectedSplitterDictionary sort losses above a threshold's minimum into compliant
 * and non-compliant groups, and a shared position list lets each position be classified at most
 * once. The groups are then turned into results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OTDR.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// The Optical Time Domain Reflectometer event validator
    /// </summary>
    static class OtdrEventValidator
    {
        #region --- Internal Methods ---

        /// <summary>
        /// Validates the specified template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="measure">The OTDR trace.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns>List of ValidatorResults</returns>
        internal static List<ValidatorResults> Validate(OtdrComplianceTemplate template, Measure measure, string fileName)
        {
            // The list stays empty when no check fails or when the measure is neither trace type.
            List<ValidatorResults> results = new List<ValidatorResults>();

            EventTemplate eventTemplate = template.EventTemplate;

            // Both stay null for any other measure type, so counting is skipped and the method
            // returns at the trace check.
            SinglePulseTrace trace = null;
            Collection<PhysicalEvent> physicalEvents = null;
            var trace1 = measure as SinglePulseTrace;
            if (trace1 != null)
            {
                trace = trace1;
                physicalEvents = trace1.PhysicalEvents;
            }
            else
            if (measure is BidirectionalTrace trace2)
            {
                // For a bidirectional trace, the A-to-B trace supplies the wavelength. Its events
                // are copied into a plain collection so the same loop serves both trace types.
                trace = (SinglePulseTrace) trace2.TraceAB;
                BidirectionalPhysicalEventCollection events = trace2.BidirectionalPhysicalEvents;
                physicalEvents = new Collection<PhysicalEvent>();
                foreach (BidirectionalPhysicalEvent e in events)
                {
                    physicalEvents.Add(e);
                }
            }

            // An event with Added status opens a counting window and a RemovedByUser event closes
            // it. evtNumber counts every event seen while the window is open, including the
            // opening event.
            bool userModifyStart = false;
            int evtNumber = 0;
            int numberOfModifiedEvent = 0;

            // With no such setting in the template, the expected count is 0.
            int noOfDifferentEventsFromReference = eventTemplate.NoOfDifferentEventsFromReference?.ExpectedValue ?? 0;

            if (physicalEvents != null)
            {
                foreach (PhysicalEvent physicalEvent in physicalEvents)
                {
                    bool userModify = physicalEvent.Changed;

                    if ((physicalEvent.Status & EventStatus.Added) == EventStatus.Added)
                    {
                        userModifyStart = true;
                    }

                    // Example: statuses none, Added, none, RemovedByUser. The window opens at the
                    // second event and counts the second, third and fourth, so evtNumber ends at
                    // 3.
                    if (userModifyStart)
                    {
                        evtNumber++;
                    }

                    if ((physicalEvent.Status & EventStatus.Changed) == EventStatus.Changed ||
                        (physicalEvent.Status & EventStatus.Changed) == EventStatus.Changed)
                    {
                        if (!userModify)
                        {
                            userModify = true;
                        }
                    }

                    if (userModify)
                    {
                        numberOfModifiedEvent++;
                    }

                    // Changed sub-events are counted on top of their parent. A changed event with
                    // two changed sub-events adds 3.
                    numberOfModifiedEvent += physicalEvent.SubEvents.Count(subEvent =>
                        (subEvent.Status & EventStatus.Changed) == EventStatus.Changed ||
                        (subEvent.Status & EventStatus.Changed) == EventStatus.Changed);

                    // The window closes only after the increment above, so the removing event is
                    // itself counted.
                    if ((physicalEvent.Status & EventStatus.RemovedByUser) == EventStatus.RemovedByUser)
                    {
                        userModifyStart = false;
                    }
                }
            }
            // If no later RemovedByUser closes the window, the count is set to 0. For example, an
            // Added event followed by two plain events gives 0, not 3.
            if (userModifyStart)
            {
                evtNumber = 0;
            }

            // Counting runs first, but results are only produced when a trace was found.
            if (trace == null) return results;

            // Scales the wavelength by 1e9 and rounds it for the nm label, e.g. 1.55e-6 becomes
            // 1550.
            double wavelength = Math.Round((trace.Wavelength * Math.Pow(10, 9)), 0);

            // Reported only when the setting exists and ToValidate is true; a null setting skips
            // this check.
            if (eventTemplate.NoOfDifferentEventsFromReference?.ToValidate == true &&
                evtNumber != noOfDifferentEventsFromReference)
            {
                ValidatorResults validatorResults = new ValidatorResults
                {
                    Problem = Path.GetFileName(fileName),
                    Type = Resources.OTDR,
                    FailedTopic = Resources.Events,
                    Parameter = Resources.NoOfEvent + " (" + wavelength + " nm)",
                    ExpectedValue = noOfDifferentEventsFromReference.ToString(),
                    ActualValue = evtNumber.ToString()
                };
                results.Add(validatorResults);
            }

            // The second check needs both the EventsModifiedByUser flag and at least one modified
            // event. Its expected value is always 0.
            if (!(eventTemplate.EventsModifiedByUser && numberOfModifiedEvent != 0)) return results;

            ValidatorResults validatorResults2 = new ValidatorResults
            {
                Problem = Path.GetFileName(fileName),
                Type = Resources.OTDR,
                FailedTopic = Resources.Events,
                Parameter = Resources.EventModifiedByUser + " (" + wavelength + " nm)",
                ExpectedValue = "0",
                ActualValue = numberOfModifiedEvent.ToString()
            };
            results.Add(validatorResults2);

            return results;
        }

        /// <summary>
        /// A null threshold list gives no results. With any thresholds present, the trace's events
        /// are read directly.
        /// </summary>
        internal static List<ValidatorResults> ValidateSplitters(List<SplitterDetectionThreshold> splitterDetectionFromTemplate, SinglePulseTrace trace, string fileName)
        {
            var results = new List<ValidatorResults>();
            Dictionary<SplitterDetectionThreshold, List<string>> undetectedSplittersCompliant = new Dictionary<SplitterDetectionThreshold, List<string>>();
            Dictionary<SplitterDetectionThreshold, List<string>> undetectedSplittersNonCompliant = new Dictionary<SplitterDetectionThreshold, List<string>>();
            // This list is shared by all thresholds and compared with exact double equality. Once
            // one threshold classifies a position, later thresholds skip it.
            List<double> positionAlreadyChecked = new List<double>();
            foreach (var splitterDetectionThreshold in splitterDetectionFromTemplate ?? Enumerable.Empty<SplitterDetectionThreshold>())
            {
                foreach (PhysicalEvent physicalEvent in trace.PhysicalEvents)
                {
                    ProcessEvent(splitterDetectionThreshold, physicalEvent.Loss, physicalEvent.Position, positionAlreadyChecked, undetectedSplittersCompliant, undetectedSplittersNonCompliant);

                    foreach (SubEvent subEvent in physicalEvent.SubEvents)
                    {
                        ProcessEvent(splitterDetectionThreshold, subEvent.Loss, subEvent.Position, positionAlreadyChecked, undetectedSplittersCompliant, undetectedSplittersNonCompliant);
                    }
                }
            }
            // Compliant-group results are added before non-compliant ones.
            CreateValidatorResultsForSplitterDetection(fileName, undetectedSplittersCompliant, results, Resources.SplitterDetectionCompliant);
            CreateValidatorResultsForSplitterDetection(fileName, undetectedSplittersNonCompliant, results, Resources.SplitterDetectionNonCompliant);
            return results;
        }

        /// <summary>
        /// Adds one result per threshold key, listing every loss recorded for that threshold.
        /// </summary>
        private static void CreateValidatorResultsForSplitterDetection(string fileName, Dictionary<SplitterDetectionThreshold, List<string>> undetectedSplitter,
            List<ValidatorResults> validatorResults, string compliantValue)
        {
            foreach (SplitterDetectionThreshold splitterDetectionThreshold in undetectedSplitter.Keys)
            {
                ValidatorResults results = new ValidatorResults
                {
                    Problem = Path.GetFileName(fileName),
                    Type = Resources.OTDR,
                    FailedTopic = Resources.Events,
                    Parameter = Resources.SplitterDetection,
                    ExpectedValue = string.Format(Resources.SplitterDetectionExpectedValue, splitterDetectionThreshold.Ratio, OtdrFormatter.CurrentFormatter.FormatLoss(splitterDetectionThreshold.ValueMin), OtdrFormatter.CurrentFormatter.FormatLoss(splitterDetectionThreshold.ValueMax)),
                    AutoCorrectStatus = Ralsanex.Compliance.Common.Properties.Resources.Uncorrectable + " - " + compliantValue
                };
                StringBuilder valuesString = new StringBuilder();
                foreach (string value in undetectedSplitter[splitterDetectionThreshold])
                {
                    valuesString.Append(value + " dB, ");
                }
                // TrimEnd strips the trailing comma and spaces. For example, losses 3.5 and 7.2
                // give "No splitter (3.5 dB, 7.2 dB)".
                results.ActualValue = "No splitter (" + valuesString.ToString().TrimEnd(", ".ToCharArray()) + ")";
                validatorResults.Add(results);
            }
        }

        /// <summary>
        /// A loss at or below ValueMin is ignored and its position is not recorded, so another
        /// threshold can still claim that position.
        /// </summary>
        private static void ProcessEvent(SplitterDetectionThreshold splitterDetectionThreshold, double loss, double position, List<double> positionAlreadyChecked,
            Dictionary<SplitterDetectionThreshold, List<string>> undetectedSplitterCompliant, Dictionary<SplitterDetectionThreshold, List<string>> undetectedSplitterNonCompliant)
        {
            if(positionAlreadyChecked.Contains(position)) return;

            // Both bounds are strict. With Min 3 and Max 4, a loss of 5 is non-compliant, 3.5 is
            // compliant, and 3 or 4 match neither branch here (4 is compliant only because 4 > 3).
            if (splitterDetectionThreshold.ValueMax < loss)
            {
                AddEntryToUndetectedSplitterDictionary(splitterDetectionThreshold, loss, undetectedSplitterNonCompliant);
                // A non-compliant hit discards the compliant losses recorded so far for this
                // threshold. A later loss within range can add the threshold back to the compliant
                // group.
                if (undetectedSplitterCompliant.ContainsKey(splitterDetectionThreshold))
                {
                    undetectedSplitterCompliant.Remove(splitterDetectionThreshold);
                }
                positionAlreadyChecked.Add(position);
            }
            else if (splitterDetectionThreshold.ValueMin < loss)
            {
                AddEntryToUndetectedSplitterDictionary(splitterDetectionThreshold, loss, undetectedSplitterCompliant);
                positionAlreadyChecked.Add(position);
            }
        }

        /// <summary>
        /// Creates the list on a threshold's first loss and appends afterwards. Losses are stored
        /// as formatted strings for the result text.
        /// </summary>
        private static void AddEntryToUndetectedSplitterDictionary(SplitterDetectionThreshold splitterDetectionThreshold, double loss, Dictionary<SplitterDetectionThreshold, List<string>> undetectedSplitter)
        {
            if (!undetectedSplitter.ContainsKey(splitterDetectionThreshold))
            {
                undetectedSplitter.Add(splitterDetectionThreshold, new List<string> { OtdrFormatter.CurrentFormatter.FormatLoss( loss) });
            }
            else
            {
                undetectedSplitter[splitterDetectionThreshold].Add(OtdrFormatter.CurrentFormatter.FormatLoss(loss));
            }
        }

        #endregion
    }
}
