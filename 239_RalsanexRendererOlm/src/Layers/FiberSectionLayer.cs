/*
 * Draws one fiber section of a link as a layer, scaled by the section's share of the whole link
 * length. Render has the measurement renderer draw the canvas. It then builds a header overlay
 * showing the formatted section length or the custom header, plus a fail overlay when the section
 * failed its attenuation threshold. Overlays are rebuilt only when the list is empty, which a
 * forced render ensures by clearing it first. Changing Selected queues the renderer's selection
 * animation.
 */
using System;
using Ralsanex.Renderer.Animation;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;

using Color = System.Drawing.Color;

namespace Ralsanex.Renderer.Olm.Layers
{
    public class FiberSectionLayer : BaseElementLayer, IFiberSection, ISelectable
    {
        private double linkLength;
        private double percentageOfLink;
        private bool selected;
        private ILabelRenderer labelRenderer;
        private bool isAttenuationThresholdFail;


        public FiberSectionLayer(OlmFiberSection section, double linkLength, IOlmRenderer olmRenderer, bool isAttenuationThresholdFail)
            : base(olmRenderer.MeasurementRenderer)
        {
            FiberSection = section;
            this.linkLength = linkLength;
            labelRenderer = olmRenderer.LabelRenderer;

            // Share of the link, e.g. a 250 m section on a 1000 m link gives 0.25; 0 divided by 0
            // gives NaN, which is reset to 0 just below.
            percentageOfLink = section.Length / linkLength;
            this.isAttenuationThresholdFail = isAttenuationThresholdFail;
            if(Double.IsNaN(percentageOfLink))
            {
                percentageOfLink = 0;
            }
        }

        public OlmFiberSection FiberSection { get; set; }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (value != selected)
                {
                    selected = value;
                    // The renderer may return no animation, and only a non-null one is queued.
                    Animation.Animation selectAnimation = MeasurementRenderer.GetSelectFiberSectionAnimation(this, selected);
                    if (selectAnimation != null)
                    {
                        Animations.Add(selectAnimation);
                    }
                }
            }
        }

        /// <summary>
        /// Null when the renderer given to the base is not an IMeasurementRenderer.
        /// </summary>
        private IMeasurementRenderer MeasurementRenderer { get { return Renderer as IMeasurementRenderer; } }

        public override void Render(bool force)
        {
            if (Overlays == null)
                return;

            MeasurementRenderer.Render(ref canvas, force, FiberSection, percentageOfLink, Selected);

            // A forced render discards existing overlays so the block below recreates them with
            // the current header and distance formatting.
            if (force)
                ClearOverlays();

            if (overlays.Count == 0)
            {
                Overlay firstOverlay = MeasurementRenderer.CreateFiberSectionOverlay(canvas, CustomHeader == null ? OtdrFormatter.CurrentFormatter.FormatDistance(FiberSection.Length, false) : CustomHeader, labelRenderer);
                // The fail overlay is added to the list before the header overlay.
                if (isAttenuationThresholdFail)
                {
                    Overlay failOverlay = MeasurementRenderer.CreateFiberSectionFailOverlay(canvas);
                    overlays.Add(failOverlay);
                                        
                }

                if (firstOverlay != null)
                    overlays.Add(firstOverlay);
            }
            
            base.Render(force);
        }
    }
}
