using System;

/// <summary>
/// Lays out the region's top-level blocks span by span, stacking them in the block direction, and
/// moves whatever does not fit into overflow.
/// </summary>
internal partial class BlockLayoutManager : AreaPositionCalculator, ILayoutable
{
  public BlockLayoutManager(RegionArea region, PdfWriter rc) : base(region,rc)
    { blz = region as AreaRegion; }

  /// <summary>
  /// The region's block list is emptied and rebuilt from the spans actually formatted; unplaced
  /// blocks go to overflow.
  /// </summary>
  public void layout(XmlContext context, VisitableList overflow)
    { VisitableList a = blz.getTopLevelBlocks();
      if (a.Count == 0)
        { return; }
      PdfWriter b = GetPageContext();
      LayoutState c = new LayoutState(b, blz.getFootnoteRegion());
      Orientation d = blz.dl;
      int e = blz.getAncestorRegion();

      VisitableList f = new VisitableList(a);
      a.Clear();

      // Shared space resolver for the whole region. Each span gets a clone for its estimate, while
      // h itself accumulates the real results.
      SpaceResolver h = new SpaceResolver();
      h.collapsesSpace = true;
      h.hasPendingBreak = true;
      h.nestingLevel = 1;

      bool n = false;
      int o = 0;
      VisitableList p = new VisitableList();
      FormattingObject s = null;
      SpanAreaBase t = null;
      bool u = false;
      while (!u && !n && f.Size() > 0)
        { BlockBox bs = (BlockBox) f.PeekFirst();
          if (s == null)
            { s = bs.getParent (); }
          SpanAreaBase x = SpanLayoutFactory.CreateSpanArea (b, bs);
          // Takes this span's blocks from the front of f; n becomes true when the span ends the
          // sequence (e.g. a forced break).
          n = x.inheritFromCollection (f);
          // A clone is used for the first estimate of the space before the span, so this trial
          // does not disturb h.
          SpaceResolver y = (SpaceResolver) h.Clone ();
          if (t != null)
            { y.Resolve (t.getAncestorSpan(), x.GetFirstBlock()); }
          else
            { y.Resolve (null, x.GetFirstBlock()); }
          int ah = y.resolvedSpace;
          x.spaceAfter = ah;
          p.AddItem ((Object) x);

          x.setParent (blz);
          x.setParent (s);

          AreaPositionCalculator.positionChild (c, blz.dl, blz, blz, x, o, 1);
          x.inheritPropertiesFrom (x);

          // Block-progression space left for this span: the region extent minus what is already
          // used and minus the estimated space before it.
          int at = e - o - ah;
          x.shouldKeepTogether (at);
          VisitableList av = new VisitableList ();
          SpaceResolver aw = h.CreateNested (x);
          bool ax = f.Size() > 0;
          // When n is set, nothing may follow this span in the region, so it is formatted as the
          // last one.
          if (n)
            { ax = false; }
          u = x.formatAndSplit (c, blz, int.MaxValue, false, aw, av, ax);
          h.ApplySpaceAfter (c.Context, aw, x);
          if (t != null)
            { h.Resolve (t.getLargestLastBlockAfterFormatting(), x.getLargestFirstBlockAfterFormatting()); }
          else
            { h.Resolve (null, x.getLargestFirstBlockAfterFormatting()); }
          int ay = h.resolvedSpace;
          // When the space resolved after formatting differs from the estimate, the span is
          // repositioned and formatted again with the corrected available space. Any overflow is
          // merged back first so the second pass sees all of the content.
          if (ay != ah)
            { x.spaceAfter = ay;
              AreaPositionCalculator.positionChild (c, blz.dl, blz, blz, x, o, 1);

              x.shouldKeepTogether (at + ah - ay);
              if (u)
                { x.GetBlocks().AddAll (av); 
                  av.Clear();
                }
              u = x.formatAndSplit (c, blz, int.MaxValue, false, aw, av, ax);
              h.ApplySpaceAfter (c.Context, aw, x);
            }
          x.inheritPropertiesFrom (s);
          ((FormattingObject) x).recalcBpdIfUnlocked (c.Context);
          int az = 0;
          // Uses the block size when the span's orientation matches the region's; otherwise the
          // extent along the region's axis is its start offset.
          if (ReferenceOrientationHelper.AreAligned (d, x.dl))
            { az = x.blockSize; }
          else
            { ((FormattingObject) x).recalcBpdIfUnlocked (b);
              az = x.startOffset;
            }
          t = x;
          a.AddAll (x.GetBlocks());
          o += x.spaceAfter;
          o += az;
          o += x.innerStart;
          if (u)
            { overflow.AddAll (av); }
          // Stops at the first overflow or at the end of the sequence; the remaining blocks carry
          // over to overflow.
          if (n || u)
            { overflow.AddAll (f);
              break;
            }
      }
      // Only spans that were actually laid out in this pass are mirrored.
      if (this.IsRightToLeft() && p != null)
        { foreach (SpanAreaBase ah in p)
            { ah.reverseColumnsforRTL (b, blz); }
        }
    }

  /// <summary>
  /// Property 219 is compared against "rl-tb"; any other value counts as left-to-right.
  /// </summary>
  private bool IsRightToLeft()
  { bool a = "rl-tb".Equals(blz.getProperty (219).getString (blz));
    return a;
  }
}
