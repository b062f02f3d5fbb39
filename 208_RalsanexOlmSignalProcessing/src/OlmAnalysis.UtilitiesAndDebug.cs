/*
 * Provides the helper routines that OlmAnalysis uses on measurements and link elements. They read
 * the fiber code and multimode state, flip the A/B direction metadata, remove link elements from
 * the list, derive the launch offset and position tolerances, build connectors from a template,
 * and format link elements as short debug strings. Both RemoveElement paths measure across the
 * removed event before taking it out, and both end with
 * MultiWavelengthAnalysis.AdjustFiberSections. The static assemblyInformation field is filled once
 * from this assembly through GetAssemblyInformation and SanitizeVersion. The debug overloads call
 * one another, and the collection form formats each element with its losses.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using System.Text;
using System.Reflection;

namespace Ralsanex.Olm.SignalProcessing
{
    public partial class OlmAnalysis
    {
        /// <summary>
        /// Scans the traces in order and returns the fiber code of the first physical fiber
        /// characteristic found. Traces whose characteristics are null or empty are skipped. A null
        /// collection, or no match at all, yields default(FiberCode).
        /// </summary>
        internal static FiberCode GetFiberCode(SinglePulseTraceCollection singlePulseTraces)
        {
            if (singlePulseTraces != null)
            {
                foreach (SinglePulseTrace trace in singlePulseTraces)
                {
                    PhysicalFiberCharacteristicsCollection pfc = trace.PhysicalFiberCharacteristics;
                    if (pfc != null && pfc.Count > 0)
                    {
                        return pfc[0].FiberCode;
                    }
                }
            }

            return default(FiberCode);
        }

        /// <summary>
        /// olmMeasurement and its OtdrParameters are dereferenced directly, so both must be
        /// non-null. When the OTDR data has no fiber characteristics, the method tries unit A first
        /// and then the first single pulse trace.
        /// </summary>
        internal static Boolean IsMultiModeMeasurement(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.OtdrParameters.Count > 0 &&
                olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
            {
                return PhysicalFiberCharacteristics.IsMultiModeFiber(olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode);
            }
            else // Old files did not have OtdrParameters
            {
                // The "as" cast gives null when UnitA is not a ModuleInformation, and the trace
                // check below then decides.
                ModuleInformation mi = olmMeasurement.UnitA as ModuleInformation;
                if (mi != null)
                {
                    // For unit A, only the multimode code counts as multimode.
                    return mi.FiberCode == FiberCode.Multimode;
                }

                // Each && guards the next access, so a null or empty collection at any step gives
                // false instead of throwing.
                Boolean isMultiModeMeasurement =
                        olmMeasurement.SinglePulseTraces != null &&
                        olmMeasurement.SinglePulseTraces.Count > 0 &&
                        olmMeasurement.SinglePulseTraces[0].PhysicalFiberCharacteristics != null &&
                        olmMeasurement.SinglePulseTraces[0].PhysicalFiberCharacteristics.Count > 0 &&
                        olmMeasurement.SinglePulseTraces[0].PhysicalFiberCharacteristics[0].IsMultiMode;

                return isMultiModeMeasurement;
            }
        }

        /// <summary>
        /// Applies the same test as the trace fallback above to one trace. The trace itself must be
        /// non-null.
        /// </summary>
        internal static Boolean IsMultiModeMeasurement(SinglePulseTrace singlePulseTrace)
        {
            Boolean isMultiModeMeasurement =
                        singlePulseTrace.PhysicalFiberCharacteristics != null &&
                        singlePulseTrace.PhysicalFiberCharacteristics.Count > 0 &&
                        singlePulseTrace.PhysicalFiberCharacteristics[0].IsMultiMode;

            return isMultiModeMeasurement;
        }

        /// <summary>
        /// Only RawSamples is cleared on each trace, and the traces stay in the collection.
        /// SinglePulseTraces must be non-null because the loop does not check it.
        /// </summary>
        public static void ClearSinglePulseTraceSamples(OlmMeasurement olmMeasurement)
        {
            foreach (SinglePulseTrace trace in olmMeasurement.SinglePulseTraces)
            {
                trace.RawSamples = null;
            }
        }

        /// <summary>
        /// A cast from int to an enum does no range check, so a number with no defined MatchMode
        /// member is stored as it is.
        /// </summary>
        public static void SetLinkElementMatchingModeForDev(LinkElementMatching linkElementMatching, int mode)
        {
            linkElementMatching.Mode = (LinkElementMatching.MatchMode)mode;
        }

        internal static LocationsDirection GetReversedDirection(LocationsDirection direction)
        {
            // Unknown, and any other value, maps to Unknown. Only AToB and BToA are swapped.
            if (direction == LocationsDirection.AToB)
            {
                return LocationsDirection.BToA;
            }
            else if (direction == LocationsDirection.BToA)
            {
                return LocationsDirection.AToB;
            }
            else
            {
                return LocationsDirection.Unknown;
            }
        }

        /// <summary>
        /// Reverses the measurement-level direction first. Each reporting trace then copies that
        /// already reversed value when the measurement has FiberInformation, and otherwise flips
        /// its own direction. If the order of these two steps were swapped, the traces would copy
        /// the unreversed value.
        /// </summary>
        internal static void ReverseDirection(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.TestMetadata.FiberInformation != null)
            {
                olmMeasurement.TestMetadata.FiberInformation.LocationsDirection = GetReversedDirection(olmMeasurement.TestMetadata.FiberInformation.LocationsDirection);
            }

            foreach (SinglePulseTrace spTrace in olmMeasurement.ReportingTraces)
            {
                if (spTrace.TestMetadata.FiberInformation == null)
                {
                    // A trace without FiberInformation gets a new one, so that the direction
                    // assignment below has an object to write to.
                    spTrace.TestMetadata.FiberInformation = new FiberInformation();
                }

                spTrace.TestMetadata.FiberInformation.LocationsDirection = olmMeasurement.TestMetadata.FiberInformation != null ? olmMeasurement.TestMetadata.FiberInformation.LocationsDirection : GetReversedDirection(spTrace.TestMetadata.FiberInformation.LocationsDirection);
            }
        }

        /// <summary>
        /// Removes only interior elements. IndexOf returns -1 for an element that is not in the
        /// list, and that also hits the early return. Example with Count 5: index -1, 0 or 4
        /// returns, while index 2 uses elements 1 and 3 as neighbours.
        /// </summary>
        private static void RemoveElement(LinkElement elementToRemove, LinkElementCollection linkElements)
        {
            Int32 indxToRemove = linkElements.IndexOf(elementToRemove);

            // Do not remove first or last element
            if (indxToRemove <= 0 || indxToRemove >= linkElements.Count - 1)
            {
                return;
            }

            LinkElement previousElement = linkElements[indxToRemove - 1];
            LinkElement followingElement = linkElements[indxToRemove + 1];

            // Runs for each wavelength of the removed element, before the removal, while both
            // neighbours are still in place. It passes the removed event and the neighbour events
            // of the same wavelength to MeasureAcrossEventToRemove.
            foreach (OlmPhysicalEvent elementToRemovePE in elementToRemove.PhysicalEvents)
            {
                OlmPhysicalEvent previousElementPE = previousElement.PhysicalEvents.FindByWavelength(elementToRemovePE.Wavelength);
                OlmPhysicalEvent followingElementPE = followingElement.PhysicalEvents.FindByWavelength(elementToRemovePE.Wavelength);

                MultiPulseAnalysis.MeasureAcrossEventToRemove(elementToRemovePE, previousElementPE, followingElementPE, true);
            }

            linkElements.Remove(elementToRemove);
        }

        /// <summary>
        /// A pair that is not grouped goes to the overload above. For a grouped pair, the
        /// sub-element is removed from the group. Its neighbours are its siblings inside the group,
        /// or the top-level elements next to the group when it sits at a group edge.
        /// </summary>
        internal static void RemoveElement(LinkElementPair elementToRemove, LinkElementCollection linkElements)
        {
            if (elementToRemove.IsGroup == false)
            {
                RemoveElement(elementToRemove.GroupElement, linkElements);
            }
            else
            {
                Int32 subIndexToRemove = elementToRemove.GroupElement.SubLinkElements.IndexOf(elementToRemove.LinkElement as SubLinkElement);
                Int32 indexToRemove = linkElements.IndexOf(elementToRemove.GroupElement);

                // Do not remove first or last element
                if ((indexToRemove <= 0 && subIndexToRemove <= 0) ||
                    (indexToRemove == linkElements.Count - 1 && subIndexToRemove == elementToRemove.GroupElement.SubLinkElements.Count - 1))
                {
                    return;
                }

                BaseLinkElement previousElement = null;
                BaseLinkElement followingElement = null;

                // When subIndexToRemove is 0 or less, the guard above has already ensured that
                // indexToRemove is greater than 0, so indexToRemove - 1 is a valid index.
                if (subIndexToRemove > 0)
                {
                    previousElement = elementToRemove.GroupElement.SubLinkElements[subIndexToRemove - 1];
                }
                else
                {
                    previousElement = linkElements[indexToRemove - 1];
                }

                // followingElement stays null when there is neither a later sibling nor a later
                // top-level element. The loop below then passes a null following event.
                if (subIndexToRemove < elementToRemove.GroupElement.SubLinkElements.Count - 1)
                {
                    followingElement = elementToRemove.GroupElement.SubLinkElements[subIndexToRemove + 1];
                }
                else if (indexToRemove < linkElements.Count - 1)
                {
                    followingElement = linkElements[indexToRemove + 1];
                }

                foreach (OlmPhysicalEvent elementToRemovePE in elementToRemove.LinkElement.PhysicalEvents)
                {
                    OlmPhysicalEvent previousElementPE = previousElement.PhysicalEvents.FindByWavelength(elementToRemovePE.Wavelength);
                    OlmPhysicalEvent followingElementPE = null;

                    if (followingElement != null)
                    {
                        followingElementPE = followingElement.PhysicalEvents.FindByWavelength(elementToRemovePE.Wavelength);
                    }

                    MultiPulseAnalysis.MeasureAcrossEventToRemove(elementToRemovePE, previousElementPE, followingElementPE, true);
                }

                elementToRemove.GroupElement.SubLinkElements.RemoveAt(subIndexToRemove);

                // When the first sub-element is removed, the group takes the position and physical
                // events of the next sibling, which is now the group's first sub-element.
                if (subIndexToRemove == 0)
                {
                    elementToRemove.GroupElement.Position = followingElement.Position;
                    elementToRemove.GroupElement.PhysicalEvents = followingElement.PhysicalEvents;
                }

                // If only one sub-element is left, it is also removed, so the group's sub-element
                // list becomes empty.
                if (elementToRemove.GroupElement.SubLinkElements.Count == 1)
                {
                    elementToRemove.GroupElement.SubLinkElements.RemoveAt(0);
                }
            }

            // Runs after both branches and recomputes the fiber sections over the changed list.
            MultiWavelengthAnalysis.AdjustFiberSections(linkElements, null);
        }

        /// <summary>
        /// Returns the event with the smallest PositionTolerance. On a tie the earlier event is
        /// kept, and null is returned when there are no events. Example: tolerances 2.0, 0.5, 0.5
        /// select the second event.
        /// </summary>
        internal static OlmPhysicalEvent GetSharpestOlmEvent(BaseLinkElement linkElement)
        {
            OlmPhysicalEvent sharpestOlmEvent = null;
            foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
            {
                if (sharpestOlmEvent == null || sharpestOlmEvent.PositionTolerance > olmEvent.PositionTolerance)
                {
                    sharpestOlmEvent = olmEvent;
                }
            }

            return sharpestOlmEvent;
        }

        /// <summary>
        /// The offset is the position of the sharpest event of the link start element. Both the
        /// offset and its tolerance stay 0 when that element has no physical events.
        /// </summary>
        internal static Double GetLaunchOffset(LinkElementCollection linkElements, out Double offsetTolerance)
        {
            LinkElementPair startElement = linkElements.GetLinkStartElement();
            Double offset = 0;
            offsetTolerance = 0;

            OlmPhysicalEvent sharpestOlmEvent = GetSharpestOlmEvent(startElement.LinkElement);
            if (sharpestOlmEvent != null)
            {
                offset = sharpestOlmEvent.PhysicalEvent.Position;
                offsetTolerance = sharpestOlmEvent.PositionTolerance;
            }

            return offset;
        }

        internal static void UpdatePositionTolerance(LinkElement linkElement, OlmMeasurement olmMeasurement)
        {
            if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart && CheckOtdrStatus(linkElement, EventStatus.IsAutoGenerated))
            {
                Double positionTolerance = GetLaunchFiberLengthTolerance(olmMeasurement) + GetOtdrConnectorPositionTolerance(olmMeasurement.LinkElements);
                SetPositionTolerance(linkElement, positionTolerance);
            }

            if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd && CheckOtdrStatus(linkElement, EventStatus.IsAutoGenerated))
            {
                // Units A and B do not have same FTA
                Double absoluteCorrectionOffset = 11; //  Default for 1mm DCWS Front Test Adapter (smallest adapter). This is the worst case scenario for difference in FTA for the units
                // Example: a receive fiber tolerance of 5 plus the fixed 11 plus an end-of-fiber
                // tolerance of 2 gives 18.
                Double positionTolerance = GetReceiveFiberLengthTolerance(olmMeasurement) + absoluteCorrectionOffset + GetEndOfFiberPositionTolerance(olmMeasurement.LinkElements);
                SetPositionTolerance(linkElement, positionTolerance);
            }
        }

        /// <summary>Checks if the link element is tagged as a test cord by the system.
        /// </summary>
        public static Boolean IsTestCordTag(BaseLinkElement element)
        {
            return (element.Status & LinkElementStatus.None) != LinkElementStatus.None;
        }

        /// <summary>Gets the test cord tag for a link element
        /// </summary>
        public static LinkElementStatus GetTestCordTag(BaseLinkElement element)
        {
            return element.Status & LinkElementStatus.None;
        }

        /// <summary>
        /// Only the wavelengths are taken from the template. Every new event has its position and
        /// both cursors at the given position, and all other values are left as the constructors
        /// set them.
        /// </summary>
        internal static LinkElement CreateNewConnector(LinkElement templateElement, Double position)
        {
            LinkElement element = new LinkElement();
            foreach (OlmPhysicalEvent templateElementPe in templateElement.PhysicalEvents)
            {
                OlmPhysicalEvent newPe = new OlmPhysicalEvent();
                newPe.PhysicalEvent = new PhysicalEvent();
                newPe.Wavelength = templateElementPe.Wavelength;
                newPe.PhysicalEvent.Position = position;
                newPe.PhysicalEvent.CursorA = position;
                newPe.PhysicalEvent.CursorB = position;
                element.PhysicalEvents.Add(newPe);
            }

            element.Position = position;
            element.Type = LinkElementType.Connector;

            return element;
        }

        /// <summary>
        /// Each version parse that fails is swallowed, which leaves FileVersion or ProductVersion
        /// unset while the other fields are still filled.
        /// </summary>
        internal static AssemblyInformation GetAssemblyInformation(Assembly assembly)
        {
            AssemblyInformation assemblyInfo = new AssemblyInformation();

            assemblyInfo.AssemblyName = assembly.FullName;

            Object[] assemblyFileVersionObj = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            if (assemblyFileVersionObj != null && assemblyFileVersionObj.Length > 0)
            {
                AssemblyFileVersionAttribute assemblyFileVersionAttribute = (AssemblyFileVersionAttribute)assemblyFileVersionObj[0];
                try
                {
                    // The Version constructor throws when the string does not have two to four
                    // numeric components. An example is a single number such as "5".
                    Version ver = new Version(assemblyFileVersionAttribute.Version);
                    assemblyInfo.FileVersion = ver;
                }
                catch (Exception)
                {
                }
            }

            Object[] productNameObj = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (productNameObj != null && productNameObj.Length > 0)
            {
                AssemblyProductAttribute assemblyProductAttribute = (AssemblyProductAttribute)productNameObj[0];
                if (assemblyProductAttribute != null)
                {
                    assemblyInfo.ProductName = assemblyProductAttribute.Product;
                }
            }

            Object[] assemblyInformationalVersionObj = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            if (assemblyInformationalVersionObj != null && assemblyInformationalVersionObj.Length > 0)
            {
                AssemblyInformationalVersionAttribute assemblyInformationalVersionAttribute = (AssemblyInformationalVersionAttribute)assemblyInformationalVersionObj[0];
                try
                {
                    // The informational version often carries text or suffixes, so it is reduced
                    // to numeric parts before it is parsed.
                    Version ver = new Version(SanitizeVersion(assemblyInformationalVersionAttribute.InformationalVersion));
                    assemblyInfo.ProductVersion = ver;
                }
                catch (Exception)
                {
                }
            }

            return assemblyInfo;
        }

        private static String SanitizeVersion(String input)
        {
            String allowableChars = "0123456789+-.";

            StringBuilder sb = new StringBuilder();
            foreach (Char c in input)
            {
                if (allowableChars.IndexOf(c) >= 0)
                {
                    sb.Append(c);
                }
            }
            sb.Replace("+", ".");
            sb.Replace("-", ".");
            String versionPart = sb.ToString();

            String[] parts = versionPart.Split('.');
            List<String> trimmedParts = new List<String>();
            foreach (String part in parts)
            {
                // Parts of nine digits or fewer stay below Int32.MaxValue, which Version requires
                // for each component.
                if (part.Length > 0 && part.Length < 10)
                {
                    trimmedParts.Add(part);
                    if (trimmedParts.Count >= 4)
                    {
                        break;
                    }
                }
            }
            versionPart = String.Join(".", trimmedParts.ToArray());

            return versionPart;
        }

        /// <summary>
        /// Filled once when the type is initialized, from the assembly that contains OlmAnalysis.
        /// </summary>
        internal static readonly AssemblyInformation assemblyInformation = GetAssemblyInformation(typeof(OlmAnalysis).Assembly);

        #region Debug Functions

        /// <summary>
        /// Includes the per-wavelength losses.
        /// </summary>
        public static String GetDebugInfo(BaseLinkElement linkElement)
        {
            return GetDebugInfo(linkElement, false);
        }

        /// <summary>
        /// The format is the position with one decimal and "m-", then the type abbreviation, then
        /// the set status flags joined by "/", then one loss per event. Example: a connector at
        /// 1234.56 flagged LinkStart, with losses 0.25 and 0.3, gives
        /// "1234.6m-CON-LS-0.25dB/0.30dB". Numbers use the current culture's decimal separator.
        /// </summary>
        public static String GetDebugInfo(BaseLinkElement linkElement, Boolean noLoss)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("{0:F1}m-", linkElement.Position);
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    sb.Append("CON");
                    break;
                case LinkElementType.Splice:
                    sb.Append("SPLC");
                    break;
                case LinkElementType.Splitter:
                    sb.Append("SPTL");
                    break;
                case LinkElementType.UnbalancedSplitter:
                    sb.Append("UNSPT");
                    break;
                case LinkElementType.MechanicalSplice:
                    sb.Append("MCRB");
                    break;
                case LinkElementType.OutOfRange:
                    sb.Append("OORG");
                    break;
                case LinkElementType.Switch:
                    sb.Append("SWCH");
                    break;
                case LinkElementType.Tam:
                    sb.Append("TAM");
                    break;
                case LinkElementType.TestEquipment:
                    sb.Append("TSTEQ");
                    break;
                case LinkElementType.Unexpected:
                    sb.Append("UNEXP");
                    break;
                case LinkElementType.Coupler:
                    sb.Append("CPLR");
                    break;
                case LinkElementType.CouplerPort:
                    sb.Append("CPPRT");
                    break;
                default:
                    sb.Append("UNKN");
                    break;
            }

            String separator = "-";

            if ((linkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
            {
                sb.AppendFormat("{0}EOF", separator);
                separator = "/";
            }
            if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                sb.AppendFormat("{0}LS", separator);
                separator = "/";
            }
            if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                sb.AppendFormat("{0}LE", separator);
                separator = "/";
            }
            if ((linkElement.Status & LinkElementStatus.MissingBack) == LinkElementStatus.MissingBack)
            {
                sb.AppendFormat("{0}MBD", separator);
                separator = "/";
            }
            if ((linkElement.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink)
            {
                sb.AppendFormat("{0}NOL", separator);
                separator = "/";
            }

            if (!noLoss)
            {
                // Resetting the separator makes the first loss always follow a dash, whether or
                // not any status flag was written.
                separator = "-";
                foreach (OlmPhysicalEvent olmEvent in linkElement.PhysicalEvents)
                {
                    sb.AppendFormat("{0}{1:F2}dB", separator, olmEvent.PhysicalEvent.Loss);
                    separator = "/";
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Brackets each element's text. When a line feed is requested, it follows every element,
        /// including the last.
        /// </summary>
        public static String GetDebugInfo(LinkElementCollection linkElements, Boolean insertLineFeedBetweenElements)
        {
            StringBuilder sb = new StringBuilder();

            String lineFeed = "";

            if (insertLineFeedBetweenElements)
            {
                lineFeed = "\n";
            }

            // foreach casts each item to LinkElement, so an item of another type would throw
            // InvalidCastException.
            foreach (LinkElement linkElement in linkElements)
            {
                sb.AppendFormat("[{0}]{1}", GetDebugInfo(linkElement), lineFeed);
            }

            return sb.ToString();
        }
        #endregion
    }
}
