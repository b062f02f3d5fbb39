/*
 * Shows a grouped link element in the overview as a linear layout of its visible sub-elements. A
 * fiber-section layer is placed before a sub-element when its visible previous section is its
 * actual previous section. Rendering first draws those fiber sections to measure their combined
 * width. It then draws the group itself with that width and a state aggregated from all physical
 * events, and finally renders the sub-element layers. Hits on sub-element layers are re-raised as
 * SubLinkElementHit, and link or loop start/end overlays from the children are moved up to this
 * layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Effect;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts.LinearLayout;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewGroupLinkElementLayer : LinearLayout, IElement<LinkElement>, ISelectable
    {
        private Ralsanex.Kernos.Optical.Measure measure; 
        private LinkElementPosition position;
        private ThresholdsValidator validator;
        private double totalVisibleFiberSectionsLength; 
        internal event EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<IElement>> SubLinkElementHit;
        public OverviewGroupLinkElementLayer(Ralsanex.Kernos.Optical.Measure measure, LinkElement element, ThresholdsValidator validator, int position, int elementCount, double totalVisibleFiberSectionsLength, IMeasurementOverviewRenderer renderer) : base(renderer)
        {
            this.measure = measure;
            Element = element;
            this.validator = validator; 
            // Position wraps the caller's index and element count. The same raw index is also
            // handed to each sub-element layer.
            this.position = new LinkElementPosition(element, position, elementCount);
            this.totalVisibleFiberSectionsLength = totalVisibleFiberSectionsLength;
            // Children are built only here, so later assignments to Element do not rebuild them.
            UpdateLayer();

        }
        public LinkElementPosition Position
        {
            get { return position; }
        }

        private IMeasurementOverviewRenderer MeasurementOverviewRenderer
        {
            get { return Renderer as IMeasurementOverviewRenderer; }
        }
        public LinkElement Element
        {
            get;
            set;
        }

        /// <summary>
        /// A plain auto-property: unlike OverviewFiberSectionLayer, setting it starts no animation.
        /// </summary>
        public bool Selected
        {
            get;
            set;
        }
        public override void Render(bool force)
        {
            // Canvas and overlays are cleared first so that overlays moved up during the previous
            // render do not pile up.
            ResetCanvas();
            ClearOverlays();

            // Each fiber-section child is reset and rendered before the group is drawn, so its
            // canvas world width is known. Children whose canvas is not a Canvas2D add nothing to
            // the total.
            int occupiedLength = 0; 
            foreach (OverviewFiberSectionLayer fiberSectionLayer in Layers.OfType<OverviewFiberSectionLayer>())
            {
                fiberSectionLayer.ResetCanvas();
                fiberSectionLayer.Render(false);
                Ralsanex.Renderer.Canvas.Canvas2D canvas2d = fiberSectionLayer.Canvas as Ralsanex.Renderer.Canvas.Canvas2D;
                if(canvas2d != null)
                {
                    occupiedLength += canvas2d.WorldCoordinate.Width; 
                }
            }

            // The group is drawn with the full sub-element list, the aggregated loss state and the
            // width already taken by the fiber sections.
            MeasurementOverviewRenderer.Render(ref canvas, 
                Element.SubLinkElements, 
                GetGroupElementLossState(),
                occupiedLength);

            // Fiber sections were rendered above, so only the remaining children are rendered
            // here, in layer order.
            foreach (Layer layer in Layers)
            {
                if (!(layer is OverviewFiberSectionLayer))
                {
                    layer.Render(false);
                    //Move fiberoverlays to the parent layer
                    List<Overlay> overlaysToMove = new List<Overlay>();
                    // Matching overlays are collected and removed after the loop, because removing
                    // them while enumerating layer.Overlays could invalidate the enumeration. Each
                    // moved overlay records which child it came from.
                    foreach (Overlay overlay in layer.Overlays)
                    {
                        if (overlay.Name == "OverviewLinkStartEnd" ||
                           overlay.Name == "OverviewLoopStartEnd")
                        {
                            overlay.RelativeToChildLayer = layer;
                            Overlays.Add(overlay);
                            overlaysToMove.Add(overlay); 
                        }
                    }
                    foreach (Overlay overlay in overlaysToMove)
                    {
                        layer.Overlays.Remove(overlay); 
                    }
                    overlaysToMove.Clear(); 
                }
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                    // Removes the LayerHit handlers that UpdateLayer attached to the sub-element
                    // layers.
                    if (Layers != null)
                    {
                        foreach (OverviewSubLinkElementLayer layer in Layers.OfType<OverviewSubLinkElementLayer>())
                        {
                            layer.LayerHit -= childLayer_LayerHit;
                        }
                    }
                    base.Dispose(disposing);
                }
            }
        }
        internal void OnSubLinkElementHit(Ralsanex.Renderer.EventArgs.EventArgs<IElement> e)
        {
            if (SubLinkElementHit != null)
                SubLinkElementHit(this, e);
        }
        private void UpdateLayer()
        {
            // currentPosition advances only for displayed sub-elements, so hidden ones take no
            // index.
            int currentPosition = 0;
            int nbDisplayedSubElements = LinkViewHelper.CountNbDisplayedSubElements(Element); 
            foreach (SubLinkElement element in Element.SubLinkElements)
            {
                if (!element.Hidden)
                {
                    // The comparison is against the first list entry, whether or not that entry is
                    // hidden. A fiber-section layer, flagged as a group section, is added before a
                    // later sub-element only when its visible previous section equals its previous
                    // section.
                    if (element != Element.SubLinkElements[0])
                    {
                        if (element.PreviousFiberSectionVisible != null && element.PreviousFiberSectionVisible == element.PreviousFiberSection)
                        {
                            Layer fiberSectionLayer = new OverviewFiberSectionLayer(element.PreviousFiberSectionVisible, totalVisibleFiberSectionsLength, true, MeasurementOverviewRenderer);
                            Layers.Add(fiberSectionLayer);
                        }
                    }
                    Layer layer = new OverviewSubLinkElementLayer(measure, Element, element, validator, position, currentPosition++, nbDisplayedSubElements, MeasurementOverviewRenderer);
                    layer.LayerHit += childLayer_LayerHit;
                    Layers.Add(layer); 
                }
            }
        }

        /// <summary>
        /// Senders that are not sub-element layers are ignored. Otherwise the sub-element layer
        /// itself becomes the event payload.
        /// </summary>
        void childLayer_LayerHit(object sender, System.EventArgs e)
        {
            OverviewSubLinkElementLayer overviewSubLinkElementLayer = sender as OverviewSubLinkElementLayer;
            if (overviewSubLinkElementLayer != null)
                OnSubLinkElementHit(new Ralsanex.Renderer.EventArgs.EventArgs<IElement>(overviewSubLinkElementLayer));
        }

        private MeasureState GetGroupElementLossState()
        {
            List<MeasureState> lossStates = new List<MeasureState>();
            List<MeasureState> reflectanceStates = new List<MeasureState>();

            foreach (OlmPhysicalEvent physicalEvent in Element.PhysicalEvents)
            {
                // Each event is checked with the validator for its own wavelength; this local
                // shadows the field inside the loop.
                ThresholdsValidator validator = this.validator.GetValidator(physicalEvent.Wavelength);
                if (!double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                {
                    // A NaN loss is skipped. Otherwise only the AB-direction status of the loss
                    // result is kept.
                    ThresholdsValidator.BidirStatus lossStatus = validator.ValidateLossDetails(Element, physicalEvent.PhysicalEvent, physicalEvent.Wavelength);
                    lossStates.Add(validator.FindStatusByDirection(lossStatus.States, ThresholdsValidator.BidirMeasurementDirection.AB));
                }
                if ((!double.IsNaN(physicalEvent.PhysicalEvent.Reflectance)))
                {
                    // Reflectance is ignored for an event that is both a span start and the last
                    // event, or both a span end and the first event. Both flags of a pair must be
                    // set for it to match.
                    bool IsReflToBeIgnored = (physicalEvent.PhysicalEvent.Status & (EventStatus.SpanStart | EventStatus.IsLastEvent)) == (EventStatus.SpanStart | EventStatus.IsLastEvent) || (physicalEvent.PhysicalEvent.Status & (EventStatus.SpanEnd | EventStatus.IsFirstEvent)) == (EventStatus.SpanEnd | EventStatus.IsFirstEvent);
                    reflectanceStates.Add(validator.ValidateReflectance(Element, physicalEvent.PhysicalEvent.Reflectance, IsReflToBeIgnored));
                }
            }

            // Critical is reported as Fail, so the result is only ever Ok, None or Fail. For
            // example, loss states Ok and Critical give Fail.
            MeasureState state = MeasureState.Ok;
            // A Fail or Critical state wins over everything else, then Ok, then None.
            // With no NaN-free values the result stays Ok.
            if (lossStates.Contains(MeasureState.Fail) || lossStates.Contains(MeasureState.Critical) || reflectanceStates.Contains(MeasureState.Fail) || reflectanceStates.Contains(MeasureState.Critical))
                state = MeasureState.Fail;
            else if(lossStates.Contains(MeasureState.Ok) || reflectanceStates.Contains(MeasureState.Ok))
                state = MeasureState.Ok;
            else if(lossStates.Contains(MeasureState.None) || reflectanceStates.Contains(MeasureState.None))
                state = MeasureState.None;
            return state;
        }
    }
}
