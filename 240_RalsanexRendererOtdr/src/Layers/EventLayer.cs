namespace Ralsanex.Renderer.Otdr.Layers
{
	using System;
	using System.Linq;

	using Ralsanex.Otdr;
	using Ralsanex.Otdr.Threshold;
	using Ralsanex.Renderer.Layers;
	using Ralsanex.Renderer.Otdr.Interfaces;
	using Ralsanex.Renderer.Otdr.Models;

	/// <summary>
	/// One physical event of the linear view: its icon with the ends of the fibre sections on each side, drawn once
	/// as a texture of all its states; selection and the fibre-section flags pick the state shown.
	/// </summary>
	public class EventLayer : Layer, ISelectable
	{
		private readonly IOtdrRenderer otdrRenderer;

		private readonly PhysicalEventInfo physicalEventInfo;

		private bool selected;

		private bool fiberSectionEnable;

		private bool isLeftFiberSectionSelected;

		private bool isRightFiberSectionSelected;

		/// <summary>
		/// The states of the event and of the sections beside it in the trace's event table are validated here; the
		/// event shows macro-bending when one of the list lies at its position.
		/// </summary>
		public EventLayer(SinglePulseTrace trace, PhysicalEvent physicalEvent, ThresholdsValidator thresholdsValidator, string positionText, IOtdrRenderer otdrRenderer, bool fiberSectionEnable, MacroBendingEventCollection macroBendingList)
			: base(otdrRenderer)
		{
			this.otdrRenderer = otdrRenderer;
			this.PhysicalEvent = physicalEvent;
			this.PositionText = positionText;
			this.fiberSectionEnable = fiberSectionEnable;

			var info = new PhysicalEventInfo
			{
				SinglePulseTrace = trace,
				PhysicalEvent = physicalEvent,
				PhysicalEventPosition = positionText,
				PhysicalEventState = thresholdsValidator != null ? thresholdsValidator.ValidatePhysicalEvent(physicalEvent) : new PhysicalEventState(),
				HasMacrobending = macroBendingList != null && macroBendingList.Any(macroBending => macroBending.Position == physicalEvent.Position),
				HasComment = !string.IsNullOrEmpty(physicalEvent.Comment)
			};

			if (trace != null && trace.EventTable != null)
			{
				var events = trace.EventTable.ToList();
				int index = events.IndexOf(physicalEvent);
				var left = index > 0 ? events[index - 1] as FiberSection : null;
				var right = index >= 0 && index + 1 < events.Count ? events[index + 1] as FiberSection : null;
				if (left != null)
				{
					info.HasLeftFiberSection = true;
					info.LeftFiberSectionState = thresholdsValidator != null ? thresholdsValidator.ValidateFiberSection(left) : new FiberSectionState();
				}

				if (right != null)
				{
					info.HasRightFiberSection = true;
					info.RightFiberSectionState = thresholdsValidator != null ? thresholdsValidator.ValidateFiberSection(right) : new FiberSectionState();
					info.IsRightFiberSectionLastElement = index + 1 == events.Count - 1;
				}
			}

			this.physicalEventInfo = info;
		}

		public PhysicalEvent PhysicalEvent { get; private set; }

		public string PositionText { get; private set; }

		/// <summary>
		/// Deselecting also clears the highlight of the sections beside the event.
		/// </summary>
		public bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				bool changed = value != this.selected || (!value && (this.isLeftFiberSectionSelected || this.isRightFiberSectionSelected));
				this.selected = value;
				if (!value)
				{
					this.isLeftFiberSectionSelected = false;
					this.isRightFiberSectionSelected = false;
				}

				if (changed)
				{
					this.UpdateTexture();
				}
			}
		}

		public bool FiberSectionEnable
		{
			get
			{
				return this.fiberSectionEnable;
			}
			set
			{
				if (value != this.fiberSectionEnable)
				{
					this.fiberSectionEnable = value;
					this.UpdateTexture();
				}
			}
		}

		public bool IsLeftFiberSectionSelected
		{
			get
			{
				return this.isLeftFiberSectionSelected;
			}
			set
			{
				if (value != this.isLeftFiberSectionSelected)
				{
					this.isLeftFiberSectionSelected = value;
					this.UpdateTexture();
				}
			}
		}

		public bool IsRightFiberSectionSelected
		{
			get
			{
				return this.isRightFiberSectionSelected;
			}
			set
			{
				if (value != this.isRightFiberSectionSelected)
				{
					this.isRightFiberSectionSelected = value;
					this.UpdateTexture();
				}
			}
		}

		/// <summary>
		/// Shows the state in the image size the renderer now uses.
		/// </summary>
		public void ResizeLayer()
		{
			this.UpdateTexture();
		}

		public override void Render(bool force)
		{
			if (force)
			{
				this.ResetCanvas();
			}

			if (this.canvas == null)
			{
				this.otdrRenderer.MeasurementRenderer.Render(ref this.canvas, this.physicalEventInfo, this.fiberSectionEnable);
				this.UpdateTexture();
			}

			base.Render(force);
		}

		private void UpdateTexture()
		{
			var animation = this.otdrRenderer.MeasurementRenderer.GetAnimation(this);
			if (animation != null)
			{
				this.Animations.Add(animation);
			}
		}
	}
}
