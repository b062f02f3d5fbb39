/*
 * Chooses the painter objects a LinkElementControl uses to draw one link element or a list of
 * elements, then returns that control after calling Design on it. Each constructor creates the
 * control from the data it is given. Each of the four Build methods reads the control's Elements,
 * Element, TargetMultiMeasurement and ElementSize and writes one painter property back: diagnosis,
 * position, verdict or z-order. When Elements is not null, the list decides the painter, and the
 * single Element is looked at only when Elements is null. GetLinkElement runs Design on the
 * control with whatever painters have been assigned by then and hands back that same instance.
 */
using System;
using System.Linq;
using System.Drawing;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Holds one control for its whole life. The Build methods change that control instead of
    /// returning painters, so calling a Build method a second time replaces the painter it set
    /// before.
    /// </summary>
    internal class LinkElementBuilder : ILinkElementBuilder
    {
        /// <summary>
        /// Set by every constructor that takes arguments. The parameterless constructor leaves it
        /// null, and every Build method and GetLinkElement dereference it. In that case it must be
        /// assigned before any of them runs; being protected, a derived class can do that.
        /// </summary>
        protected LinkElementControl LinkElementControl;

        #region IElementBuilder Members

        /// <summary>
        /// Sets DiagnosedPainter. For a list whose target has more than one measurement pair, the
        /// choice rests on whether the list has anomalies; otherwise it rests on the first
        /// element's Diagnosed flag. Event size selects the plain painters and any other size the
        /// Fiber or FiberAnamoly ones.
        /// </summary>
        public void BuildDiagnosed()
        {
            var elements = LinkElementControl.Elements;
            if (elements != null)
            {
                #region Build for Elements
                // For an empty list no branch runs, so DiagnosedPainter keeps whatever value it
                // had before this call.
                if (!LinkElementControl.Elements.IsEmpty)
                {
                    // With more than one measurement pair, the anomaly count of the whole list
                    // decides and the first element is not consulted. With a single pair or no
                    // target at all, control falls through to the first-element check further
                    // down.
                    if (LinkElementControl.TargetMultiMeasurement != null && LinkElementControl.TargetMultiMeasurement.MeasurementPairs.Count > 1)
                    {
                        // Example: two pairs and zero anomalies give NoDiagnosedElement, even when
                        // elements[0].Diagnosed is true.
                        if (elements.Anomalies.Count > 0)
                        {
                            // Any anomaly at all is enough; Event size gets AnamolyElement and
                            // every other size gets FiberAnamolyElement.
                            if (LinkElementControl.ElementSize == ElementSize.Event)
                            {
                                LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<AnamolyElement>();
                            }
                            else
                            {
                                LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<FiberAnamolyElement>();
                            }
                        }
                        else
                        {
                            LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<NoDiagnosedElement>();
                        }
                        // The return stops the first-element test below from overwriting the
                        // painter just chosen for the multi-pair case.
                        return;
                    }
                    // Only the first element counts here; the Diagnosed flags of later elements in
                    // the list play no part in this choice.
                    if (elements[0].Diagnosed)
                    {
                        if (LinkElementControl.ElementSize == ElementSize.Event)
                        {
                            LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<DiagnosedElement>();
                        }
                        else
                        {
                            LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<FiberDiagnosedElement>();
                        }
                    }
                    else
                    {
                        LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<NoDiagnosedElement>();
                    }
                }
                #endregion Build for Elements
            }
            else
            {
                #region Build for Element
                // Single-element path. A diagnosed element gets FiberDiagnosedElement, and
                // ElementSize is not consulted on this path.
                if (LinkElementControl.Element != null)
                {
                    if (LinkElementControl.Element.Diagnosed)
                    {
                        LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<FiberDiagnosedElement>();
                    }
                    else
                    {
                        LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<NoDiagnosedElement>();
                    }
                }
                else
                {
                    // With neither a list nor an element, NoDiagnosedElement is assigned, so on
                    // the null-list path DiagnosedPainter never keeps an earlier value.
                    LinkElementControl.DiagnosedPainter = PainterPooling.AcquireReusablePainter<NoDiagnosedElement>();
                }
                #endregion Build for Element
            }
        }

        /// <summary>
        /// Sets PositionPainter. For a list with a target, list-level flags such as
        /// HasCableSpanStart and HasCableLoopStart decide. Without a target, the bits of the first
        /// element's SpanInfo decide. A lone element goes through GetFiberPosition. Each path
        /// starts from NoPosition and keeps it when no flag matches; an empty list, or no list and
        /// no element, leaves the painter unchanged.
        /// </summary>
        public void BuildPosition()
        {
            var elements = LinkElementControl.Elements;
            if (elements != null)
            {
                #region Build for Elements
                if (!elements.IsEmpty)
                {
                    // With a target, whole-list flags are read rather than any one element's
                    // SpanInfo.
                    if (LinkElementControl.TargetMultiMeasurement != null)
                    {
                        var elementSize = LinkElementControl.ElementSize;
                        // This is the default when no flag below matches; whatever ends up here is
                        // assigned once, at the end of the branch.
                        IPosition position = PainterPooling.AcquireReusablePainter<NoPosition>();
                        if (elementSize == ElementSize.Event)
                        {
                            // Whether the first element is an IElement decides between the
                            // PositionA/PositionB painters and the LinearViewPositionA/B ones;
                            // PositionAB serves both cases.
                            if (elements[0] is IElement)
                            {
                                // The combined start-and-end flag is tested first, so a list with
                                // both gets PositionAB rather than PositionA. Later tests are
                                // else-ifs, so only one painter is acquired.
                                if (elements.HasCableSpanStartSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionAB>();
                                }
                                else if (elements.HasCableSpanStart)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionA>();
                                }
                                else if (elements.HasCableSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionB>();
                                }
                            }
                            else
                            {
                                if (elements.HasCableSpanStartSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionAB>();
                                }
                                else if (elements.HasCableSpanStart)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewPositionA>();
                                }
                                else if (elements.HasCableSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewPositionB>();
                                }
                            }
                        }
                        else
                        {
                            // For a non-Event size, loop flags are tested before any span flag. A
                            // list with a loop start and a span start therefore gets FiberLoopA.
                            // For Event size, loop flags are never looked at.
                            if (elements.HasCableLoopStart && elements.HasCableLoopEnd)
                            {
                                position = PainterPooling.AcquireReusablePainter<FiberLoopAB>();
                            }
                            else if (elements.HasCableLoopStart)
                            {
                                position = PainterPooling.AcquireReusablePainter<FiberLoopA>();
                            }
                            else if (elements.HasCableLoopEnd)
                            {
                                position = PainterPooling.AcquireReusablePainter<FiberLoopB>();
                            }
                            else if(elements[0] is IElement)
                            {
                                if (elements.HasCableSpanStartSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionAB>();
                                }
                                else if (elements.HasCableSpanStart)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionA>();
                                }
                                else if (elements.HasCableSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionB>();
                                }
                            }
                            else
                            {
                                if (elements.HasCableSpanStartSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionAB>();
                                }
                                else if (elements.HasCableSpanStart)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionA>();
                                }
                                else if (elements.HasCableSpanEnd)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionB>();
                                }
                            }
                        }
                        // Assigned even when nothing matched, so PositionPainter becomes
                        // NoPosition rather than keeping an older painter.
                        LinkElementControl.PositionPainter = position;
                    }
                    else
                    {
                        // Without a target, list-level flags are not used. The first element's
                        // SpanInfo bits decide, and loop bits are ignored for every size.
                        IPosition position = PainterPooling.AcquireReusablePainter<NoPosition>();
                        if (LinkElementControl.ElementSize == ElementSize.Event)
                        {
                            if (elements[0] is IElement)
                            {
                                // (x & F) == F holds only when every bit of F is set. Example: a
                                // SpanInfo of PositionA|PositionB passes both tests and yields
                                // PositionAB, while PositionA alone fails the first test and
                                // matches the second.
                                if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionAB>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionA>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionB>();
                                }
                            }
                            else
                            {
                                if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<PositionAB>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewPositionA>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewPositionB>();
                                }
                            }
                        }
                        else
                        {
                            // Non-Event size without a target uses the same three bit tests, split
                            // on IElement, but picks the Fiber painters.
                            if (elements[0] is IElement)
                            {
                                if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionAB>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionA>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionB>();
                                }
                            }
                            else
                            {
                                if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<FiberPositionAB>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionA>();
                                }
                                else if ((elements[0].SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                                {
                                    position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionB>();
                                }
                            }
                        }
                        // As in the target branch, NoPosition is written when no bit matched.
                        LinkElementControl.PositionPainter = position;
                    }
                }
                #endregion Build for Elements
            }
            else
            {
                #region Build for Element
                // Single element: the choice is made by GetFiberPosition. When Element is null as
                // well, PositionPainter is left as it was.
                if (LinkElementControl.Element != null)
                {
                    // Loopback is true only when a target exists and reports a loopback
                    // measurement; a null target gives false, so loop bits are skipped.
                    var loopbackMeasurement = LinkElementControl.TargetMultiMeasurement != null && LinkElementControl.TargetMultiMeasurement.IsLoopbackMeasurement;
                    // Passing -1 with forElements false means the B-only guard in GetFiberPosition
                    // never suppresses a painter on this call.
                    LinkElementControl.PositionPainter = GetFiberPosition(LinkElementControl.Element, -1, LinkElementControl.ElementSize, false, loopbackMeasurement);
                }
                #endregion Build for Element
            }
        }

        /// <summary>
        /// Maps one element's SpanInfo to a position painter. Event size tests the PositionA and
        /// PositionB bits. Other sizes first test the loop bits when loopbackMeasurement is true,
        /// then the position bits. When forElements is true, a B-only element gets a painter only
        /// if elementNumber is not -1; otherwise NoPosition is returned.
        /// </summary>
        private IPosition GetFiberPosition(IBaseElement otdrEvent, int elementNumber, ElementSize elementSize , bool forElements, bool loopbackMeasurement)
        {
            // Returned as is when no bit matches, including when SpanInfo has none of the tested
            // bits.
            IPosition position = PainterPooling.AcquireReusablePainter<NoPosition>();
            if (elementSize == ElementSize.Event)
            {
                #region Event
                // IElement selects PositionA and PositionB; other element types get the LinearView
                // painters below.
                if (otdrEvent is IElement)
                {
                    #region Head
                    if ((otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        position = PainterPooling.AcquireReusablePainter<PositionAB>();
                    }
                    else if ((otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    {
                        position = PainterPooling.AcquireReusablePainter<PositionA>();
                    }
                    else if ((otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        // Example: with forElements true, elementNumber -1 and SpanInfo PositionB
                        // alone, NoPosition is returned; with elementNumber 3 the result is
                        // PositionB.
                        if (forElements)
                        {
                            if (elementNumber != -1)
                            {
                                position = PainterPooling.AcquireReusablePainter<PositionB>();
                            }
                        }
                        else
                        {
                            position = PainterPooling.AcquireReusablePainter<PositionB>();
                        }
                    }
                    #endregion Head
                }
                else
                {
                    #region Non-Head
                    // Same bit tests as the IElement case; only the A and B painter types differ.
                    if ((otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        position = PainterPooling.AcquireReusablePainter<PositionAB>();
                    }
                    else if ((otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    {
                        position = PainterPooling.AcquireReusablePainter<LinearViewPositionA>();
                    }
                    else if ((otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        // The same forElements and elementNumber guard applies to the B-only
                        // LinearView painter.
                        if (forElements)
                        {
                            if (elementNumber != -1)
                            {
                                position = PainterPooling.AcquireReusablePainter<LinearViewPositionB>();
                            }
                        }
                        else
                        {
                            position = PainterPooling.AcquireReusablePainter<LinearViewPositionB>();
                        }
                    }
                    #endregion Non-Head
                }
                #endregion Event
            }
            else
            {
                #region Fiber
                // Loop bits are read only when loopbackMeasurement is true; otherwise this whole
                // block is skipped.
                if (loopbackMeasurement)
                {
                    #region Loop
                    // Both loop bits give FiberLoopAB. Otherwise one loop bit picks FiberLoopA or
                    // FiberLoopB, in that order.
                    if ((otdrEvent.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA && (otdrEvent.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB)
                    {
                        position = PainterPooling.AcquireReusablePainter<FiberLoopAB>();
                    }
                    else if ((otdrEvent.SpanInfo & SpanInfo.LoopA) == SpanInfo.LoopA)
                    {
                        position = PainterPooling.AcquireReusablePainter<FiberLoopA>();
                    }
                    else if ((otdrEvent.SpanInfo & SpanInfo.LoopB) == SpanInfo.LoopB)
                    {
                        position = PainterPooling.AcquireReusablePainter<FiberLoopB>();
                    }
                    #endregion Loop
                }
                // This test runs whether or not the loop block matched. When any PositionA or
                // PositionB bit is set, it replaces a loop painter chosen above, so a loop painter
                // is returned only when neither position bit is present (or, for a B-only element,
                // when the forElements guard blocks the B painter).
                if (otdrEvent is IElement)
                {
                    #region Head
                    // Both position bits yield FiberPositionAB before the single-bit tests are
                    // reached.
                    if ((otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        position = PainterPooling.AcquireReusablePainter<FiberPositionAB>();
                    }
                    else if (otdrEvent.SpanInfo == SpanInfo.PositionA || (otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    {
                        position = PainterPooling.AcquireReusablePainter<FiberPositionA>();
                    }
                    else if (otdrEvent.SpanInfo == SpanInfo.PositionB || (otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        if (forElements)
                        {
                            if (elementNumber != -1)
                            {
                                position = PainterPooling.AcquireReusablePainter<FiberPositionB>();
                            }
                        }
                        else
                        {
                            position = PainterPooling.AcquireReusablePainter<FiberPositionB>();
                        }
                    }
                    #endregion Head
                }
                else
                {
                    #region Non-Head
                    // Non-IElement types get LinearViewFiberPositionA/B, while both bits still
                    // give the shared FiberPositionAB.
                    if ((otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA && (otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        position = PainterPooling.AcquireReusablePainter<FiberPositionAB>();
                    }
                    else if (otdrEvent.SpanInfo == SpanInfo.PositionA || (otdrEvent.SpanInfo & SpanInfo.PositionA) == SpanInfo.PositionA)
                    {
                        position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionA>();
                    }
                    else if (otdrEvent.SpanInfo == SpanInfo.PositionB || (otdrEvent.SpanInfo & SpanInfo.PositionB) == SpanInfo.PositionB)
                    {
                        if (forElements)
                        {
                            if (elementNumber != -1)
                            {
                                position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionB>();
                            }
                        }
                        else
                        {
                            position = PainterPooling.AcquireReusablePainter<LinearViewFiberPositionB>();
                        }
                    }
                    #endregion Non-Head
                }
                #endregion Fiber
            }
            return position;
        }

        /// <summary>
        /// Sets VerdictPainter: VerdictPainter for Event size and FiberVerdictPainter for any other
        /// size, the same for a list and for a single element. An empty list, or no list and no
        /// element, leaves the painter unchanged.
        /// </summary>
        public void BuildVerdict()
        {
            var elements = LinkElementControl.Elements;
            if (elements != null)
            {
                #region Build for Elements
                if (!elements.IsEmpty)
                {
                    // Neither the target nor the element contents affect the verdict painter; only
                    // ElementSize does.
                    if (LinkElementControl.ElementSize == ElementSize.Event)
                    {
                        LinkElementControl.VerdictPainter = PainterPooling.AcquireReusablePainter<VerdictPainter>();
                    }
                    else
                    {
                        LinkElementControl.VerdictPainter = PainterPooling.AcquireReusablePainter<FiberVerdictPainter>();
                    }
                }
                #endregion Build for Elements
            }
            else
            {
                #region Build for Element
                if (LinkElementControl.Element != null)
                {
                    if (LinkElementControl.ElementSize == ElementSize.Event)
                    {
                        LinkElementControl.VerdictPainter = PainterPooling.AcquireReusablePainter<VerdictPainter>();
                    }
                    else
                    {
                        LinkElementControl.VerdictPainter = PainterPooling.AcquireReusablePainter<FiberVerdictPainter>();
                    }
                }
                #endregion Build for Element
            }
        }

        /// <summary>
        /// Sets ZOrderPainter. It is reset to NoZOrder first, so it stays NoZOrder when
        /// ShowElementOccurence is false or when no case below applies.
        /// </summary>
        public void BuildZOrder()
        {
            LinkElementControl.ZOrderPainter = PainterPooling.AcquireReusablePainter<NoZOrder>();
            if (LinkElementControl.ShowElementOccurence)
            {
                #region ShowElementOccurence
                var elements = LinkElementControl.Elements;
                if (elements != null)
                {
                    #region Build for Elements
                    if (!elements.IsEmpty)
                    {
                        // With a target, the element count and the pair count are both passed,
                        // even for a one-element list. Example: three elements and two pairs give
                        // new ZOrder(3, 2), or FiberZOrder(3, 2) for a non-Event size.
                        if (LinkElementControl.TargetMultiMeasurement != null)
                        {
                            if (LinkElementControl.ElementSize == ElementSize.Event)
                            {
                                // Z-order painters are built with new because their constructors
                                // take counts, unlike the argument-free pooled painters used
                                // elsewhere.
                                LinkElementControl.ZOrderPainter = new ZOrder(elements.Count, LinkElementControl.TargetMultiMeasurement.MeasurementPairs.Count);
                            }
                            else
                            {
                                LinkElementControl.ZOrderPainter = new FiberZOrder(elements.Count, LinkElementControl.TargetMultiMeasurement.MeasurementPairs.Count);
                            }
                        }
                        else
                        {
                            // Without a target, a one-element list keeps NoZOrder; two or more
                            // elements get a painter built from the count alone.
                            if (elements.Count > 1)
                            {
                                if (LinkElementControl.ElementSize == ElementSize.Event)
                                {
                                    LinkElementControl.ZOrderPainter = new ZOrder(elements.Count);
                                }
                                else
                                {
                                    LinkElementControl.ZOrderPainter = new FiberZOrder(elements.Count);
                                }
                            }
                        }
                    }
                    #endregion Build for Elements
                }
                else
                {
                    #region Build for Element
                    // For a lone element, only Event size gets a painter, and that painter is
                    // FiberZOrder(1); other sizes keep NoZOrder.
                    if (LinkElementControl.Element != null)
                    {
                        if (LinkElementControl.ElementSize == ElementSize.Event)
                        {
                            LinkElementControl.ZOrderPainter = new FiberZOrder(1);
                        }
                    }
                    #endregion Build for Element
                }
                #endregion ShowElementOccurence
            }
        }

        /// <summary>
        /// Design runs on the control with whatever painters the Build methods have set so far. The
        /// instance held in the field is then returned, not a new one.
        /// </summary>
        public LinkElementControl GetLinkElement()
        {
            LinkElementControl.Design();
            return LinkElementControl;
        }
        #endregion IElementBuilder Members

        #region Constructor
        /// <summary>
        /// Leaves LinkElementControl null, so the field must be set before any Build method or
        /// GetLinkElement runs.
        /// </summary>
        public LinkElementBuilder()
        { }

        /// <summary>
        /// List constructor with no target or ElementSize argument; the arguments are passed
        /// unchanged and in the same order to the matching LinkElementControl constructor.
        /// </summary>
        public LinkElementBuilder(ElementList elements,
                                bool selected,
                                Unit distanceUnit,
                                bool showPosition,
                                bool isAllLinkElementsReverted,
                                bool showElementNumber)
        {
            LinkElementControl = new LinkElementControl(elements, 
                                                        selected, 
                                                        distanceUnit, 
                                                        showPosition,
                                                        isAllLinkElementsReverted,
                                                        showElementNumber);
        }

        /// <summary>
        /// Target plus list, with the display size, occurrence flag and background colour passed
        /// through unchanged.
        /// </summary>
        public LinkElementBuilder(LinkViewData.ITargtetMultiMeasurement targetMultiMeasurement,
                                ElementList elements,
                                bool selected,
                                Unit distanceUnit,
                                ElementSize displaySize,
                                bool showElementNumber,
                                bool showElementOccurence,
                                Color backGroundColor)
        {
            LinkElementControl = new LinkElementControl(targetMultiMeasurement,
                                                        elements,
                                                        selected, 
                                                        distanceUnit,
                                                        displaySize,
                                                        showElementNumber,
                                                        showElementOccurence,
                                                        backGroundColor);
        }

        /// <summary>
        /// Adds the expansion settings (required flag, width, previous-expanded flag) and the
        /// merged-position direction to the previous overload's arguments.
        /// </summary>
        public LinkElementBuilder(LinkViewData.ITargtetMultiMeasurement targetMultiMeasurement,
                                ElementList elements,
                                bool selected,
                                Unit distanceUnit,
                                ElementSize displaySize,
                                bool showElementNumber,
                                bool showElementOccurence,
                                bool expansionRequired,
                                int expansionWidth,
                                bool previousExpanded,
                                Direction displayMergedPosition,
                                Color backGroundColor)
        {
            LinkElementControl = new LinkElementControl(targetMultiMeasurement,
                                                        elements,
                                                        selected,
                                                        distanceUnit,
                                                        displaySize,
                                                        showElementNumber,
                                                        showElementOccurence,
                                                        expansionRequired,
                                                        expansionWidth,
                                                        previousExpanded,
                                                        displayMergedPosition,
                                                        backGroundColor);
        }

        /// <summary>
        /// Same as the previous overload plus displayElementPosition, which sits after
        /// showElementNumber both here and in the control's argument list; keep that order when
        /// editing either list.
        /// </summary>
        public LinkElementBuilder(LinkViewData.ITargtetMultiMeasurement targetMultiMeasurement,
                                ElementList elements,
                                bool selected,
                                Unit distanceUnit,
                                ElementSize displaySize,
                                bool showElementNumber,
                                bool displayElementPosition,
                                bool showElementOccurence,
                                bool expansionRequired,
                                int expansionWidth,
                                bool previousExpanded,
                                Direction displayMergedPosition,
                                Color backGroundColor)
        {
            LinkElementControl = new LinkElementControl(targetMultiMeasurement,
                                                        elements,
                                                        selected,
                                                        distanceUnit,
                                                        displaySize,
                                                        showElementNumber,
                                                        displayElementPosition,
                                                        showElementOccurence,
                                                        expansionRequired,
                                                        expansionWidth,
                                                        previousExpanded,
                                                        displayMergedPosition,
                                                        backGroundColor);
        }

        /// <summary>
        /// Single-element constructor. The control gets an IBaseElement instead of an ElementList
        /// and no element-number, occurrence or colour arguments. The Build methods take their
        /// single-element paths only when the control's Elements is null.
        /// </summary>
        public LinkElementBuilder(LinkViewData.ITargtetMultiMeasurement targetMultiMeasurement,
                                LinkViewData.IBaseElement element,
                                bool selected,
                                Unit distanceUnit,
                                ElementSize displaySize,
                                bool displayElementPosition,
                                bool expansionRequired,
                                int expansionWidth,
                                bool previousExpanded,
                                Direction displayMergedPosition)
        {
            LinkElementControl = new LinkElementControl(targetMultiMeasurement,
                                                        element,
                                                        selected,
                                                        distanceUnit,
                                                        displaySize,
                                                        displayElementPosition,
                                                        expansionRequired,
                                                        expansionWidth,
                                                        previousExpanded,
                                                        displayMergedPosition);
        }
        #endregion Constructor
    }
}
