/*
 * Builds a link view's element list from a measurement and then adds cable grouping, fiber
 * positions, numbering and anomalies to it. SetElements drives the build. Derived classes fill
 * LinkViewSpecific.ElementsLinkedList in Initialize and BuildElements, and every later step walks
 * that same list from Head through Next. Sub-elements that share a MergedGroupIndex are gathered
 * into groups of nodes, renumbered from zero, placed Left, Center or Right, and given one status
 * per group. The section helpers read the primary trace's event table to attach the preceding
 * fiber section's length, loss and attenuation to an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.LinkViewData.LinearViewData
{
	/// <summary>
	/// Derived classes supply the elements, link information and numbering; this class holds the
	/// shared settings and the post-processing order.
	/// </summary>
	public abstract class MeasurementBuilderBase : ITargtetMultiMeasurement, ITargetMeasurement
	{
		protected MeasurementBuilderBase()
		{
		}

		public virtual bool HasReference { get; set; }

		public virtual MeasurementPair OriginalLinkMeasurement { get; set; }

		public virtual double MatchingTolerance { get; set; }

		public virtual bool ShowElementsBeforeA { get; set; }

		public virtual bool ShowElementsAfterB { get; set; }

		public virtual bool BALinkElementReverted { get; protected set; }

		public virtual bool IsLoopbackMeasurement { get; set; }

		public virtual MatchingType MatchBy { get; set; }

		public bool AllLinkElementReverted { get; set; }

		protected abstract void Initialize();

		public abstract void BuildElements();


		public abstract void BuildLinkInformation();

		public abstract void ResetMergeGroupIndex();

		public abstract void DoElementNumbering();

		/// <summary>
		/// Optional last step of SetElements; the base does nothing.
		/// </summary>
		public virtual void BuildCableLoopSpanDetails()
		{
		}

		public abstract LinkViewDataModel LinkViewSpecific { get; }

		public abstract List<MeasurementPair> MeasurementPairs { get; }

		public abstract void RefreshLinkElement(IEvent targetElement);

		/// <summary>
		/// The link view hands its selected element in as an IElement; the elements of a reflectometry
		/// build are events.
		/// </summary>
		void ITargetMeasurement.RefreshLinkElement(IElement targetElement)
		{
			// An IElement that is not an IEvent makes this cast throw InvalidCastException.
			RefreshLinkElement((IEvent)targetElement);
		}

		public virtual void Clear()
		{
		}

		public abstract void RefreshMeasurements();

		/// <summary>
		/// Passes this builder to every node in list order. The do-while reads Head before any
		/// test, so the list must hold at least one node; the other walks here have the same need,
		/// except UpdateNodeIndexes.
		/// </summary>
		protected void BuildAnomalies()
		{
			AnomalyFinder.ThresholdsAnomalyCalculated = false;
			ElementNode currentNode = LinkViewSpecific.ElementsLinkedList.Head;
			do
			{
				currentNode.Value.BuildAnomalies(this);
				currentNode = currentNode.Next;
			} while (currentNode != null);
		}

		/// <summary>
		/// Gives every element its own CableElementData built from its node, then groups and
		/// renumbers the sub-element nodes. It must run before any step that writes
		/// CableElementDetails, such as UpdateCableGroupStatus.
		/// </summary>
		private void UpdateCableDetails()
		{
			ElementNode currentNode = LinkViewSpecific.ElementsLinkedList.Head;
			do
			{
				foreach (IBaseElement baseElement in currentNode.Value)
				{
					CableElementData cableElementDetails = new CableElementData(currentNode);
					baseElement.CableElementDetails = cableElementDetails;
				}
				currentNode = currentNode.Next;
			} while (currentNode != null);
			var sameGroupIndexNodes = FindSameGroupIndexNodes();
			UpdateCableElementDetails(sameGroupIndexNodes);
		}

		/// <summary>
		/// Maps each MergedGroupIndex found on sub-elements to the nodes holding it, in list order;
		/// only nodes with HasSubElement are read. Example: node A holds group-3 sub-elements and
		/// node B holds groups 3 and 5, which gives {3: [A, B], 5: [B]}.
		/// </summary>
		public Dictionary<int, List<ElementNode>> FindSameGroupIndexNodes()
		{
			var mergedNodes = new Dictionary<int, List<ElementNode>>();
			ElementNode currentNode = LinkViewSpecific.ElementsLinkedList.Head;
			do
			{
				if (currentNode.Value.HasSubElement)
					foreach (IBaseElement baseElement in currentNode.Value)
						if (baseElement.IsSubElement)
						{
							if (!mergedNodes.ContainsKey(baseElement.MergedGroupIndex))
							{
								var nodeList = new List<ElementNode> { currentNode };
								mergedNodes.Add(baseElement.MergedGroupIndex, nodeList);
								// When a group is first seen its list starts with this node; the
								// rest of the node is still read, so it is filed under every group index met in it.
								continue;
							}
							// A node with two sub-elements in one group is added once;
							// UpdateCableElementDetails relies on this when it finds positions
							// with IndexOf.
							if (!mergedNodes[baseElement.MergedGroupIndex].Contains(currentNode))
								mergedNodes[baseElement.MergedGroupIndex].Add(currentNode);
						}
				currentNode = currentNode.Next;
			} while (currentNode != null);
			return mergedNodes;
		}

		/// <summary>
		/// Numbers the nodes 0, 1, 2 … in list order and leaves an empty list alone.
		/// </summary>
		private void UpdateNodeIndexes()
		{
			if (!LinkViewSpecific.ElementsLinkedList.IsEmpty)
			{
				ElementNode currentNode = LinkViewSpecific.ElementsLinkedList.Head;
				// zero-based node index
				int nodeZIndex = 0;
				do
				{
					currentNode.Value.Index = nodeZIndex;
					nodeZIndex++;
					currentNode = currentNode.Next;
				} while (currentNode != null);
			}
		}

		/// <summary>
		/// Sets each sub-element's fiber position from SubElementIndexInGroup and
		/// GroupElementSubLinkElementsCount. With a count of 3, indexes 0, 1 and 2 become Left,
		/// Center and Right, and a count of 1 gives Right. Elements that are not sub-elements are
		/// left untouched.
		/// </summary>
		private void UpdateFiberDetails()
		{
			ElementNode currentNode = LinkViewSpecific.ElementsLinkedList.Head;
			do
			{
				foreach (IBaseElement baseElement in currentNode.Value)
				{
					if (!baseElement.IsSubElement)
					{
						continue;
					}
					var count = baseElement.GroupElementSubLinkElementsCount;
					if (count == 1)
					{
						baseElement.FiberElementDetails.MergedPosition = Direction.Right;
					}
					else if (baseElement.SubElementIndexInGroup == 0)
					{
						baseElement.FiberElementDetails.MergedPosition = Direction.Left;
					}
					else
					{
						if (baseElement.SubElementIndexInGroup == count - 1)
						{
							baseElement.FiberElementDetails.MergedPosition = Direction.Right;
						}
						else
						{
							baseElement.FiberElementDetails.MergedPosition = Direction.Center;
						}
					}
				}
				currentNode = currentNode.Next;
			} while (currentNode != null);
		}

		private bool CheckMergedGroupNodesWithEqualCount(List<ElementNode> nodes)
		{
			// Every node of the group must hold as many elements as the first; the list must not
			// be empty.
			int count = nodes[0].Value.Count;
			return nodes.All(eventNode => eventNode.Value.Count == count);
		}

		/// <summary>
		/// Takes each first-node element's Order.Z as a slot and checks that the same slot in every
		/// node holds a sub-element of that same MeasurementPair. MeasurementPair does not override
		/// Equals, so this compares references.
		/// </summary>
		private bool CheckElementInNodeFromStartBelongsToSameMeasurement(List<ElementNode> nodes)
		{
			foreach (IBaseElement baseElement in nodes[0].Value)
			{
				var measurement = baseElement.MeasurementPair;
				var index = baseElement.Order.Z;
				for (int i = 0; i < nodes.Count; i++)
				{
					var otdrEvent = nodes[i].Value[index] as IEvent;
					if (!otdrEvent.IsSubElement || !otdrEvent.MeasurementPair.Equals(measurement))
					{
						return false;
					}
				}
			}
			return true;
		}

		private void UpdateMergedNodesGroupStatus(List<ElementNode> nodes, Status groupStatus)
		{
			nodes.ForEach(node =>
			{
				foreach (IBaseElement baseElement in node.Value)
				{
					baseElement.CableElementDetails.GroupStatus = groupStatus;
				}
			});
		}

		/// <summary>
		/// Reads each element's own GroupStatus. Any Fail returns Fail at once; otherwise any
		/// Unknown gives Unknown; otherwise Pass. Example: Pass, Unknown, Pass gives Unknown.
		/// </summary>
		private Status FindGroupStatus(List<ElementNode> nodes)
		{
			Status status = Status.Pass;
			bool elementNodeUnknown = false;
			foreach (var node in nodes)
			{
				foreach (var baseElement in node.Value)
				{
					if (baseElement.GroupStatus == Status.Fail)
					{
						return Status.Fail;
					}
					else if (baseElement.GroupStatus == Status.Unknown)
					{
						elementNodeUnknown = true;
					}
				}
			}
			if (elementNodeUnknown)
			{
				status = Status.Unknown;
			}
			return status;
		}

		/// <summary>
		/// A group gets its computed status only when its nodes have equal element counts and their
		/// slots line up by measurement; any other group is set to Unknown.
		/// </summary>
		protected void UpdateCableGroupStatus(Dictionary<int, List<ElementNode>> mergedNodes)
		{
			foreach (var mergedNodePair in mergedNodes)
			{
				var nodes = mergedNodePair.Value;
				if (CheckMergedGroupNodesWithEqualCount(nodes))
				{
					if (CheckElementInNodeFromStartBelongsToSameMeasurement(nodes))
					{
						var status = FindGroupStatus(nodes);
						UpdateMergedNodesGroupStatus(nodes, status);
					}
					else
					{
						UpdateMergedNodesGroupStatus(nodes, Status.Unknown);
					}
				}
				else
				{
					UpdateMergedNodesGroupStatus(nodes, Status.Unknown);
				}
			}
		}

		/// <summary>
		/// Renumbers the groups 0, 1, 2 … in the dictionary's enumeration order and overwrites each
		/// element's MergedGroupIndex. A three-node group gets Left, Center and Right with indexes
		/// 0, 1 and 2; a one-node group takes the first branch and is Left.
		/// </summary>
		protected void UpdateCableElementDetails(Dictionary<int, List<ElementNode>> mergedNodes)
		{
			// all the multi sub elements should have same index
			// go through all the link sub-element nodeElement having same group index
			int groupFinalIndex = 0;
			foreach (KeyValuePair<int, List<ElementNode>> pair in mergedNodes)
			{
				int subElementGroupIndex = 0;
				var nodes = pair.Value;
				foreach (var node in nodes)
				{
					node.Value.HasCableSubElement = true;
					if (nodes.IndexOf(node) == 0)
					{
						//traverse through nodeElement sub elements
						foreach (IBaseElement nodeElement in node.Value)
						{
							nodeElement.CableElementDetails.MergedPosition = Direction.Left;
							nodeElement.CableElementDetails.SubElementIndexInGroup = subElementGroupIndex;
							nodeElement.CableElementDetails.IsSubElement = true;
							nodeElement.CableElementDetails.GroupIndex = groupFinalIndex;
							nodeElement.MergedGroupIndex = groupFinalIndex;
							nodeElement.CableElementDetails.GroupFirstNode = nodes[0];
							nodeElement.CableElementDetails.GroupLastNode = nodes[nodes.Count - 1];
							nodeElement.CableElementDetails.GroupNodesCount = nodes.Count;
						}
					}
					else if (nodes.IndexOf(node) == nodes.Count - 1)
					{
						//traverse through node sub elements
						foreach (IBaseElement nodeElement in node.Value)
						{
							nodeElement.CableElementDetails.MergedPosition = Direction.Right;
							nodeElement.CableElementDetails.SubElementIndexInGroup = subElementGroupIndex;
							nodeElement.CableElementDetails.IsSubElement = true;
							nodeElement.CableElementDetails.GroupIndex = groupFinalIndex;
							nodeElement.MergedGroupIndex = groupFinalIndex;
							nodeElement.CableElementDetails.GroupFirstNode = nodes[0];
							nodeElement.CableElementDetails.GroupLastNode = nodes[nodes.Count - 1];
							nodeElement.CableElementDetails.GroupNodesCount = nodes.Count;
						}
					}
					else
					{
						//traverse through node sub elements
						foreach (IBaseElement nodeElement in node.Value)
						{
							nodeElement.CableElementDetails.MergedPosition = Direction.Center;
							nodeElement.CableElementDetails.SubElementIndexInGroup = subElementGroupIndex;
							nodeElement.CableElementDetails.IsSubElement = true;
							nodeElement.CableElementDetails.GroupIndex = groupFinalIndex;
							nodeElement.MergedGroupIndex = groupFinalIndex;
							nodeElement.CableElementDetails.GroupFirstNode = nodes[0];
							nodeElement.CableElementDetails.GroupLastNode = nodes[nodes.Count - 1];
							nodeElement.CableElementDetails.GroupNodesCount = nodes.Count;
						}
					}
					subElementGroupIndex++;
				}
				groupFinalIndex++;
			}
		}

		/// <summary>
		/// The status step writes CableElementDetails, so those objects must already exist.
		/// </summary>
		protected void UpdateCableElementGroupDetails()
		{
			var sameGroupIndexNodes = FindSameGroupIndexNodes();
			UpdateCableElementDetails(sameGroupIndexNodes);
			UpdateCableGroupStatus(sameGroupIndexNodes);
		}

		/// <summary>
		/// Looks up nextLinkElement in the primary SinglePulseTrace event table and passes the
		/// entry before it, read as a FiberSection, to UpdateSectionData. If it is the first entry,
		/// the event is left unchanged.
		/// </summary>
		private void UpdateSection(IEvent otdrEvent, PhysicalEvent nextLinkElement, PhysicalEventCollection linkevents)
		{
			int index = ((SinglePulseTrace)otdrEvent.MeasurementPair.PrimaryMeasurement).EventTable.IndexOf(nextLinkElement);
			if (index != 0)
			{
				var prevLinkElement = ((SinglePulseTrace)otdrEvent.MeasurementPair.PrimaryMeasurement).EventTable[index - 1];
				FiberSection linkElement = prevLinkElement as FiberSection;
				UpdateSectionData(otdrEvent, nextLinkElement, linkElement);
			}
		}

		/// <summary>
		/// A sub-element is located by its GroupElement and any other event by OriginalLinkElement.
		/// The link element after it then leads to the preceding section. The last element of
		/// linkevents has no follower, so nothing is set.
		/// </summary>
		protected void GetPreviousSectionLengthForReverse(IEvent otdrEvent, PhysicalEventCollection linkevents)
		{
			int index;
			if (otdrEvent.IsSubElement)
			{
				index = linkevents.IndexOf(otdrEvent.GroupElement);
				if (index < linkevents.Count - 1)
				{
					var linkElement = linkevents[index + 1];
					UpdateSection(otdrEvent, linkElement, linkevents);
				}
			}
			else
			{
				index = linkevents.IndexOf(otdrEvent.OriginalLinkElement);
				if (index != linkevents.Count - 1)
				{
					var linkElement = linkevents[index + 1];
					UpdateSection(otdrEvent, linkElement, linkevents);
				}
			}
		}

		/// <summary>
		/// A primary that is not a SinglePulseTrace is cast to BidirectionalTrace, so any other
		/// type throws InvalidCastException.
		/// </summary>
		protected void UpdateSectionData(IEvent otdrEvent, PhysicalEvent baseLinkElement, FiberSection fiberSection)
		{
			otdrEvent.PreviousFiberSectionLength = new DataEntity(fiberSection.Length);
			SectionData sectionData = new SectionData();
			double waveLength;
			if (otdrEvent.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
			{
				waveLength = ((SinglePulseTrace)otdrEvent.MeasurementPair.PrimaryMeasurement).Wavelength;
			}
			else
			{
				waveLength = ((BidirectionalTrace)otdrEvent.MeasurementPair.PrimaryMeasurement).Wavelength;
			}
			Dictionary<string, SectionLossAttenuation> wavelengthwiseLossAttenuationlist = GetLossAttenuationDataOfElement(fiberSection, otdrEvent, waveLength);
			sectionData.WavelengthSectionLossAttenuationData = wavelengthwiseLossAttenuationlist;
			otdrEvent.SectionData = sectionData;
		}

		/// <summary>
		/// One entry keyed by the formatter's wavelength text, with loss and attenuation stored as
		/// ToString text.
		/// </summary>
		private Dictionary<string, SectionLossAttenuation> GetLossAttenuationDataOfElement(FiberSection newLinkElement, IEvent otdrEvent, double wavelength)
		{
			Dictionary<string, SectionLossAttenuation> wavelengthwiseLossAttenuationList = new Dictionary<string, SectionLossAttenuation>();
			var waveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
			var sectionLossAttenuationData = new SectionLossAttenuation
			{
				Loss = newLinkElement.Loss.ToString(),
				Attenuation = newLinkElement.Attenuation.ToString()
			};
			wavelengthwiseLossAttenuationList.Add(waveLength, sectionLossAttenuationData);
			return wavelengthwiseLossAttenuationList;
		}

		/// <summary>
		/// Only Pass maps to Pass and None to Unknown; Failed, Incomplete, Failure and Fail
		/// all map to Fail, and unlisted states stay Unknown.
		/// </summary>
		protected Status GetStatusFromMeasureState(MeasureState measureState)
		{
			var status = Status.Unknown;
			switch (measureState)
			{
				case MeasureState.Failed:
					status = Status.Fail;
					break;

				case MeasureState.Failure:
					status = Status.Fail;
					break;

				case MeasureState.None:
					status = Status.Unknown;
					break;

				case MeasureState.Pass:
					status = Status.Pass;
					break;

				case MeasureState.Fail:
					status = Status.Fail;
					break;

				case MeasureState.Incomplete:
					status = Status.Fail;
					break;
			}

			return status;
		}

		/// <summary>
		/// A tunable trace gives its exact wavelength converted from metres to nanometres with two
		/// decimals, e.g. 1.5505e-6 m becomes "1550.50". Otherwise the formatter's text for the
		/// nominal wavelength is used.
		/// </summary>
		protected string GetWavelength(OtdrLinkEvent olmLinkElement)
		{
			var wavelength = "";
			if (olmLinkElement.MeasurementPair.PrimaryMeasurement is SinglePulseTrace)
			{
				var singlePulse = olmLinkElement.MeasurementPair.PrimaryMeasurement as SinglePulseTrace;
				if (singlePulse.TunableWavelength)
				{
					wavelength = Kernos.Convert.ToUnit(singlePulse.ExactWavelength, Unit.m, Unit.nm).ToString("F2");
				}
				else
				{
					wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(singlePulse.Wavelength);
				}
			}
			else
			{
				var bidirectionalPulse = olmLinkElement.MeasurementPair.PrimaryMeasurement as BidirectionalTrace;
				// A bidirectional trace uses the exact value only when both directions are
				// tunable, and then takes it from AB.
				if ((bidirectionalPulse.TraceAB as SinglePulseTrace).TunableWavelength &&
					(bidirectionalPulse.TraceBA as SinglePulseTrace).TunableWavelength)
				{
					wavelength = Kernos.Convert.ToUnit((bidirectionalPulse.TraceAB as SinglePulseTrace).ExactWavelength, Unit.m, Unit.nm).ToString("F2");
				}
				else
				{
					wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(((BidirectionalTrace)olmLinkElement.MeasurementPair.PrimaryMeasurement).Wavelength);
				}
			}
			return wavelength;
		}

		/// <summary>
		/// The order matters. Nodes are indexed only after BuildElements fills the list, and cable
		/// details exist before later steps use them. ResetMergeGroupIndex follows
		/// UpdateCableDetails, which has just renumbered MergedGroupIndex.
		/// </summary>
		public void SetElements()
		{
			this.Initialize();
			this.BuildElements();
			this.UpdateNodeIndexes();
			this.BuildLinkInformation();
			this.UpdateCableDetails();
			this.UpdateFiberDetails();
			this.ResetMergeGroupIndex();
			DoElementNumbering();
			this.BuildAnomalies();
			this.BuildCableLoopSpanDetails();
		}
	}
}
