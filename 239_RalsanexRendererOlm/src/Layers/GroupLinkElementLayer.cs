/*
 * Lays out a link element that groups sub-elements as a linear layout, with one child layer per
 * sub-element that is not hidden. The constructor computes one combined threshold state from the
 * element's physical events. It hands that state, the validator and the group's position to each
 * child, and re-raises each child hit as SubLinkElementHit carrying the child's element. On render
 * the group draws itself and runs the base render. It then moves each child's LinkElementPosition
 * overlay into its own list, tagged with that child, and replaces its number overlay. Dispose
 * unhooks the child hit handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts.LinearLayout;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Layers;
using Ralsanex.Renderer.Olm.Models;
using EventArgs = System.EventArgs;


namespace Ralsanex.Renderer.Olm.Layers
{
	public class GroupLinkElementLayer : LinearLayout, IElement<LinkElement>, ISelectable
    {
        /// <summary>
        /// Position among the link's elements; it is also passed to every child layer as its parent
        /// position.
        /// </summary>
        private readonly LinkElementPosition position;
        private ThresholdsValidator validator;
        /// <summary>
        /// Computed once in the constructor; nothing here recomputes it when thresholds or events
        /// change.
        /// </summary>
        private MeasureState groupState;
        private readonly IOlmRenderer olmRenderer;
        /// <summary>
        /// Kept so the previous number overlay can be removed and disposed before a new one is
        /// added.
        /// </summary>
        private Overlay linkElementNumberOverlay;
        public event EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<BaseLinkElement>> SubLinkElementHit;

        public GroupLinkElementLayer(LinkElement element, ThresholdsValidator validator,
            int position, int elementCount, IOlmRenderer olmRenderer)
			: base(olmRenderer.MeasurementRenderer)
		{
			Element = element;
            this.validator = validator;
            this.position = new LinkElementPosition(element, position, elementCount);
            this.groupState = GetGroupElementLossState();
            this.olmRenderer = olmRenderer;
            // Must run last, since it builds the children from groupState, validator, position and
            // olmRenderer.
            UpdateLayer();
		}

        #region StateProperties
        public LinkElementPosition Position { get { return position; } }

		public LinkElement Element { get; set; }

		/// <summary>
		/// A plain flag: unlike the single element and fiber section layers, setting it queues no
		/// animation.
		/// </summary>
		public bool Selected { get; set; }

        private IMeasurementRenderer MeasurementRenderer { get { return Renderer as IMeasurementRenderer; } }

        # endregion
        # region ILayer implementation

		public override void Render(bool force)
		{
            // A forced render drops the overlays that were moved up from children, found by their
            // RelativeToChildLayer tag, and disposes them before the move below runs again.
            if (force)
            {
                if (Overlays != null)
                {
                    // Removal happens after the loop because changing a list while it is being
                    // enumerated throws.
                    var removeOverlays = new List<Overlay>();
                    foreach (var overlay in Overlays)
                        if (overlay.RelativeToChildLayer != null)
                        {
                            removeOverlays.Add(overlay);
                            overlay.Dispose();
                        }

                    foreach (var overlay in removeOverlays)
                        Overlays.Remove(overlay);

                    removeOverlays.Clear();
                }
            }

            // The group's own overlay list is passed so the renderer can work on it directly.
            MeasurementRenderer.RenderGroup(ref canvas, Element, groupState, position, this.overlays);
            
			base.Render(force);

			if (Layers != null)
			{
                // Each child's overlay named LinkElementPosition is moved into this layer's list
                // and tagged with the child, which lets the forced-render cleanup above find it;
                // children without such an overlay are left as they are.
                foreach (var layer in Layers)
                {
                    if (layer.Overlays != null)
                    {
                        List<Overlay> removeOverlays = new List<Overlay>();
                        foreach (var overlay in layer.Overlays)
                        {
                            if (overlay.Name == "LinkElementPosition")
                            {
                                overlay.RelativeToChildLayer = layer;
                                Overlays.Add(overlay);
                                removeOverlays.Add(overlay);
                            }
                        }

                        foreach (var overlay in removeOverlays)
                        {
                            layer.Overlays.Remove(overlay);
                        }

                        removeOverlays.Clear();
                    }
                }

                // The number shown is the element's index unless it is a link start that is
                // neither a link end nor AXS, which shows 0. E.g. index 3 with only LinkStart
                // gives 0, with LinkStart and LinkEnd gives 3, and with no flags gives 3.
                bool pointZeroBool = (((Element.Status ) & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart);
                bool splitTerminatedBool = (((Element.Status) & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd);
                bool reflectorLossBool = (((Element.Status) & LinkElementStatus.AXS) == LinkElementStatus.AXS);
                int exactPosition = ((splitTerminatedBool || !pointZeroBool) || reflectorLossBool ) ? this.Position.ExactPosition : 0;

                // The number overlay is replaced on every render, forced or not.
                if (linkElementNumberOverlay != null)
                {
                    overlays.Remove(linkElementNumberOverlay);
                    linkElementNumberOverlay.Dispose();
                }
                // The renderer may return null; the field still takes it, so a later render has
                // nothing stale to remove.
                var numberOverlay = MeasurementRenderer.CreateLinkElementNumberOverlay(canvas, exactPosition, olmRenderer.LabelRenderer);
                linkElementNumberOverlay = numberOverlay;
                if (numberOverlay != null)
                    overlays.Add(numberOverlay);
			}
		}
        # endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Runs only on explicit disposal and only once; removing a new delegate built from the
            // same method detaches the handler added in UpdateLayer, because delegates compare by
            // target and method.
            if (!(this.disposed) && (disposing))
            {
                if (Layers != null)
                {
                    foreach (var sublinkLayer in Layers.OfType<SubLinkElementLayer>())
                    {
                        sublinkLayer.LayerHit -= new EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<System.Drawing.Point>>(childLayer_LayerHit);
                    }
                }

                base.Dispose(disposing);
            }
        }
        #endregion

        #region Events
        protected void OnSubLinkElementHit(Ralsanex.Renderer.EventArgs.EventArgs<BaseLinkElement> e)
        {
            // Copied to a local so the null check and the call use the same handler list.
            EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<BaseLinkElement>> handler = SubLinkElementHit;
            if (handler != null) handler(this, e);
        }
        #endregion

        #region Helpers
        private void UpdateLayer()
        {
            int subLayerCount = 0;
            // The helper's count is passed to every child as the total, alongside the child's own
            // index.
            int displayableSubElementCount = LinkViewHelper.CountNbDisplayedSubElements(Element);

            foreach (var element in Element.SubLinkElements)
            {
                // Hidden sub-elements get no layer and use no index: with three sub-elements where
                // the second is hidden, the visible ones get indices 0 and 1.
                if (element.Hidden)
                    continue;
                var subLinkElementLayer = new SubLinkElementLayer(Element,
                                                                  groupState, element, validator,
                                                                  position, subLayerCount++,
                                                                  displayableSubElementCount,
                                                                  olmRenderer
                                                                  );
                subLinkElementLayer.LayerHit += new EventHandler<Ralsanex.Renderer.EventArgs.EventArgs<System.Drawing.Point>>(childLayer_LayerHit);
                Layers.Add(subLinkElementLayer);
            }
        }

        /// <summary>
        /// Senders that are not SubLinkElementLayer instances are ignored.
        /// </summary>
        private void childLayer_LayerHit(object sender,System.EventArgs e)
        {
            var layer = sender as SubLinkElementLayer;
            if (layer != null)
            {
                OnSubLinkElementHit(new Ralsanex.Renderer.EventArgs.EventArgs<BaseLinkElement>(layer.Element));
            }
        }

        /// <summary>
        /// Combines the per-wavelength loss and reflectance results into one state. Failed or Fail
        /// wins over None, which wins over Warning, else Passed. NaN values are skipped,
        /// and with no events the result is Passed.
        /// </summary>
        private MeasureState GetGroupElementLossState()
        {
            List<MeasureState> lossStates = new List<MeasureState>();
            List<MeasureState> reflectanceStates = new List<MeasureState>();

            foreach (var physicalEvent in Element.PhysicalEvents)
            {
                // Each event is checked by the validator for its own wavelength.
                ThresholdsValidator elementValidator = validator.GetValidator(physicalEvent.Wavelength);
                if (!Double.IsNaN(physicalEvent.PhysicalEvent.Loss))
                {
                    ThresholdsValidator.BidirStatus bidirStatus = elementValidator.ValidateLossDetails(Element, physicalEvent.PhysicalEvent, physicalEvent.Wavelength);
                    // Only the AB direction of the bidirectional loss result is kept.
                    lossStates.Add(elementValidator.FindStatusByDirection(bidirStatus.States, ThresholdsValidator.BidirMeasurementDirection.AB));
                }
                if (!Double.IsNaN(physicalEvent.PhysicalEvent.Reflectance))
                {
                    // The validator is told whether the event is the span start or the first
                    // event, using either flag.
                    bool pointZeroBool = (((physicalEvent.PhysicalEvent.Status) & EventStatus.SpanStart) == EventStatus.SpanStart) ||
                                         (((physicalEvent.PhysicalEvent.Status) & EventStatus.IsFirstEvent) == EventStatus.IsFirstEvent);
                    MeasureState state = elementValidator.ValidateReflectance(Element, physicalEvent.PhysicalEvent.Reflectance, pointZeroBool);
                    reflectanceStates.Add(state);
                }
            }

            MeasureState achievedState = MeasureState.Passed;

            // E.g. loss states [Passed, Warning] with reflectance [None] give None, because None
            // is tested before Warning.
            if (lossStates.Contains(MeasureState.Failed) || lossStates.Contains(MeasureState.Fail) || reflectanceStates.Contains(MeasureState.Failed) || reflectanceStates.Contains(MeasureState.Fail))
                achievedState = MeasureState.Failed;
            else if (lossStates.Contains(MeasureState.None) || reflectanceStates.Contains(MeasureState.None))
                achievedState = MeasureState.None;
            else if (lossStates.Contains(MeasureState.Warning) || reflectanceStates.Contains(MeasureState.Warning))
                achievedState = MeasureState.Warning;

            return achievedState;
        }

        #endregion
    }
}
