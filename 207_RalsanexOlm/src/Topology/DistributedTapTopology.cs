/*
 * Describes a distributed-tap link as an ordered list of link elements plus a test point element
 * ID and optional internal-event settings. It saves and restores these extra fields through the
 * Kernos binary serialization on top of the LinkTopology base. It also builds new unbalanced
 * splitter elements or converts existing elements into them. GetLinkElementFromTestPointEnumerator
 * walks the elements backwards from the test point and feeds GetExpectedLinkElements.
 * GetTopologyString turns that cloned list, or the stored one, into a short text such as "OTDR -
 * 1(30/70,1:8)".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Ralsanex.Kernos.Design;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.Topology
{
	/// <summary>
	/// OLM Specific
	/// </summary>
	[ SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
		Justification = "Contains a lot of 'tested status'" ) ]
	[Serializable]
	[DataContract(Name="OlmDistributedTapTopology")]
	public class DistributedTapTopology : LinkTopology
	{
		/// <summary>
		/// The three internal-event settings are nullable and marked optional so saved data without
		/// them still loads; the public properties supply defaults while they are null.
		/// </summary>
		[OptionalField] 
		private double? internalEventsMaximumDistance;
		[OptionalField]
		private bool? internalEventsMergeWithinMaxDistance;
		[OptionalField] 
		private bool? internalEventsLowDensityNet;

		/// <summary>
		/// ID of the element, or of a sub-element, that the test point sits on; an empty value
		/// means the first element is used.
		/// </summary>
		private string testPointLinkElementId = string.Empty;

		#region Constructeurs

		/// <summary>
		/// Constructor
		/// </summary>
		public DistributedTapTopology()
			: base()
		{
		}

		/// <summary>
		/// Deserialize in the binary format
		/// </summary>
		[CLSCompliant(false)]
		[System.Diagnostics.DebuggerNonUserCode]
		protected DistributedTapTopology(ISerializationInfo info, StreamingContext context)
			:base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
					
			// Values are read in order. If one read throws SerializationException, the values read
			// before it are kept and the rest stay at their defaults.
			try
			{
				this.testPointLinkElementId = info.GetString("testPointLinkElementId");
				this.internalEventsMaximumDistance = (System.Nullable<double>)info.GetValue("internalEventsMaximumDistance", typeof(System.Nullable<double>));
				this.internalEventsMergeWithinMaxDistance = (System.Nullable<bool>)info.GetValue("internalEventsMergeWithinMaxDistance", typeof(System.Nullable<bool>));
				this.internalEventsLowDensityNet = (System.Nullable<bool>)info.GetValue("internalEventsLowDensityNet", typeof(System.Nullable<bool>));
			}
			catch (System.Runtime.Serialization.SerializationException) { }
		}
	
		#endregion

		#region ISerializableInfo

		/// <summary>
		/// Serialize for binary format
		/// </summary>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The base fields are written first, then the four keys read back by the protected
			// constructor; the key names must stay in step with it.
			base.GetObjectData(info, context);

			info.AddValue("testPointLinkElementId", testPointLinkElementId);
			info.AddValue("internalEventsMaximumDistance", this.internalEventsMaximumDistance);
			info.AddValue("internalEventsMergeWithinMaxDistance", this.internalEventsMergeWithinMaxDistance);
			info.AddValue("internalEventsLowDensityNet", this.internalEventsLowDensityNet);
		}

		#endregion

		#region ICloneable

		/// <summary>
		/// Clone this object into an instance to another object
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();
		}

		#endregion

		#region Public Methods
		public override string ToString()
		{
			return GetTopologyString(this.LinkElements, true);
		}

		/// <summary>
		/// Id of the link element where to test
		/// </summary>
		[DataMember(IsRequired=false)]
		public string TestPointLinkElementId
		{
			// Never returns null, even if null was assigned or loaded.
			get { return testPointLinkElementId ?? string.Empty; }
			set { testPointLinkElementId = value; }
		}

		public bool InternalEventsMergeWithinMaxDistance
		{
			// An unset value reads as false.
			get { return internalEventsMergeWithinMaxDistance.GetValueOrDefault(); }
			set { internalEventsMergeWithinMaxDistance = value; }
		}

		public bool InternalEventsLowDensityNet
		{
			get { return internalEventsLowDensityNet.GetValueOrDefault(); }
			set { internalEventsLowDensityNet = value; }
		}

		public double InternalEventsMaximumDistance
		{
			// An unset value reads as NaN, not zero.
			get { return internalEventsMaximumDistance.GetValueOrDefault(double.NaN); }
			set { internalEventsMaximumDistance = value; }
		}

		/// <summary>
		/// Clears LinkElements IDs
		/// </summary>
		public void RemoveAllLinkElementsIds()
		{
			foreach (BaseLinkElement linkElement in this.LinkElements.GetLinkElementsEnumerator(true, true))
			{
				// With every element and sub-element ID emptied,
				// GetLinkElementFromTestPointEnumerator can no longer match the test point and
				// falls back to the first element.
				linkElement.ID = string.Empty;
				if (linkElement.Component != null)
				{
					foreach (SubLinkElement subLinkElement in linkElement.Component.SubLinkElements)
						subLinkElement.ID = string.Empty;
				}
			}
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// Create an unbalanced splitter
		/// </summary>
		/// <param name="ratio">Ratio value must be between 1 and 99</param>
		public static LinkElement CreateUnbalancedSplitter(float ratio, int splitterRatio, LinkElementType connectionType)
		{
			// The new element gets one Splitter sub-element carrying the same splitterRatio; ratio
			// is the tap fraction that GetTopologyString prints as a percentage pair.
			LinkElement linkElement = new LinkElement();

			linkElement.Type = LinkElementType.UnbalancedSplitter;
			linkElement.Ratio = ratio;

			linkElement.SplitterRatio = splitterRatio;

			SubLinkElement splitter = new SubLinkElement();

			splitter.Type = LinkElementType.Splitter;
			splitter.SplitterRatio = splitterRatio;

			linkElement.Component = new LinkElementComponent();
			linkElement.Component.SubLinkElements.Add(splitter);

			// Unbalanced splitter is always in the direction of the fiber, so it's always connected as Connector/Receptacle
			if (connectionType == LinkElementType.Splice)
			{
				// Any connection type other than Splice ends up as Connector.
				linkElement.Component.ConnectionType = LinkElementType.Splice;
			}
			else
			{
				linkElement.Component.ConnectionType = LinkElementType.Connector;
			}

			return linkElement;
		}

		/// <summary>
		/// Transform the bare link element in an unbalanced splitter link element, the bare link element can be a SC/APC (without splitter) or others
		/// </summary>
		/// <param name="ratio">Ratio value must be between 1 and 99</param>
		public static BaseLinkElement ConvertToUnbalancedSplitter(BaseLinkElement linkToConvert, float ratio, int splitterRatio, LinkElementType connectionType)
		{
			// Works on a clone, so the element passed in is left unmodified.
			BaseLinkElement unbalancedLink = (BaseLinkElement)linkToConvert.Clone();

			unbalancedLink.Type = LinkElementType.UnbalancedSplitter;
			unbalancedLink.Ratio = ratio;

			unbalancedLink.SplitterRatio = splitterRatio;

			SubLinkElement splitter = new SubLinkElement();

			splitter.Type = LinkElementType.Splitter;
			splitter.SplitterRatio = splitterRatio;

			// Only an element without a component gets the splitter sub-element, the connection
			// type and the pass-thru flag. An existing component and its sub-elements are kept as
			// they are, though the type and both ratios are still overwritten.
			if (unbalancedLink.Component == null)
			{
				unbalancedLink.Component = new LinkElementComponent();
				unbalancedLink.Component.SubLinkElements.Add(splitter);

				// Unbalanced splitter is always in the direction of the fiber, so it's always connected as Connector/Receptacle
				if (connectionType == LinkElementType.Splice)
				{
					unbalancedLink.Component.ConnectionType = LinkElementType.Splice;
				}
				else
				{
					unbalancedLink.Component.ConnectionType = LinkElementType.Connector;
				}

				unbalancedLink.UnbalancedSplitterPassThru = true;
			}

			return unbalancedLink;
		}

		internal IEnumerable<LinkElementItem> GetLinkElementFromTestPointEnumerator()
		{
			bool found = false;

			if (!string.IsNullOrEmpty(testPointLinkElementId))
			{
				// Walks from the last element towards the first. Once the test point is found,
				// that element and every element before it in the list are yielded in that
				// backward order. Example: with four elements and the ID on the third, the result
				// is the third, second and first.
				for (int i = LinkElements.Count - 1; i >= 0; i--)
				{
					LinkElement link = LinkElements[i];

					if (found)
					{
						// Elements before the matched one are reported as pass-through, each with
						// its own splitter ratio.
						yield return new LinkElementItem(link, false, link.SplitterRatio);
						continue;
					}

					// Techically we can have many link elements with the same ID because when saving file we sets back ID to empty string
					// so we stop to the first
					if (string.Equals(testPointLinkElementId, link.ID, StringComparison.Ordinal))
					{
						// The continue skips the sub-element check, so a match on the element
						// itself takes precedence over a match on one of its sub-elements.
						yield return new LinkElementItem(link, false, link.SplitterRatio);
						found = true;
						continue;
					}

					if (link.Component != null)
					{
						foreach (SubLinkElement subLink in link.Component.SubLinkElements)
						{
							if (string.Equals(testPointLinkElementId, subLink.ID, StringComparison.Ordinal))
							{
								// A sub-element match means the test point is on the tap output,
								// so the item is flagged as connected on tap and carries the
								// sub-element's ratio. The loop does not stop here, so several
								// matching sub-elements yield the element several times.
								yield return new LinkElementItem(link, true, subLink.SplitterRatio);
								found = true;
							}
						}
					}
				}
			}

			// Fallback when the ID is empty or matched nothing: only the first element is yielded,
			// treated as on the tap when it has any sub-element. An empty list yields nothing.
			if (!found && LinkElements.Count > 0)
			{
				LinkElement link = LinkElements[0];

				if (link.Component != null && link.Component.SubLinkElements.Count > 0)
				{
					yield return new LinkElementItem(link, true, link.Component.SubLinkElements[0].SplitterRatio);
				}
				else
				{
					yield return new LinkElementItem(link, false, link.SplitterRatio);

				}
			}
		}

		/// <summary>
		/// One step of the walk from the test point: the element, whether the test point is on its
		/// tap output, and the splitter ratio that applies there.
		/// </summary>
		internal struct LinkElementItem
		{
			public BaseLinkElement LinkElement;
			public bool ConnectedOnTap;
			public int SplitterRatio;

			public LinkElementItem(BaseLinkElement element, bool connectedOnTap, int splitterRatio)
			{
				LinkElement = element;
				ConnectedOnTap = connectedOnTap;
				SplitterRatio = splitterRatio;
			}
		}

		/// <summary>
		/// Expected link elements, seen from the test point
		/// </summary>
		public override LinkElementCollection GetExpectedLinkElements()
		{
			LinkElementCollection elements = new LinkElementCollection();

			foreach (var item in GetLinkElementFromTestPointEnumerator())
			{
				// Each item is cloned, so changes to the expected list leave the topology's own
				// elements untouched.
				LinkElement expectedElement = (LinkElement)item.LinkElement.Clone();
				// Elements reached through their tap are not pass-through; all others are.
				expectedElement.UnbalancedSplitterPassThru = !item.ConnectedOnTap;

				// Only a positive ratio on the cloned element marks it as specified.
				if (expectedElement.SplitterRatio > 0)
				{
					expectedElement.Status = expectedElement.Status | LinkElementStatus.SpecifiedSplitterRatio;
				}

				elements.Add(expectedElement);
			}

			return elements;
		}

		public string GetExpectedLinkElementsString()
		{
			LinkElementCollection unbalancedLinkElements = GetExpectedLinkElements();

			return GetTopologyString(unbalancedLinkElements, false);
		}

		private string GetTopologyString(LinkElementCollection linkElements, bool fromCO)
		{
			// Starts with CO when describing the stored elements and with OTDR when describing the
			// expected view from the test point.
			StringBuilder topology = new StringBuilder();

			if (fromCO)
			{
				topology.Append("CO");
			}
			else
			{
				topology.Append("OTDR");
			}

			int count = 1; // Support only one splitter per tap

			foreach (LinkElement linkElement in linkElements)
			{
				topology.Append(" - ");

				if (linkElement.Type == LinkElementType.UnbalancedSplitter && linkElement.Component != null)
				{
					SubLinkElement component = linkElement.Component.GetSubLinkElement(LinkElementType.Splitter);
						
					// Example: Ratio 0.3 with a 1:8 splitter sub-element, as the first counted
					// element, gives "1(30/70,1:8)"; F0 rounds the percentages to whole numbers.
					topology.AppendFormat("{0}({1:F0}/{2:F0}", count, (linkElement.Ratio * 100), (1.0 - linkElement.Ratio) * 100);

					// Without a Splitter sub-element the splitter part is written as ",?)".
					if (component != null)
						topology.AppendFormat(",{0}:{1})", 1, component.SplitterRatio);
					else
						topology.AppendFormat(",?)");

					count++;
				}
				else if (linkElement.Type == LinkElementType.Splitter)
				{
					LinkElement splitter = linkElement;

					// A plain splitter shows as count(1/ratio), e.g. "2(1/32)" when one splitter
					// was counted before it.
					topology.AppendFormat("{0}({1}/{2})", count, 1, splitter.SplitterRatio);
					count++;
				}
				else
				{
					// Any other type, and an unbalanced splitter without a component, is written
					// as a single "?" and does not advance the count.
					topology.Append("?");
				}
			}

			return topology.ToString();
		}
		#endregion
	}
}
