/*
 * Represents one link-view element tied to a MeasurementPair and, optionally, to the PhysicalEvent
 * it came from. Both public constructors reject a null pair or a pair without a primary
 * measurement. The parameterless constructor sets Unknown status and type, a BeforeA span and
 * empty collections. Properties guarded by the generic Validate never hold null, because assigning
 * null stores a new default instance.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using System.Drawing;

namespace Ralsanex.FastReporter.LinkViewData.LinearViewData
{
	public class OtdrLinkEvent : IEvent
	{
		private List<ISubElement> subElements;
		private ElementOrder order;
		private int splitterRatio;
		private DataEntity position;
		private string comment;
		private DataEntity previousFiberSectionLength;

		internal OtdrLinkEvent()
		{
			subElements = new List<ISubElement>();
			order = new ElementOrder();
			Status = Status.Unknown;
			Type = ElementType.OtdrUnknown;
			comment = string.Empty;
			SpanInfo = SpanInfo.BeforeA;
			ElementLocation = ElementLocation.None;
			position = new DataEntity();
			Diagnostics = new List<string>();
			LossReflectanceData = new ElementData();
		}

		public OtdrLinkEvent(MeasurementPair targetMeasurement) : this()
		{
			this.Validate(targetMeasurement);
			MeasurementPair = targetMeasurement;
		}

		public OtdrLinkEvent(MeasurementPair targetMeasurement, PhysicalEvent linkElement) : this()
		{
			this.Validate(targetMeasurement);
			OriginalLinkElement = linkElement;
			MeasurementPair = targetMeasurement;
		}

		public ElementLocation ElementLocation { get; set; }

		public SpanInfo SpanInfo { get; set; }

		public MeasurementPair MeasurementPair { get; }

		public PhysicalEvent OriginalLinkElement { get; }

		public bool CustomVersion { get; set; } = false;

		public bool ContainSubElement => subElements.Count > 0;

		public bool Diagnosed { get; set; }

		public List<ISubElement> SubElements
		{
			get => subElements;
			set => subElements = Validate(value);
		}

		public ElementOrder Order
		{
			get => order;
			set => order = Validate(value);
		}

		public int SplitterRatio
		{
			get => this.splitterRatio;
			set
			{
				// Only ratios 2 to 128 are accepted; any other value is ignored. An accepted ratio
				// is copied to every current sub-element.
				if (value > 1 && value < 129)
				{
					splitterRatio = value;
					subElements.ForEach(subElement => subElement.SplitterRatio = value);
				}
			}
		}

		public string Tag { get; set; } = string.Empty;

		public Status Status { get; set; }

		public ElementType Type { get; set; }

		public DataEntity Position
		{
			get => position;
			set => position = Validate(value);
		}

		public Size Size { get; set; }

		/// <summary>
		/// Order.Z is also what the builder uses as this element's slot within a node.
		/// </summary>
		public int Index => order.Z;

		public Interfaces.IEvent Element => this;

		public bool IsSubElement { get; set; } = false;

		/// <summary>
		/// -1 marks an element outside any merged group. The builder groups sub-elements by this
		/// value and rewrites it as 0, 1, 2 …
		/// </summary>
		public int MergedGroupIndex { get; set; } = -1;

		public PhysicalEvent GroupElement { get; set; }

		public bool LastMergedElement { get; set; }

		public DataEntity PreviousFiberSectionLength
		{
			get => this.previousFiberSectionLength;
			set => this.previousFiberSectionLength = Validate(value);
		}

		public List<string> Diagnostics { get; set; }

		public ElementData LossReflectanceData { get; set; }

		public bool TwoByNSplitter { get; set; }

		public byte[] CustomElementData { get; set; } = null;

		public bool CustomElement { get; set; } = false;

		/// <summary>
		/// Read together with GroupElementSubLinkElementsCount to pick the fiber position; both
		/// start at -1.
		/// </summary>
		public int SubElementIndexInGroup { get; set; } = -1;

		public Status GroupStatus { get; set; } = Status.Unknown;

		public int GroupElementSubLinkElementsCount { get; set; } = -1;

		/// <summary>
		/// The constructors leave this null; the builder's UpdateCableDetails gives each element a
		/// new one.
		/// </summary>
		public CableElementData CableElementDetails { get; set; }

		public FiberElementData FiberElementDetails { get; set; }
		public SectionData SectionData { get; set; }

		public string CustomElementName { get; set; } = string.Empty;

		public int ActualSubElementIndexInGroup { get; set; } = -1;

		public float Ratio { get; set; }

		public bool UnbalancedSplitterPassThru { get; set; }

		/// <summary>
		/// Returns a new default instance in place of null, which keeps the guarded properties
		/// non-null.
		/// </summary>
		private TX Validate<TX>(TX data) where TX : new()
		{
			if (data == null)
			{
				return new TX();
			}

			return data;
		}

		/// <summary>
		/// The text is passed to ArgumentNullException as its parameter name.
		/// </summary>
		private void Validate(MeasurementPair targetMeasurement)
		{
			if (targetMeasurement == null || targetMeasurement.PrimaryMeasurement == null)
			{
				throw new ArgumentNullException("TargetMeasurements shouldn't be null");
			}
		}
	}
}
