/*
 * Computes the overall pass/fail status of a measured link and carries the data it needs: the
 * element chain, link length, total OLM and power-meter results, and the acquisition or file
 * state. Status either returns GlobalStatusFromMeasurement or, by default, derives a value from
 * the link structure, dispatching on TargetMeasurementMode to the file or acquisition rules. Both
 * rules feed a chain of helpers that each take the running status and return an updated one.
 * Within that chain, Fail is kept once reached.
 */
using System.Collections.Generic;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class LinkInformation
    {
        public TargetAcquisitionState AcquisitionState { get; set; } = TargetAcquisitionState.None;

        public TargetFileState FileState { get; set; } = TargetFileState.None;

        public bool AcquisitionCompleted { get; set; }
        public DataEntity Length { get; set; }
        public GlobalStatusCalculationWay GlobalStatusCalculationWay { get; set; } = GlobalStatusCalculationWay.FromLinkViewStructure;

        /// <summary>
        /// Recomputed on every read from the current state; in FromLinkViewStructure mode it walks
        /// the element chain and result lists each time.
        /// </summary>
        public Status Status
        {
            get
            {
                Status status = Status.Unknown;
                if (this.GlobalStatusCalculationWay == GlobalStatusCalculationWay.FromLinkViewStructure)
                {
                    status = this.GetGlobalLinkStructureStatus();
                }
                else
                {
                    status = this.GlobalStatusFromMeasurement;
                }
                return status;
            }
            internal set
            {
                this.status = value;
            }
        }

        private Status status;

        public Status GlobalStatusFromMeasurement { get; set; } = Status.Unknown;

        /// <summary>
        /// The default constructor gives empty result lists and a new DataEntity, so the status
        /// helpers can read Count and Length.Status without null checks.
        /// </summary>
        public LinkInformation() : this(new DataEntity(), Status.Unknown, new List<LinkResult>(), new List<Result>()) { }
        public LinkInformation(DataEntity length, Status status, List<LinkResult> totalOlm, List<Result> totalPm)
        {
            Length = length;
            this.status = status;
            TotalOlm = totalOlm;
            TotalPm = totalPm;
        }
        public List<LinkResult> TotalOlm { get; set; }
        public List<Result> TotalPm { get; set; }
        public ElementLinkedList ElementsLinkedList { get; set; }
        /// <summary>
        /// True when either the OLM or the PM list has an entry.
        /// </summary>
        public bool HasOlmAndPmData
        {
            get
            {
                return TotalOlm.Count > 0 || TotalPm.Count > 0;
            }
        }

        public TargetMode TargetMeasurementMode { get; set; }

        public Status LinkElementsStatus { get; set; }

        /// <summary>
        /// Modes other than File and Acquisition give Unknown.
        /// </summary>
        private Status GetGlobalLinkStructureStatus()
        {
            Status result = Status.Unknown;
            switch (this.TargetMeasurementMode)
            {
                case TargetMode.File:
                    result = this.CalculateStatusForFileMode(result);
                    break;
                case TargetMode.Acquisition:
                    result = this.CalculateOlmAndPmStatusForAcquisitionMode(result);
                    break;
            }
            return result;
        }

        /// <summary>
        /// With no file state the status is Unknown. A file with only PM results is judged by PM
        /// alone; otherwise the full chain runs.
        /// </summary>
        private Status CalculateStatusForFileMode(Status result)
        {
            if (FileState == TargetFileState.None)
            {
                result = Status.Unknown;
            }
            else if (TotalOlm.Count == 0 && TotalPm.Count > 0)
            {
                result = GetPmStatus(result);
            }
            else
            {
                result = CalculateTargetMeasurementStatus(result);
            }
            return result;
        }

        /// <summary>
        /// The full chain runs first, then the acquisition state can override it. A stopped
        /// acquisition always reports Unknown, and an unfinished one reports Unknown instead of
        /// Pass, so a Fail is shown before acquisition completes but a Pass is not.
        /// </summary>
        private Status CalculateOlmAndPmStatusForAcquisitionMode(Status result)
        {
            result = CalculateTargetMeasurementStatus(result);

            if (AcquisitionState == TargetAcquisitionState.Stopped)
            {
                result = Status.Unknown;
            }
            else if (!AcquisitionCompleted && result == Status.Pass)
            {
                result = Status.Unknown;
            }

            return result;
        }

        /// <summary>
        /// The steps run in the order elements, length, PM, OLM. Each later step does nothing once
        /// the status is Fail, and a Pass from a later step replaces Unknown or Warning. Example:
        /// the elements give Pass and the length is Unknown, which leaves Pass; a PM result then
        /// fails, so PM returns Fail and OLM is skipped.
        /// </summary>
        private Status CalculateTargetMeasurementStatus(Status result)
        {
            result = GetLinkElementStatus(result);
            result = GetLinkLengthStatus(result);
            result = GetPmStatus(result);
            result = GetOlmResultStatus(result);
            return result;
        }

        /// <summary>
        /// A result fails when either its loss or its ORL fails, which ends the scan. Otherwise any
        /// entry with a passing loss or ORL sets Pass, even over an earlier Warning. Entries that
        /// neither pass nor fail leave the value as it is.
        /// </summary>
        private Status GetOlmResultStatus(Status result)
        {
            if (result != Status.Fail)
            {
                foreach (LinkResult totalOlm in this.TotalOlm)
                {
                    if (totalOlm.Loss.Status == Status.Fail || totalOlm.Orl.Status == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }
                    if (totalOlm.Loss.Status == Status.Pass || totalOlm.Orl.Status == Status.Pass)
                    {
                        result = Status.Pass;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same rule as the OLM check, but on loss only.
        /// </summary>
        private Status GetPmStatus(Status result)
        {
            if (result != Status.Fail)
            {
                foreach (Result totalPm in this.TotalPm)
                {
                    if (totalPm.Loss.Status == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }
                    if (totalPm.Loss.Status == Status.Pass)
                    {
                        result = Status.Pass;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Length is read without a null check, so it must be set. Statuses other than Pass and
        /// Fail leave the value unchanged.
        /// </summary>
        private Status GetLinkLengthStatus(Status result)
        {
            if (result != Status.Fail)
            {
                if (Length.Status == Status.Fail)
                {
                    result = Status.Fail;
                }
                else if (Length.Status == Status.Pass)
                {
                    result = Status.Pass;
                }
            }
            return result;
        }

        /// <summary>
        /// Only the first element of each list in the chain is checked, using either its own Status
        /// or its GroupStatus. A Fail ends the scan, and a Pass only lifts an Unknown value, so an
        /// incoming Warning stays. Every list in the chain must hold an element, since the indexer
        /// returns null for an empty one. A null chain leaves the value as passed in.
        /// </summary>
        private Status GetLinkElementStatus(Status result)
        {
            if (this.ElementsLinkedList != null)
            {
                foreach (ElementList elements in this.ElementsLinkedList)
                {
                    if (elements[0].Status == Status.Fail || elements[0].GroupStatus == Status.Fail)
                    {
                        result = Status.Fail;
                        break;
                    }
                    if (elements[0].Status == Status.Pass || elements[0].GroupStatus == Status.Pass)
                    {
                        if (result == Status.Unknown)
                        {
                            result = Status.Pass;
                        }
                    }
                }
            }
            return result;
        }
    }
}
