using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using Ralsanex.Umm.PM;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
	/// <summary>
	/// OLTS measurement data builder.
	/// </summary>
	public class OlmMeasurementDataBuilder : MeasurementBuilderBase
	{
		/// <summary>
		/// The loss unit
		/// </summary>
		private const string LOSS_UNIT = "dB";

		/// <summary>
		/// The pm unit
		/// </summary>
		private const string PM_UNIT = "dBm";

		/// <summary>
		/// The link view specific adoptee.
		/// </summary>
		private readonly LinkViewDataModel linkViewSpecificAdoptee;

		/// <summary>
		/// The measurement pairs
		/// </summary>
		private readonly List<MeasurementPair> measurementPairs;

		/// <summary>
		/// Gets the link view specific.
		/// </summary>
		/// <value>
		/// The link view specific.
		/// </value>
		public override LinkViewDataModel LinkViewSpecific
		{
			get
			{
				return this.linkViewSpecificAdoptee;
			}
		}

		/// <summary>
		/// Gets the measurement pairs.
		/// </summary>
		/// <value>
		/// The measurement pairs.
		/// </value>
		public override List<MeasurementPair> MeasurementPairs
		{
			get
			{
				return this.measurementPairs;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OlmMeasurementDataBuilder"/> class.
		/// </summary>
		private OlmMeasurementDataBuilder()
		{
			// The link information object is created here once and reused by every build and
			// refresh, so refresh methods update it in place instead of replacing it.
			this.linkViewSpecificAdoptee = new LinkViewDataModel(new LinkInformation());
			this.measurementPairs = new List<MeasurementPair>();
			// Global status is taken from the measurement result rather than worked out from the
			// elements, so GlobalStatusFromMeasurement must be kept current by every build and
			// refresh path.
			this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusCalculationWay = GlobalStatusCalculationWay.FromMeasurement;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OlmMeasurementDataBuilder"/> class.
		/// </summary>
		/// <param name="targetMeasurement">The target measurement.</param>
		public OlmMeasurementDataBuilder(MeasurementPair targetMeasurement) : this()
		{
			// Validation runs before the pair is stored, so a null pair or a pair without a
			// primary measurement never reaches the list.
			this.ValidateTargetMeasurement(targetMeasurement);

			this.measurementPairs.Add(targetMeasurement);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OlmMeasurementDataBuilder"/> class.
		/// </summary>
		/// <param name="targetMeasurements">The target measurements.</param>
		public OlmMeasurementDataBuilder(List<MeasurementPair> targetMeasurements) : this()
		{
			// Every pair is checked before any are added, so a null entry anywhere leaves the list
			// empty rather than partly filled.
			this.ValidateTargetMeasurement(targetMeasurements);

			this.measurementPairs.AddRange(targetMeasurements);
		}

		/// <summary>
		/// Called to Initialize.
		/// </summary>
		protected override void Initialize()
		{
		}

		/// <summary>
		/// Builds the elements.
		/// </summary>
		protected override void BuildElements()
		{
			// Elements are built only when exactly one pair is held; with zero or several pairs
			// this step does nothing and the diagram stays empty.
			if (this.measurementPairs.Count == 1)
			{
				this.measurementPairs.ForEach(delegate(MeasurementPair measurementPair)
				{
					this.BuildOlmElements(measurementPair);
				});
			}
		}

		/// <summary>
		/// Builds the link information.
		/// </summary>
		protected override void BuildLinkInformation()
		{
			// Link information follows the same single-pair rule as the elements, so both are
			// always built from the same measurement.
			if (this.measurementPairs.Count == 1)
			{
				this.measurementPairs.ForEach(delegate(MeasurementPair measurementPair)
				{
					this.BuildLinkInformation(measurementPair);
				});
			}
		}

		/// <summary>
		/// Resets the merge group index
		/// </summary>
		protected override void ResetMergeGroupIndex()
		{
			//Resetting the Merge group Index
			Dictionary<int, List<ElementNode>> _newMergedElementDictionary = this.FindSameGroupIndexNodes();

			//Update the Group Element status
			this.UpdateCableGroupStatus(_newMergedElementDictionary);
		}

		/// <summary>
		/// Do element numbering routine in OLM
		/// </summary>
		protected override void DoElementNumbering()
		{
		}

		/// <summary>
		/// Update the link element type
		/// </summary>
		/// <param name="targetElement">Target element</param>
		private void UpdateLinkElementType(IElement targetElement)
		{
			// A refreshed element is always typed with the Normal location, so a connector that
			// was first built as Transmitter loses that location unless its status carries the
			// Both flag.
			this.GetLinkElementType(targetElement.OriginalLinkElement, (OlmLinkElement)targetElement, ElementLocation.None);
		}

		/// <summary>
		/// Refresh Link Element
		/// </summary>
		/// <param name="targetElement">Target element</param>
		public override void RefreshLinkElement(IElement targetElement)
		{
			// The element's status is recomputed before its type and data, because the later steps
			// read the element and the status depends only on the current thresholds.
			this.GetOlmLinkElementStatus((OlmMeasurement)targetElement.MeasurementPair.PrimaryMeasurement, targetElement.OriginalLinkElement, (OlmLinkElement)targetElement);

			this.UpdateLinkElementType(targetElement);

			this.GetOlmLinkElementData(targetElement.OriginalLinkElement, (OlmLinkElement)targetElement);

			// Global status and diagnostics always come from the first pair, which matches the
			// single-pair rule used when building.
			OlmMeasurement olmMeasurement = this.measurementPairs[0].PrimaryMeasurement as OlmMeasurement;
			if (olmMeasurement != null)
			{
				this.UpdateGlobalStatus(olmMeasurement);

				this.UpdateDiagnostics(olmMeasurement, targetElement);

				// Cable group details are updated last, after the element's own status has
				// changed.
				this.UpdateCableElementGroupDetails();
			}
		}

		/// <summary>
		/// Refreshes the measurements.
		/// </summary>
		public override void RefreshMeasurements()
		{
			// An empty pair list is skipped on purpose, so a refresh before any measurement was
			// added does nothing.
			if (this.measurementPairs != null && this.measurementPairs.Count > 0)
			{
				OlmMeasurement olmMeasurement = this.measurementPairs[0].PrimaryMeasurement as OlmMeasurement;
				if (olmMeasurement != null)
				{
					// Length, link losses and global status are refreshed before the elements, and
					// the group details come last because they depend on the element statuses.
					this.GetLinkLengthStatus(olmMeasurement);

					this.RefreshLinkLosses(olmMeasurement);

					this.UpdateGlobalStatus(olmMeasurement);

					this.RefreshLinkElements();

					this.UpdateCableElementGroupDetails();
				}
			}
		}

		/// <summary>
		/// Update Global Status.
		/// </summary>
		/// <param name="olmMeasurement">Olm measurement.</param>
		private void UpdateGlobalStatus(OlmMeasurement olmMeasurement)
		{
			// Failed is only a starting value; the validator result always replaces it before it
			// is used.
			Status globalStatus = Status.Fail;
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);

			globalStatus = GetLinkViewStatus(thresholdsValidator.Validate(olmMeasurement));

			if (this.measurementPairs[0].SecondaryMeasurement != null)
			{
				// Removing the Old PM values from the model
				this.linkViewSpecificAdoptee.LinkInformation.TotalPm.Clear();

				foreach (IMeasure measure in this.measurementPairs[0].SecondaryMeasurement)
				{
					IPMMeasure pmMeasure = measure as IPMMeasure;
					if (pmMeasure != null)
					{
						// Power readings can raise globalStatus to Passed or LeastPassed even when
						// the loss thresholds failed, because the status is passed by reference.
						this.BuildPmPowerValues(pmMeasure, ref globalStatus);
					}
				}
			}

			// A measurement that failed to complete always shows Failed, whatever the thresholds
			// gave; one the user stopped (Aborted) has no verdict, as a stopped acquisition has none.
			this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = olmMeasurement.CompletionStatus == CompletionStatus.HardwareError ? Status.Fail
				: olmMeasurement.CompletionStatus == CompletionStatus.Aborted ? Status.Unknown : globalStatus;
		}

		/// <summary>
		/// Update Link Element Diagnostics
		/// </summary>
		/// <param name="olmMeasurement">Olm Measurement</param>
		/// <param name="targetElement">Target Element</param>
		private void UpdateDiagnostics(OlmMeasurement olmMeasurement, IElement targetElement)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);

			// Sub elements are checked against their group and the sub element at the stored
			// index, so that index must still match the group's SubLinkElements list.
			LinkReportCollection linkReports = null;
			if (targetElement.IsSubElement)
			{
				linkReports = thresholdsValidator.GetLinkReports(targetElement.GroupElement, targetElement.GroupElement.SubLinkElements[targetElement.ActualSubElementIndexInGroup]);
			}
			else
			{
				linkReports = thresholdsValidator.GetLinkReports(targetElement.OriginalLinkElement);
			}

			// Diagnosed is true only when at least one report exists, even if every report has an
			// empty description.
			if (linkReports != null && linkReports.Count > 0)
			{
				targetElement.Diagnosed = true;
			}
			else
			{
				targetElement.Diagnosed = false;
			}

			List<string> diagnostics = new List<string>();
			foreach (LinkReport linkReport in linkReports)
			{
				// Reports with an empty description count toward Diagnosed but add no line to the
				// diagnostics.
				if (linkReport.Description != string.Empty)
				{
					diagnostics.Add(linkReport.Description);
				}
			}

			// The list is replaced every time, so diagnostics that no longer apply under new
			// thresholds are dropped.
			targetElement.Diagnostics = diagnostics;
		}

		/// <summary>
		/// Refresh Link Elements
		/// </summary>
		private void RefreshLinkElements()
		{
			if (this.linkViewSpecificAdoptee != null && this.linkViewSpecificAdoptee.ElementsLinkedList.Head != null)
			{
				// The do-while reads Head before any check, so it runs only when the element list
				// has a head.
				ElementNode elementNode = this.linkViewSpecificAdoptee.ElementsLinkedList.Head;
				do
				{
					// Each node can hold more than one element, and every one of them is
					// refreshed.
					foreach (IElement linkElement in elementNode.Value)
					{
						this.GetOlmLinkElementStatus((OlmMeasurement)linkElement.MeasurementPair.PrimaryMeasurement, linkElement.OriginalLinkElement, (OlmLinkElement)linkElement);

						this.GetOlmLinkElementData(linkElement.OriginalLinkElement, (OlmLinkElement)linkElement);

						this.UpdateDiagnostics((OlmMeasurement)linkElement.MeasurementPair.PrimaryMeasurement, linkElement);
					}

					elementNode = elementNode.Next;
				} while (elementNode != null);
			}
		}

		/// <summary>
		/// Refresh Link Losses
		/// </summary>
		/// <param name="olmMeasurement">Olm Measurement</param>
		private void RefreshLinkLosses(OlmMeasurement olmMeasurement)
		{
			// Only the status of each stored result is recomputed; the loss and ORL values stay as
			// they were built.
			foreach (LinkResult linkResult in this.linkViewSpecificAdoptee.LinkInformation.TotalOlm)
			{
				// The original link result is passed so the underestimated-loss flag is applied
				// just as it was during the first build.
				linkResult.Loss.Status = this.GetLinkLossStatus(olmMeasurement, linkResult.Loss.Value, linkResult.OriginalWaveLength, linkResult.OriginalLinkResult);
				linkResult.Orl.Status = this.GetLinkOrlStatus(olmMeasurement, linkResult.Orl.Value, linkResult.OriginalWaveLength);
			}
		}

		/// <summary>
		/// Validates the target measurement.
		/// </summary>
		/// <param name="measurePairs">The measure pairs.</param>
		/// <exception cref="System.ArgumentNullException">TargetMeasurements shouldn't be null</exception>
		private void ValidateTargetMeasurement(List<MeasurementPair> measurePairs)
		{
			if (measurePairs == null)
			{
				// The text is passed as the parameter name of the exception, not as its message.
				throw new ArgumentNullException("TargetMeasurements shouldn't be null");
			}

			measurePairs.ForEach(
				delegate(MeasurementPair measurePair)
				{
					this.ValidateTargetMeasurement(measurePair);
				});
		}

		/// <summary>
		/// Validates the target measurement.
		/// </summary>
		/// <param name="measurePair">The measure pair.</param>
		/// <exception cref="System.ArgumentNullException">
		/// MeasurePair shouldn't be null
		/// or
		/// Primary measurement should be of type OLM
		/// </exception>
		private void ValidateTargetMeasurement(MeasurementPair measurePair)
		{
			if (measurePair == null)
			{
				throw new ArgumentNullException("MeasurePair shouldn't be null");
			}

			// Only null is rejected here; a primary measurement of the wrong type is rejected
			// later, when link information and elements are built.
			if (measurePair.PrimaryMeasurement == null)
			{
				throw new ArgumentNullException("Primary measurement should be of type OLM");
			}
		}

		/// <summary>
		/// Builds the link information.
		/// </summary>
		/// <param name="measurementPair">The measurement pair.</param>
		/// <exception cref="System.ArgumentException">Primary measurement should be of type OLM</exception>
		private void BuildLinkInformation(MeasurementPair measurementPair)
		{
			OlmMeasurement olmMeasurement = measurementPair.PrimaryMeasurement as OlmMeasurement;
			if (olmMeasurement != null)
			{
				// In real-time mode the completion status sets the acquisition state; otherwise it
				// sets the file state.
				if (this.linkViewSpecificAdoptee.LinkInformation.TargetMeasurementMode == TargetMode.RealTime)
				{
					if (olmMeasurement.CompletionStatus == CompletionStatus.Acquiring)
					{
						this.linkViewSpecificAdoptee.LinkInformation.AcquisitionState = TargetAcquisitionState.Resuming;
					}
					else if (olmMeasurement.CompletionStatus == CompletionStatus.HardwareError)
					{
						this.linkViewSpecificAdoptee.LinkInformation.AcquisitionState = TargetAcquisitionState.Stopped;
					}
					else
					{
						this.linkViewSpecificAdoptee.LinkInformation.AcquisitionState = TargetAcquisitionState.Completed;
					}
				}
				else
				{
					if (olmMeasurement.CompletionStatus == CompletionStatus.Acquiring)
					{
						// An acquisition that is still running, read outside real-time mode, is
						// shown as an incomplete file with the acquisition flag set.
						this.linkViewSpecificAdoptee.LinkInformation.FileState = TargetFileState.NotDone;
						this.linkViewSpecificAdoptee.LinkInformation.AcquisitionCompleted = true;
					}
					else if (olmMeasurement.CompletionStatus == CompletionStatus.HardwareError)
					{
						// A failed acquisition, read outside real-time mode, is marked as a
						// complete file with the acquisition flag cleared.
						this.linkViewSpecificAdoptee.LinkInformation.FileState = TargetFileState.Completed;
						this.linkViewSpecificAdoptee.LinkInformation.AcquisitionCompleted = false;
					}
				}

				// Length and losses are built before the global status, so their entities exist
				// before any refresh updates their status.
				this.BuildLinkLength(olmMeasurement);

				this.BuildLossValues(olmMeasurement);

				// Failed is only a starting value; the validator result always replaces it below.
				Status globalStatus = Status.Fail;

				ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);

				globalStatus = GetLinkViewStatus(thresholdsValidator.Validate(olmMeasurement));

				if (measurementPair.SecondaryMeasurement != null)
				{
					foreach (IMeasure measure in measurementPair.SecondaryMeasurement)
					{
						if (measure is IPMMeasure)
						{
							// Power readings can change globalStatus here, the same way the
							// refresh path does.
							this.BuildPmPowerValues(measure as IPMMeasure, ref globalStatus);
						}
					}

					// Power results are sorted by wavelength so the report lists them in rising
					// order, for example 1310 before 1550.
					this.linkViewSpecificAdoptee.LinkInformation.TotalPm.Sort(new ResultComparer());
				}

				// A completed measurement is failed unless it fully passed, so a warning only
				// shows while the measurement is in some other completion state, such as still
				// acquiring.
				if (olmMeasurement.CompletionStatus == CompletionStatus.HardwareError || (olmMeasurement.CompletionStatus == CompletionStatus.Completed && globalStatus != Status.Pass))
				{
					this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = Status.Fail;
				}
				else if (olmMeasurement.CompletionStatus == CompletionStatus.Aborted)
				{
					// A measurement the user stopped has no verdict, as a stopped acquisition has none.
					this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = Status.Unknown;
				}
				else
				{
					this.linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = globalStatus;
				}
			}
			else
			{
				throw new ArgumentException("Primary measurement should be of type OLM");
			}
		}

		/// <summary>
		/// Buildsthe link length.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		private void BuildLinkLength(OlmMeasurement olmMeasurement)
		{
			// The length entity is created first so the status step has an entity to write to.
			this.linkViewSpecificAdoptee.LinkInformation.Length = new DataEntity(olmMeasurement.LinkLength);
			this.GetLinkLengthStatus(olmMeasurement);
		}

		/// <summary>
		/// Gets the length of the link status.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		private void GetLinkLengthStatus(OlmMeasurement olmMeasurement)
		{
			// A NaN length keeps the entity's default status and is not checked against
			// thresholds.
			if (!double.IsNaN(olmMeasurement.LinkLength))
			{
				// The NaN wavelength is passed because the length check does not depend on
				// wavelength.
				ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
				this.linkViewSpecificAdoptee.LinkInformation.Length.Status = GetLinkViewStatus(thresholdsValidator.ValidateLinkLength(olmMeasurement.LinkLength));
			}
		}

		/// <summary>
		/// Gets the link view status.
		/// </summary>
		/// <param name="measureState">State of the measure.</param>
		/// <returns>Status state</returns>
		/// <remarks>Pass/Fail(Not compliant)/LimitExcceeded(Warning.</remarks>
		private Status GetLinkViewStatus(MeasureState measureState)
		{
			Status status;
			// The validator (207) gives a link value within its limits as Pass (a link length as ExceedThresholdWarning,
			// which it turns into Pass where a pass cannot be proved), a measurement with no problem as WellPerformed, an
			// element with no problem as NoResult, and None where no limit applies (no verdict); Warning is a warning, and
			// every other state becomes Failed.
			if (measureState == MeasureState.Pass || measureState == MeasureState.ExceedThresholdWarning || measureState == MeasureState.WellPerformed
				|| measureState == MeasureState.NoResult)
			{
				status = Status.Pass;
			}
			else if (measureState == MeasureState.Warning)
			{
				status = Status.Warning;
			}
			else if (measureState == MeasureState.None)
			{
				status = Status.NotSpecified;
			}
			else
			{
				status = Status.Fail;
			}

			return status;
		}

		/// <summary>
		/// Builds the loss values.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		private void BuildLossValues(OlmMeasurement olmMeasurement)
		{
			foreach (Ralsanex.Olm.LinkResult linkResult in olmMeasurement.LinkResults)
			{
				// Loss and ORL share the dB unit; each status is checked at that result's own
				// wavelength.
				DataEntity loss = new DataEntity(linkResult.Loss, LOSS_UNIT, this.GetLinkLossStatus(olmMeasurement, linkResult));

				DataEntity orl = new DataEntity(linkResult.Orl, LOSS_UNIT, this.GetLinkOrlStatus(olmMeasurement, linkResult));

				LinkResult result = new LinkResult(linkResult.Wavelength, loss, orl, linkResult);

				this.linkViewSpecificAdoptee.LinkInformation.TotalOlm.Add(result);
			}

			// Results are sorted after they are all added, so the refresh loop later sees them in
			// the same order the report shows.
			this.linkViewSpecificAdoptee.LinkInformation.TotalOlm.Sort(new LinkResultComparer());
		}

		/// <summary>
		/// Gets the link loss status.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="olmLinkResult">The olm link result.</param>
		/// <returns>Returns the link loss status</returns>
		private Status GetLinkLossStatus(OlmMeasurement olmMeasurement, Ralsanex.Olm.LinkResult olmLinkResult)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmLinkResult.Wavelength, olmMeasurement);
			// The underestimated-loss flag goes to the validator, so a loss marked as
			// underestimated may be graded differently from a loss of the same value.
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkLoss(olmLinkResult.Loss, olmLinkResult.UnderEstimatedLoss));
		}

		/// <summary>
		/// Gets the link loss status.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="loss">The loss.</param>
		/// <param name="waveLength">Wavelength of the loss</param>
		/// <param name="olmLinkResult">The olm link result.</param>
		/// <returns>Returns the link loss status</returns>
		private Status GetLinkLossStatus(OlmMeasurement olmMeasurement, double loss, double waveLength, Ralsanex.Olm.LinkResult olmLinkResult)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, waveLength, olmMeasurement);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkLoss(loss, olmLinkResult.UnderEstimatedLoss));
		}

		/// <summary>
		/// Gets the link orl status.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="olmLinkResult">The olm link result.</param>
		/// <returns>Returns link orl status information</returns>
		private Status GetLinkOrlStatus(OlmMeasurement olmMeasurement, Ralsanex.Olm.LinkResult olmLinkResult)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmLinkResult.Wavelength, olmMeasurement);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkOrl(olmLinkResult.Orl));
		}

		/// <summary>
		/// Gets the link orl status.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="orl">The orl.</param>
		/// <param name="waveLength">Length of the wave.</param>
		/// <returns>Returns link orl status information</returns>
		private Status GetLinkOrlStatus(OlmMeasurement olmMeasurement, double orl, double waveLength)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, waveLength, olmMeasurement);
			return GetLinkViewStatus(thresholdsValidator.ValidateLinkOrl(orl));
		}

		/// <summary>
		/// Buildthe link elements.
		/// </summary>
		/// <param name="measurementPair">The measurement pair.</param>
		/// <exception cref="System.ArgumentException">Primary measurement should be of type OLM</exception>
		private void BuildOlmElements(MeasurementPair measurementPair)
		{
			OlmMeasurement olmMeasurement = measurementPair.PrimaryMeasurement as OlmMeasurement;
			if (olmMeasurement != null)
			{
				// A copy of the element list is used here, and IndexOf on this copy gives each
				// element's position for the first and last checks below.
				List<LinkElement> linkElements = new List<LinkElement>(olmMeasurement.LinkElements);

				// The group index rises once for each element that has sub elements, so merged
				// groups are numbered 0, 1, 2 in link order.
				int mergedCablegroupIndex = 0;
				// The fiber index counts only the visible entries placed in the diagram, across
				// groups and single elements alike.
				int fiberElementIndex = 0;

				foreach (LinkElement linkElement in linkElements)
				{
					if (linkElement != null)
					{
						if (linkElement.SubLinkElements.Count > 0)
						{
							int visibleSubElementCount = 0;
							foreach (SubLinkElement linkElementItr in linkElement.SubLinkElements)
							{
								// Only visible sub elements are counted, so a group of four with
								// one hidden reports a count of 3.
								if (linkElementItr.Hidden != true)
								{
									visibleSubElementCount++;
								}
							}

							int subElementCount = 0;

							// The extra true argument sets up this validator differently from the
							// one used for single elements; it is used for both the group status
							// and the sub element status.
							ThresholdsValidator linkElementsThresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement, true);

							Status groupStatus = GetLinkViewStatus(linkElementsThresholdValidator.ValidateLinkElement(linkElement));

							foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
							{
								if (subLinkElement != null && subLinkElement.Hidden != true)
								{
									LinkElement newLinkElement = this.GetLinkElementFromSubElement(subLinkElement);

									FiberElementData subFiberElementInfo = new FiberElementData();
									OlmLinkElement olmLinkElement = new OlmLinkElement(measurementPair, newLinkElement);

									olmLinkElement.GroupElementSubLinkElementsCount = visibleSubElementCount;
									olmLinkElement.MergedGroupIndex = mergedCablegroupIndex;
									// subElementCount counts only visible sub elements, while
									// ActualSubElementIndexInGroup below is the index in the full
									// list; with a hidden first entry they differ, for example 0
									// and 1.
									olmLinkElement.SubElementIndexInGroup = subElementCount;

									olmLinkElement.IsSubElement = true;
									olmLinkElement.GroupElement = linkElement;
									subFiberElementInfo.Index = fiberElementIndex;
									olmLinkElement.FiberElementDetails = subFiberElementInfo;

									olmLinkElement.ActualSubElementIndexInGroup = linkElement.SubLinkElements.IndexOf(subLinkElement);

									// Every visible sub element of the last link element is marked
									// as the last merged element, not only the final one.
									if (linkElements.IndexOf(linkElement) == (linkElements.Count - 1))
									{
										olmLinkElement.LastMergedElement = true;
									}

									olmLinkElement.Position = new DataEntity(newLinkElement.Position);

									// The Transmitter location is given only when the first link
									// element is a group whose very first sub element is visible;
									// if that first entry is hidden, no element is marked as the
									// transmitter.
									if (linkElements.IndexOf(linkElement) == 0 && mergedCablegroupIndex == 0 && subElementCount == 0 && olmLinkElement.ActualSubElementIndexInGroup == 0)
									{
										this.GetLinkElementType(newLinkElement, olmLinkElement, ElementLocation.FirstConnector);
									}
									else
									{
										this.GetLinkElementType(newLinkElement, olmLinkElement, ElementLocation.None);
									}

									this.GetOlmLinkElementDiagnosed(newLinkElement, olmLinkElement, olmMeasurement);

									this.GetOlmLinkElementSpanInfo(newLinkElement, olmLinkElement);

									// Invalid elements and fiber sections are always shown as
									// Passed and are never checked against thresholds.
									if ((newLinkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink) || (newLinkElement.Type == LinkElementType.FiberSection))
									{
										olmLinkElement.Status = Status.Pass;
									}
									else
									{
										olmLinkElement.Status = this.GetLinkViewStatus(linkElementsThresholdValidator.ValidateSubLinkElement(linkElement, subLinkElement));
									}

									olmLinkElement.GroupStatus = groupStatus;

									// Data for the previous fiber section is attached only to the
									// first visible sub element of a group.
									if (subElementCount == 0 && subLinkElement.PreviousFiberSectionVisible != null)
									{
										this.UpdateSectionData(olmLinkElement, subLinkElement, subLinkElement.PreviousFiberSectionVisible);
									}

									this.GetOlmLinkElementData(newLinkElement, olmLinkElement);

									// Diagnostics are read from the group using
									// SubElementIndexInGroup, the count of visible elements, so a
									// hidden entry before this one shifts which sub element is
									// checked.
									this.GetOlmLinklementDiagnostics(olmMeasurement, olmLinkElement);

									ElementList linkedElements = new ElementList(olmLinkElement);
									// Each visible element gets its own ElementList node in link
									// order.
									this.linkViewSpecificAdoptee.SetLinkedElement(linkedElements);

									subElementCount++;

									fiberElementIndex++;
								}
							}

							// The group index rises even when every sub element is hidden, which
							// leaves a gap in the numbering.
							mergedCablegroupIndex = mergedCablegroupIndex + 1;
						}
						else
						{
							if (linkElement.Hidden != true)
							{
								OlmLinkElement olmLinkElement = new OlmLinkElement(measurementPair, linkElement);

								FiberElementData fiberElementInfo = new FiberElementData();
								fiberElementInfo.Index = fiberElementIndex;
								olmLinkElement.FiberElementDetails = fiberElementInfo;

								olmLinkElement.Position = new DataEntity(linkElement.Position);

								// A single element is the transmitter only when it is first in the
								// whole list; if a hidden first element is skipped, nothing is
								// marked.
								if (linkElements.IndexOf(linkElement) == 0)
								{
									this.GetLinkElementType(linkElement, olmLinkElement, ElementLocation.FirstConnector);
								}
								else
								{
									this.GetLinkElementType(linkElement, olmLinkElement, ElementLocation.None);
								}

								this.GetOlmLinkElementSpanInfo(linkElement, olmLinkElement);

								this.GetOlmLinkElementStatus(olmMeasurement, linkElement, olmLinkElement);

								this.GetOlmLinkElementDiagnosed(linkElement, olmLinkElement, olmMeasurement);

								if (linkElement.PreviousFiberSectionVisible != null)
								{
									this.UpdateSectionData(olmLinkElement, linkElement, linkElement.PreviousFiberSectionVisible);
								}

								this.GetOlmLinkElementData(linkElement, olmLinkElement);

								this.GetOlmLinklementDiagnostics(olmMeasurement, olmLinkElement);

								ElementList linkedElements = new ElementList(olmLinkElement);
								this.linkViewSpecificAdoptee.SetLinkedElement(linkedElements);
								fiberElementIndex++;
							}
						}
					}
				}

				// The overall element status is read after every node has been added.
				this.linkViewSpecificAdoptee.LinkInformation.LinkElementsStatus = this.GetLinkElementsStatus();
			}
			else
			{
				throw new ArgumentException("Primary measurement should be of type OLM");
			}
		}

		/// <summary>
		/// Gets the olm link element data.
		/// </summary>
		/// <param name="newLinkElement">New link element.</param>
		/// <param name="olmLinkElement">OLM link element.</param>
		private void GetOlmLinkElementData(LinkElement newLinkElement, OlmLinkElement olmLinkElement)
		{
			ElementData linkElementData = new ElementData();
			// Each element carries its loss and reflectance per wavelength, and a sub element also
			// carries the data of its whole group.
			Dictionary<string, ElementLossReflectance> wavelengthLossReflectanceData = this.GetLossReflectanceDataOfElement(newLinkElement);
			linkElementData.WavelengthLossReflectanceData = wavelengthLossReflectanceData;

			if (olmLinkElement.IsSubElement)
			{
				LinkElement groupElement = olmLinkElement.GroupElement;
				Dictionary<string, ElementLossReflectance> groupLossReflectanceData = this.GetGroupLossReflectanceDataOfElement(groupElement);
				linkElementData.GroupData = groupLossReflectanceData;
			}

			olmLinkElement.LossReflectanceData = linkElementData;
		}

		/// <summary>
		/// Gets the group loss reflectance data of element.
		/// </summary>
		/// <param name="newLinkElement">The new link element.</param>
		/// <returns>Returns the group loss reflectance data of the element</returns>
		private Dictionary<string, ElementLossReflectance> GetGroupLossReflectanceDataOfElement(LinkElement newLinkElement)
		{
			return GetLossReflectanceDataOfElement(newLinkElement);
		}

		/// <summary>
		/// Gets the loss reflectance data of element
		/// </summary>
		/// <param name="newLinkElement">The new link element.</param>
		/// <returns>Returns the loss reflectance data of the element</returns>
		private Dictionary<string, ElementLossReflectance> GetLossReflectanceDataOfElement(LinkElement newLinkElement)
		{
			Dictionary<string, ElementLossReflectance> wavelengthLossReflectanceData = new Dictionary<string, ElementLossReflectance>();

			foreach (OlmPhysicalEvent olmPhysicalEvent in newLinkElement.PhysicalEvents)
			{
				double wavelength = olmPhysicalEvent.Wavelength;
				string wavelengthString = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
				// When several events share a formatted wavelength, only the first is kept; later
				// ones are ignored.
				if (!wavelengthLossReflectanceData.ContainsKey(wavelengthString))
				{
					ElementLossReflectance lossReflectance = new ElementLossReflectance();
					// The formatted text depends on the event status, and the raw value is kept
					// beside it so it can still be compared as a number.
					lossReflectance.Loss = OtdrFormatter.CurrentFormatter.FormatLoss(olmPhysicalEvent.PhysicalEvent.Loss, olmPhysicalEvent.PhysicalEvent.Status);
					lossReflectance.LossValueWithoutFormatting = olmPhysicalEvent.PhysicalEvent.Loss;
					lossReflectance.Reflectance = OtdrFormatter.CurrentFormatter.FormatReflectance(olmPhysicalEvent.PhysicalEvent.Reflectance, olmPhysicalEvent.PhysicalEvent.Status);
					lossReflectance.ReflectanceValueWithoutFormatting = olmPhysicalEvent.PhysicalEvent.Reflectance;
					wavelengthLossReflectanceData.Add(wavelengthString, lossReflectance);
				}
			}

			return wavelengthLossReflectanceData;
		}

		/// <summary>
		/// Gets the olm link elementments diagnostics.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="olmLinkElement">The olm link element.</param>
		private void GetOlmLinklementDiagnostics(OlmMeasurement olmMeasurement, OlmLinkElement olmLinkElement)
		{
			LinkReportCollection linkReports = new LinkReportCollection();
			if (olmLinkElement.IsSubElement)
			{
				// This reads WavelengthsUsed[0], so the measurement must list at least one
				// wavelength or this throws.
				ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmMeasurement.WavelengthsUsed[0], olmMeasurement);
				linkReports = thresholdsValidator.GetLinkReports(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup]);
			}
			else
			{
				ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmMeasurement.WavelengthsUsed[0], olmMeasurement);
				linkReports = thresholdsValidator.GetLinkReports(olmLinkElement.OriginalLinkElement);
			}

			// When there are no reports the previous diagnostics are left unchanged, unlike
			// UpdateDiagnostics, which always replaces them.
			if (linkReports != null && linkReports.Count > 0)
			{
				List<string> diagnostics = new List<string>();
				foreach (LinkReport linkReport in linkReports)
				{
					if (linkReport.Description != string.Empty)
					{
						diagnostics.Add(linkReport.Description);
					}
				}

				olmLinkElement.Diagnostics = diagnostics;
			}
		}

		/// <summary>
		/// Gets the link element status.
		/// </summary>
		/// <param name="linkElement">ListData.LinkElement.</param>
		/// <param name="olmLinkElementThresholdValidator">The olm link element threshold validator.</param>
		/// <param name="groupStatus">The group status.</param>
		/// <returns>Returns link element status</returns>
		private Status GetLinkElementGroupStatus(LinkElement linkElement, ThresholdsValidator olmLinkElementThresholdValidator, Status groupStatus)
		{
			OlmPhysicalEventCollection physicalEvents = linkElement.PhysicalEvents;
			if (physicalEvents != null)
			{
				MeasureState lossMeasureState = MeasureState.Fail;
				MeasureState reflMeasureState = MeasureState.Fail;
				foreach (OlmPhysicalEvent olmPhysicalEvent in physicalEvents)
				{
					// A single event that passes its loss check makes the whole loss check pass;
					// otherwise a warning wins over a failure.
					if (olmLinkElementThresholdValidator.ValidateLoss(linkElement, olmPhysicalEvent.PhysicalEvent.Loss) == MeasureState.Pass)
					{
						lossMeasureState = MeasureState.Pass;
						break;
					}

					if (olmLinkElementThresholdValidator.ValidateLoss(linkElement, olmPhysicalEvent.PhysicalEvent.Loss) == MeasureState.Warning && lossMeasureState == MeasureState.Fail)
					{
						lossMeasureState = MeasureState.Warning;
					}
				}

				Status lossStatus = GetLinkViewStatus(lossMeasureState);
				// Reflectance is checked only when loss did not pass, and a passing reflectance
				// then makes the group pass.
				if (lossStatus != Status.Pass)
				{
					foreach (OlmPhysicalEvent olmPhysicalEvent in physicalEvents)
					{
						// The clipped flag is passed so the validator can allow for an event whose
						// reflectance was clipped.
						if (olmLinkElementThresholdValidator.ValidateReflectance(linkElement, olmPhysicalEvent.PhysicalEvent.Reflectance, (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Clipped) == EventStatus.Clipped) == MeasureState.Pass)
						{
							reflMeasureState = MeasureState.Pass;
							break;
						}

						if (olmLinkElementThresholdValidator.ValidateReflectance(linkElement, olmPhysicalEvent.PhysicalEvent.Reflectance, (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.Clipped) == EventStatus.Clipped) == MeasureState.Warning && reflMeasureState == MeasureState.Fail)
						{
							reflMeasureState = MeasureState.Warning;
						}
					}

					Status reflStatus = GetLinkViewStatus(reflMeasureState);
					if (reflStatus == Status.Pass)
					{
						groupStatus = Status.Pass;
					}
					else if (lossStatus == Status.Warning || reflStatus == Status.Warning)
					{
						groupStatus = Status.Warning;
					}
				}
				else
				{
					groupStatus = Status.Pass;
				}
			}

			// With no physical events the group status passed in is returned unchanged.
			return groupStatus;
		}

		/// <summary>
		/// Gets the link element from sub element.
		/// </summary>
		/// <param name="subLinkElement">The sub link element.</param>
		/// <returns>Returns link element from sub element</returns>
		private LinkElement GetLinkElementFromSubElement(SubLinkElement subLinkElement)
		{
			// A sub element is copied into a stand-alone LinkElement so it can go through the same
			// type, span and data steps as a single element.
			LinkElement element = new LinkElement();
			element.Changed = subLinkElement.Changed;
			element.Comment = subLinkElement.Comment;
			element.LinkReports = subLinkElement.LinkReports;
			element.PhysicalEvents = subLinkElement.PhysicalEvents;
			element.Position = subLinkElement.Position;
			element.SplitterRatio = subLinkElement.SplitterRatio;
			element.Type = subLinkElement.Type;
			element.Status = subLinkElement.Status;
			element.PreviousFiberSection = subLinkElement.PreviousFiberSection;
			element.TwoByNSplitter = subLinkElement.TwoByNSplitter;
			element.CustomElementName = subLinkElement.CustomElementName;
			return element;
		}

		/// <summary>
		/// Gets the type of the link element.
		/// </summary>
		/// <param name="linkElement">The link element.</param>
		/// <param name="olmLinkElement">The olm link element.</param>
		/// <param name="elementLocation">The element location.</param>
		private void GetLinkElementType(LinkElement linkElement, OlmLinkElement olmLinkElement, ElementLocation elementLocation)
		{
			if (linkElement.Type == LinkElementType.Connector)
			{
				olmLinkElement.Type = ElementType.Connector;

				// The Both status flag has priority over the location given by the caller.
				if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd))
				{
					olmLinkElement.ElementLocation = ElementLocation.Both;
				}
				else
				{
					olmLinkElement.ElementLocation = elementLocation;
				}
			}
			else if (linkElement.Type == LinkElementType.Splice)
			{
				olmLinkElement.Type = ElementType.Splice;
			}
			else if (linkElement.Type == LinkElementType.Splitter)
			{
				olmLinkElement.Type = ElementType.Splitter;
				olmLinkElement.SplitterRatio = linkElement.SplitterRatio;
				if (linkElement.TwoByNSplitter)
				{
					olmLinkElement.TwoByNSplitter = true;
				}
				else
				{
					olmLinkElement.TwoByNSplitter = false;
				}
			}
			else if (linkElement.Type == LinkElementType.OpticalReturnLoss)
			{
				olmLinkElement.Type = ElementType.OpticalReturnLoss;
			}
			else if (linkElement.Type == LinkElementType.FiberSection)
			{
				olmLinkElement.Type = ElementType.FiberSection;
			}
			else if (linkElement.Type == LinkElementType.MicroBend)
			{
				olmLinkElement.Type = ElementType.E2000Bend;
			}
			else if (linkElement.Type == LinkElementType.Macrobend)
			{
				olmLinkElement.Type = ElementType.PatchCord;
			}
			else if (linkElement.Type == LinkElementType.ToOpen)
			{
				olmLinkElement.Type = ElementType.ToOpen;
			}

			// A custom name is always cleared when it is empty, so an older name never carries
			// over on a refresh.
			if (!string.IsNullOrEmpty(linkElement.CustomElementName))
			{
				olmLinkElement.CustomElementName = linkElement.CustomElementName;
				olmLinkElement.CustomElement = true;
			}
			else
			{
				olmLinkElement.CustomElementName = string.Empty;
				olmLinkElement.CustomElement = false;
			}
		}

		/// <summary>
		/// Gets the olm link element merged elements.
		/// </summary>
		/// <param name="olmMeasurement">ListData.Measurement.OlmMeasurement.</param>
		/// <param name="linkElement">The wvm element.</param>
		/// <param name="olmLinkElement">The OLM element.</param>
		private void GetOlmLinkElementMergedElements(OlmMeasurement olmMeasurement, LinkElement linkElement, OlmLinkElement olmLinkElement)
		{
			if (linkElement.SubLinkElements.Count > 0)
			{
				List<ISubElement> subElements = new List<ISubElement>();

				foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
				{
					if (subLinkElement != null)
					{
						// The sub element at index 0 is skipped, so only the entries after the
						// first become OlmSubElements.
						if (linkElement.SubLinkElements.IndexOf(subLinkElement) != 0)
						{
							OlmSubElement olmSubElement = new OlmSubElement(subElements, new OlmLinkElement());
							subElements.Add(olmSubElement);

							olmSubElement.Position = new DataEntity(subLinkElement.Position);

							this.GetSubElementType(subLinkElement, olmSubElement);

							this.GetSubElementStatus(olmLinkElement, olmSubElement);
						}
					}
				}

				olmLinkElement.SubElements = subElements;
			}
		}

		/// <summary>
		/// Gets the type of the sub element.
		/// </summary>
		/// <param name="subLinkElement">The sub link element.</param>
		/// <param name="olmSubElement">The olm sub element.</param>
		private void GetSubElementType(SubLinkElement subLinkElement, ISubElement olmSubElement)
		{
			if (subLinkElement.Type == LinkElementType.Connector)
			{
				olmSubElement.Type = ElementType.Connector;
			}
			else if (subLinkElement.Type == LinkElementType.Splice)
			{
				olmSubElement.Type = ElementType.Splice;
			}
			else if (subLinkElement.Type == LinkElementType.Splitter)
			{
				olmSubElement.Type = ElementType.Splitter;
			}
			else if (subLinkElement.Type == LinkElementType.OpticalReturnLoss)
			{
				olmSubElement.Type = ElementType.OpticalReturnLoss;
			}
			else if (subLinkElement.Type == LinkElementType.FiberSection)
			{
				olmSubElement.Type = ElementType.FiberSection;
			}
			else if (subLinkElement.Type == LinkElementType.MicroBend)
			{
				olmSubElement.Type = ElementType.E2000Bend;
			}
			else if (subLinkElement.Type == LinkElementType.Macrobend)
			{
				olmSubElement.Type = ElementType.PatchCord;
			}
			else if (subLinkElement.Type == LinkElementType.OpenEnd)
			{
				olmSubElement.Type = ElementType.ToOpen;
			}
		}

		/// <summary>
		/// Gets the type of the sub element.
		/// </summary>
		/// <param name="subLinkElement">The sub link element.</param>
		/// <returns>Returns sub element type</returns>
		private ElementType GetSubElementType(SubLinkElement subLinkElement)
		{
			// Types not handled below, including ToOpen, give Undefined.
			ElementType elementType = ElementType.None;
			switch (subLinkElement.Type)
			{
					case LinkElementType.Connector:
						elementType = ElementType.Connector;
						break;
					case LinkElementType.Splice:
						elementType = ElementType.Splice;
						break;
					case LinkElementType.Splitter:
						elementType = ElementType.Splitter;
						break;
					case LinkElementType.OpticalReturnLoss:
						elementType = ElementType.OpticalReturnLoss;
						break;
					case LinkElementType.FiberSection:
						elementType = ElementType.FiberSection;
						break;
					case LinkElementType.MicroBend:
						elementType = ElementType.E2000Bend;
						break;
					case LinkElementType.Macrobend:
						elementType = ElementType.PatchCord;
						break;
					case LinkElementType.OpenEnd:
						elementType = ElementType.ToOpen;
						break;
			}

			return elementType;
		}

		/// <summary>
		/// Gets the sub element status.
		/// </summary>
		/// <param name="olmLinkElement">The olm link element.</param>
		/// <param name="olmSubElement">The olm sub element.</param>
		private void GetSubElementStatus(OlmLinkElement olmLinkElement, ISubElement olmSubElement)
		{
		}

		/// <summary>
		/// Gets the olm link element diagnosed.
		/// </summary>
		/// <param name="linkElement">The link element.</param>
		/// <param name="olmLinkElement">The olm link element.</param>
		/// <param name="olmMeasurement">The olm measurement.</param>
		private void GetOlmLinkElementDiagnosed(LinkElement linkElement, OlmLinkElement olmLinkElement, OlmMeasurement olmMeasurement)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
			LinkReportCollection linkReports = null;
			if (olmLinkElement.IsSubElement)
			{
				linkReports = thresholdsValidator.GetLinkReports(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup]);
			}
			else
			{
				linkReports = thresholdsValidator.GetLinkReports(linkElement);
			}

			if (linkReports != null && linkReports.Count > 0)
			{
				olmLinkElement.Diagnosed = true;
			}
			else
			{
				olmLinkElement.Diagnosed = false;
			}
		}

		/// <summary>
		/// Gets the olm link element span information.
		/// </summary>
		/// <param name="linkElement">The link element.</param>
		/// <param name="olmLinkElement">The olm link element.</param>
		private void GetOlmLinkElementSpanInfo(LinkElement linkElement, OlmLinkElement olmLinkElement)
		{
			if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.LoopStart)) == (LinkElementStatus.NotOnLink | LinkElementStatus.LoopStart))
			{
				// An element that is out of range at the transmitter and also at the receiver, or
				// flagged Both, gets both the End and Start flags and no further checks run.
				if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)
                  || (linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.LoopEnd)) == (LinkElementStatus.NotOnLink | LinkElementStatus.LoopEnd))
				{
					olmLinkElement.SpanInfo = SpanInfo.PositionB;
					olmLinkElement.SpanInfo |= SpanInfo.PositionA;
					return;
				}
			}

			if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.LoopStart)) == (LinkElementStatus.NotOnLink | LinkElementStatus.LoopStart))
			{
				olmLinkElement.SpanInfo = SpanInfo.PositionB;
			}
			else if ((linkElement.Status & (LinkElementStatus.NotOnLink | LinkElementStatus.LoopEnd)) == (LinkElementStatus.NotOnLink | LinkElementStatus.LoopEnd))
			{
				olmLinkElement.SpanInfo = SpanInfo.PositionA;
			}
			else if ((linkElement.Status & LinkElementStatus.OutOfRange) == LinkElementStatus.OutOfRange
                || (linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink))
			{
				// An out-of-range or invalid element is drawn across the whole span only when its
				// position is above zero.
				if (olmLinkElement.Position.Value > 0)
				{
					olmLinkElement.SpanInfo = SpanInfo.Both;
				}
				else
				{
					olmLinkElement.SpanInfo = SpanInfo.None;
				}
			}
			else if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd)) == (LinkElementStatus.LinkStart | LinkElementStatus.LinkEnd))
			{
				olmLinkElement.SpanInfo = SpanInfo.Both;
			}
			else if ((linkElement.Status & LinkElementStatus.None) == LinkElementStatus.None)
			{
				if (olmLinkElement.Position.Value < 0)
				{
					olmLinkElement.SpanInfo = SpanInfo.None;
				}
				else
				{
					olmLinkElement.SpanInfo = SpanInfo.AfterB;
				}
			}
		}

		/// <summary>
		/// Gets the wom link element status.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="linkElement">The link element.</param>
		/// <param name="olmLinkElement">The olm link element.</param>
		private void GetOlmLinkElementStatus(OlmMeasurement olmMeasurement, LinkElement linkElement, OlmLinkElement olmLinkElement)
		{
			ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
			if (olmLinkElement.IsSubElement)
			{
				// Invalid elements and fiber sections pass without a threshold check, the same
				// rule as when building.
				if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink) || (linkElement.Type == LinkElementType.FiberSection))
				{
					olmLinkElement.Status = Status.Pass;
				}
				else
				{
					MeasureState linkElementMeasureState = thresholdsValidator.ValidateSubLinkElement(olmLinkElement.GroupElement, olmLinkElement.GroupElement.SubLinkElements[olmLinkElement.ActualSubElementIndexInGroup]);
					olmLinkElement.Status = this.GetLinkViewStatus(linkElementMeasureState);
				}

				// On each refresh the group status is computed again from the whole group.
				olmLinkElement.GroupStatus = this.GetLinkViewStatus(thresholdsValidator.ValidateLinkElement(olmLinkElement.GroupElement));
			}
			else
			{
				if ((linkElement.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink) || (linkElement.Type == LinkElementType.FiberSection))
				{
					olmLinkElement.Status = Status.Pass;
				}
				else
				{
					olmLinkElement.Status = this.GetLinkViewStatus(thresholdsValidator.ValidateLinkElement(linkElement));
				}
			}
		}

		/// <summary>
		/// Gets the link elements status.
		/// </summary>
		/// <returns>Returns the link elements status</returns>
		private Status GetLinkElementsStatus()
		{
			// Starts at Failed, so an empty list or one without any passed or warning node gives
			// Failed.
			Status linkElementsStatus = Status.Fail;

			if (this.linkViewSpecificAdoptee.ElementsLinkedList != null)
			{
				foreach (ElementList elementList in this.linkViewSpecificAdoptee.ElementsLinkedList)
				{
					// One passed node makes the whole result Passed; otherwise one warning node is
					// enough to give LeastPassed.
					if (elementList.ElementListStatus == Status.Pass)
					{
						linkElementsStatus = Status.Pass;
						break;
					}

					if (elementList.ElementListStatus == Status.Warning && linkElementsStatus == Status.Fail)
					{
						linkElementsStatus = Status.Warning;
					}
				}
			}

			return linkElementsStatus;
		}

		/// <summary>
		/// Compares Results By WaveLength
		/// </summary>
		private sealed class ResultComparer : IComparer<Result>
		{
			/// <summary>
			/// Compares two Result entries by WaveLength
			/// </summary>
			/// <param name="x">First Result</param>
			/// <param name="y">Second Result</param>
			/// <returns>Comparison value</returns>
			public int Compare(Result x, Result y)
			{
				int firstValue = 0;

				// Equal wavelengths compare as 0, and List.Sort is not stable, so their order may
				// change.
				if (x.WaveLength > y.WaveLength)
				{
					firstValue = 1;
				}
				else if (x.WaveLength < y.WaveLength)
				{
					firstValue = -1;
				}

				return firstValue;
			}
		}

		/// <summary>
		/// Builds the pm power values.
		/// </summary>
		/// <param name="pmMeasure">The pm measure.</param>
		/// <param name="globalStatus">ListData.LinkViewData.Status</param>
		private void BuildPmPowerValues(IPMMeasure pmMeasure, ref Status globalStatus)
		{
			foreach (IPMMeasureData measureData in pmMeasure.MeasureData.OfType<IPMMeasureData>().Select(measureData => measureData))
			{
				DataEntity power;

				// NaN and infinite power readings are shown without a unit, because the formatted
				// text stands in for the number.
				if (double.IsNaN(measureData.Power.Value) || double.IsNegativeInfinity(measureData.Power.Value) || double.IsPositiveInfinity(measureData.Power.Value))
				{
					power = new DataEntity(measureData.Power.Value, this.GetFormattedPower((PMMeasureValue)(object)measureData.Power, pmMeasure), string.Empty);
				}
				else
				{
					power = new DataEntity(measureData.Power.Value, this.GetFormattedPower((PMMeasureValue)(object)measureData.Power, pmMeasure), PM_UNIT);
				}

				Result result = new Result(measureData.Wavelength, power);
				this.GetPmWaveLengthStatus((PMMeasure)(object)pmMeasure, (PMMeasureData)(object)measureData, power, ref globalStatus);
				this.linkViewSpecificAdoptee.LinkInformation.TotalPm.Add(result);
			}
		}

		/// <summary>
		/// Gets the pm formatted value.
		/// </summary>
		/// <param name="powerValue">The power value.</param>
		/// <param name="pmMeasure">The pm measure.</param>
		/// <returns>Returns the pm formatted value</returns>
		private string GetFormattedPower(PMMeasureValue powerValue, IPMMeasure pmMeasure)
		{
			return PMFormatter.CurrentFormatter.FormatPower(powerValue, pmMeasure.Detector);
		}

		/// <summary>
		/// Gets the pm wavelength status.
		/// </summary>
		/// <param name="pmMeasure">The pm measure.</param>
		/// <param name="pmMeasureData">The pm measure data.</param>
		/// <param name="pmLossValue">The pm loss value.</param>
		/// <param name="globalStatus">ListData.LinkViewData.Status</param>
		private void GetPmWaveLengthStatus(PMMeasure pmMeasure, PMMeasureData pmMeasureData, DataEntity pmLossValue, ref Status globalStatus)
		{
			// A NaN power or missing thresholds leaves the power status and global status
			// unchanged.
			if (!double.IsNaN(pmMeasureData.Power.Value) && pmMeasure.Thresholds != null)
			{
				PMThresholdsValidator pmThresholdsValidator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, pmMeasureData.Wavelength, pmMeasure.DetectorType);

				// Checking the maximum value
				MeasureState maximumState = pmThresholdsValidator.ValidateMaximumPower(pmMeasureData.Power);

				// Checking the minimum value
				MeasureState minimumState = pmThresholdsValidator.ValidateMinimumPower(pmMeasureData.Power);

				// A reading past either limit (181's validator gives Fail) fails, and fails the global status.
				if (minimumState == MeasureState.Fail || maximumState == MeasureState.Fail)
				{
					pmLossValue.Status = Status.Fail;
					globalStatus = Status.Fail;
				}
				// A passing power reading sets the global status to Passed even when the loss
				// checks failed.
				else if (minimumState == MeasureState.Pass || maximumState == MeasureState.Pass)
				{
					pmLossValue.Status = Status.Pass;
					globalStatus = Status.Pass;
				}
				else if (minimumState == MeasureState.Warning || maximumState == MeasureState.Warning)
				{
					// A power warning never lowers a Passed global status; it can raise Failed to
					// LeastPassed.
					if (globalStatus != Status.Pass)
					{
						globalStatus = Status.Warning;
					}

					pmLossValue.Status = Status.Warning;
				}
			}
		}
	}
}
