/*
 * Holds the serializable, cloneable state of a monitored optical line (trace status, located
 * fault, reference flag and loss and splitter values) and the logic that turns one OlmMeasurement
 * into a single OpticalFault on measure.Line. LocateFault is the entry point: it picks a branch by
 * whether the expected link elements contain a splitter, then runs the Check* helpers in a fixed
 * priority order, each guarded so that it runs only while the line has no fault yet. If none of
 * them finds a fault, it stores a placeholder fault whose values are NaN. GetWorstDeviations picks
 * each element's worst per-event deviations, and FillOpticalFault turns them into a position
 * window, an isolation zone and a classification. GetObjectData writes seven named values, and the
 * protected constructor reads them back in the same order.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Otdr.Value;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents a line with at least one link element.
	/// </summary>
	[Serializable]
	[DataContract(Name = "OlmLine")]
	public class OlmLine : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Written to serialization data as an int and cast back to the enum on read.
		/// </summary>
		private RbsTraceStatus rbsTracesStatus;
		/// <summary>
		/// Fault for this line; LocateFault resets it to null, and CloneReferenceMembers gives each
		/// clone its own copy.
		/// </summary>
		private OpticalFault opticalFault;
		#region Optional fields.
		/// <summary>
		/// These four fields carry OptionalField, so formatter data that lacks them still
		/// deserializes and they keep false or 0.0.
		/// </summary>
		[OptionalField] private bool usedAsReference;
		[OptionalField] private double f1Loss;
		[OptionalField] private double splitterPosition;
		[OptionalField] private double hrdDistanceToSplitter;
		#endregion
		/// <summary>
		/// Initializes a new instance of the OlmLine class.
		/// </summary>
		public OlmLine()
		{
		}

		#region ISerializable support

		/// <summary>
		/// Initializes a new instance of the OlmLine class with serialized data.
		/// </summary>
		/// <param name="info">The object that holds the serialized data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		[System.CLSCompliant(false)]
		protected OlmLine(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// Reads run in a fixed order, and a SerializationException ends them early: fields
			// read before the throw keep their values, later ones stay at their defaults, and the
			// object is still built.
			try
			{
				this.rbsTracesStatus = (RbsTraceStatus)info.GetInt32("rbsTracesStatus");
				this.opticalFault = (OpticalFault)info.GetValue("opticalFault", typeof(OpticalFault));
				#region Handling of new fields.
				// Read last, so missing optional entries cannot stop the earlier core fields from
				// loading.
				this.usedAsReference = info.GetBoolean("usedAsReference");
				this.f1Loss = info.GetDouble("f1Loss");
				this.splitterPosition = info.GetDouble("splitterPosition");
				this.hrdDistanceToSplitter = info.GetDouble("hrdDistanceToSplitter");
				#endregion
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates a SerializationInfo object with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo object to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[System.CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// Each key here must match the string the serialization constructor reads, or that
			// value is lost on the next load.
			info.AddValue("rbsTracesStatus", (int)this.rbsTracesStatus);
			info.AddValue("opticalFault", this.opticalFault);
			#region Handling of new fields.
			info.AddValue("usedAsReference", this.usedAsReference);
			info.AddValue("f1Loss", this.f1Loss);
			info.AddValue("splitterPosition", this.splitterPosition);
			info.AddValue("hrdDistanceToSplitter", this.hrdDistanceToSplitter);
			#endregion
		}
		#endregion ISerializable support

		#region ICloneable Members

		/// <summary>
		/// The memberwise copy shares every reference field with the original, so the reference
		/// members are then replaced on the copy itself.
		/// </summary>
		public virtual object Clone()
		{
			OlmLine clone = (OlmLine) this.MemberwiseClone();
			// Called on the clone, so "this" inside CloneReferenceMembers is the clone and the
			// original's fault is left as it was.
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Swaps a shared reference field for its own copy; derived classes can override it to copy
		/// their own reference fields, and only the fault is handled here, while null stays null.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if (opticalFault != null)
			{
				opticalFault = (OpticalFault) this.opticalFault.Clone();
			}
		}
		#endregion

		#region Properties

		[DataMember(IsRequired = false)]
		public RbsTraceStatus RbsTracesStatus
		{
			get
			{
				return this.rbsTracesStatus;
			}
			set
			{
				this.rbsTracesStatus = value;
			}
		}
		[DataMember(IsRequired = false)]
		public OpticalFault OpticalFault
		{
			get
			{
				return this.opticalFault;
			}
			set
			{
				this.opticalFault = value;
			}
		}

		#region Additional properties

		[DataMember(IsRequired = false)]
		public bool UsedAsReference
		{
			get
			{
				return this.usedAsReference;
			}
			set
			{
				this.usedAsReference = value;
			}
		}
		[DataMember(IsRequired = false)]
		public double F1Loss
		{
			get
			{
				return this.f1Loss;
			}
			set
			{
				this.f1Loss = value;
			}
		}
		[DataMember(IsRequired = false)]
		public double SplitterPosition
		{
			get
			{
				return this.splitterPosition;
			}
			set
			{
				this.splitterPosition = value;
			}
		}
		[DataMember(IsRequired = false)]
		public double HrdDistanceToSplitter
		{
			get
			{
				return this.hrdDistanceToSplitter;
			}
			set
			{
				this.hrdDistanceToSplitter = value;
			}
		}

		#endregion
		#endregion
		/// <summary>
		/// Clears this instance's fault, then writes any fault found into
		/// measure.Line.OpticalFault; a null measure leaves just the cleared fault, and a line or
		/// culture data of null on the measure means no checks run.
		/// </summary>
		public void LocateFault(OlmMeasurement measure)
		{
			this.opticalFault = null;
			if (measure == null)
			{
				return;
			}
			// Stays true only while no expected element has type Splitter; the first splitter
			// found ends the scan.
			bool allElementsAreSplices = true;
			foreach (LinkElement linkElement in measure.ExpectedLinkElements)
			{
				if (linkElement.Type == LinkElementType.Splitter)
				{
					allElementsAreSplices = false;
					break;
				}
			}


			// With no splitter, only an overall deviation state of Failed starts the search;
			// Damaged is not enough in this branch.
			if (allElementsAreSplices)
			{
				if (measure.Line != null && measure.CultureDependent != null)
				{
					if (measure.CultureDependent.DeviationState == MeasureState.Failed)
					{
						// Priority order is per-element loss and reflectance, then cumulative
						// loss, then whole-link loss; each test sees the fault left by the one
						// before it, so the first helper to set a fault wins.
						if (measure.Line.OpticalFault == null)
						{
							CheckDeviationsF1(measure);
						}
						if (measure.Line.OpticalFault == null)
						{
							CheckCumulativeLossDeviation(measure);
						}
						if (measure.Line.OpticalFault == null)
						{
							CheckLinkLossDeviation(measure);
						}

						// The measure failed but no helper could place the fault, so a fault with
						// NaN values and absolute positioning still reports that a failure
						// happened.
						if (measure.Line.OpticalFault == null)
						{
							//there is a fault, but it was not traced.
							measure.Line.OpticalFault = new OpticalFault();
							measure.Line.OpticalFault.LossDeviation = double.NaN;
							measure.Line.OpticalFault.LossDeviationThreshold = double.NaN;
							measure.Line.OpticalFault.Position = double.NaN;
							measure.Line.OpticalFault.MinPosition = double.NaN;
							measure.Line.OpticalFault.MaxPosition = double.NaN;
							measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
							measure.Line.OpticalFault.ReflectanceDeviation = double.NaN;
							measure.Line.OpticalFault.ReflectanceDeviationThreshold = double.NaN;
						}

						if (measure.Line.OpticalFault != null)
						{
							// Culture data is built from the fault only after all its values are
							// set, so it must stay the last step, together with the tier-1 flag.
							measure.Line.OpticalFault.CultureDependent = new OpticalFault.CultureDependentData(measure.Line.OpticalFault);
							measure.Line.OpticalFault.Tier1Test = measure.Tier1Test;
						}
					}
				}
			}
			else
			{
				//there is either hrd or orl in the link
				//so the measurement would have failed for not the splices
				bool orlInLine1 = false;
				// Set to true only when an element that has an Hrd part is itself Damaged or
				// Failed.
				bool damagesExist = false;
				// orlInLine1 becomes true as soon as any element has a non-null Hrd; the first
				// damaged Hrd element ends the scan.
				foreach (BaseLinkElement elem in measure.LinkElements.GetLinkElementsEnumerator()) //return hrd, orl or normal splices
				{
					if (elem.Hrd != null)
					{
						orlInLine1 = true;
						if (elem.CultureDependent != null)
						{
							if (elem.CultureDependent.DeviationState == MeasureState.Damaged || elem.CultureDependent.DeviationState == MeasureState.Failed)
							{
								damagesExist = true;
								break;
							}
						}
					}
				}
				if (measure.Line != null && measure.CultureDependent != null)
				{
					if (measure.CultureDependent.DeviationState == MeasureState.Failed || measure.CultureDependent.DeviationState == MeasureState.Damaged)
					{
						// Example: a failed measure with Hrd elements that are all healthy is
						// skipped, while a failed measure with no Hrd elements, or with one
						// damaged Hrd element, is searched.
						if (!orlInLine1 || damagesExist) //the measure is damaged only if there are orls
						{

							if (measure.Line.OpticalFault == null)
							{
								CheckDeviationsF1(measure);
							}
							if (measure.Line.OpticalFault == null)
							{
								CheckCumulativeLossDeviation(measure);
							}
							if (measure.Line.OpticalFault == null)
							{
								CheckLinkLossDeviation(measure);
							}
							// Runs even when a fault is already set, because CheckDeviationsF2
							// itself returns early only when the existing fault has an available
							// loss accuracy.
							CheckDeviationsF2(measure);
							if (measure.Line.OpticalFault == null)
							{
								//there is a fault, but it was not traced.
								measure.Line.OpticalFault = new OpticalFault();
								measure.Line.OpticalFault.LossDeviation = double.NaN;
								// Unlike the no-splitter placeholder, this one also marks both
								// accuracies NotAvailable and the isolation Undetermined.
								measure.Line.OpticalFault.LossDeviationAccuracy = ValueAccuracy.NotAvailable;
								measure.Line.OpticalFault.LossDeviationThreshold = double.NaN;
								measure.Line.OpticalFault.Position = double.NaN;
								measure.Line.OpticalFault.MinPosition = double.NaN;
								measure.Line.OpticalFault.MaxPosition = double.NaN;
								measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
								measure.Line.OpticalFault.ReflectanceDeviation = double.NaN;
								measure.Line.OpticalFault.ReflectanceDeviationAccuracy = ValueAccuracy.NotAvailable;
								measure.Line.OpticalFault.ReflectanceDeviationThreshold = double.NaN;
								measure.Line.OpticalFault.FaultIsolation = OpticalFaultIsolation.Undetermined;
							}
							if (measure.Line.OpticalFault != null)
							{
								measure.Line.OpticalFault.CultureDependent = new OpticalFault.CultureDependentData(measure.Line.OpticalFault);
								measure.Line.OpticalFault.Tier1Test = measure.Tier1Test;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Scans elements in order up to and including the first one holding a splitter, and builds
		/// one OpticalFault object, tmpFault, which is assigned to measure.Line repeatedly, so
		/// later refills change the fault already stored.
		/// </summary>
		private void CheckDeviationsF1(OlmMeasurement measure)
		{
			OpticalFault tmpFault = new OpticalFault();
			double worstLossDev = 0;
			double worstLossError = 0;
			double worstReflDev = 0;
			double worstReflDevError = 0;
			double worstSectLossDev = 0;
			double worstSectLossDevErr = 0;
			ValueAccuracy worstLossDevAccLink;
			ValueAccuracy worstReflDevAccLink;
			ValueAccuracy worstSectLossDevAccLink;



			// Makes sure only the first failing element fills the fresh tmpFault; later elements
			// may only overwrite it if they are worse.
			bool firstLineOnly = true;
			for (int i = 0; i < measure.LinkElements.Count; i++)
			{

				LinkElement linkElement = measure.LinkElements[i];
				bool lossFail = false;
				bool reflectanceFail = false;
				if (linkElement.CultureDependent != null)
				{
					if (linkElement.CultureDependent.DeviationState == MeasureState.Failed
						||
						linkElement.CultureDependent.DeviationState == MeasureState.Damaged
						||
						linkElement.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Failed //the problem occurs in the previous section
						||
						linkElement.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Damaged) //the problem occurs in the previous section
					{
						// Reached when the element itself, or the fiber section before it, is
						// Failed or Damaged.
						GetWorstDeviations(linkElement, out worstLossDev, out worstLossError, out worstLossDevAccLink,
							out worstReflDev, out worstReflDevError, out worstReflDevAccLink, out worstSectLossDev, out worstSectLossDevErr, out worstSectLossDevAccLink);
						LinkElement linkElement1 = linkElement;
						// When the section loss before this element outweighs the element's own
						// loss and that section failed, the section values replace the loss values
						// and the window start moves back.
						if (Math.Abs(worstSectLossDev) > Math.Abs(worstLossDev))
						{
							if (linkElement.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Failed
								||
								linkElement.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Damaged)
							{
								if (i > 0)
								{
									worstLossDev = worstSectLossDev;
									worstLossDevAccLink = worstSectLossDevAccLink;
									worstLossError = worstSectLossDevErr;
									// Walks back from the element before i and stops at the first
									// element without the NewMonitoringEvent flag; if every
									// earlier element has the flag, element 0 is used.
									for (int j = i - 1; j >= 0; j--)
									{
										linkElement1 = measure.LinkElements[j];
										if ((linkElement1.Status & LinkElementStatus.NewMonitoringEvent) != LinkElementStatus.NewMonitoringEvent)
										{
											break;
										}
									}
								}
							}
						}
						// Window start tolerance is the smallest event PositionTolerance plus 0.1%
						// of the absolute position; for example, position 2000 with tolerances 5
						// and 3 gives 3 + 2 = 5.
						double minPosTol = 0;
						if (linkElement1.PhysicalEvents.Count > 0)
						{
							minPosTol = linkElement1.PhysicalEvents[0].PositionTolerance;
						}
						foreach (OlmPhysicalEvent ev in linkElement1.PhysicalEvents)
						{
							minPosTol = Math.Min(minPosTol, ev.PositionTolerance);
						}
						minPosTol += Math.Abs(linkElement1.Position * 0.001);
						double minPosition = linkElement1.Position;
						// Index 0 is read before any count check, so a failing element must have
						// at least one physical event.
						double maxPosition = linkElement.PhysicalEvents[0].PhysicalEvent.CursorB;
						double maxPosTol = 0;
						if (linkElement.PhysicalEvents.Count > 0)
						{
							maxPosTol = linkElement.PhysicalEvents[0].PositionTolerance;
						}
						foreach (OlmPhysicalEvent ev in linkElement.PhysicalEvents)
						{
							maxPosTol = Math.Min(maxPosTol, ev.PositionTolerance);
						}
						maxPosTol += Math.Abs(maxPosition * 0.001);
						// Each pass overwrites both flags, so they end up describing the last
						// physical event of the element.
						foreach (OlmPhysicalEvent ev in linkElement.PhysicalEvents)
						{
							OlmPhysicalDeviation devP = ev.Deviation;
							lossFail = devP.CultureDependent.LossState == MeasureState.Failed
								||
								devP.CultureDependent.PreviousFiberSectionLossState == MeasureState.Failed;
							reflectanceFail = devP.CultureDependent.ReflectanceState == MeasureState.Failed;
						}
						if (firstLineOnly & (lossFail | reflectanceFail))
						{
							FillOpticalFault(tmpFault, linkElement, minPosition, minPosTol, maxPosition, maxPosTol, lossFail, reflectanceFail);
							firstLineOnly = false;
							// An available loss accuracy counts as a final answer and stops the
							// scan; otherwise the fault is kept and later elements may improve it.
							if (tmpFault.LossDeviationAccuracy != ValueAccuracy.NotAvailable)
							{
								measure.Line.OpticalFault = tmpFault;
								return;
							}
							measure.Line.OpticalFault = tmpFault;
						}
						if (lossFail)
						{
							// A later element replaces the fault only if it is worse by a margin
							// of at least 1.0; for example, worst 3.0 with errors 0.2 and 0.3
							// gives max(1.0, 0.75) = 1.0, and 2.0 beats a stored 1.5.
							if (Math.Abs(worstLossDev) - Math.Max(1.0, 1.5 * (worstLossError + tmpFault.LossDeviationError)
								) > Math.Abs(tmpFault.LossDeviation))
							{
								FillOpticalFault(tmpFault, linkElement, minPosition, minPosTol, maxPosition, maxPosTol, lossFail, reflectanceFail);
								if (tmpFault.LossDeviationAccuracy != ValueAccuracy.NotAvailable)
								{
									measure.Line.OpticalFault = tmpFault;
									return;
								}
							}
							measure.Line.OpticalFault = tmpFault;
						}
						if (reflectanceFail)
						{
							// Only a fault classified as reflectance alone can be replaced on
							// reflectance grounds, and only if the new deviation minus its error
							// exceeds the stored one plus its error.
							if (tmpFault.FaultClassification == OpticalFaultClassification.ReflectanceFault &&
								Math.Abs(worstReflDev) - worstReflDevError > Math.Abs(tmpFault.ReflectanceDeviation) + tmpFault.ReflectanceDeviationError)
							{
								FillOpticalFault(tmpFault, linkElement, minPosition, minPosTol, maxPosition, maxPosTol, lossFail, reflectanceFail);
							}
							measure.Line.OpticalFault = tmpFault;
						}
					}
				}
				if (IsLinkElementContainsSplitter(linkElement))
				{
					//after the splitter the fault position accuracy drops down
					break;
				}
			}
		}

		/// <summary>
		/// Fills every fault field from the element's worst deviations; the window is [minPosition
		/// - minPosTol, maxPosition + maxPosTol], and both thresholds are set to NaN.
		/// </summary>
		private void FillOpticalFault(OpticalFault fault, LinkElement element, double minPosition, double minPosTol, double maxPosition, double maxPosTol,
			bool lossFail, bool reflectanceFail)
		{
			double worstLossDev;
			double worstLossError;
			double worstReflDev;
			double worstRefDevError;
			double worstSectLossDev;
			double worstSectLossDevErr;
			ValueAccuracy worstLossDevAccSeg;
			ValueAccuracy worstReflDevAccSeg;
			ValueAccuracy worstSectLossDevAccSeg;
			GetWorstDeviations(element, out worstLossDev, out worstLossError, out worstLossDevAccSeg,
				out worstReflDev, out worstRefDevError, out worstReflDevAccSeg, out worstSectLossDev, out worstSectLossDevErr, out worstSectLossDevAccSeg);
			// Same section-loss swap as in CheckDeviationsF1, but here it also requires the
			// element to have a previous fiber section; reads element.CultureDependent, so callers
			// must pass an element whose culture data is not null.
			if (Math.Abs(worstSectLossDev) > Math.Abs(worstLossDev))
			{
				if (element.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Failed
					||
					element.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Damaged)
				{
					if (element.PreviousFiberSection != null)
					{
						worstLossDev = worstSectLossDev;
						worstLossDevAccSeg = worstSectLossDevAccSeg;
						worstLossError = worstSectLossDevErr;
					}
				}
			}

			fault.LossDeviation = worstLossDev;
			fault.LossDeviationError = worstLossError;
			fault.LossDeviationAccuracy = worstLossDevAccSeg;
			fault.LossDeviationThreshold = double.NaN;
			fault.Position = element.Position;
			fault.MinPosition = minPosition - minPosTol;
			fault.MaxPosition = maxPosition + maxPosTol;
			fault.PositioningMode = PositioningMode.Absolute;
			fault.ReflectanceDeviation = worstReflDev;
			fault.ReflectanceDeviationError = worstRefDevError;
			fault.ReflectanceDeviationAccuracy = worstReflDevAccSeg;
			fault.ReflectanceDeviationThreshold = double.NaN;
			// Isolation depends only on the sign of the element's position: a negative position is
			// before the test port, and zero or above counts as the outside segment.
			if (fault.Position < 0)
			{
				fault.FaultIsolation = OpticalFaultIsolation.BetweenIolmAndTestPort; //field connector
			}
			else
			{
				fault.FaultIsolation = OpticalFaultIsolation.BetweenOdfAndSs1;  //port exterieur
			}
			// Reset before the flags are OR-ed in, so a refilled fault never keeps an old class;
			// both flags give ReflectanceFault | LossFault, and neither flag gives None.
			fault.FaultClassification = OpticalFaultClassification.None;
			if (reflectanceFail)
			{
				fault.FaultClassification |= OpticalFaultClassification.ReflectanceFault;
			}
			if (lossFail)
			{
				fault.FaultClassification |= OpticalFaultClassification.LossFault;
			}
		}

		/// <summary>
		/// Handles the elements from the first splitter onward, the part CheckDeviationsF1 does not
		/// go past, and creates the line fault if none exists yet.
		/// </summary>
		private void CheckDeviationsF2(OlmMeasurement measure)
		{
			LinkElement linkElement = null;
			double lossLimit = 0.0D;
			double worstLossDev;
			double worstLossError;
			double worstRefDev;
			double worstRefDevErr;
			double worstSectLossDev;
			double worstSectLossDevErr;
			ValueAccuracy worstLossDevAccLink;
			ValueAccuracy worstReflDevAccLink;
			ValueAccuracy worstSectLossDevAccLink;


			// Reads the private field of measure.Line directly; a fault with a usable loss
			// accuracy is kept as it is.
			if (measure.Line.opticalFault != null && measure.Line.opticalFault.LossDeviationAccuracy != ValueAccuracy.NotAvailable)
			{
				return;
			}
			foreach (LinkResult lnkr in measure.LinkResults)
			{
				if (lnkr.Deviation != null)
				{
					lossLimit = lnkr.Deviation.Loss;
				}
			}
			for (int i = 0; i < measure.LinkElements.Count; i++)
			{
				LinkElement linkElement2 = measure.LinkElements[i];
				// Latches linkElement to the first element that contains a splitter, and from then
				// on every element, the splitter one included, gets processed.
				if (linkElement != null || IsLinkElementContainsSplitter(linkElement2))
				{
					if (linkElement == null)
					{
						linkElement = linkElement2;
					}
					double minPosTol = 0;
					if (linkElement.PhysicalEvents.Count > 0)
					{
						minPosTol = linkElement.PhysicalEvents[0].PositionTolerance;
					}
					foreach (OlmPhysicalEvent ev in linkElement.PhysicalEvents)
					{
						minPosTol = Math.Min(ev.PositionTolerance, minPosTol);
					}
					if (linkElement2.CultureDependent != null)
					{
						if (linkElement2.CultureDependent.DeviationState == MeasureState.Failed || linkElement2.CultureDependent.DeviationState == MeasureState.Damaged)
						{
							GetWorstDeviations(linkElement2, out worstLossDev, out worstLossError, out worstLossDevAccLink, out worstRefDev,
								out worstRefDevErr, out worstReflDevAccLink, out worstSectLossDev, out worstSectLossDevErr, out worstSectLossDevAccLink);
							double maxPosTol = 0;
							if (linkElement2.PhysicalEvents.Count > 0)
							{
								maxPosTol = linkElement2.PhysicalEvents[0].PositionTolerance;
							}
							foreach (OlmPhysicalEvent ev in linkElement2.PhysicalEvents)
							{
								maxPosTol = Math.Min(maxPosTol, ev.PositionTolerance);
							}
							// One tolerance serves both ends of the window here: the smallest
							// event tolerance plus 0.1% of the element's position.
							maxPosTol += linkElement2.Position * 0.001;
							bool lossFail = false;
							bool reflectanceFail = false;
							bool firstLineOnly = true;
							// firstLineOnly is reset for each element, so "first" means the line
							// had no fault when this element was reached.
							if (measure.Line.OpticalFault == null)
							{
								measure.Line.OpticalFault = new OpticalFault();
							}
							else
							{
								firstLineOnly = false;
							}
							// As in CheckDeviationsF1, the flags reflect only the last physical
							// event.
							foreach (OlmPhysicalEvent ev in linkElement2.PhysicalEvents)
							{
								OlmPhysicalDeviation devP = ev.Deviation;
								lossFail = devP.CultureDependent.LossState == MeasureState.Failed
									||
									devP.CultureDependent.PreviousFiberSectionLossState == MeasureState.Failed;
								reflectanceFail = devP.CultureDependent.ReflectanceState == MeasureState.Failed;
							}
							if (firstLineOnly)
							{
								// Window runs from the element position to the first event's
								// CursorB, widened by maxPosTol on both sides; a fault is filled
								// here even when neither flag is set, giving classification None.
								FillOpticalFault(measure.Line.OpticalFault, linkElement2, linkElement2.Position, maxPosTol, linkElement2.PhysicalEvents[0].PhysicalEvent.CursorB, maxPosTol, lossFail, reflectanceFail);
								firstLineOnly = false;
								if (measure.Line.OpticalFault.LossDeviationAccuracy != ValueAccuracy.NotAvailable)
								{
									// Leaves the loop and so ends the method, keeping this fault.
									break;
								}
							}
							if (lossFail)
							{
								// A NaN stored loss counts as 0, so any real loss that beats the
								// margin replaces it; for example, worst 1.8 with errors 0.1 and
								// 0.1 gives 1.8 - 1.0 = 0.8 > 0.
								if (Math.Abs(worstLossDev) - Math.Max(1.0, 1.5 * (worstLossError + measure.Line.OpticalFault.LossDeviationError)
									) 
									>
									(double.IsNaN(measure.Line.OpticalFault.LossDeviation) ? 0 : Math.Abs(measure.Line.OpticalFault.LossDeviation)))
								{
									FillOpticalFault(measure.Line.OpticalFault, linkElement2, linkElement2.Position, maxPosTol, linkElement2.PhysicalEvents[0].PhysicalEvent.CursorB, maxPosTol, lossFail, reflectanceFail);
									if (measure.Line.OpticalFault.LossDeviationAccuracy != ValueAccuracy.NotAvailable)
									{
										return;
									}
								}
							}
							else
							{
								//if we want to get normal accuracy of the position we should keep looking for fail at loss.
								if (measure.Line.OpticalFault.FaultClassification == OpticalFaultClassification.ReflectanceFault
									||
									(measure.Line.OpticalFault.FaultClassification == OpticalFaultClassification.None & reflectanceFail))
								{
									// A NaN stored reflectance also counts as 0 here; the new
									// worst reflectance minus its error must beat the stored value
									// plus its error.
									if (Math.Abs(worstRefDev) - worstRefDevErr > (double.IsNaN(measure.Line.OpticalFault.ReflectanceDeviation) ? 0 : Math.Abs(measure.Line.OpticalFault.ReflectanceDeviation
										)) + measure.Line.OpticalFault.ReflectanceDeviationError)
									{
										FillOpticalFault(measure.Line.OpticalFault, linkElement2, linkElement2.Position, maxPosTol, linkElement2.PhysicalEvents[0].PhysicalEvent.CursorB, maxPosTol, lossFail, reflectanceFail);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True when the element itself, or any of its sub-elements, has type Splitter.
		/// </summary>
		private static bool IsLinkElementContainsSplitter(LinkElement linkElement)
		{
			if (linkElement.Type == LinkElementType.Splitter)
			{
				return true;
			}
			if (linkElement.SubLinkElements.Count > 0)
			{
				foreach (SubLinkElement sle in linkElement.SubLinkElements)
				{
					if (sle.Type == LinkElementType.Splitter)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Per category (loss, reflectance, previous-section loss), keeps the signed value with the
		/// largest magnitude, together with its error and accuracy; for example, losses -0.8 and
		/// 0.5 give -0.8.
		/// </summary>
		private void GetWorstDeviations(LinkElement linkElement, out double worstLossDev, out double worstLossError, out ValueAccuracy worstLossDevAcc, out double worstReflDev, out double worstRefDevError,
							out ValueAccuracy worstReflDevAcc, out double worstSectionLossDev, out double worstSectionLossError, out ValueAccuracy worstSectionLossDevAcc)
		{
			// Seeds every output from event 0, so the element needs at least one event with a
			// non-null Deviation; event 0 is compared again in the loop and cannot replace itself.
			worstLossDev = linkElement.PhysicalEvents[0].Deviation.Loss;
			worstLossError = linkElement.PhysicalEvents[0].Deviation.LossError;
			worstReflDev = linkElement.PhysicalEvents[0].Deviation.Reflectance;
			worstRefDevError = linkElement.PhysicalEvents[0].Deviation.ReflectanceError;
			worstSectionLossDev = linkElement.PhysicalEvents[0].Deviation.PreviousFiberSectionLoss;
			worstSectionLossError = linkElement.PhysicalEvents[0].Deviation.PreviousFiberSectionLossError;
			worstLossDevAcc = linkElement.PhysicalEvents[0].Deviation.LossAccuracy;
			worstReflDevAcc = linkElement.PhysicalEvents[0].Deviation.ReflectanceAccuracy;
			worstSectionLossDevAcc = linkElement.PhysicalEvents[0].Deviation.PreviousSectionLossAccuracy;
			foreach (OlmPhysicalEvent ev in linkElement.PhysicalEvents)
			{
				OlmPhysicalDeviation dev = ev.Deviation;
				if (dev != null)
				{
					// A NaN candidate never wins the magnitude test, but a NaN current worst is
					// always replaced, so one real value anywhere pushes out a NaN seed.
					if (Math.Abs(dev.Loss) > Math.Abs(worstLossDev) || double.IsNaN(worstLossDev))
					{
						worstLossDev = dev.Loss;
						worstLossError = dev.LossError;
						worstLossDevAcc = dev.LossAccuracy;
					}
					if (Math.Abs(dev.Reflectance) > Math.Abs(worstReflDev) || double.IsNaN(worstReflDev))
					{
						worstReflDev = dev.Reflectance;
						worstReflDevAcc = dev.ReflectanceAccuracy;
						worstRefDevError = dev.ReflectanceError;
					}
					if (Math.Abs(dev.PreviousFiberSectionLoss) > Math.Abs(worstSectionLossDev) || double.IsNaN(worstSectionLossDev))
					{
						worstSectionLossDev = dev.PreviousFiberSectionLoss;
						worstSectionLossError = dev.PreviousFiberSectionLossError;
						worstSectionLossDevAcc = dev.PreviousSectionLossAccuracy;
					}
				}

			}
		}

		/// <summary>
		/// Picks the element whose preceding fiber section has the largest positive loss deviation,
		/// and sets a fault spanning from the previous identified element to that element, with
		/// Position NaN.
		/// </summary>
		private void CheckFiberSectionsLossDeviations(OlmMeasurement measure)
		{
			LinkElement prevEl = null;
			LinkElementCollection prevElements = new LinkElementCollection();
			LinkElementCollection falseElement = new LinkElementCollection();
			foreach (LinkElement le in measure.LinkElements)
			{
				if (le.CultureDependent != null)
				{
					if (le.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Failed
						||
						le.CultureDependent.PreviousFiberSectionDeviationState == MeasureState.Damaged)
					{
						// prevEl is updated only after the check, so each flagged element is
						// paired with the nearest earlier element that has a non-empty ID, or with
						// null if there is none.
						prevElements.Add(prevEl);
						falseElement.Add(le);
					}
				}
				if (!string.IsNullOrEmpty(le.ID))
				{
					prevEl = le;
				}
			}
			LinkElement prevFiberElement = null;
			LinkElement faultElement = null;
			OlmPhysicalEvent faultEvent = null;
			double worstSectionLossDeviation = 0;
			for (int i = 0; i < falseElement.Count; i++)
			{
				LinkElement fEl = falseElement[i];
				foreach (OlmPhysicalEvent eEv in fEl.PhysicalEvents)
				{
					if (eEv.Deviation != null)
					{
						double devSect = eEv.Deviation.PreviousFiberSectionLoss;
						// Compares signed values against a start of 0, so only positive section
						// losses can be chosen; if none are positive, no fault is set.
						if (devSect > worstSectionLossDeviation)
						{
							worstSectionLossDeviation = devSect;
							faultElement = fEl;
							faultEvent = eEv;
							prevFiberElement = prevElements[i];
						}
					}
				}
			}
			if (faultElement != null)
			{
				OlmPhysicalEvent oEv = faultEvent;
				double minPos = double.NaN;
				double maxPos = double.NaN;
				// With no earlier identified element, both window ends stay NaN.
				if (prevFiberElement != null)
				{
					minPos = prevFiberElement.Position;
					maxPos = faultElement.Position;
				}

				measure.Line.OpticalFault = new OpticalFault();
				measure.Line.OpticalFault.LossDeviation = oEv.Deviation.PreviousFiberSectionLoss;
				measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
				measure.Line.OpticalFault.Position = double.NaN;
				measure.Line.OpticalFault.MinPosition = minPos;
				measure.Line.OpticalFault.MaxPosition = maxPos;
				measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
			}

		}

		/// <summary>
		/// Uses the first link result whose loss state is Failed or Damaged, and spans the fault
		/// across the whole link; if no result qualifies, the line's fault is left as it was.
		/// </summary>
		private void CheckLinkLossDeviation(OlmMeasurement measure)
		{
			foreach (LinkResult linkResult in measure.LinkResults)
			{
				if (linkResult.Deviation != null && linkResult.Deviation.CultureDependent != null)
				{
					if (linkResult.Deviation.CultureDependent.LossState == MeasureState.Failed
						||
						linkResult.Deviation.CultureDependent.LossState == MeasureState.Damaged)
					{
						measure.Line.OpticalFault = new OpticalFault();
						measure.Line.OpticalFault.FaultIsolation = OpticalFaultIsolation.BetweenOdfAndSs1;
						measure.Line.OpticalFault.LossDeviation = linkResult.Deviation.Loss;
						measure.Line.OpticalFault.LossDeviationAccuracy = linkResult.Deviation.LossAccuracy;
						measure.Line.OpticalFault.LossDeviationError = linkResult.Deviation.LossError;
						measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
						measure.Line.OpticalFault.Position = double.NaN;

						BaseLinkElement linkStart = null;
						BaseLinkElement linkEnd = null;
						// The window start is the position of the first element flagged LinkStart,
						// or 0 if there is none.
						foreach (BaseLinkElement le in measure.LinkElements.GetLinkElementsEnumerator(false))
						{
							if ((le.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
							{
								linkStart = le;
								break;
							}
						}
						// The end is taken from the first element flagged LinkEnd or typed
						// OutOfRange, whichever comes first in enumeration order.
						foreach (BaseLinkElement le in measure.LinkElements.GetLinkElementsEnumerator(false))
						{
							if ((le.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd
								||
								le.Type == LinkElementType.OutOfRange)
							{
								linkEnd = le;
								break;
							}
						}
						if (linkStart != null)
						{
							measure.Line.OpticalFault.MinPosition = linkStart.Position; // export port
						}
						else
						{
							measure.Line.OpticalFault.MinPosition = 0;
						}
						// Uses the first event's CursorB of that element, so it needs at least one
						// physical event; with no end element the window is open to +Infinity.
						if (linkEnd != null)
						{
							measure.Line.OpticalFault.MaxPosition = linkEnd.PhysicalEvents[0].PhysicalEvent.CursorB;// second connector
						}
						else
						{
							measure.Line.OpticalFault.MaxPosition = double.PositiveInfinity;
						}
						measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Like CheckLinkLossDeviation, but driven by the injection loss state; it places the fault
		/// between the first element and the link start.
		/// </summary>
		private void CheckInjectionLossDeviation(OlmMeasurement measure)
		{
			foreach (LinkResult linkResult in measure.LinkResults)
			{
				if (linkResult.Deviation != null && linkResult.Deviation.CultureDependent != null)
				{
					if (linkResult.Deviation.CultureDependent.InjectionLossState == MeasureState.Failed
						||
						linkResult.Deviation.CultureDependent.InjectionLossState == MeasureState.Damaged)
					{
						measure.Line.OpticalFault = new OpticalFault();
						measure.Line.OpticalFault.LossDeviation = linkResult.Deviation.InjectionLoss;
						measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
						measure.Line.OpticalFault.Position = double.NaN;
						BaseLinkElement linkStart = null;
						// Indexes element 0 directly, so the collection must not be empty; with no
						// LinkStart element, MaxPosition falls back to 0.
						measure.Line.OpticalFault.MinPosition = measure.LinkElements[0].Position;
						measure.Line.OpticalFault.FaultIsolation = OpticalFaultIsolation.BetweenIolmAndTestPort;
						foreach (BaseLinkElement le in measure.LinkElements.GetLinkElementsEnumerator(false))
						{
							if ((le.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
							{
								linkStart = le;
								break;
							}
						}
						if (linkStart != null)
						{
							measure.Line.OpticalFault.MaxPosition = linkStart.Position;// export port
						}
						else
						{
							measure.Line.OpticalFault.MaxPosition = 0;
						}
						measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Picks the single event with the largest signed loss among elements in state Failed
		/// (Damaged is ignored), and places the fault at that element, plus or minus that event's
		/// tolerance.
		/// </summary>
		private void CheckLinkElementLossDeviations(OlmMeasurement measure)
		{
			LinkElementCollection failedElements = new LinkElementCollection();
			foreach (LinkElement le in measure.LinkElements)
			{
				// CultureDependent is read without a null check, so every element must carry
				// culture data.
				if (le.CultureDependent.DeviationState == MeasureState.Failed)
				{
					failedElements.Add(le);
				}
			}

			LinkElement faultElement = null;
			OlmPhysicalEvent faultEvent = null;
			// Starting at MinValue lets any real loss win, negative ones included; NaN losses
			// never pass the greater-than test.
			double worstDeviation = double.MinValue;
			foreach (LinkElement element in failedElements)
			{
				foreach (OlmPhysicalEvent ev in element.PhysicalEvents)
				{
					if (ev.Deviation != null)
					{
						double dev = ev.Deviation.Loss;
						if (dev > worstDeviation)
						{
							worstDeviation = dev;
							faultElement = element;
							faultEvent = ev;
						}
					}
				}
			}

			// Runs only if every failing event had a NaN loss; the last such event is kept, so the
			// fault still gets a position.
			if (faultElement == null)
			{
				foreach (LinkElement element in failedElements)
				{
					foreach (OlmPhysicalEvent ev in element.PhysicalEvents)
					{
						if (ev.Deviation != null)
						{
							double dev = ev.Deviation.Loss;
							if (double.IsNaN(dev))
							{
								worstDeviation = dev;
								faultElement = element;
								faultEvent = ev;
							}
						}
					}
				}
			}

			if (faultElement != null)
			{
				OlmPhysicalEvent lostEvent = faultEvent;

				measure.Line.OpticalFault = new OpticalFault();
				measure.Line.OpticalFault.LossDeviation = lostEvent.Deviation.Loss;
				measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
				measure.Line.OpticalFault.Position = faultElement.Position;
				measure.Line.OpticalFault.MinPosition = faultElement.Position - faultEvent.PositionTolerance;
				measure.Line.OpticalFault.MaxPosition = faultElement.Position + faultEvent.PositionTolerance;
				measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
				measure.Line.OpticalFault.ReflectanceDeviation = lostEvent.Deviation.Reflectance;
				measure.Line.OpticalFault.ReflectanceDeviationThreshold = double.NaN;
			}
		}

		/// <summary>
		/// Finds the first element flagged for cumulative loss that has failing events, and sets a
		/// fault from the link start to just past that element, carrying the largest cumulative
		/// deviation found.
		/// </summary>
		private void CheckCumulativeLossDeviation(OlmMeasurement measure)
		{
			OpticalFault tmpFault = new OpticalFault();
			double worstLossDev = 0;
			double worstLossError = 0;
			ValueAccuracy worstLossDevAcc = ValueAccuracy.NotAvailable;
			for (int i = 0; i < measure.LinkElements.Count; i++)
			{
				LinkElement linkElement = measure.LinkElements[i];
				if (linkElement.CultureDependent != null)
				{
					if (linkElement.CultureDependent.CumulativeLossDeviationState == MeasureState.Failed
						||
						linkElement.CultureDependent.CumulativeLossDeviationState == MeasureState.Damaged)
					{
						foreach (OlmPhysicalEvent physEvent in linkElement.PhysicalEvents)
						{
							if (physEvent.Deviation != null && physEvent.Deviation.CultureDependent != null
							&& physEvent.Deviation.CultureDependent.CumulativeLossState == MeasureState.Failed)
							{
								OlmPhysicalDeviation dev = physEvent.Deviation;
								if (dev != null)
								{
									// Magnitude against a start of 0, so NaN or zero deviations
									// never become the worst, and the fault then reports 0 with
									// accuracy NotAvailable.
									if (Math.Abs(dev.CumulativeLoss) > Math.Abs(worstLossDev))
									{
										worstLossDev = dev.CumulativeLoss;
										worstLossError = dev.CumulativeLossError;
										worstLossDevAcc = dev.CumulativeLossAccuracy;
									}
									// A new fault is made for every failing event with the running
									// worst; for example, -1.2 then 0.7 leaves a final fault of
									// -1.2.
									measure.Line.OpticalFault = new OpticalFault();
									measure.Line.OpticalFault.FaultIsolation = OpticalFaultIsolation.BetweenOdfAndSs1;
									measure.Line.OpticalFault.LossDeviation = worstLossDev;
									measure.Line.OpticalFault.LossDeviationAccuracy = worstLossDevAcc;
									measure.Line.OpticalFault.LossDeviationThreshold = 0.0;
									measure.Line.OpticalFault.Position = double.NaN;
									BaseLinkElement linkStart = null;
									BaseLinkElement linkEnd = null;
									foreach (BaseLinkElement le in measure.LinkElements.GetLinkElementsEnumerator(false))
									{
										if ((le.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
										{
											linkStart = le;
											break;
										}
									}
									foreach (BaseLinkElement le in measure.LinkElements.GetLinkElementsEnumerator(false))
									{
										if ((le.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
										{
											linkEnd = le;
											break;
										}
									}
									if (linkStart != null)
									{
										measure.Line.OpticalFault.MinPosition = linkStart.Position; // export port
									}
									else
									{
										measure.Line.OpticalFault.MinPosition = 0;
									}

									// End tolerance: for example, position 5000 with tolerances 10
									// and 4 gives 4 + 5 = 9, so MaxPosition is 5009.
									double minPosTol = 0;
									if (linkElement.PhysicalEvents.Count > 0)
									{
										minPosTol = linkElement.PhysicalEvents[0].PositionTolerance;
									}
									foreach (OlmPhysicalEvent ev in linkElement.PhysicalEvents)
									{
										minPosTol = Math.Min(minPosTol, ev.PositionTolerance);
									}
									minPosTol += Math.Abs(linkElement.Position * 0.001);
									measure.Line.OpticalFault.MaxPosition = linkElement.Position + minPosTol;
									measure.Line.OpticalFault.PositioningMode = PositioningMode.Absolute;
								}
							}
						}
						// Stops after the first flagged element once a fault exists, so later
						// elements are never compared.
						if (measure.Line.OpticalFault != null)
						{
							break;
						}
					}
				}
			}
		}
	}
}
