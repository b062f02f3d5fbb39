/*
 * Draws a single link element as one layer. The constructor fixes the element's position in the
 * link and asks once whether the validator reports diagnostics for it. Render computes a combined
 * threshold state and has the measurement renderer draw the element. When the overlay list is
 * empty, which a forced render ensures by clearing it, it adds a position label and a number
 * label; the position label shows the formatted distance or the custom header. Changes to
 * selection, and to the element's position relative to the selected fiber section, each queue an
 * animation from the renderer.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;
using Color = System.Drawing.Color;


namespace Ralsanex.Renderer.Olm.Layers
{
    public class LinkElementLayer : BaseElementLayer, IElement<LinkElement>, ISelectable
    {
        private LinkElementPosition position;
        private ThresholdsValidator validator;
        private bool selected;
        /// <summary>
        /// Where this element sits relative to the selected fiber section; new values are ignored
        /// while the element is selected.
        /// </summary>
        private Position relativePositionToSelectedFiberSection;
        private ILabelRenderer labelRenderer;
        private bool hasDiagnostics;

        public LinkElementLayer(LinkElement element, ThresholdsValidator validator, int position, int elementCount, IOlmRenderer olmRenderer)
            : base(olmRenderer.MeasurementRenderer)
        {
            Element = element;
            this.validator = validator;
            this.position = new LinkElementPosition(element, position, elementCount);
            labelRenderer = olmRenderer.LabelRenderer;
            // Computed once at construction and then only read during rendering.
            hasDiagnostics = LinkViewHelper.HasDiagnostics(validator, element);
        }

        #region StateProperties
        public LinkElementPosition Position { get { return position; } } 

        public LinkElement Element { get; set; }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (value != selected)
                {
                    selected = value;
                    // The renderer may return no animation, and only a non-null one is queued.
                    Animation.Animation selectedAnimation = MeasurementRenderer.GetSelectElementAnimation(this, selected);
                    if (selectedAnimation != null)
                    {
                        Animations.Add(selectedAnimation);
                    }
                }
            }
        }

        public Position RelativePositionToSelectedFiberSection
        {
            get { return relativePositionToSelectedFiberSection; }
            set
            {
                // While selected, a new value is dropped rather than stored, so after deselection
                // the old value stays until it is set again.
                if (!selected && value != relativePositionToSelectedFiberSection)
                {
                    relativePositionToSelectedFiberSection = value;
                    Animations.Add(MeasurementRenderer.GetSelectFiberSectionAnimation(this));
                }
            }
        }

        private IMeasurementRenderer MeasurementRenderer { get { return Renderer as IMeasurementRenderer; } }

        #endregion

        #region ILayer implementation

        public override void Render(bool force)
        {
            if (Overlays == null)
                return;

            // With no validator the element is drawn as Passed and no events are checked.
            var elementLossState = MeasureState.Passed;
            if (validator != null)
                elementLossState = GetElementLossState();
            MeasurementRenderer.Render(ref canvas, Element, elementLossState, position, Selected, RelativePositionToSelectedFiberSection, hasDiagnostics);
           
            // A forced render clears the overlays so both labels below are rebuilt.
            if (force)
                ClearOverlays();

            if (overlays.Count == 0)
            {
                // The label shows the element's distance, formatted by the current formatter,
                // unless a custom header is set.
                string customHeader = CustomHeader == null ? OtdrFormatter.CurrentFormatter.FormatDistance(Element.Position, false) : CustomHeader;
                var overlay = MeasurementRenderer.CreateLinkElementPositionOverlay(canvas, customHeader, labelRenderer);
                if (overlay != null)
                    overlays.Add(overlay);

                bool pointZeroBool = (((Element.Status) & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart);
                bool splitTerminatedBool = (((Element.Status) & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd);
                bool reflectorLossBool = (((Element.Status) & LinkElementStatus.AXS) == LinkElementStatus.AXS);

                // A link start shows 0 unless it is also a link end or AXS; e.g. index 4 with
                // LinkStart and AXS shows 4.
                int exactPosition = ((splitTerminatedBool || !pointZeroBool) || reflectorLossBool ) ? this.Position.ExactPosition : 0;

                overlay = MeasurementRenderer.CreateLinkElementNumberOverlay(canvas, exactPosition, labelRenderer);
                if (overlay != null)
                    overlays.Add(overlay);
            }

            base.Render(force);
        }

        #endregion

        /// <summary>
        /// Same rule as the group: Failed or Fail, then None, then Warning, else Passed.
        /// NaN values are skipped, and only direction A is used for loss.
        /// </summary>
        private MeasureState GetElementLossState()
        {
            var lossStates = new List<MeasureState>();
            var reflectanceStates = new List<MeasureState>();
            foreach (var physicalEvent in Element.PhysicalEvents)
            {
                // Each event is checked by the validator for its own wavelength.
                ThresholdsValidator elementValidator = validator.GetValidator(physicalEvent.Wavelength);
                if(!Double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                {
                    ThresholdsValidator.BidirStatus status = elementValidator.ValidateLossDetails(Element, physicalEvent.PhysicalEvent, physicalEvent.Wavelength);

                    lossStates.Add(elementValidator.FindStatusByDirection(status.States, ThresholdsValidator.BidirMeasurementDirection.AB));
                }
                
                if (!Double.IsNaN(physicalEvent.PhysicalEvent.Reflectance))
                {
                    // The validator is told whether the event is the span start or the first
                    // event, using either flag.
                    bool pointZeroBool = (((physicalEvent.PhysicalEvent.Status ) & EventStatus.SpanStart) == EventStatus.SpanStart) ||
                                      (((physicalEvent.PhysicalEvent.Status) & EventStatus.IsFirstEvent) == EventStatus.IsFirstEvent);
                    reflectanceStates.Add(elementValidator.ValidateReflectance(Element, physicalEvent.PhysicalEvent.Reflectance, pointZeroBool));
                }
            }

            MeasureState achievedState = MeasureState.Passed;

            // E.g. one Fail among the reflectance states gives Failed even when every loss state
            // is Passed.
            if (lossStates.Contains(MeasureState.Failed) || lossStates.Contains(MeasureState.Fail) ||
                reflectanceStates.Contains(MeasureState.Failed) || reflectanceStates.Contains(MeasureState.Fail))
                achievedState = MeasureState.Failed;
            else if (lossStates.Contains(MeasureState.None) || reflectanceStates.Contains(MeasureState.None))
                achievedState = MeasureState.None;
            else if (lossStates.Contains(MeasureState.Warning) ||
                     reflectanceStates.Contains(MeasureState.Warning))
                achievedState = MeasureState.Warning;

            return achievedState;
        }
    }
}
