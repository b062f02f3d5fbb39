/*
 * Lays out a region's top-level blocks as a series of spans, each placed below the previous one at
 * a running offset. The blocks move from the region into a pending list. Each pass builds a span
 * from the front of that list, estimates the space before it with a cloned resolver, and formats
 * it against the room left. If the resolved space differs from the estimate, the span is
 * positioned and formatted again. Kept blocks go back to the region's list in order; blocks that
 * do not fit, plus all still pending, go to the caller's overflow list.
 */
using System;

internal partial class BlockLayoutManager : AreaPositionCalculator, ILayoutable
{
  /// <summary>
  /// layout relies on region being an AreaRegion; for any other region the as-cast leaves
  /// areaRegion null.
  /// </summary>
  public BlockLayoutManager(RegionArea region, PdfWriter rc) : base(region,rc)
    { areaRegion = region as AreaRegion; }

  public void layout(XmlContext context, VisitableList overflow)
    { VisitableList blocks = areaRegion.getTopLevelBlocks();
      // An empty region returns at once and leaves overflow untouched.
      if (blocks.Count == 0)
        { return; }
      PdfWriter rc = GetPageContext();
      LayoutState state = new LayoutState(rc, areaRegion.getFootnoteRegion());
      Orientation regionOrientation = areaRegion.absoluteOrientation;
      int regionExtent = areaRegion.getBlockEndPosition();

      // The region's list is copied and cleared so that it can be refilled with only the blocks
      // the spans actually keep.
      VisitableList pending = new VisitableList(blocks);
      blocks.Clear();

      // Shared space resolver for the whole region. Each span gets a clone for its estimate, while
      // spacing itself accumulates the real results.
      SpaceResolver spacing = new SpaceResolver();
      spacing.collapsesSpace = true;
      spacing.hasPendingBreak = true;
      spacing.nestingLevel = 1;

      bool sequenceEnds = false;
      int offset = 0;
      VisitableList spans = new VisitableList();
      FormattingObject parent = null;
      SpanAreaBase previousSpan = null;
      bool overflowed = false;
      while (!overflowed && !sequenceEnds && pending.Size() > 0)
        { BlockBox first = (BlockBox) pending.PeekFirst();
          if (parent == null)
            { parent = first.getParent (); }
          SpanAreaBase span = SpanLayoutFactory.CreateSpanArea (rc, first);
          // Takes this span's blocks from the front of pending; sequenceEnds becomes true when the span ends the
          // sequence (e.g. a forced break).
          sequenceEnds = span.takeBlocks (pending);
          // A clone is used for the first estimate of the space before the span, so this trial
          // does not disturb spacing.
          SpaceResolver estimate = (SpaceResolver) spacing.Clone ();
          if (previousSpan != null)
            { estimate.Resolve (previousSpan.getLastBlock(), span.GetFirstBlock()); }
          else
            { estimate.Resolve (null, span.GetFirstBlock()); }
          int estimatedSpace = estimate.resolvedSpace;
          span.spaceAfter = estimatedSpace;
          spans.AddItem ((Object) span);

          span.setParent (areaRegion);
          span.setParent (parent);

          AreaPositionCalculator.positionChild (state, areaRegion.absoluteOrientation, areaRegion, areaRegion, span, offset, 1);
          span.inheritPropertiesFrom (span);

          // Room left for the span's content: an extent of 1000, an offset of 300 and an estimated
          // space of 12 give 688.
          int room = regionExtent - offset - estimatedSpace;
          span.setSpanCount (room);
          VisitableList spanOverflow = new VisitableList ();
          SpaceResolver nested = spacing.CreateNested (span);
          bool moreFollow = pending.Size() > 0;
          // When sequenceEnds is set, nothing may follow this span in the region, so it is formatted as the
          // last one.
          if (sequenceEnds)
            { moreFollow = false; }
          // A true result counts as overflow, and the blocks in spanOverflow are then handed to
          // the caller.
          overflowed = span.formatAndSplit (state, areaRegion, int.MaxValue, false, nested, spanOverflow, moreFollow);
          spacing.ApplySpaceAfter (state.Context, nested, span);
          // The real space is resolved on the shared resolver from the blocks as formatted, so the
          // result carries over to the next span.
          if (previousSpan != null)
            { spacing.Resolve (previousSpan.getLargestLastBlockAfterFormatting(), span.getLargestFirstBlockAfterFormatting()); }
          else
            { spacing.Resolve (null, span.getLargestFirstBlockAfterFormatting()); }
          int actualSpace = spacing.resolvedSpace;
          // On a mismatch the span is redone; with an estimate of 12 and an actual space of 20,
          // the room shrinks from 688 to 680.
          if (actualSpace != estimatedSpace)
            { span.spaceAfter = actualSpace;
              AreaPositionCalculator.positionChild (state, areaRegion.absoluteOrientation, areaRegion, areaRegion, span, offset, 1);

              span.setSpanCount (room + estimatedSpace - actualSpace);
              // Blocks pushed out by the first pass are put back before reformatting, and
              // spanOverflow is emptied so they are not reported twice.
              if (overflowed)
                { span.GetBlocks().AddAll (spanOverflow); 
                  spanOverflow.Clear();
                }
              overflowed = span.formatAndSplit (state, areaRegion, int.MaxValue, false, nested, spanOverflow, moreFollow);
              spacing.ApplySpaceAfter (state.Context, nested, span);
            }
          span.inheritPropertiesFrom (parent);
          ((FormattingObject) span).recalcBpdIfUnlocked (state.Context);
          int extent = 0;
          // The span's extent is its blockSize when its orientation agrees with the region's;
          // otherwise it is its startOffset after a recalculation with rc.
          if (ReferenceOrientationHelper.AreAligned (regionOrientation, span.absoluteOrientation))
            { extent = span.blockSize; }
          else
            { ((FormattingObject) span).recalcBpdIfUnlocked (rc);
              extent = span.startOffset;
            }
          previousSpan = span;
          blocks.AddAll (span.GetBlocks());
          // The next span starts after this span's space, extent and inner start.
          offset += span.spaceAfter;
          offset += extent;
          offset += span.innerStart;
          // Overflow keeps document order: the span's leftovers come first, then the untouched
          // pending blocks.
          if (overflowed)
            { overflow.AddAll (spanOverflow); }
          if (sequenceEnds || overflowed)
            { overflow.AddAll (pending);
              break;
            }
      }
      // This runs only after every span is laid out, so column reversal sees the final spans.
      if (this.IsRightToLeft() && spans != null)
        { foreach (SpanAreaBase laidOut in spans)
            { laidOut.reverseColumnsforRTL (rc, areaRegion); }
        }
    }

  /// <summary>
  /// True when the region's property with id 219 reads "rl-tb"; any other value counts as
  /// left-to-right.
  /// </summary>
  private bool IsRightToLeft()
  { return "rl-tb".Equals(areaRegion.getProperty (219).getString (areaRegion));
  }
}
