/*
 * Draws one sub-element inside a group through the overview renderer, passing its position,
 * overlays, selection and a single aggregated threshold state. Its position is built from the
 * parent's position, its index in the group and the element count. Changing Selected queues the
 * renderer's selection animation. The drawn state comes from validating each physical event's loss
 * and reflectance against a wavelength-specific validator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewSubLinkElementLayer : Layer, IElement<SubLinkElement>
    {
        public OverviewSubLinkElementLayer(Measure measure, LinkElement element, SubLinkElement subElement, ThresholdsValidator validator, LinkElementPosition parentPosition, int groupPosition, int elementCount, IMeasurementOverviewRenderer renderer)
            : base(renderer)
        {
            this.parentElement = element;
            this.Element = subElement;
            this.validator = validator;
            // The sub-element position combines the parent's position, this sub-element's index in
            // the group and the count.
            this.position = new LinkElementPosition(subElement, parentPosition, groupPosition, elementCount);
        }

        private LinkElementPosition position;
        public LinkElementPosition Position
        {
            get { return position; }
        }

        public SubLinkElement Element { get; set; }

        private bool selected; 
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // Only a real change queues an animation, and the renderer may return none, in
                // which case nothing is added.
                if (value != selected)
                {
                    selected = value;
                    Animation.Animation selectAnimation = MeasurementOverviewRenderer.GetSelectElementAnimation(this, selected);
                    if (selectAnimation != null)
                        Animations.Add(selectAnimation);
                }
               
            }
        }

        private IMeasurementOverviewRenderer MeasurementOverviewRenderer
        {
            get { return Renderer as IMeasurementOverviewRenderer; }
        }

        private ThresholdsValidator validator;
        private LinkElement parentElement;

        public override void Render(bool force)
        {
            // The state is recomputed from the validators on every render.
            MeasurementOverviewRenderer.Render(ref canvas, Element, GetSubElementLossState(), position, overlays, Selected);
            base.Render(force);
        }

        /// <summary>
        /// Validates each physical event, then folds the results into one state. Any Warning or
        /// Fail becomes Fail, otherwise any Info gives Info, otherwise any Pass or None gives Pass.
        /// With no validated events the result stays Info. Example: loss [Pass] and reflectance
        /// [Warning] give Fail.
        /// </summary>
        private MeasureState GetSubElementLossState()
        {
            List<MeasureState> lossStatesList = new List<MeasureState>();
            List<MeasureState> reflectanceStatesList = new List<MeasureState>();
            foreach (var physicalEvent in Element.PhysicalEvents)
            {
                // The validator is chosen per event wavelength; a NaN loss or reflectance skips
                // that check for the event.
                ThresholdsValidator validatorLocal = validator.GetValidator(physicalEvent.Wavelength);
                if (!double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                {
                    var valid = validatorLocal.ValidateSubElementLossDetails(parentElement, Element, physicalEvent.PhysicalEvent, physicalEvent.Wavelength);
                    // Only the AB-direction status is taken from the loss validation.
                    lossStatesList.Add(validatorLocal.FindStatusByDirection(valid.States, ThresholdsValidator.BidirMeasurementDirection.AB));
                }
                if (!double.IsNaN(physicalEvent.PhysicalEvent.Reflectance))
                {
                    // The second test requires the Saturated bit as well, so the flag is true
                    // exactly when Saturated is set.
                    bool isHighReflectanceEvent = (physicalEvent.PhysicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated ||
                                                  (physicalEvent.PhysicalEvent.Status & (EventStatus.Saturated | EventStatus.LaunchLevel)) == (EventStatus.Saturated | EventStatus.LaunchLevel);
                    reflectanceStatesList.Add(validatorLocal.ValidateReflectance(parentElement, Element, physicalEvent.PhysicalEvent.Reflectance, isHighReflectanceEvent));
                }
            }

            MeasureState eventLossState = MeasureState.Info;
            if (lossStatesList.Contains(MeasureState.Fail) || lossStatesList.Contains(MeasureState.Warning) || reflectanceStatesList.Contains(MeasureState.Fail) || reflectanceStatesList.Contains(MeasureState.Warning))
                eventLossState = MeasureState.Fail;
            else if (lossStatesList.Contains(MeasureState.Info) || reflectanceStatesList.Contains(MeasureState.Info))
                eventLossState = MeasureState.Info;
            else if (lossStatesList.Contains(MeasureState.Pass) || lossStatesList.Contains(MeasureState.None) || reflectanceStatesList.Contains(MeasureState.Pass) || reflectanceStatesList.Contains(MeasureState.None))
                eventLossState = MeasureState.Pass;
            return eventLossState;
        }
    }
}
