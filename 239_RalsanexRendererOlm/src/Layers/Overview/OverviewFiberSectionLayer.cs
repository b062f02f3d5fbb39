/*
 * Draws one fiber section of the link overview in proportion to its share of the total visible
 * fiber length. The overview renderer does the drawing and supplies the selection animations.
 */
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Renderer.Basic.DataProviders;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Animation.Optimization;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Olm.Effects;
using Ralsanex.Renderer.Effect;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Olm;
using Kernos = Ralsanex.Kernos; 

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewFiberSectionLayer : Layer, IFiberSection, ISelectable
    {
        private double percentageOfLink; 
        private bool groupSection;
        private bool selected;
        public OverviewFiberSectionLayer(OlmFiberSection section, double totalVisibleFiberSectionsLength, bool groupSection, IMeasurementOverviewRenderer renderer) : base(renderer)
        {
            FiberSection = section;
            // The share is the section length divided by the total visible length, or 1 when the
            // total is 0 to avoid a division by zero. For example, 250 over 1000 gives 0.25.
            percentageOfLink = totalVisibleFiberSectionsLength == 0 ? 1 : section.Length / totalVisibleFiberSectionsLength;
            this.groupSection = groupSection;
        }
        public OlmFiberSection FiberSection
        {
            get;
            set;
        }

        public bool Selected 
        {
            get { return selected; }
            set 
            {
                // Only an actual change does any work. The renderer is asked for select or
                // deselect animations, which may be null, and any it returns are queued on this
                // layer.
                if (value != selected)
                {
                    selected = value;

                    List<Animation.Animation> animations = MeasurementOverviewRenderer.GetSelectFiberSectionAnimations(this, selected); 
                    if(animations != null)
                    {
                        Animations.AddRange(animations);
                        
                    }
                    
                }
            }
        }

        private IMeasurementOverviewRenderer MeasurementOverviewRenderer
        {
            get { return Renderer as IMeasurementOverviewRenderer; }
        }
        /// <summary>
        /// Renders the layer.
        /// </summary>
        /// <param name="force">if set to <c>true</c> [force].</param>
        public override void Render(bool force)
        {
            // Every drawing input, including the group flag and the selection, goes to the
            // renderer on each call, so a changed selection shows on the next render.
            MeasurementOverviewRenderer.Render(ref canvas, force, FiberSection, percentageOfLink, groupSection, Selected);
            base.Render(force); 
        }
    }
}
