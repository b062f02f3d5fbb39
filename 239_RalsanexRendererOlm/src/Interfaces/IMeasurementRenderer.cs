/*
 * Declares the drawing contract for an OLM measurement view. Overloads of Render draw a whole
 * measurement, a fiber section, a link element or a sub-element onto a canvas passed by reference,
 * so an implementation can replace the caller's canvas. Companion methods build overlays and
 * selection animations for the same items.
 */
using System.Collections.Generic;
using System.Drawing;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Layers;
using Ralsanex.Renderer.Olm.Models;
using Ralsanex.Otdr.Optical.Analysis;

namespace Ralsanex.Renderer.Olm.Interfaces
{
    using Canvas = Ralsanex.Renderer.Canvas.Canvas;
    using Animation = Ralsanex.Renderer.Animation.Animation;

    public interface IMeasurementRenderer : IRenderer, IDpiScaling
    {
        Measure Measurement { get; set; }

        /// <summary>
        /// Takes the OLM data with a link element collection the caller has already filtered, plus
        /// the target size.
        /// </summary>
        void Render(
            ref Canvas canvasParam,
            bool force,
            OlmData measurement,
            LinkElementCollection filteredLinkElements,
            Size size);

        void Render(
            ref Canvas canvasParam,
            bool force,
            OlmFiberSection section,
            double linkPercentage,
            bool selected);

        /// <summary>
        /// relativePositionToSelectedFiberSection is a Position flags value, so it can combine
        /// several bits.
        /// </summary>
        void Render(
            ref Canvas canvasParam,
            LinkElement element,
            MeasureState state,
            LinkElementPosition position,
            bool selected,
            Position relativePositionToSelectedFiberSection,
            bool hasDiagnostics);

        /// <summary>
        /// Unlike the Render overloads, it returns a bool and receives an overlays list owned by
        /// the caller.
        /// </summary>
        bool RenderGroup(
            ref Canvas canvasParam,
            LinkElement element,
            MeasureState state,
            LinkElementPosition position,
            List<Overlay> overlays);

        /// <summary>
        /// Takes the sub-element's own state and its group's state separately.
        /// </summary>
        void Render(
            ref Canvas canvasParam,
            SubLinkElement subElement,
            MeasureState state,
            MeasureState groupState,
            LinkElementPosition position,
            bool selected,
            bool hasDiagnostics);

        /// <summary>
        /// The overlay factories take the canvas by value, not by ref, and label text through the
        /// given label renderer.
        /// </summary>
        Overlay CreateFiberSectionOverlay(Canvas canvasParam, string text, ILabelRenderer labelRenderer);
        Overlay CreateLinkElementPositionOverlay(Canvas canvasParam, string text, ILabelRenderer labelRenderer);
        Overlay CreateSubLinkElementPositionOverlay(Canvas canvasParam, string text, ILabelRenderer labelRenderer);
        Overlay CreateLinkElementNumberOverlay(Canvas canvasParam, int number, ILabelRenderer labelRenderer);
        Overlay CreateFiberSectionFailOverlay(Canvas canvasParam);
        /// <summary>
        /// One overload takes a generic Layer and a selected flag; the other takes a
        /// LinkElementLayer and no flag.
        /// </summary>
        Animation GetSelectFiberSectionAnimation(Layer layer, bool selected);
        Animation GetSelectFiberSectionAnimation(LinkElementLayer layer);
        Animation GetSelectElementAnimation(Layer layer, bool selected);
    }
}
