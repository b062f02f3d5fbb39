/*
 * Holds the link-level results (link length, OLM loss/ORL results, power-meter results and the
 * shared element linked list) and works out the link's overall verdict when Status is read. By
 * default Status is recomputed from the link structure on each read. The alternative returns
 * whatever was stored in GlobalStatusFromMeasurement. The structure path folds element, length,
 * power-meter and OLM statuses in a fixed order, where each step can raise Unknown to Pass but
 * none undoes a Fail. Acquisition mode then hides the result while acquisition is stopped or a
 * Pass while it is still incomplete. File mode gives Unknown when no file state is set.
 * LinkViewDataModel fills in the ElementsLinkedList reference.
 */
using System.Collections.Generic;
using Ralsanex.Olm;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>Information Class, which hold information of total result, total power meter data, link length e.t.c</summary>
    public class LinkInformation
    {
        /// <summary>
        /// The length entity and both result lists start empty rather than null, so HasOLMAndPMData
        /// starts false.
        /// </summary>
        public LinkInformation()
               : this(new DataEntity(), Status.Unknown, new List<LinkResult>(), new List<Result>())
        {
        }
        
        public LinkInformation(DataEntity length, Status status, List<LinkResult> totalOlm, List<Result> totalPm)
        {
            this.length = length;
            this.status = status;
            this.totalOlm = totalOlm;
            this.totalPm = totalPm;
        }
              
        private Status GetGlobalLinkStructureStatus()
        {
            Status result = Status.Unknown;
            // Any measurement mode other than Acquisition or File leaves the result Unknown.
            switch(targetMeasurementMode)
            {
                case TargetMode.Acquisition:
                    result = CalculateOlmAndPmStatusForAcquisitionMode(result);
                    break;
                case TargetMode.File:
                    result = calculateStatusForFileMode(result);
                    break;
                default:
                    break;
            }

            return result;
        }

        private Status calculateStatusForFileMode(Status result)
        {
            // Checks run in this order: no file state gives Unknown, and a file holding only
            // power-meter results is judged on those alone. Anything else uses the full
            // combination.
            if (targetFileState == TargetFileState.None)
            {
                result = Status.Unknown;
            }
            else if (totalOlm.Count == 0 && totalPm.Count > 0)
            {
                result = GetPMStatus(result);                
            }
            else
            {
                result = CalculateTargetMeasurementStatus(result);
            }

            return result;
        }

        private Status CalculateOlmAndPmStatusForAcquisitionMode(Status result)
        {
            // The combined status is computed first and then overridden: Stopped forces Unknown,
            // and an incomplete acquisition cannot report Pass. A Fail seen mid-acquisition is
            // kept, so Pass with acquisitionCompleted false gives Unknown, while Fail stays Fail.
            result = CalculateTargetMeasurementStatus(result);
            if (targetAcquisitionState == TargetAcquisitionState.Stopped)
            {
                result = Status.Unknown;
            }
            else if (acquisitionCompleted == false)
            {
                if (result == Status.Pass)
                {
                    result = Status.Unknown;
                }
            }

            return result;
        }

        private Status CalculateTargetMeasurementStatus(Status result)
        {
            // Each step takes the previous result. Because elements are checked first, an element
            // Fail passes through the later steps unchanged.
            result = GetLinkElementStatus(result);
            result = GetLinkLengthStatus(result);
            result = GetPMStatus(result);
            result = GetOlmResultStatus(result);
            return result;
        }

        private Status GetOlmResultStatus(Status result)
        {
            if (result != Status.Fail)
            {
                // Any result whose loss or ORL failed sets Fail and stops the scan. Otherwise any
                // result with a passing loss or ORL sets Pass, and results that are all Unknown
                // leave the incoming value as it was.
                foreach (LinkResult linkResult in totalOlm)
                {
                    if (linkResult.Loss.Status == Status.Fail || linkResult.Orl.Status == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }

                    if (linkResult.Loss.Status == Status.Pass || linkResult.Orl.Status == Status.Pass)
                    {
                        result = Status.Pass;
                    }
                }
            }

            return result;
        }

        private Status GetPMStatus(Status result)
        {
            if (result != Status.Fail)
            {
                // Same rule as the OLM step, but only the loss entry of each power-meter result is
                // considered.
                foreach (Result linkResult in TotalPm)
                {
                    if (linkResult.Loss.Status == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }

                    if (linkResult.Loss.Status == Status.Pass)
                    {
                        result = Status.Pass;
                    }
                }
            }
            return result;
        }

        private Status GetLinkLengthStatus(Status result)
        {
            if (result != Status.Fail)
            {
                // A length with Unknown status leaves the incoming result as it was.
                if (length.Status == Status.Fail)
                {
                    result = Status.Fail;
                }
                else if (length.Status == Status.Pass)
                {
                    result = Status.Pass;
                }
            }

            return result;
        }

        private Status GetLinkElementStatus(Status result)
        {
            if (elementsLinkedList != null)
            {
                // Only the first element of each element list is inspected, through both its
                // Status and its GroupStatus. Each list is expected to hold at least one element,
                // since the indexer returns null for an empty list.
                foreach (ElementList elementList in elementsLinkedList)
                {
                    if (elementList[0].Status == Status.Fail || 
                        elementList[0].GroupStatus == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }
                    else if (elementList[0].Status == Status.Pass ||
                             elementList[0].GroupStatus == Status.Pass)
                    {
                        // Here a Pass replaces only Unknown, unlike the length, power-meter and
                        // OLM steps, which set Pass directly.
                        if (result == Status.Unknown)
                        {
                            result = Status.Pass;
                        }
                    }
                }
            }

            return result;
        }

        private TargetAcquisitionState targetAcquisitionState = TargetAcquisitionState.None;
        private TargetFileState targetFileState = TargetFileState.None;
        private GlobalStatusCalCulationWay globalStatusCalculationWay = GlobalStatusCalCulationWay.FromLinkViewStructure;

        #region Properties

        public bool AcquisitionCompleted
        {
            get { return acquisitionCompleted; }
            internal set { acquisitionCompleted = value; }
        }

        public DataEntity Length
        {
            get { return length; }
            internal set { length = value; }
        }

        public Status Status
        {
            get
            {
                Status result = Status.Unknown;
                // The structure-based path reflects the current lists and states on every read.
                // The other path returns the last value stored in GlobalStatusFromMeasurement and
                // ignores the structure.
                if (globalStatusCalculationWay == GlobalStatusCalCulationWay.FromLinkViewStructure)
                {
                    result = GetGlobalLinkStructureStatus();
                }
                else
                {       
                    result = globalStatusFromMeasurement;
                }
                return result;
            }
            internal set { status = value; }
        }

        private Status globalStatusFromMeasurement = Status.Unknown;

        public List<LinkResult> TotalOlm
        {
            get { return totalOlm; }
            set { totalOlm = value; }
        }

        public List<Result> TotalPm
        {
            get { return totalPm; }
            set { totalPm = value; }
        }

        internal ElementLinkedList ElementsLinkedList
        {
            get { return elementsLinkedList; }
            set { elementsLinkedList = value; }
        }

        public bool HasOLMAndPMData
        {
            get { return totalOlm.Count > 0 || totalPm.Count > 0; }
        }

        #region DomainProperties

        public TargetMode TargetMeasurementMode
        {
            get { return targetMeasurementMode; }
            internal set { targetMeasurementMode = value; }
        }
        
        public Status LinkElementsStatus
        {
            get { return linkElementsStatus; }
            set { linkElementsStatus = value; }
        }

        public TargetAcquisitionState AcquisitionState
        {
            get { return targetAcquisitionState; }
            internal set { targetAcquisitionState = value; }
        }

        public TargetFileState FileState
        {
            get { return targetFileState; }
            internal set { targetFileState = value; }
        }
        #endregion // DomainProperties

        public GlobalStatusCalCulationWay GlobalStatusCalculationWay
        {
            get { return globalStatusCalculationWay; }
            set { globalStatusCalculationWay = value; }
        }

        public Status GlobalStatusFromMeasurement
        {
            get { return globalStatusFromMeasurement; }
            set { globalStatusFromMeasurement = value; }
        }

        #endregion // Properties

        #region Private Fields

        private DataEntity length;
        private Status status;
        private List<LinkResult> totalOlm;
        private List<Result> totalPm;
        private ElementLinkedList elementsLinkedList;
        private bool acquisitionCompleted;
        private TargetMode targetMeasurementMode;
        private Status linkElementsStatus;

        #endregion // Private Fields
    }
}
