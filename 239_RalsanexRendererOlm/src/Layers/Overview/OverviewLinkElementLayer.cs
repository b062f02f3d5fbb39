/*
 * Draws one link element, such as a connector or splice, in the measurement overview. It holds the
 * element, a thresholds validator, and a LinkElementPosition built once from the element's index
 * and the element count. On each render it merges the loss and reflectance checks of the element's
 * physical events into one MeasureState. It then passes that state, the canvas, the position, the
 * overlays and the selection flag to the overview renderer, which does the drawing. Changing the
 * selection queues an animation that the renderer supplies.
 */
using System.Collections.Generic;
using Ralsanex.Otdr;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;
using Ralsanex.Renderer;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Olm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewLinkElementLayer : Layer, IElement<LinkElement>
    {
        #region Constructor

        public OverviewLinkElementLayer(Measure measure, LinkElement element, ThresholdsValidator validator, int position, int elementCount, IMeasurementOverviewRenderer renderer)
            : base(renderer)
        {
            Element = element;
            this.validator = validator;
            // The position is computed once here, so later assigning a different Element through
            // the setter does not update it.
            this.position = new LinkElementPosition(element, position, elementCount);
        }

        #endregion
        #region Properties

        public LinkElementPosition Position
        {
            get { return position; }
        }

        public LinkElement Element { get; set; }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // Only a real change queues an animation, so setting the same value repeatedly
                // adds nothing. The renderer may return null, in which case no animation is
                // queued.
                if (value != selected)
                {
                    selected = value;
                    Animation.Animation animation = MeasurementOverviewRenderer.GetSelectElementAnimation(this, selected);
                    if (animation != null)
                    {
                        Animations.Add(animation);
                    }
                }
            }
        }
        #endregion

        #region Private Properties

        private IMeasurementOverviewRenderer MeasurementOverviewRenderer
        {
            get
            {
                return Renderer as IMeasurementOverviewRenderer;
            }
        }

        #endregion

        #region Public override methods

        public override void Render(bool force)
        {
            // The state is recomputed on every render rather than cached, so changes in thresholds
            // or events appear on the next draw.
            MeasureState state = GetElementLossState();
            // The canvas is passed by reference so the renderer can create or replace it.
            MeasurementOverviewRenderer.Render(ref canvas, Element, state, position, overlays, Selected);
            base.Render(force);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Merges loss and reflectance checks of every event into one state. Precedence: Failed or
        /// Critical, then NotTested, then Warning. An element with no events, or
        /// with only passing states, ends as NotTested because no pass state is ever assigned.
        /// </summary>
        private MeasureState GetElementLossState()
        {
            List<MeasureState> lossStates = new List<MeasureState>();
            List<MeasureState> reflectanceStates = new List<MeasureState>();

            foreach (OlmPhysicalEvent evt in Element.PhysicalEvents)
            {
                // Each event is checked with the validator for its own wavelength, so one element
                // can mix results from several wavelengths.
                ThresholdsValidator tv = validator.GetValidator(evt.Wavelength);
                // Events with a NaN loss add no loss entry. For the rest, only the AB-direction
                // state of the bidirectional result is kept.
                if (!double.IsNaN(evt.PhysicalEvent.Loss))
                {
                    ThresholdsValidator.BidirStatus status = tv.ValidateLossDetails(Element, evt.PhysicalEvent, evt.Wavelength);
                    lossStates.Add(tv.FindStatusByDirection(status.States, ThresholdsValidator.BidirMeasurementDirection.AB));
                }
                // An event with a NaN reflectance adds no entry. isOpen is true when the
                // EndOfFiber bit is set in the event status, and it is passed to the reflectance
                // check.
                if (!double.IsNaN(evt.PhysicalEvent.Reflectance))
                {
                    bool isOpen = ((evt.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber ||
                                   (evt.PhysicalEvent.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber);

                    reflectanceStates.Add(tv.ValidateReflectance(Element, evt.PhysicalEvent.Reflectance, isOpen));
                }
            }

            // Example: losses [Warning] and reflectances [Critical] give Failed, losses [Warning,
            // NotTested] give NotTested, and losses [Warning] alone give Warning.
            MeasureState state = MeasureState.NotTested;
            if (lossStates.Contains(MeasureState.Failed) ||
                lossStates.Contains(MeasureState.Critical) ||
                reflectanceStates.Contains(MeasureState.Failed) ||
                reflectanceStates.Contains(MeasureState.Critical))
            {
                state = MeasureState.Failed;
            }
            else if (lossStates.Contains(MeasureState.NotTested) ||
                     reflectanceStates.Contains(MeasureState.NotTested))
            {
                state = MeasureState.NotTested;
            }
            else if (lossStates.Contains(MeasureState.Warning) ||
                     lossStates.Contains(MeasureState.Warning) ||
                     reflectanceStates.Contains(MeasureState.Warning) ||
                     reflectanceStates.Contains(MeasureState.Warning))
            {
                state = MeasureState.Warning;
            }
            return state;
        }

        #endregion

        #region Private Members

        private LinkElementPosition position;
        private ThresholdsValidator validator;
        private bool selected;

        #endregion
    }
}
