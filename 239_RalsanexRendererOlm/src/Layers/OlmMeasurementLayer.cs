namespace Ralsanex.Renderer.Olm.Layers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Olm;
    using Ralsanex.Renderer.Animation;
    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.EventArgs;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Layouts.LinearLayout;
    using Ralsanex.Renderer.Olm.Interfaces;
    using Ralsanex.Renderer.Olm.Models;

    /// <summary>
    /// The link of the first measure of an OLM result, element after element with the fibre sections between them
    /// drawn in proportion to their length, centred in the layer. A link wider than the layer scrolls: by arrows,
    /// by dragging, by the mouse wheel, and to bring the selection into view.
    /// </summary>
    public class OlmMeasurementLayer : LinearLayout
    {
        private const int ScrollAnimationDuration = 10;

        /// <summary>
        /// Pixels the pointer must move before a press becomes a drag.
        /// </summary>
        private const int DragStartTolerance = 5;

        private readonly OlmData olmData;

        private readonly Measure measure;

        private readonly ThresholdsValidator validator;

        private readonly LinkElementCollection filteredLinkElements;

        private int previousContainerWidth = -1;

        private bool renderDirty = true;

        private bool dragging;

        private Point? lastDragPoint;

        private bool dragStarted;

        /// <summary>
        /// How far the link is moved to the left, in pixels (0 shows its start).
        /// </summary>
        private int scrollOffset;

        public OlmMeasurementLayer(OlmData olmData, IOlmRenderer renderer, ThresholdsValidator validator)
            : base(renderer)
        {
            this.olmData = olmData;
            this.validator = validator;
            this.Orientation = LinearLayoutOrientation.Horizontal;
            this.Alignment = LinearLayoutAlignment.Center;
            this.MeasurementViewport = new MeasurementViewport();

            if (olmData != null && olmData.OlmMeasures.Count > 0)
            {
                this.measure = olmData.OlmMeasures[0];
            }
            else if (olmData != null && olmData.OlmBidirectionalMeasures.Count > 0)
            {
                this.measure = olmData.OlmBidirectionalMeasures[0];
            }

            this.filteredLinkElements = this.measure != null ? LoopbackHelper.GetFilteredLinkElements(this.measure) : new LinkElementCollection();
            this.LayerHit += this.OnDragHit;
            this.UpdateLayers();
        }

        public event EventHandler<EventArgs<BaseLinkElement>> LinkElementHit;

        public event EventHandler<EventArgs<OlmFiberSection>> FiberSectionHit;

        public event EventHandler ScrollStarted;

        public event EventHandler DragStarted;

        /// <summary>
        /// The first and last element or fibre section that can be seen, as of the last drawing.
        /// </summary>
        public MeasurementViewport MeasurementViewport { get; private set; }

        /// <summary>
        /// First when the start of the link is shown, Last when its end is, both when it fits, Middle otherwise.
        /// </summary>
        public Position RelativeScrollPosition
        {
            get
            {
                Position position = 0;
                if (this.scrollOffset <= 0)
                {
                    position |= Position.First;
                }

                if (this.scrollOffset >= this.MaximumScrollOffset)
                {
                    position |= Position.Last;
                }

                return position == 0 ? Position.Middle : position;
            }
        }

        /// <summary>
        /// Set when a press starts on the layer; while it is set, hits on the layer drag the link.
        /// </summary>
        public bool Dragging
        {
            get
            {
                return this.dragging;
            }
            set
            {
                this.dragging = value;
                this.lastDragPoint = null;
                this.dragStarted = false;
            }
        }

        private IOlmRenderer OlmRenderer
        {
            get { return this.Renderer as IOlmRenderer; }
        }

        private int ContentWidth
        {
            get
            {
                return this.Layers.Where(layer => layer.Layoutable).Select(layer => layer.Canvas).OfType<Canvas2D>().Sum(canvas => canvas.WorldCoordinate.Width);
            }
        }

        private int MaximumScrollOffset
        {
            get { return Math.Max(0, this.ContentWidth - this.containerSize.Width); }
        }

        public bool SelectElement(BaseLinkElement element, bool singleFrameAnimation, bool centerElement)
        {
            bool selected = LinkViewHelper.SelectElement<GroupLinkElementLayer, LinkElementLayer, SubLinkElementLayer>(this, element);
            if (selected)
            {
                foreach (LinkElementLayer linkElementLayer in this.Layers.OfType<LinkElementLayer>())
                {
                    linkElementLayer.RelativePositionToSelectedFiberSection = 0;
                }

                this.EnsureSelectionVisible(singleFrameAnimation, centerElement);
            }

            return selected;
        }

        /// <summary>
        /// Selects the section's layer, and shows the elements on each side as its ends (the one before as First, the
        /// one after as Last).
        /// </summary>
        public bool SelectFiberSection(OlmFiberSection fiberSection, bool singleFrameAnimation, bool centerFiberSection)
        {
            FiberSectionLayer sectionLayer = this.Layers.OfType<FiberSectionLayer>().FirstOrDefault(layer => layer.FiberSection == fiberSection);
            if (sectionLayer == null || !sectionLayer.Visible)
            {
                return false;
            }

            foreach (ISelectable selectable in this.Layers.OfType<ISelectable>().Where(layer => layer != sectionLayer))
            {
                selectable.Selected = false;
                var groupLayer = selectable as GroupLinkElementLayer;
                if (groupLayer != null)
                {
                    foreach (ISelectable subLayer in groupLayer.Layers.OfType<ISelectable>())
                    {
                        subLayer.Selected = false;
                    }
                }
            }

            sectionLayer.Selected = true;
            int index = this.Layers.IndexOf(sectionLayer);
            for (int i = 0; i < this.Layers.Count; i++)
            {
                var linkElementLayer = this.Layers[i] as LinkElementLayer;
                if (linkElementLayer != null)
                {
                    linkElementLayer.RelativePositionToSelectedFiberSection = i == index - 1 ? Position.First : i == index + 1 ? Position.Last : 0;
                }
            }

            this.EnsureSelectionVisible(singleFrameAnimation, centerFiberSection);
            return true;
        }

        /// <summary>
        /// Scrolls so that the selected element or section is inside the layer (centred when asked).
        /// </summary>
        public void EnsureSelectionVisible(bool singleFrameAnimation, bool center)
        {
            Layer selectedLayer = this.Layers.FirstOrDefault(layer =>
                (layer is ISelectable && ((ISelectable)layer).Selected) ||
                (layer is GroupLinkElementLayer && layer.Layers.OfType<ISelectable>().Any(subLayer => subLayer.Selected)));
            if (selectedLayer == null)
            {
                return;
            }

            int left = this.GetContentX(selectedLayer);
            int width = selectedLayer.Canvas is Canvas2D ? ((Canvas2D)selectedLayer.Canvas).WorldCoordinate.Width : 0;
            int target = this.scrollOffset;
            if (center)
            {
                target = left + (width / 2) - (this.containerSize.Width / 2);
            }
            else if (left < this.scrollOffset)
            {
                target = left;
            }
            else if (left + width > this.scrollOffset + this.containerSize.Width)
            {
                target = left + width - this.containerSize.Width;
            }

            this.ScrollTo(target, singleFrameAnimation ? 1 : ScrollAnimationDuration);
        }

        /// <summary>
        /// Right shows the next element hidden past the right edge, Left the previous one past the left edge.
        /// </summary>
        public void ScrollOneElement(ControlDirection direction)
        {
            var elementLayers = this.Layers.Where(layer => layer.Layoutable && layer is IElement<LinkElement>).ToList();
            if (direction == ControlDirection.Right)
            {
                Layer next = elementLayers.FirstOrDefault(layer => this.GetContentX(layer) + this.GetWidth(layer) > this.scrollOffset + this.containerSize.Width);
                this.ScrollTo(next == null ? this.MaximumScrollOffset : this.GetContentX(next) + this.GetWidth(next) - this.containerSize.Width, ScrollAnimationDuration);
            }
            else if (direction == ControlDirection.Left)
            {
                Layer previous = elementLayers.LastOrDefault(layer => this.GetContentX(layer) < this.scrollOffset);
                this.ScrollTo(previous == null ? 0 : this.GetContentX(previous), ScrollAnimationDuration);
            }
        }

        /// <summary>
        /// Moves the link by the distance at once: Left moves it to the left (towards its end), Right to the right.
        /// </summary>
        public void Drag(ControlDirection direction, int distance)
        {
            distance = Math.Abs(distance);
            this.ScrollTo(this.scrollOffset + (direction == ControlDirection.Left ? distance : -distance), 1);
        }

        /// <summary>
        /// The horizontal centre of the element's layer in the drawn link, or 0 when it is not shown.
        /// </summary>
        public int GetLinkElementPosition(BaseLinkElement linkElement)
        {
            foreach (Layer layer in this.Layers)
            {
                var elementLayer = layer as IElement<LinkElement>;
                if (elementLayer != null && elementLayer.Element == linkElement)
                {
                    return this.GetContentX(layer) - this.scrollOffset + (this.GetWidth(layer) / 2);
                }

                var groupLayer = layer as GroupLinkElementLayer;
                if (groupLayer != null)
                {
                    foreach (Layer subLayer in groupLayer.Layers.Where(sub => sub is IElement<SubLinkElement> && ((IElement<SubLinkElement>)sub).Element == linkElement))
                    {
                        var subCanvas = subLayer.Canvas as Canvas2D;
                        return this.GetContentX(layer) - this.scrollOffset + (subCanvas != null ? subCanvas.WorldCoordinate.X + (subCanvas.WorldCoordinate.Width / 2) : 0);
                    }
                }
            }

            return 0;
        }

        public override void Render(bool force)
        {
            this.renderDirty |= force;
        }

        /// <summary>
        /// A new width or a forced render lays the link out again: the renderer shares the width among the fibre
        /// sections first, then every element and section is drawn.
        /// </summary>
        protected override void Measure()
        {
            if (this.measure != null && (this.containerSize.Width != this.previousContainerWidth || this.renderDirty || this.canvas == null))
            {
                this.OlmRenderer.MeasurementRenderer.Measurement = this.measure;
                this.OlmRenderer.MeasurementRenderer.Render(ref this.canvas, true, this.olmData, this.filteredLinkElements, this.containerSize);
                foreach (Layer layer in this.Layers)
                {
                    layer.Render(true);
                }

                this.previousContainerWidth = this.containerSize.Width;
                this.renderDirty = false;
                this.scrollOffset = Math.Min(this.scrollOffset, this.MaximumScrollOffset);
                this.ApplyScrollOffset();
            }

            base.Measure();
        }

        protected override Image Flatten()
        {
            Image image = base.Flatten();
            this.UpdateViewport();
            return image;
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed && disposing)
            {
                this.LayerHit -= this.OnDragHit;
            }

            base.Dispose(disposing);
        }

        private void UpdateLayers()
        {
            if (this.measure == null)
            {
                return;
            }

            double totalLinkLength = this.filteredLinkElements.Where(element => !element.Hidden && element.PreviousFiberSectionVisible != null).Sum(element => element.PreviousFiberSectionVisible.Length);
            int elementCount = LinkViewHelper.CountNbDisplayedElements(this.filteredLinkElements);
            int position = 0;
            foreach (LinkElement linkElement in this.filteredLinkElements.Where(element => !element.Hidden))
            {
                if (linkElement != this.filteredLinkElements[0] && linkElement.PreviousFiberSectionVisible != null)
                {
                    var sectionLayer = new FiberSectionLayer(linkElement.PreviousFiberSectionVisible, totalLinkLength, this.OlmRenderer, this.IsAttenuationThresholdFail(linkElement)) { ClearColor = this.ClearColor };
                    sectionLayer.LayerHit += this.OnChildLayerHit;
                    this.Layers.Add(sectionLayer);
                }

                if (linkElement.SubLinkElements.Count == 0)
                {
                    var elementLayer = new LinkElementLayer(linkElement, this.validator, position++, elementCount, this.OlmRenderer) { ClearColor = this.ClearColor };
                    elementLayer.LayerHit += this.OnChildLayerHit;
                    this.Layers.Add(elementLayer);
                }
                else
                {
                    var groupLayer = new GroupLinkElementLayer(linkElement, this.validator, position++, elementCount, this.OlmRenderer) { ClearColor = this.ClearColor };
                    groupLayer.SubLinkElementHit += this.OnSubLinkElementHit;
                    this.Layers.Add(groupLayer);
                }
            }

            // Numbers go to the elements that lie on the link (at a known position from its start).
            int number = 0;
            foreach (IElement<LinkElement> elementLayer in this.Layers.OfType<IElement<LinkElement>>())
            {
                bool onLink = !double.IsNaN(elementLayer.Element.Position) && elementLayer.Element.Position >= 0;
                elementLayer.Position.ExactPosition = onLink ? ++number : 0;
            }
        }

        /// <summary>
        /// The section before an element fails when its attenuation fails the element's threshold at any wavelength.
        /// </summary>
        private bool IsAttenuationThresholdFail(LinkElement linkElement)
        {
            if (this.validator == null)
            {
                return false;
            }

            foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
            {
                if (physicalEvent.PreviousFiberSectionVisible == null)
                {
                    continue;
                }

                ThresholdsValidator wavelengthValidator = this.validator.GetValidator(physicalEvent.Wavelength) ?? this.validator;
                MeasureState state = wavelengthValidator.ValidateAttenuation(linkElement, physicalEvent.PreviousFiberSectionVisible.Attenuation);
                if (state == MeasureState.Fail || state == MeasureState.Failed)
                {
                    return true;
                }
            }

            return false;
        }

        private void OnChildLayerHit(object sender, EventArgs<Point> e)
        {
            if (this.dragStarted)
            {
                return;
            }

            var elementLayer = sender as LinkElementLayer;
            if (elementLayer != null && this.LinkElementHit != null)
            {
                this.LinkElementHit(this, new EventArgs<BaseLinkElement>(elementLayer.Element));
            }

            var sectionLayer = sender as FiberSectionLayer;
            if (sectionLayer != null && this.FiberSectionHit != null)
            {
                this.FiberSectionHit(this, new EventArgs<OlmFiberSection>(sectionLayer.FiberSection));
            }
        }

        private void OnSubLinkElementHit(object sender, EventArgs<BaseLinkElement> e)
        {
            if (!this.dragStarted && this.LinkElementHit != null)
            {
                this.LinkElementHit(this, e);
            }
        }

        /// <summary>
        /// While dragging, each hit moves the link by the pointer's move since the last one, once the pointer has left
        /// the tolerance around the press.
        /// </summary>
        private void OnDragHit(object sender, EventArgs<Point> e)
        {
            if (!this.dragging)
            {
                return;
            }

            if (this.lastDragPoint == null)
            {
                this.lastDragPoint = e.Value;
                return;
            }

            int distance = e.Value.X - this.lastDragPoint.Value.X;
            if (!this.dragStarted)
            {
                if (Math.Abs(distance) < DragStartTolerance)
                {
                    return;
                }

                this.dragStarted = true;
                if (this.DragStarted != null)
                {
                    this.DragStarted(this, System.EventArgs.Empty);
                }
            }

            this.lastDragPoint = e.Value;
            this.ScrollTo(this.scrollOffset - distance, 1);
        }

        /// <summary>
        /// Moves the link so that it starts the given offset to the left, kept between its start and its end, over the
        /// given number of frames.
        /// </summary>
        private void ScrollTo(int offset, int duration)
        {
            offset = Math.Max(0, Math.Min(offset, this.MaximumScrollOffset));
            int distance = offset - this.scrollOffset;
            if (distance == 0)
            {
                return;
            }

            this.scrollOffset = offset;
            this.Animations.Add(new Transform2DAnimation(this.Layers, new Vector(-distance, 0), duration));
            if (this.canvas != null)
            {
                this.canvas.Dirty = true;
            }

            if (duration > 1 && this.ScrollStarted != null)
            {
                this.ScrollStarted(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Children drawn again lose their move: they are moved to the current scroll at once.
        /// </summary>
        private void ApplyScrollOffset()
        {
            foreach (Canvas2D childCanvas in this.Layers.Select(layer => layer.Canvas).OfType<Canvas2D>())
            {
                Rectangle transform = childCanvas.TransformCoordinate;
                transform.X = -this.scrollOffset;
                childCanvas.TransformCoordinate = transform;
            }
        }

        /// <summary>
        /// The position of a child from the start of the link: the widths of the layers before it.
        /// </summary>
        private int GetContentX(Layer layer)
        {
            int x = 0;
            foreach (Layer child in this.Layers.Where(child => child.Layoutable))
            {
                if (child == layer)
                {
                    break;
                }

                x += this.GetWidth(child);
            }

            return x;
        }

        private int GetWidth(Layer layer)
        {
            var canvas = layer.Canvas as Canvas2D;
            return canvas == null ? 0 : canvas.WorldCoordinate.Width;
        }

        private void UpdateViewport()
        {
            object first = null;
            object last = null;
            foreach (Layer layer in this.Layers.Where(layer => layer.Layoutable))
            {
                int left = this.GetContentX(layer) - this.scrollOffset;
                if (left + this.GetWidth(layer) <= 0 || left >= this.containerSize.Width)
                {
                    continue;
                }

                object shown = layer is IElement<LinkElement> ? ((IElement<LinkElement>)layer).Element : layer is IFiberSection ? (object)((IFiberSection)layer).FiberSection : null;
                if (shown != null)
                {
                    first = first ?? shown;
                    last = shown;
                }
            }

            this.MeasurementViewport.FirstVisibleObject = first;
            this.MeasurementViewport.LastVisibleObject = last;
        }
    }
}
