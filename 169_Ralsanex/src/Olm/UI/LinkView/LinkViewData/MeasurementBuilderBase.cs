using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.LinkViewData.Comparers;
using Ralsanex.FastReporter.LinkViewData.Generators.Cable;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces.Bidirectional;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Umm;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
	/// <summary>
	/// Base class for <see cref="ILinkViewDataBuilder"/>
	/// </summary>
	public abstract class MeasurementBuilderBase : ITargtetMultiMeasurement
	{
		/// <summary>
		/// Initialize settings
		/// </summary>
		protected abstract void Initialize();

		/// <summary>
		/// Builds the <see cref="OlmBaseLinkElement"/> and <see cref="SubOlmBaseLinkElement"/> for link view.
		/// </summary>
		protected abstract void BuildElements();

		/// <summary>
		/// Builds LinkInformation of measure.
		/// </summary>
		protected abstract void BuildLinkInformation();

		/// <summary>
		/// Reset the Merged Element group index
		/// </summary>
		protected abstract void ResetMergeGroupIndex();

		/// <summary>
		/// Do Element numbering
		/// </summary>
		protected abstract void DoElementNumbering();

		/// <summary>
		/// Gets the LinkViewDataModel
		/// </summary>
		public abstract LinkViewDataModel LinkViewSpecific { get; }

		/// <summary>
		/// Gets the measurement pairs.
		/// </summary>
		/// <value>The measurement pairs.</value>
		public abstract List<MeasurementPair> MeasurementPairs { get; }

		/// <summary>
		/// Refreshes the correspondong Link Element according to passed Element.
		/// </summary>
		/// <param name="targetElement"></param>
		public abstract void RefreshLinkElement(IElement targetElement);

		/// <summary>
		/// Refreshes the measurements.
		/// </summary>
		public abstract void RefreshMeasurements();

		/// <summary>
		/// Computes the anomaly data.
		/// </summary>
		protected void BuildAnomalies()
		{
			// This flag is cleared before the elements rebuild their anomalies, so the anomaly
			// thresholds are worked out again for this pass.
			AnomalyFinder.ThresholdsAnomalyCalculated = false;
			for (var node = LinkViewSpecific.ElementsLinkedList.Head; node != null; node = node.Next)
			{
				node.Value.BuildAnomalies(this);
			}
		}

		/// <summary>
		/// Updates the cable details.
		/// </summary>
		private void UpdateCableDetails()
		{
			var node = LinkViewSpecific.ElementsLinkedList.Head;

			//Corrupted File.
			if (node == null)
			{
				return;
			}

			//Set the linked list node references
			do
			{
				foreach (var linkElement in node.Value)
				{
					var elementData = new CableElementData(node);
					linkElement.CableElementDetails = elementData;
				}

				node = node.Next;
			} while (node != null);

			// This must run after every element has its CableElementData, because
			// UpdateCableElementDetails writes into CableElementDetails.
			Dictionary<int, List<ElementNode>> mergedNodes = FindSameGroupIndexNodes();
			UpdateCableElementDetails(mergedNodes);
		}

		/// <summary>
		/// Updates the cable element group details.
		/// </summary>
		public Dictionary<int, List<ElementNode>> FindSameGroupIndexNodes()
		{
			var mergeGroups = new Dictionary<int, List<ElementNode>>();
			for (var node = LinkViewSpecific.ElementsLinkedList.Head; node != null; node = node.Next)
			{
				if (!node.Value.HasSubElement)
				{
					continue;
				}

				foreach (var baseLinkElement in node.Value)
				{
					if (!baseLinkElement.IsSubElement)
					{
						continue;
					}

					if (!mergeGroups.ContainsKey(baseLinkElement.MergedGroupIndex))
					{
						var groupList = new List<ElementNode> { node };
						mergeGroups.Add(baseLinkElement.MergedGroupIndex, groupList);
						// The first sub element of a new group registers this node. Scanning goes
						// on, so other sub elements in the same node with different group indexes
						// are registered from this node as well.
						continue;
					}

					// A node may hold several sub elements of one group. The Contains check keeps
					// each node in a group list only once, in linked-list order.
					if (!mergeGroups[baseLinkElement.MergedGroupIndex].Contains(node))
					{
						mergeGroups[baseLinkElement.MergedGroupIndex].Add(node);
					}
				}
			}

			return mergeGroups;
		}

		/// <summary>
		/// Updates the indexes of nodes from start to end.
		/// </summary>
		private void UpdateNodeIndexes()
		{
			// Indexes run 0, 1, 2 and so on in linked-list order from the head. An empty list is
			// left untouched.
			if (!LinkViewSpecific.ElementsLinkedList.IsEmpty)
			{
				var node = LinkViewSpecific.ElementsLinkedList.Head;

				var index = 0;
				do
				{
					node.Value.Index = index;
					index++;
					node = node.Next;
				} while (node != null);
			}
		}

		/// <summary>
		/// Updates the fiber details.
		/// </summary>
		private void UpdateFiberDetails()
		{
			var node = LinkViewSpecific.ElementsLinkedList.Head;

			//Corrupted File.
			if (node == null)
			{
				return;
			}

			//Set the linked list node references
			do
			{
				foreach (var linkElement in node.Value)
				{
					if (!linkElement.IsSubElement)
					{
						continue;
					}

					// The position comes from the element's own index within its group and that
					// group's sub element count.
					var subElementsCount = linkElement.GroupElementSubLinkElementsCount;

					//One fiber element
					if (subElementsCount == 1)
					{
						// A single fibre sub element is drawn as Right, not Left.
						linkElement.FiberElementDetails.MergedPosition = Direction.Right;
					}
					//First merged element
					else if (linkElement.SubElementIndexInGroup == 0)
					{
						linkElement.FiberElementDetails.MergedPosition = Direction.Left;
					}
					//Last element
					else if (linkElement.SubElementIndexInGroup == subElementsCount - 1)
					{
						linkElement.FiberElementDetails.MergedPosition = Direction.Right;
					}
					else
					{
						linkElement.FiberElementDetails.MergedPosition = Direction.Center;
					}
				}

				node = node.Next;
			} while (node != null);
		}

		/// <summary>
		/// Checks the elements, the number of merged cable sub elements with same group index are created equally in each node.
		/// </summary>
		/// <param name="mergedNodes">The cable group index nodes.</param>
		private bool CheckMergedGroupNodesWithEqualCount(List<ElementNode> mergedNodes)
		{
			//Element node count in first node.
			var count = mergedNodes[0].Value.Count;
			// A group is only consistent when every node holds the same number of elements as its
			// first node.
			return mergedNodes.All(elementNode => elementNode.Value.Count == count);
		}

		/// <summary>
		/// Checks that the group elements in the nodes starting from the first node belongs to the same Measurement pair.
		/// </summary>
		/// <param name="mergedNodes">The merged nodes.</param>
		private bool CheckElementInNodeFromStartBelongsToSameMeasurement(List<ElementNode> mergedNodes)
		{
			foreach (var nodeElement in mergedNodes[0].Value)
			{
				//Get measurement pair of element.
				var measurementPair = nodeElement.MeasurementPair;
				//Node element index.
				var index = nodeElement.Order.Z;
				// Elements are matched across nodes by their Order.Z as a list index. This assumes
				// the equal-count check has already passed, and that Z lies within each node's
				// element list.
				for (var i = 0; i < mergedNodes.Count; i++)
				{
					var sameTypeElement = mergedNodes[i].Value[index] as IElement;
					if (!sameTypeElement.IsSubElement)
					{
						return false;
					}

					if (!sameTypeElement.MeasurementPair.Equals(measurementPair))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Updates the cable element status
		/// </summary>
		/// <param name="mergedNodes">The merged nodes.</param>
		/// <param name="groupStatus">The group status.</param>
		private void UpdateMergedNodesGroupStatus(List<ElementNode> mergedNodes, Status groupStatus)
		{
			// Every element in every node of the group receives the same status, whatever its own
			// status was.
			mergedNodes.ForEach(node =>
			{
				foreach (var linkElement in node.Value)
				{
					linkElement.CableElementDetails.GroupStatus = groupStatus;
				}
			});
		}

		/// <summary>
		/// Finds merged group status.
		/// </summary>
		/// <param name="mergedNodes">The merged nodes.</param>
		private Status FindGroupStatus(List<ElementNode> mergedNodes)
		{
			var status = Status.Pass;
			bool hasUnknown = false;

			foreach (var node in mergedNodes)
			{
				foreach (var baseLinkElement in node.Value)
				{
					// Any Fail decides the group at once. Unknown only wins when there is no Fail,
					// and Pass only when every element passed. An empty group gives Pass.
					if (baseLinkElement.GroupStatus == Status.Fail)
					{
						return Status.Fail;
					}

					if (baseLinkElement.GroupStatus == Status.Unknown)
					{
						hasUnknown = true;
					}
				}
			}

			if (hasUnknown)
			{
				status = Status.Unknown;
			}

			return status;
		}

		/// <summary>
		/// Updates the cable element status.
		/// </summary>
		/// <param name="mergedNodes">The merged nodes.</param>
		protected void UpdateCableGroupStatus(Dictionary<int, List<ElementNode>> mergedNodes)
		{
			foreach (var mergedNodesKeyValuePair in mergedNodes)
			{
				var nodes = mergedNodesKeyValuePair.Value;
				// A group whose nodes hold different element counts cannot be compared position by
				// position, so the whole group is marked Unknown.
				if (!CheckMergedGroupNodesWithEqualCount(nodes))
				{
					//Unequal count of merged elements create unknown group.
					UpdateMergedNodesGroupStatus(nodes, Status.Unknown);
					continue;
				}

				// Every column of the group must be sub elements from the same measurement pair.
				// Otherwise the group status is Unknown.
				if (!CheckElementInNodeFromStartBelongsToSameMeasurement(nodes))
				{
					//Group element not belongs to same mesaurement.
					UpdateMergedNodesGroupStatus(nodes, Status.Unknown);
					continue;
				}

				var groupStatus = FindGroupStatus(nodes);
				UpdateMergedNodesGroupStatus(nodes, groupStatus);
			}
		}

		/// <summary>
		/// Updates the cable element details.
		/// </summary>
		/// <param name="mergedNodes">The merged nodes.</param>
		protected void UpdateCableElementDetails(Dictionary<int, List<ElementNode>> mergedNodes)
		{
			// Group indexes are renumbered from 0 in dictionary enumeration order, replacing the
			// original MergedGroupIndex values on each element.
			var groupIndex = 0;
			foreach (var mergedNodesKeyValuePair in mergedNodes)
			{
				var k = 0;
				var mergedNodesList = mergedNodesKeyValuePair.Value;
				foreach (var elementNode in mergedNodesList)
				{
					elementNode.Value.HasCableSubElement = true;

					// IndexOf is used to find the position, so this relies on each node appearing
					// only once per list, which FindSameGroupIndexNodes ensures. In a single-node
					// group the first branch wins, so that node is marked Left, not Right.
					if (mergedNodesList.IndexOf(elementNode) == 0)
					{
						foreach (var linkElement in elementNode.Value)
						{
							linkElement.CableElementDetails.MergedPosition = Direction.Left;
							linkElement.CableElementDetails.SubElementIndexInGroup = k;
							linkElement.CableElementDetails.IsSubElement = true;
							linkElement.CableElementDetails.GroupIndex = groupIndex;
							linkElement.MergedGroupIndex = groupIndex;
							linkElement.CableElementDetails.GroupFirstNode = mergedNodesList[0];
							linkElement.CableElementDetails.GroupLastNode = mergedNodesList[mergedNodesList.Count - 1];
							linkElement.CableElementDetails.GroupNodesCount = mergedNodesList.Count;
						}

						k++;
						continue;
					}

					// A group of two nodes gives Left then Right. Groups of three or more put
					// Center on every node between the first and the last.
					if (mergedNodesList.IndexOf(elementNode) == mergedNodesList.Count - 1)
					{
						foreach (var linkElement in elementNode.Value)
						{
							linkElement.CableElementDetails.MergedPosition = Direction.Right;
							linkElement.CableElementDetails.SubElementIndexInGroup = k;
							linkElement.CableElementDetails.IsSubElement = true;
							linkElement.CableElementDetails.GroupIndex = groupIndex;
							linkElement.MergedGroupIndex = groupIndex;
							linkElement.CableElementDetails.GroupFirstNode = mergedNodesList[0];
							linkElement.CableElementDetails.GroupLastNode = mergedNodesList[mergedNodesList.Count - 1];
							linkElement.CableElementDetails.GroupNodesCount = mergedNodesList.Count;
						}
					}
					else
					{
						foreach (var linkElement in elementNode.Value)
						{
							linkElement.CableElementDetails.MergedPosition = Direction.Center;
							linkElement.CableElementDetails.SubElementIndexInGroup = k;
							linkElement.CableElementDetails.IsSubElement = true;
							linkElement.CableElementDetails.GroupIndex = groupIndex;
							linkElement.MergedGroupIndex = groupIndex;
							linkElement.CableElementDetails.GroupFirstNode = mergedNodesList[0];
							linkElement.CableElementDetails.GroupLastNode = mergedNodesList[mergedNodesList.Count - 1];
							linkElement.CableElementDetails.GroupNodesCount = mergedNodesList.Count;
						}
					}

					k++;
				}

				groupIndex++;
			}
		}

		/// <summary>
		/// Updates the cable element group details.
		/// </summary>
		protected void UpdateCableElementGroupDetails()
		{
			// The groups are found first, details are written next and status is computed last.
			// This is because FindGroupStatus reads GroupStatus from the elements.
			Dictionary<int, List<ElementNode>> mergedNodes = FindSameGroupIndexNodes();
			UpdateCableElementDetails(mergedNodes);
			UpdateCableGroupStatus(mergedNodes);
		}

		/// <summary>
		/// Updates the section.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="linkElement">The element from next visible link element</param>
		/// <param name="linkElements">The link element.</param>
		private void UpdateSection(IElement element, LinkElement linkElement, List<LinkElement> linkElements)
		{
			if (linkElement.SubLinkElements.Count > 0)
			{
				foreach (var subLinkElement in linkElement.SubLinkElements)
				{
					// The first visible sub element that has a previous visible fibre section
					// supplies the section, and the search stops there.
					if (!subLinkElement.Hidden && subLinkElement.PreviousFiberSectionVisible != null)
					{
						UpdateSectionData(element, subLinkElement, subLinkElement.PreviousFiberSectionVisible);
						return;
					}
				}

				// If no sub element qualifies, the search moves on to the next link element. It
				// recurses until a match is found or the list ends.
				var index = linkElements.IndexOf(linkElement);
				if (index < linkElements.Count - 1)
				{
					linkElement = linkElements[index + 1];
					UpdateSection(element, linkElement, linkElements);
				}
			}
			else
			{
				if (!linkElement.Hidden)
				{
					if (linkElement.PreviousFiberSectionVisible != null)
					{
						UpdateSectionData(element, linkElement, linkElement.PreviousFiberSectionVisible);
					}
				}
				else
				{
					// Hidden elements are skipped in the same way. A visible element with no
					// previous section ends the search without any update.
					var index = linkElements.IndexOf(linkElement);
					if (index < linkElements.Count - 1)
					{
						linkElement = linkElements[index + 1];
						UpdateSection(element, linkElement, linkElements);
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the previous section length for reverse.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="linkElements">The link elements.</param>
		protected void GetPreviousSectionLengthForReverse(IElement element, List<LinkElement> linkElements)
		{
			if (element.IsSubElement)
			{
				// A sub element is located through its group element and an ordinary element
				// through its original link element. Either way, the search starts at the link
				// element after it.
				var index = linkElements.IndexOf(element.GroupElement);
				if (index < linkElements.Count - 1)
				{
					var linkElement = linkElements[index + 1];
					UpdateSection(element, linkElement, linkElements);
				}
			}
			else
			{
				var index = linkElements.IndexOf(element.OriginalLinkElement);
				// IndexOf returns -1 when the element is missing, so the search then starts at
				// index 0.
				if (index != linkElements.Count - 1)
				{
					var linkElement = linkElements[index + 1];
					UpdateSection(element, linkElement, linkElements);
				}
			}
		}

		/// <summary>
		/// Updates the section data.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="baseLinkElement">The Element from link element</param>
		/// <param name="fiberSection">The fiber section.</param>
		protected void UpdateSectionData(IElement element, BaseLinkElement baseLinkElement, OlmFiberSection fiberSection)
		{
			// The length and combined section data are replaced on every call, so a later call
			// overrides an earlier one.
			element.PreviousFiberSectionLength = new DataEntity(fiberSection.Length);
			var sectionData = new SectionData();
			var sectionDataOfEventAb = new SectionData();
			var sectionDataOfEventBa = new SectionData();
			var wavelengthSectionLossAttenuationData = GetLossAttenuationDataOfElement(baseLinkElement, element, out var wavelengthSectionLossAttenuationAb, out var wavelengthSectionLossAttenuationBa);
			sectionData.WavelengthSectionLossAttenuationData = wavelengthSectionLossAttenuationData;
			sectionDataOfEventAb.WavelengthSectionLossAttenuationData = wavelengthSectionLossAttenuationAb;
			sectionDataOfEventBa.WavelengthSectionLossAttenuationData = wavelengthSectionLossAttenuationBa;
			element.SectionData = sectionData;

			// Only bidirectional elements carry per-direction section data. For every other
			// element only the combined SectionData is set.
			if (!(element is OlmBdrLinkElement olmBdrLinkElement))
			{
				return;
			}

			olmBdrLinkElement.ElementAB.SectionData = sectionDataOfEventAb;
			olmBdrLinkElement.ElementBA.SectionData = sectionDataOfEventBa;
		}

		/// <summary>
		/// Gets the loss/attenuation per wavelength.
		/// </summary>
		/// <param name="newLinkElement">New link element.</param>
		/// <param name="olmLinkElement">The link element.</param>
		/// <returns>Dictionary containing Loss Attenuation data for wavelengths</returns>
		private Dictionary<string, SectionLossAttenuation> GetLossAttenuationDataOfElement(BaseLinkElement newLinkElement, IElement olmLinkElement, out Dictionary<string, SectionLossAttenuation> wavelengthLossAttenuationDataAb, out Dictionary<string, SectionLossAttenuation> wavelengthLossAttenuationDataBa)
		{
			var wavelengthSectionLossAttenuationData = new Dictionary<string, SectionLossAttenuation>();
			wavelengthLossAttenuationDataAb = new Dictionary<string, SectionLossAttenuation>();
			wavelengthLossAttenuationDataBa = new Dictionary<string, SectionLossAttenuation>();
			foreach (OlmPhysicalEvent physicalEvent in newLinkElement.PhysicalEvents)
			{
				var wavelengthNumber = physicalEvent.Wavelength;
				string wavelengthSection = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelengthNumber);
				var measureOfTheIteratedWavelength = olmLinkElement.Element.MeasurementPair.PrimaryMeasurement;
				// The status is treated as OPM reference only when the primary measurement is
				// unidirectional with that trace type, or when both the AB and BA traces of a
				// bidirectional measurement have it. Any other measure type reaches the "as" cast
				// and fails there.
				if (measureOfTheIteratedWavelength is OlmMeasurement measurement
					? measurement.OtdrTraceType == OtdrTraceType.OpmReference
					: (measureOfTheIteratedWavelength as OlmBidirectionalMeasurement).MeasurementAB.OtdrTraceType == OtdrTraceType.OpmReference &&
					  (measureOfTheIteratedWavelength as OlmBidirectionalMeasurement).MeasurementBA.OtdrTraceType == OtdrTraceType.OpmReference)
				{
					// OPM reference traces show the wavelength as the raw value scaled by 10^9
					// with three decimals instead of the usual formatted form. This means a value
					// held in metres, such as 1.55e-6, becomes "1550.000".
					wavelengthSection = (wavelengthNumber * Math.Pow(10, 9))
						.ToString("F3");
				}

				var thresHoldValidator = GetThresholdValidator(physicalEvent, measureOfTheIteratedWavelength);
				// Only the first physical event for each formatted wavelength contributes. Later
				// events that format to the same key are ignored, so the AB and BA dictionaries
				// get at most one entry per wavelength as well.
				if ((physicalEvent.PreviousFiberSectionVisible != null) && !wavelengthSectionLossAttenuationData.ContainsKey(wavelengthSection))
				{
					var fiberSection = physicalEvent.PreviousFiberSectionVisible;
					var sectionLossAttenuation = GetSectionLossAttenuation(olmLinkElement, fiberSection, thresHoldValidator);
					wavelengthSectionLossAttenuationData.Add(wavelengthSection, sectionLossAttenuation);
					
					// The per-direction dictionaries are filled only for bidirectional sections.
					// For unidirectional sections they stay empty, not null.
					if (fiberSection is BidirectionalFiberSection bidirectionalFiberSectionVisible)
					{
						//AB
						var sectionLossAttenuationAb = GetSectionLossAttenuation(olmLinkElement, (FiberSection)bidirectionalFiberSectionVisible.EventAB, thresHoldValidator);
						wavelengthLossAttenuationDataAb.Add(wavelengthSection, sectionLossAttenuationAb);

						//BA
						var sectionLossAttenuationBa = GetSectionLossAttenuation(olmLinkElement, (FiberSection)bidirectionalFiberSectionVisible.EventBA, thresHoldValidator);
						wavelengthLossAttenuationDataBa.Add(wavelengthSection, sectionLossAttenuationBa);
					}
				}
			}

			return wavelengthSectionLossAttenuationData;
		}

		/// <summary>
		/// Gets the section loss attenuation of the passed <see cref="IElement"/> <paramref name="olmLinkElement"/> and <see cref="FiberSection"/> <paramref name="fiberSection"/> 
		/// </summary>
		/// <param name="olmLinkElement">The <see cref="IElement"/></param>
		/// <param name="fiberSection">The <see cref="FiberSection"/></param>
		/// <param name="thresholdsValidator">The <see cref="ThresholdsValidator"/></param>
		private SectionLossAttenuation GetSectionLossAttenuation(IElement olmLinkElement, FiberSection fiberSection, ThresholdsValidator thresholdsValidator)
		{
			var sectionLossAttenuation = new SectionLossAttenuation
			{
				Loss = OtdrFormatter.CurrentFormatter.FormatLoss(fiberSection.Loss),
				Attenuation = OtdrFormatter.CurrentFormatter.FormatAttenuation(fiberSection.Attenuation),
				AttenuationStatus = null == thresholdsValidator ? Status.Unknown : GetStatusFromMeasureState(thresholdsValidator.ValidateAttenuation(olmLinkElement.OriginalLinkElement, fiberSection.Attenuation))
			};
			return sectionLossAttenuation;
		}

		/// <summary>
		/// Gets the threshold validator of the passed <see cref="OlmPhysicalEvent"/> <paramref name="physicalEvent"/> and <see cref="IMeasure"/> <paramref name="measure"/>
		/// </summary>
		/// <param name="physicalEvent">The <see cref="OlmPhysicalEvent"/></param>
		/// <param name="measure">The <see cref="IMeasure"/></param>
		private static ThresholdsValidator GetThresholdValidator(OlmPhysicalEvent physicalEvent, IMeasure measure)
		{
			ThresholdsValidator thresholdsValidator;
			if (measure is OlmMeasurement)
			{
				// This is either a reference measurement or unidirectional
				OlmMeasurement measurement = measure as OlmMeasurement;
				thresholdsValidator = new ThresholdsValidator(measurement.Thresholds, physicalEvent.Wavelength, measurement);
			}
			else
			{
				// This is bidirectional
				OlmBidirectionalMeasurement measurement = measure as OlmBidirectionalMeasurement;
				thresholdsValidator = new ThresholdsValidator(measurement.Thresholds, physicalEvent.Wavelength, measurement, true);
			}

			return thresholdsValidator;
		}

		/// <summary>
		/// Gets the measure state.
		/// </summary>
		/// <param name="measureState">State of the measure.</param>
		protected Status GetStatusFromMeasureState(MeasureState measureState)
		{
			Status status = Status.Unknown;
			switch (measureState)
			{
				// NotTested and Warning are reported as Fail, just like Failed and
				// Fail. Only Pass gives Pass, and NotComputed or any state not listed
				// gives Unknown.
				case MeasureState.Failed:
					status = Status.Fail;
					break;
				case MeasureState.Fail:
					status = Status.Fail;
					break;
				case MeasureState.NotComputed:
					status = Status.Unknown;
					break;
				case MeasureState.Pass:
					status = Status.Pass;
					break;
				case MeasureState.NotTested:
					status = Status.Fail;
					break;
				case MeasureState.Warning:
					status = Status.Fail;
					break;
			}

			return status;
		}

		/// <summary>
		/// Sets the elements.
		/// </summary>
		public void SetElements()
		{
			// The order matters. Indexes are assigned after the elements are built. Cable details
			// must exist before fibre details and merge-group reset. Numbering and anomalies run
			// on the finished grouping.
			Initialize();
			BuildElements();
			UpdateNodeIndexes();
			BuildLinkInformation();
			//Update all the link view specific details for each nodes.
			UpdateCableDetails();
			UpdateFiberDetails();
			ResetMergeGroupIndex();
			DoElementNumbering();
			BuildAnomalies();
			BuildCableLoopSpanDetails();
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="DocumentConfiguration"/> has reference measurement.
		/// </summary>
		/// <value><c>true</c> if has reference; otherwise, <c>false</c>.</value>
		public virtual bool HasReference
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the <see cref="MeasurementPair"/> of original link.
		/// </summary>
		public virtual MeasurementPair OriginalLinkMeasurement
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the matching tolerance of the measurement
		/// </summary>
		public virtual double MatchingTolerance
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="DocumentConfiguration"/> has elements before A element.
		/// </summary>
		/// <value><c>true</c> if elements before A exist; otherwise, <c>false</c>.</value>
		public virtual bool ShowElementsBeforeA
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="DocumentConfiguration"/> has elements after B element.
		/// </summary>
		/// <value><c>true</c> if elements after B exist; otherwise, <c>false</c>.</value>
		public virtual bool ShowElementsAfterB
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the BA link element is reverted.
		/// </summary>
		/// <value><c>true</c> if BA link element is reverted; otherwise, <c>false</c>.</value>
		public virtual bool BALinkElementReverted
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="MeasurementBuilderBase"/> has loopback <see cref="MeasurementPair"/>.
		/// </summary>
		/// <value><c>true</c> if this measurement is loopback measurement; otherwise, <c>false</c>.</value>
		public virtual bool IsLoopbackMeasurement
		{
			get;
			set;
		}

		/// <summary>
		/// Links the span element level loops details.
		/// </summary>
		internal virtual void BuildCableLoopSpanDetails()
		{
			//do nothing
		}

		/// <summary>
		/// Gets or sets the matching link element types.
		/// </summary>
		/// <value>The matching link element type.</value>
		public virtual MatchingType MatchBy
		{
			get;
			set;
		}

		/// <summary>
		/// Clears the measurement builder refereces.
		/// </summary>
		public virtual void Clear()
		{
			//Do nothing
		}

		/// <summary>
		/// Gets or sets a value indicating whether all link element reverted.
		/// </summary>
		/// <value><c>true</c> if all link element reverted; otherwise, <c>false</c>.</value>
		public bool AllLinkElementReverted { get; set; }
	}
}
