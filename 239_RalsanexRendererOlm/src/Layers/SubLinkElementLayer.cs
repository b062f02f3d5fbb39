/*
 * Draws one sub-element inside a grouped link element and works out its own pass/fail state from
 * its physical events. Each event is checked with the validator for its wavelength: loss against
 * sub-element loss limits, reflectance against reflectance limits. The results fold into one
 * state, which is drawn together with the group's state, the layer's position and its selection. A
 * distance label overlay is created on first render, or again on a forced render, and changing the
 * selection queues an animation.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;

namespace Ralsanex.Renderer.Olm.Layers
{
	public class SubLinkElementLayer : BaseElementLayer, IElement<SubLinkElement>
	{
		private LinkElementPosition position;
		private readonly ThresholdsValidator validator;
		private bool selected;
		private readonly ILabelRenderer labelRenderer;
		private readonly bool hasDiagnostics;
		private readonly LinkElement groupElement;
		private readonly MeasureState groupElementState;

		public SubLinkElementLayer(LinkElement groupElement, MeasureState groupElementState, SubLinkElement subElement, ThresholdsValidator validator, LinkElementPosition groupPosition, int index, int elementCount, IOlmRenderer olmRenderer)
			: base(olmRenderer.MeasurementRenderer)
		{
			this.groupElement = groupElement;
			this.groupElementState = groupElementState;
			Element = subElement;
			this.validator = validator;
			// The position is derived from the group's position and this sub-element's index among
			// elementCount siblings.
			position = new LinkElementPosition(subElement, groupPosition, index, elementCount);
			labelRenderer = olmRenderer.LabelRenderer;
			// Diagnostics are evaluated once here and reused on every render.
			hasDiagnostics = LinkViewHelper.HasDiagnostics(validator, groupElement, subElement);
		}

		public LinkElementPosition Position
		{
			get { return position; }
		}

		public SubLinkElement Element { get; set; }

		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				// Assigning the current value again does nothing, so no duplicate selection
				// animation is queued.
				if (value != selected)
				{
					selected = value;

					var animation = this.MeasurementRenderer.GetSelectElementAnimation(this, selected);
					if (animation != null)
					{
						Animations.Add(animation);
					}
				}
			}
		}

		IMeasurementRenderer MeasurementRenderer
		{
			get
			{
				return Renderer as IMeasurementRenderer;
			}
		}

		public override void Render(bool force)
		{
			// A label overlay is created only when none exists yet or when a forced render has
			// just cleared the old ones.
			var newOverlay = false;
			if (Overlays != null)
			{
				newOverlay = overlays.Count == 0;
				if (force)
				{
					ClearOverlays();
					newOverlay = true;
				}
			}

			this.MeasurementRenderer.Render(ref canvas, Element, GetSubElementLossState(), groupElementState, position, Selected, hasDiagnostics);

			if (newOverlay && Overlays != null)
			{
				// A custom header, if set, replaces the formatted distance of the sub-element's
				// position.
				var overlay = MeasurementRenderer.CreateSubLinkElementPositionOverlay(canvas, CustomHeader != null ? CustomHeader : OtdrFormatter.CurrentFormatter.FormatDistance(Element.Position,false), labelRenderer);

				if (overlay != null)
				{
					overlays.Add(overlay);
				}
			}
			
			base.Render(force);
		}

		/// <summary>
		/// The state is recomputed on every render from the current physical events.
		/// </summary>
		private MeasureState GetSubElementLossState()
		{
			//get state of current subelement
			var states = new List<MeasureState>();
			var reflectanceStates = new List<MeasureState>();
			foreach (var p in Element.PhysicalEvents)
			{
				var currentValidator = validator.GetValidator(p.Wavelength);
				// Events with a NaN loss add no loss state.
				if (!double.IsNaN(p.PhysicalEvent.Loss))
				{
					var result = currentValidator.ValidateSubElementLossDetails(groupElement, Element, p.PhysicalEvent, p.Wavelength);
					// Of the per-direction results, only the bidirectional one is kept.
					states.Add(currentValidator.FindStatusByDirection(result.States, ThresholdsValidator.BidirMeasurementDirection.BIDIR));
				}
				if (!double.IsNaN(p.PhysicalEvent.Reflectance))
				{
					// The reflectance is treated as transmittance when the status has SpanStart
					// together with either EndOfFiber or EOT.
					var isTransmittance = (p.PhysicalEvent.Status & (EventStatus.SpanStart | EventStatus.EndOfFiber)) == (EventStatus.SpanStart | EventStatus.EndOfFiber) || (p.PhysicalEvent.Status & (EventStatus.SpanStart | EventStatus.EOT)) == (EventStatus.SpanStart | EventStatus.EOT);

					reflectanceStates.Add(currentValidator.ValidateReflectance(groupElement, Element, p.PhysicalEvent.Reflectance, isTransmittance)); 
				}
			}

			// This local starts at Ok, which is also the result when there are no events or every
			// state falls outside the checks below.
			var groupElementState = MeasureState.Ok;
			// Precedence is any Fail or FailWithRisk, then any Ok, then any Uncertain or
			// PassWithRisk; for example, states {Uncertain, Ok} give Ok.
			if (states.Contains(MeasureState.Fail) || states.Contains(MeasureState.FailWithRisk) || reflectanceStates.Contains(MeasureState.Fail) || reflectanceStates.Contains(MeasureState.FailWithRisk)) 
			{
				groupElementState = MeasureState.Fail;
			}
			else if (states.Contains(MeasureState.Ok) || reflectanceStates.Contains(MeasureState.Ok))
			{
				groupElementState = MeasureState.Ok;
			}
			else if (states.Contains(MeasureState.Uncertain) || states.Contains(MeasureState.PassWithRisk) || reflectanceStates.Contains(MeasureState.Uncertain) || reflectanceStates.Contains(MeasureState.PassWithRisk))
			{
				groupElementState = MeasureState.Uncertain;
			}
			
			return groupElementState;
		}
	}
}
