/*
 * Builds and keeps a strip of overview child layers for one measurement, and turns their hit
 * events and loop overlays into its own. The constructor creates the layers once. Each visible
 * element after the first gets a fiber-section layer before it, then each visible element gets a
 * plain link-element layer or a group layer, and an optional scroll indicator is inserted at index
 * 0. Measure loads the shared MeasurementOverviewRenderer and re-renders the children when the
 * width changes or a render is pending. It also lifts loop start/end overlays from children into
 * this layer. Selection, navigation and scroll-indicator placement all walk the Layers collection
 * in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Models;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layouts.LinearLayout;

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewMeasurementLayer : LinearLayout
    {
        /// <summary>
        /// Measure and validator must be assigned before UpdateLayers runs, because building the
        /// children reads measure and the filtered element list and passes the validator to each
        /// element layer. The minimum height is 53 units converted through the renderer's DPI
        /// scaling, and the width is left at 0.
        /// </summary>
        public OverviewMeasurementLayer(IOlmRenderer renderer, Measure measure, ThresholdsValidator validator)
            : base(renderer)
        {
            this.measure = measure;
            this.validator = validator;
            this.MinimumSize = ((IDpiScaling)Renderer).Scale(new Size(0, 53));
            // UpdateLayers builds the children from this loopback-filtered list, and Measure hands
            // the same list to the overview renderer.
            this.filteredLinkElements = LoopbackHelper.GetFilteredLinkElements(measure);
            UpdateLayers();
        }

        private LinkElementCollection filteredLinkElements = new LinkElementCollection();

        private Measure measure;
        private ThresholdsValidator validator;

        /// <summary>
        /// Width at the last re-render; it starts at -1 so the first Measure sees a change for any
        /// non-negative width.
        /// </summary>
        private int previousContainerWidth = -1;
        /// <summary>
        /// Pending full re-render flag read and cleared by Measure; a ContainerSize change sets it
        /// and Render overwrites it.
        /// </summary>
        private bool renderDirty;

        public sealed override Size ContainerSize
        {
            get { return base.ContainerSize; }
            set
            {
                // The new value is compared with the backing field before the base setter stores
                // it. Any change in width or height therefore forces the next Measure to
                // re-render, not only the width changes that Measure detects by itself.
                if (value != containerSize)
                    renderDirty = true;
                base.ContainerSize = value;
            }
        }

        private bool showScrollIndicator;
        public bool ShowScrollIndicator
        {
            get
            {
                return showScrollIndicator;
            }
            set
            {
                // Only a real change adds or removes the indicator, so setting true twice does not
                // create a second one.
                if (value != showScrollIndicator)
                {
                    showScrollIndicator = value;
                    UpdateScrollIndicatorLayer();
                }
            }
        }
       
        private OverviewScrollIndicatorLayer scrollIndicatorLayer;

        private IOlmRenderer OlmRenderer
        {
            get { return Renderer as IOlmRenderer; }
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (Layers != null)
                    {
                        // Handlers are detached before base disposal so the children no longer
                        // hold delegates that reference this layer.
                        foreach (var childLayer in Layers.OfType<OverviewLinkElementLayer>())
                        {
                            childLayer.LayerHit -= childLayer_LayerHit;
                        }
                        foreach (var groupLinkElementLayer in Layers.OfType<OverviewGroupLinkElementLayer>())
                        {
                            groupLinkElementLayer.SubLinkElementHit -= groupLinkElementLayer_SubLinkElementHit;
                        }

                    }
                    base.Dispose(disposing);
                }
            }
        }

        protected override void ClearLayers()
        {
            base.ClearLayers();
            // The reference is reset along with the children. Without it, the null check in
            // UpdateScrollIndicatorLayer would skip re-inserting an indicator.
            scrollIndicatorLayer = null;
        }

        public bool SelectElement(BaseLinkElement element)
        {
            // Selecting a link element or sub-element is delegated to LinkViewHelper,
            // parameterized with the three overview layer types that hold elements here.
            return LinkViewHelper.SelectElement<OverviewGroupLinkElementLayer, OverviewLinkElementLayer, OverviewSubLinkElementLayer>(this, element);
        }

        /// <summary>
        /// Selects the visible fiber-section layer whose FiberSection equals the argument and
        /// deselects every other selected layer, including selected sub-layers inside groups. Work
        /// is collected first and applied afterwards, so when no matching visible layer exists
        /// nothing changes and false is returned. If several layers match, the last one in Layers
        /// order wins.
        /// </summary>
        public bool SelectFiberSection(OlmFiberSection fiberSection)
        {
            ISelectable fiberSectionLayer = null;
            List<ISelectable> unselectList = new List<ISelectable>();
            foreach (var selectableLayer in Layers.OfType<ISelectable>())
            {
                if (selectableLayer is OverviewGroupLinkElementLayer)
                {
                    OverviewGroupLinkElementLayer groupLinkElementLayer = (OverviewGroupLinkElementLayer)selectableLayer;
                    // Every child of a group is cast to ISelectable; a child that is not
                    // selectable would throw InvalidCastException.
                    foreach (ISelectable subElementLayer in groupLinkElementLayer.Layers)
                    {
                        if (subElementLayer.Selected)
                            unselectList.Add(subElementLayer);
                    }
                }
                else
                {
                    IFiberSection fiberSectionChildLayer = selectableLayer as IFiberSection;
                    // The match uses ==, so it relies on OlmFiberSection's equality operator. A
                    // matching layer never goes on the unselect list, even when it is already
                    // selected.
                    if (fiberSectionChildLayer != null && fiberSectionChildLayer.FiberSection == fiberSection)
                    {
                        fiberSectionLayer = selectableLayer;
                    }
                    else if (selectableLayer.Selected)
                    {
                        unselectList.Add(selectableLayer);
                    }
                }
            }

            // Visibility is checked only after the scan, so a hidden matching layer makes the call
            // return false without touching the selection.
            if (fiberSectionLayer != null && ((Layer)fiberSectionLayer).Visible)
            {
                fiberSectionLayer.Selected = true;
                foreach (var unselectableLayer in unselectList)
                {
                    unselectableLayer.Selected = false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the object after the current selection in display order, or in reverse order. It
        /// returns null when nothing is selected or the selection is at the end. Groups are walked
        /// through their sub-layers, so the result may be a SubLinkElement, a LinkElement or an
        /// OlmFiberSection. Example: with layers [E1, F1, E2] and E1 selected, skipSections false
        /// returns F1's FiberSection and skipSections true returns E2's element.
        /// </summary>
        public object FindNextSelectableObject(bool reverse, bool skipSections)
        {
            // Only the copy is reversed, so the real child order is untouched.
            List<Layer> layersList = new List<Layer>(Layers);
            if (reverse)
                layersList.Reverse();
            bool isNext = false;
            foreach (var selectableLayer in layersList.OfType<ISelectable>())
            {
                // Skipped section layers count neither as the current selection nor as a result.
                if (skipSections && selectableLayer is IFiberSection)
                    continue;
                if (selectableLayer is OverviewGroupLinkElementLayer)
                {
                    OverviewGroupLinkElementLayer groupLinkElementLayer = (OverviewGroupLinkElementLayer)selectableLayer;
                    List<Layer> subLayers = new List<Layer>(groupLinkElementLayer.Layers);
                    if (reverse)
                        subLayers.Reverse();
                    foreach (var subElementLayer in subLayers.OfType<IElement<SubLinkElement>>())
                    {
                        if (isNext)
                            return subElementLayer.Element;
                        if (subElementLayer.Selected)
                            isNext = true;
                    }
                }
                else
                {
                    if (isNext)
                    {
                        if (selectableLayer is IElement<LinkElement>)
                            return ((IElement<LinkElement>)selectableLayer).Element;
                        if (selectableLayer is IFiberSection)
                            return ((IFiberSection)selectableLayer).FiberSection;
                        // A selectable layer that exposes neither an element nor a fiber section
                        // is passed over and the search goes on.
                        continue;
                    }

                    if (selectableLayer.Selected)
                        isNext = true;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the element at the start of the list, or at the end when reverse is true, going
        /// into a group for its first or last sub-element. Only the first element layer with
        /// content is examined. If that element is already selected the result is null, so callers
        /// get null when the selection already sits at that edge. A group with no sub-layers is
        /// passed over to the next element layer.
        /// </summary>
        public BaseLinkElement FindFirstElement(bool reverse)
        {
            List<Layer> layersList = new List<Layer>(Layers);
            if (reverse)
                layersList.Reverse();
            foreach (var linkElementLayer in layersList.OfType<IElement<LinkElement>>())
            {
                if (linkElementLayer is OverviewGroupLinkElementLayer)
                {
                    OverviewGroupLinkElementLayer groupLinkElementLayer = (OverviewGroupLinkElementLayer)linkElementLayer;
                    List<Layer> subLayers = new List<Layer>(groupLinkElementLayer.Layers);
                    if (reverse)
                        subLayers.Reverse();
                    foreach (var subElementLayer in subLayers.OfType<IElement<SubLinkElement>>())
                    {
                        if (subElementLayer.Selected)
                            return null;
                        return subElementLayer.Element;
                    }
                }
                else
                {
                    if (linkElementLayer.Selected)
                        return null;
                    return linkElementLayer.Element;   
                }
            }

            return null;
        }

        /// <summary>
        /// Drawing is deferred to Measure, and this method only stores the flag. Because it assigns
        /// rather than combines, Render(false) clears a request set by a ContainerSize change;
        /// Measure still re-renders on a width change.
        /// </summary>
        public override void Render(bool force)
        {
            this.renderDirty = force;
        }

        /// <summary>
        /// Creates the child layers in display order and then numbers them. The total link length
        /// handed to fiber-section and group layers comes from the measurement. For example, an
        /// OlmMeasurement with LinkLength 1000, launch 500, receive 500 and a NaN loop gives 2000.
        /// A measurement of any other type leaves the layer without element children, after the
        /// indicator update.
        /// </summary>
        private void UpdateLayers()
        {
            UpdateScrollIndicatorLayer();

            int lastPosition = 0;
            double totalLinkLength = 0;

            int realLinkElementCount = LinkViewHelper.CountNbDisplayedElements(filteredLinkElements);

            if (measure is OlmMeasurement)
            {
                OlmMeasurement unidirMeasure = (OlmMeasurement)measure;
                // A NaN in any of these three terms makes the sum NaN and leads to the fallback
                // below; only a NaN loop length is tolerated, by not adding it.
                totalLinkLength = unidirMeasure.LinkLength + unidirMeasure.LaunchFiberLength + unidirMeasure.ReceiveFiberLength;
                if (!double.IsNaN(unidirMeasure.LoopLength))
                    totalLinkLength += unidirMeasure.LoopLength;
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                totalLinkLength = ((OlmBidirectionalMeasurement)measure).LinkLength;
            }
            else
            {
                return;
            }

            // The fallback sums the previous visible fiber-section length of every element and
            // every sub-element. Unlike the build loop, it does not exclude hidden elements.
            if (double.IsNaN(totalLinkLength))
            {
                totalLinkLength = 0;
                foreach (LinkElement linkElement in filteredLinkElements)
                {
                    var previousFiberSection = linkElement.PreviousFiberSectionVisible;
                    if (previousFiberSection != null)
                        totalLinkLength += previousFiberSection.Length;

                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                        {
                            var subPreviousFiberSection = subElement.PreviousFiberSectionVisible;
                            if (subPreviousFiberSection != null)
                                totalLinkLength += subPreviousFiberSection.Length;
                        }
                    }
                }
            }

            foreach (LinkElement linkElement in filteredLinkElements)
            {
                if (!linkElement.Hidden)
                {
                    // The first filtered element gets no leading fiber-section layer. The
                    // comparison is against filteredLinkElements[0], so if that element is hidden
                    // the next visible element still gets one. An empty collection never reaches
                    // this indexer.
                    if (linkElement != filteredLinkElements[0])
                    {
                        var previousFiberSection = linkElement.PreviousFiberSectionVisible;
                        if (previousFiberSection != null)
                        {
                            Layer fiberSectionLayer = new OverviewFiberSectionLayer(linkElement.PreviousFiberSectionVisible, totalLinkLength, false, OlmRenderer.MeasurementOverviewRenderer);
                            this.Layers.Add(fiberSectionLayer);
                        }
                    }

                    if (linkElement.SubLinkElements.Count == 0)
                    {
                        // lastPosition++ hands out the index among visible elements (0, 1, 2,
                        // ...), shared by plain and group layers, with realLinkElementCount as the
                        // total.
                        Layer linkElementLayer = new OverviewLinkElementLayer(measure, linkElement, validator, lastPosition++, realLinkElementCount, OlmRenderer.MeasurementOverviewRenderer);
                        ((OverviewLinkElementLayer)linkElementLayer).LayerHit += childLayer_LayerHit;
                        this.Layers.Add(linkElementLayer);
                    }
                    else
                    {
                        OverviewGroupLinkElementLayer groupLinkElementLayer = new OverviewGroupLinkElementLayer(measure, linkElement, validator, lastPosition++, realLinkElementCount, totalLinkLength, OlmRenderer.MeasurementOverviewRenderer);
                        groupLinkElementLayer.SubLinkElementHit += groupLinkElementLayer_SubLinkElementHit;
                        this.Layers.Add(groupLinkElementLayer);
                    }
                }
            }

            // Second numbering pass: ExactPosition is 1-based and counts only elements whose
            // Position is a number of 0 or more; the others get 0. Example: Positions [0, NaN,
            // 120] give ExactPosition 1, 0, 2.
            lastPosition = 0;
            foreach (IElement<LinkElement> linkElementLayer in Layers.OfType<IElement<LinkElement>>())
            {
                var isRealElement = !double.IsNaN(linkElementLayer.Element.Position) && linkElementLayer.Element.Position >= 0;

                linkElementLayer.Position.ExactPosition = isRealElement ? ++lastPosition : 0;

            }
        }

        /// <summary>
        /// Keeps at most one indicator in Layers, inserted at index 0 and marked non-layoutable.
        /// Removal also disposes it and clears the field, so a later ShowScrollIndicator = true
        /// creates a new one.
        /// </summary>
        private void UpdateScrollIndicatorLayer()
        {
            if (showScrollIndicator)
            {
                if (scrollIndicatorLayer == null)
                {
                    scrollIndicatorLayer = new OverviewScrollIndicatorLayer(OlmRenderer) { Layoutable = false };
                    Layers.Insert(0, scrollIndicatorLayer);
                }
            }
            else
            {
                // If the field is set but the layer is no longer in Layers, nothing is removed or
                // disposed and the field keeps its value.
                if (scrollIndicatorLayer != null && Layers.Contains(scrollIndicatorLayer))
                {
                    Layers.Remove(scrollIndicatorLayer);
                    scrollIndicatorLayer.Dispose();
                    scrollIndicatorLayer = null;
                }
            }
        }

        /// <summary>
        /// Raised with this layer as sender whenever a plain element layer, or a sub-element inside
        /// a group, reports a hit.
        /// </summary>
        internal event EventHandler<EventArgs<IElement>> LinkElementHit;

        private void childLayer_LayerHit(object sender, System.EventArgs e)
        {
            // Senders of any other type are ignored; the hit layer itself becomes the IElement
            // payload.
            OverviewLinkElementLayer linkElementLayer = sender as OverviewLinkElementLayer;
            if (linkElementLayer != null)
                OnLinkElementHit(new EventArgs<IElement>(linkElementLayer));
        }

        private void groupLinkElementLayer_SubLinkElementHit(object sender, EventArgs<IElement> e)
        {
            // Group hits already carry the sub-element payload and are forwarded unchanged; only
            // the sender becomes this layer.
            OnLinkElementHit(e);
        }

        internal void OnLinkElementHit(EventArgs<IElement> e)
        {
            if (LinkElementHit != null)
                LinkElementHit(this, e);
        }

        /// <summary>
        /// Maps each loop overlay lifted from a group layer to the layer it was relative to before
        /// the move. The entry stays until the overlay has been offset by that layer's canvas world
        /// coordinate.
        /// </summary>
        private Dictionary<Overlay, Layer> subElementsOverlaysLayerRelations = new Dictionary<Overlay, Layer>();
        /// <summary>
        /// Re-renders only when the width differs from the last rendered width or renderDirty is
        /// set; otherwise it only lays out. The shared overview renderer receives this measurement,
        /// the filtered elements and the width before any child draws, because every child renders
        /// through that same renderer. The order is group layers, then this layer's own canvas,
        /// then all other children.
        /// </summary>
        protected override void Measure()
        {
            bool forceChildrenRender = false;
            if (containerSize.Width != previousContainerWidth || renderDirty)
            {
                OlmRenderer.MeasurementOverviewRenderer.Measurement = measure;
                OlmRenderer.MeasurementOverviewRenderer.FilteredLinkElements = filteredLinkElements;
                OlmRenderer.MeasurementOverviewRenderer.ContainerWidth = containerSize.Width;
                foreach (OverviewGroupLinkElementLayer groupLinkElementLayer in this.Layers.OfType<OverviewGroupLinkElementLayer>())
                {
                    // Children get renderDirty as force, so a change of width alone re-renders
                    // them with force false.
                    groupLinkElementLayer.Render(renderDirty);
                }
                OlmRenderer.MeasurementOverviewRenderer.Render(ref canvas, renderDirty);

                foreach (Layer layer in this.Layers)
                {
                    if (!(layer is OverviewGroupLinkElementLayer))
                        layer.Render(renderDirty);
                }

                forceChildrenRender = true;

                if (Layers != null)
                {
                    // Loop start/end overlays are moved from the children into this layer. Before
                    // the first move in a pass, overlays moved here earlier (those with
                    // RelativeToChildLayer set) are disposed and removed, so repeated passes do
                    // not pile up copies.
                    bool parentLayerOverlaysMoved = false;
                    bool subElementLayoutRelationsCleared = false;
                    foreach (Layer layer in Layers)
                    {
                        if (layer.Overlays != null)
                        {
                            // Moved overlays are collected and removed after the loop, so
                            // layer.Overlays is not changed while it is being enumerated.
                            List<Overlay> processedOverlays = new List<Overlay>();
                            foreach (Overlay overlay in layer.Overlays)
                            {
                                if (overlay.Name == "OverviewLoopStartEnd")
                                {
                                    if (!parentLayerOverlaysMoved)
                                    {
                                        if (this.Overlays != null)
                                        {
                                            List<Overlay> removeOverlaysList = new List<Overlay>();
                                            foreach (Overlay parentOverlay in this.Overlays)
                                            {
                                                if (parentOverlay.RelativeToChildLayer != null)
                                                {
                                                    removeOverlaysList.Add(parentOverlay);
                                                    parentOverlay.Dispose();
                                                }
                                            }
                                            foreach (Overlay removeOverlay in removeOverlaysList)
                                            {
                                                this.Overlays.Remove(removeOverlay);
                                            }
                                            removeOverlaysList.Clear();
                                        }
                                        parentLayerOverlaysMoved = true;
                                    }

                                    // For overlays coming from a group, the earlier
                                    // RelativeToChildLayer is remembered before it is overwritten,
                                    // so the inner offset can be added after layout. The map is
                                    // cleared once per pass: on the first such overlay, or at the
                                    // end if there is none.
                                    if (overlay.RelativeToChildLayer != null)
                                    {
                                        OverviewGroupLinkElementLayer groupLinkElementChildLayer = layer as OverviewGroupLinkElementLayer;
                                        if (groupLinkElementChildLayer != null)
                                        {
                                            if (!subElementLayoutRelationsCleared)
                                            {
                                                subElementsOverlaysLayerRelations.Clear();
                                                subElementLayoutRelationsCleared = true;
                                            }
                                            subElementsOverlaysLayerRelations.Add(overlay, overlay.RelativeToChildLayer);
                                        }
                                    }

                                    // After the move, the overlay is placed relative to the direct
                                    // child it came from.
                                    overlay.RelativeToChildLayer = layer;

                                    this.Overlays.Add(overlay);
                                    processedOverlays.Add(overlay);
                                }
                            }
                            foreach (Overlay processedOverlay in processedOverlays)
                            {
                                layer.Overlays.Remove(processedOverlay);
                            }
                            processedOverlays.Clear();
                        }
                    }

                    if (!subElementLayoutRelationsCleared)
                        subElementsOverlaysLayerRelations.Clear();
                }


                // Recorded only after a re-render, so each width change triggers one re-render.
                previousContainerWidth = containerSize.Width;
                renderDirty = false;
            }

            // The offset step below reads canvas WorldCoordinate values after this layout call.
            base.Measure();


            // Adds the inner-layer offset once per remembered overlay. For example,
            // RelativeLocation (5, 2) with that layer at world (40, 0) becomes (45, 2), and the
            // entry is dropped. An X of 0 counts as not placed yet: the entry stays, and
            // forceOffsetSubElementOverlays makes the next Measure retry even without a re-render.
            if (forceChildrenRender || forceOffsetSubElementOverlays)
            {
                forceOffsetSubElementOverlays = false;
                foreach (Overlay overlay in this.Overlays)
                {
                    if (subElementsOverlaysLayerRelations.ContainsKey(overlay))
                    {
                        Canvas2D groupLinkElementLayerCanvas = subElementsOverlaysLayerRelations[overlay].Canvas as Canvas2D;
                        if (groupLinkElementLayerCanvas != null)
                        {
                            if (groupLinkElementLayerCanvas.WorldCoordinate.X == 0)
                                forceOffsetSubElementOverlays = true; 
                            else
                            {
                                overlay.RelativeLocation = new Point(overlay.RelativeLocation.X + groupLinkElementLayerCanvas.WorldCoordinate.X, overlay.RelativeLocation.Y + groupLinkElementLayerCanvas.WorldCoordinate.Y);
                                subElementsOverlaysLayerRelations.Remove(overlay);
                            }
                        }
                    }
                }
            }
        }

        bool forceOffsetSubElementOverlays;
        /// <summary>
        /// After flattening, pushes loop overlays right so none starts before the end of the first
        /// placed one. Example: the first at true X 100 with width 30 ends at 130, a later one at
        /// 120 moves by 10 to 130, and one at 125 also moves to 130. The reference is never
        /// updated. The returned image is the one flattened before the shift; the canvas is only
        /// marked dirty.
        /// </summary>
        protected override Image Flatten()
        {
            Image result = base.Flatten();

            int trueStartX = int.MinValue;
            int trueEndWidth = 0;
            foreach (Overlay overlay in Overlays.Where((x)=>{ return x.Name == "OverviewLoopStartEnd"; }))
            {
                if (overlay.RelativeToChildLayer != null && overlay.RelativeToChildLayer.Canvas is Canvas2D)
                {
                    // Overlays whose child canvas is still at X 0, or that have no image, are
                    // ignored as not yet placed.
                    if (((Canvas2D)overlay.RelativeToChildLayer.Canvas).WorldCoordinate.X != 0 && overlay.Image != null)
                    {
                        int overlayTrueStartX = overlay.RelativeLocation.X + ((Canvas2D)overlay.RelativeToChildLayer.Canvas).WorldCoordinate.X;
                        if (trueStartX == int.MinValue)
                        {
                            trueStartX = overlayTrueStartX;
                            trueEndWidth = overlay.Image.Width;
                        }
                        else if (overlayTrueStartX < trueStartX + trueEndWidth)
                        {
                            overlay.RelativeLocation = new Point(overlay.RelativeLocation.X + (trueStartX + trueEndWidth) - overlayTrueStartX, overlay.RelativeLocation.Y);
                            this.canvas.Dirty = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Makes the indicator span the visible range. TransformCoordinate.X becomes the start of
        /// the first visible object, and LocalCoordinate.Width becomes the end of the last visible
        /// object minus that start. Example: first starts at 120 and last ends at 300, giving X 120
        /// and width 180. The canvas is marked dirty only when a value really changes.
        /// </summary>
        public void PositionScrollIndicator(MeasurementViewport viewport)
        {
            if (scrollIndicatorLayer != null && scrollIndicatorLayer.Visible && scrollIndicatorLayer.Canvas is Canvas2D)
            {
                Canvas2D canvas2D = (Canvas2D)scrollIndicatorLayer.Canvas;
                int x;

                // Rectangle is a value type, so the copy is edited and then written back to the
                // canvas.
                Rectangle transformRectangle = canvas2D.TransformCoordinate;
                x = GetScrollPosition(viewport.FirstVisibleObject, false);
                if (x != transformRectangle.X)
                {
                    transformRectangle.X = x;
                    scrollIndicatorLayer.Canvas.Dirty = true;
                }
                canvas2D.TransformCoordinate = transformRectangle;

                Rectangle localRectangle = canvas2D.LocalCoordinate;

                x = GetScrollPosition(viewport.LastVisibleObject, true) - transformRectangle.X;
                if (x != localRectangle.Width)
                {
                    localRectangle.Width = x;
                    scrollIndicatorLayer.Canvas.Dirty = true;
                }
                canvas2D.LocalCoordinate = localRectangle;
            }
        }

        /// <summary>
        /// Maps a viewport object to an x coordinate in this layer: its left edge, or its right
        /// edge when last is true. An unmatched object, or one without a Canvas2D, gives 0.
        /// </summary>
        private int GetScrollPosition(object viewportVisibleObject, bool last)
        {
            if (viewportVisibleObject is BaseLinkElement)
            {
                foreach (OverviewLinkElementLayer linkElementLayer in this.Layers.OfType<OverviewLinkElementLayer>())
                {
                    if (viewportVisibleObject == linkElementLayer.Element)
                    {
                        Canvas2D linkElementCanvas = linkElementLayer.Canvas as Canvas2D;
                        if (linkElementCanvas != null)
                        {
                            if (last)
                                return linkElementCanvas.WorldCoordinate.X + linkElementCanvas.WorldCoordinate.Width;
                            return linkElementCanvas.WorldCoordinate.X;
                        }
                    }
                }
            }
            else if (viewportVisibleObject is ViewportGroupElementObject)
            {
                ViewportGroupElementObject viewportGroupElementObject = (ViewportGroupElementObject)viewportVisibleObject;
                foreach (OverviewGroupLinkElementLayer linkElementLayer in this.Layers.OfType<OverviewGroupLinkElementLayer>())
                {
                    if (viewportGroupElementObject.GroupElement == linkElementLayer.Element)
                    {
                        Canvas2D groupLinkElementCanvas = linkElementLayer.Canvas as Canvas2D;
                        if (groupLinkElementCanvas != null)
                        {
                            foreach (OverviewSubLinkElementLayer subLinkElementLayer in linkElementLayer.Layers.OfType<OverviewSubLinkElementLayer>())
                            {
                                if (viewportGroupElementObject.SubLinkElement == subLinkElementLayer.Element)
                                {
                                    Canvas2D subLinkElementCanvas = subLinkElementLayer.Canvas as Canvas2D;
                                    if (subLinkElementCanvas != null)
                                    {
                                        // The sub-element's coordinates are added to the group's
                                        // X, so the sub canvas X is treated as relative to its
                                        // group.
                                        if (last)
                                            return groupLinkElementCanvas.WorldCoordinate.X + subLinkElementCanvas.WorldCoordinate.X + subLinkElementCanvas.WorldCoordinate.Width;
                                        return groupLinkElementCanvas.WorldCoordinate.X + subLinkElementCanvas.WorldCoordinate.X;
                                    }
                                }

                            }
                        }
                    }
                }
            }
            else if (viewportVisibleObject is ViewportFiberSectionObject)
            {
                ViewportFiberSectionObject viewportFiberSectionObject = (ViewportFiberSectionObject)viewportVisibleObject;
                foreach (OverviewFiberSectionLayer fiberSectionLayer in this.Layers.OfType<OverviewFiberSectionLayer>())
                {
                    if (viewportFiberSectionObject.FiberSection == fiberSectionLayer.FiberSection)
                    {
                        Canvas2D fiberSectionCanvas = fiberSectionLayer.Canvas as Canvas2D;
                        if (fiberSectionCanvas != null)
                        {
                            // A partly visible fiber section contributes only its visible share.
                            // With width 200 and PercentVisible 0.25, the last-object edge is X +
                            // 50 and the first-object edge is X + 150. The cast truncates the
                            // fraction.
                            if (last)
                                return fiberSectionCanvas.WorldCoordinate.X + (int)(fiberSectionCanvas.WorldCoordinate.Width * viewportFiberSectionObject.PercentVisible);
                            return fiberSectionCanvas.WorldCoordinate.X + (int)(fiberSectionCanvas.WorldCoordinate.Width * (1 - viewportFiberSectionObject.PercentVisible));
                        }
                    }
                }
            }

            return 0;
        }
    }
}
