/*
 * Collects the content of one block line as two ordered lists: text nodes and inline text runs.
 * startOffset is kept as the running inline width of what has been added. Each add or prepend adds
 * the child's startOffset to it (the two inline-run adders only when positive) and ORs the child's
 * dynamic-content flag into the block's. The whitespace removal methods subtract the width of
 * whatever they drop. Once the line is filled, FinishLine rebuilds startOffset with
 * RecalculateInlineWidth and aligns the line, either by moving orderIndex or by adjusting the
 * whitespace runs. Visiting, offsetting and table sizing work mainly on the inline runs, and fall
 * back to text nodes only where a method says so.
 */
using System;

/// <summary>
/// A block area holding text areas and inline areas.
/// </summary>
internal class BlockArea2 : ContentNode, IBlockLevelNode, IDepthEstimable, ICloneable, IWriterProvider, IVisitable
{
   /// <summary>
   /// Inline start position of the line. FinishLine counts it as used space when measuring the
   /// line, and adds the free space to it for center, end, right and right-to-left left alignment.
   /// </summary>
   private int orderIndex;
   private bool spansAllColumns;
   private bool preserveWhiteSpace;
   /// <summary>
   /// Only this flag of the pair is read in this class: FinishLine treats it as the signal that the
   /// last-line alignment rules apply.
   /// </summary>
   private bool preserveLinefeeds;
   protected bool keepWithNext;
   /// <summary>
   /// Text nodes and inline runs are kept apart. Whitespace removal, alignment, offsets and
   /// visiting act on the runs, while leading-space trimming, line-break removal and character
   /// counting act on the text nodes.
   /// </summary>
   private VisitableList textAreas = new VisitableList();
   private VisitableList inlineAreas = new VisitableList();

   // ---------------------------------------------------------------------
   public BlockArea2(PdfWriter rc)
      : base(rc)
   {
   }

   // ---------------------------------------------------------------------
   public VisitableList GetInlineAreas()
   {
      return inlineAreas;
   }

   /// <summary>
   /// Swaps in the given list as is: the runs are not reparented, and neither startOffset nor the
   /// dynamic flag is recomputed.
   /// </summary>
   public void setInlineAreas(VisitableList list)
   {
      inlineAreas = list;
   }

   // ---------------------------------------------------------------------
   public override object Clone()
   {
      // The base clone copies fields, so both lists are replaced with their own clones; adding to
      // or removing from the copy's lists then leaves this block's lists unchanged.
      BlockArea2 copy = (BlockArea2)base.Clone();
      if (textAreas != null)
      {
         copy.textAreas = (VisitableList)textAreas.Clone();
      }
      if (inlineAreas != null)
      {
         copy.inlineAreas = (VisitableList)inlineAreas.Clone();
      }
      return copy;
   }

   // ---------------------------------------------------------------------
   public bool isAbsolutelyPositioned()
   {
      return false;
   }

   public void SetPreserveFlags(bool whiteSpace, bool linefeeds)
   {
      preserveWhiteSpace = whiteSpace;
      preserveLinefeeds = linefeeds;
   }

   // ---------------------------------------------------------------------
   public void AddTextArea(TextNode text)
   {
      // Null is ignored. The text's startOffset is added even when it is zero or negative, unlike
      // in the inline-run adders.
      if (text != null)
      {
         textAreas.Add(text);
         startOffset += text.startOffset;
         setHasDynamicContent(getHasDynamicContent() || text.getHasDynamicContent());
      }
   }

   // ---------------------------------------------------------------------
   public void AddInlineArea(TextRun run)
   {
      if (run != null)
      {
         // The run gets this block as parent and the block's current reference orientation as its
         // container; a later orientation change reaches it only through
         // calculateTraitsRecursively.
         run.setParent(this);
         inlineAreas.AddItem(run);
         // Only a positive run width grows startOffset, so a zero or negative width leaves the
         // line width unchanged.
         if (run.startOffset > 0)
         {
            startOffset += run.startOffset;
         }
         // Once the block is dynamic it stays so; otherwise it takes the run's flag, which amounts
         // to an OR of the two.
         bool hasDynamic = getHasDynamicContent();
         if (!hasDynamic)
         {
            setHasDynamicContent(run.getHasDynamicContent());
         }
         run.setContainer(referenceOrientation);
      }
   }

   // ---------------------------------------------------------------------
   public void AppendInlineArea(TextRun run)
   {
      // Takes the same steps as AddInlineArea, with the run going to the end of the list.
      if (run != null)
      {
         run.setParent(this);
         inlineAreas.AddItem(run);
         if (run.startOffset > 0)
         {
            startOffset += run.startOffset;
         }
         bool hasDynamic = getHasDynamicContent();
         if (!hasDynamic)
         {
            setHasDynamicContent(run.getHasDynamicContent());
         }
         run.setContainer(referenceOrientation);
      }
   }

   // ---------------------------------------------------------------------
   public void PrependInlineArea(TextRun run)
   {
      if (run != null)
      {
         run.setParent(this);
         // Inserted at index 0 so it becomes the first run; its width is added even when not
         // positive.
         inlineAreas.Insert(0, run);
         startOffset += run.startOffset;
         setHasDynamicContent(getHasDynamicContent() || run.getHasDynamicContent());
         run.setContainer(referenceOrientation);
      }
   }

   // ---------------------------------------------------------------------
   public void PrependTextArea(TextNode text)
   {
      if (text != null)
      {
         // Same bookkeeping as AddTextArea, but the node goes to the front of the list.
         textAreas.Insert(0, text);
         startOffset += text.startOffset;
         setHasDynamicContent(getHasDynamicContent() || text.getHasDynamicContent());
      }
   }

   // ---------------------------------------------------------------------
   public BlockArea2 AddText(string text)
   {
      // A null string adds nothing; the block itself is returned in both cases so calls can be
      // chained.
      if (text != null)
      {
         TextNode node = new TextNode(context);
         node.SetText(text);
         AddTextArea(node);
      }
      return this;
   }

   // ---------------------------------------------------------------------
   public VisitableList getTextAreas()
   {
      return textAreas;
   }

   public bool IsTextAreasEmpty()
   {
      return textAreas.IsEmpty();
   }

   public bool IsInlineAreasEmpty()
   {
      // A null list counts as empty.
      return inlineAreas == null || inlineAreas.Size() == 0;
   }

   // ---------------------------------------------------------------------
   public void RemoveTrailingSpaceArea()
   {
      if (inlineAreas.IsEmpty() || inlineAreas.Count == 0)
      {
         return;
      }
      // Only the last run is checked, so at most one trailing whitespace run goes;
      // removeTrailingWhitespace removes every trailing one.
      RemoveWhiteSpaceAreaAt(inlineAreas.Count - 1);
   }

   // ---------------------------------------------------------------------
   private void RemoveWhiteSpaceAreaAt(int index)
   {
      // An index past the end is a no-op.
      if (inlineAreas.IsEmpty() || index >= inlineAreas.Count)
      {
         return;
      }
      TextRun run = (TextRun)inlineAreas[index];
      // Only PdfWhitespaceElement runs are removed, and their width comes off startOffset so the
      // stored line width stays in step with the list.
      if (run is PdfWhitespaceElement)
      {
         startOffset -= run.startOffset;
         inlineAreas.RemoveAt(index);
      }
   }

   // ---------------------------------------------------------------------
   public void RemoveLeadingSpaceArea()
   {
      RemoveWhiteSpaceAreaAt(0);
   }

   // ---------------------------------------------------------------------
   public float GetLastInlineSize()
   {
      // With no runs, the block's own property 66 in points is returned; otherwise the font size
      // of the last run.
      if (inlineAreas.IsEmpty() || inlineAreas.Count == 0)
      {
         return getProperty(66).getPts(this);
      }
      TextRun last = (TextRun)inlineAreas.PeekLast();
      return last.GetFontSize();
   }

   // ---------------------------------------------------------------------
   public void setKeepWithNext(bool value)
   {
      keepWithNext = value;
   }

   // ---------------------------------------------------------------------
   public int RecalculateInlineWidth()
   {
      // Rebuilt from scratch rather than adjusted. Runs of width 3000, 500 and 4000 give
      // startOffset 7500, replacing whatever the adders had accumulated.
      startOffset = 0;
      foreach (TextRun run in inlineAreas)
      {
         startOffset += run.recalculateWidth();
      }
      return startOffset;
   }

   // ---------------------------------------------------------------------
   public void TrimLeadingSpaces()
   {
      // Only the first text node is trimmed; later nodes keep their leading spaces.
      if (textAreas.IsEmpty())
      {
         return;
      }
      TextNode first = (TextNode)textAreas.PeekFirst();
      first.TrimLeadingSpaces();
   }

   // ---------------------------------------------------------------------
   public void removeTrailingLineBreaks()
   {
      // Stops with one text node left, so a block made only of line breaks keeps its first one.
      while (textAreas.Count > 1 && textAreas.PeekLast() is LineBreakElement)
      {
         textAreas.RemoveAt(textAreas.Count - 1);
      }
   }

   // ---------------------------------------------------------------------
   public void removeTrailingWhitespace()
   {
      if (inlineAreas == null || inlineAreas.IsEmpty())
      {
         return;
      }
      // Peels whitespace runs off the end, subtracting each width from startOffset, until a
      // non-whitespace run is last or the list is empty.
      while (!inlineAreas.IsEmpty())
      {
         TextRun last = (TextRun)inlineAreas.PeekLast();
         if (!(last is PdfWhitespaceElement))
         {
            return;
         }
         startOffset -= last.startOffset;
         inlineAreas.RemoveAt(inlineAreas.Count - 1);
      }
   }

   // ---------------------------------------------------------------------
   public bool GetKeepWithNext()
   {
      return keepWithNext;
   }

   public int GetTextAreaCount()
   {
      if (textAreas == null)
      {
         return 0;
      }
      return textAreas.Count;
   }

   public int GetInlineAreaCount()
   {
      if (inlineAreas == null)
      {
         return 0;
      }
      return inlineAreas.Count;
   }

   public TextRun GetLastInlineArea()
   {
      if (inlineAreas == null || inlineAreas.Count == 0)
      {
         return null;
      }
      return (TextRun)inlineAreas.PeekLast();
   }

   // ---------------------------------------------------------------------
   public void calculateTraitsRecursively(PdfWriter rc, Orientation orientation)
   {
      // Sets this block's own container orientation first. Each text node then derives its
      // orientation from the same value, and each run receives the value directly.
      base.setContainer(orientation);
      foreach (TextNode text in textAreas)
      {
         text.referenceOrientation = text.applyReferenceOrientation(orientation);
      }
      if (inlineAreas != null)
      {
         foreach (TextRun run in inlineAreas)
         {
            run.setContainer(orientation);
         }
      }
   }

   // ---------------------------------------------------------------------
   public bool ContainsSpecialArea()
   {
      if (inlineAreas.IsEmpty())
      {
         return false;
      }
      // True as soon as any run implements IDynamicMarker.
      for (int i = 0; i < inlineAreas.Count; i++)
      {
         if (inlineAreas[i] is IDynamicMarker)
         {
            return true;
         }
      }
      return false;
   }

   // ---------------------------------------------------------------------
   public int CountWhiteSpace()
   {
      // Counts runs that report isWhiteSpace; FinishLine divides the free space by this count for
      // justify.
      int count = 0;
      foreach (TextRun run in inlineAreas)
      {
         if (run.isWhiteSpace())
         {
            count++;
         }
      }
      return count;
   }

   /// <summary>
   /// Every whitespace run has its last character changed by the same amount; FinishLine passes the
   /// negated per-space share.
   /// </summary>
   public void AdjustWhiteSpace(int amount)
   {
      foreach (TextRun run in inlineAreas)
      {
         if (run.isWhiteSpace())
         {
            run.ShrinkLastCharacter(amount);
         }
      }
   }

   // ---------------------------------------------------------------------
   public override void dumpPosition()
   {
      VisitableList inlines = GetInlineAreas();
      // Inline runs take precedence: text nodes are dumped only when there are no runs.
      if (inlines != null && inlines.Count > 0)
      {
         foreach (FormattingObject area in inlineAreas)
         {
            area.dumpPosition();
         }
      }
      else
      {
         VisitableList texts = getTextAreas();
         if (texts != null)
         {
            foreach (FormattingObject area in textAreas)
            {
               area.dumpPosition();
            }
         }
      }
   }

   // ---------------------------------------------------------------------
   public bool EndsAtOrBefore(int position)
   {
      // For example, a blockSize of 12000 ends at or before position 12000 but not before 11999.
      return blockSize <= position;
   }

   public override void offsetChildren(int x, int y)
   {
      // Only inline runs are moved; text nodes keep their positions.
      foreach (TextRun run in inlineAreas)
      {
         run.offsetBy(x, y);
      }
   }

   public int getEstimatedDepth()
   {
      // The estimate is property 66 in millipoints, not a sum over children.
      return getProperty(66).getMps(this);
   }

   // ---------------------------------------------------------------------
   public int GetEstimatedCharCount()
   {
      int count = 0;
      if (textAreas != null)
      {
         // Sums each text node's estimate. Inline runs are not counted, so a block with no text
         // nodes gives 0.
         foreach (TextNode text in textAreas)
         {
            count += text.getEstimatedCharCount();
         }
      }
      return count;
   }

   public bool canBeSplit(PageLayoutState context)
   {
      return false;
   }

   // ---------------------------------------------------------------------
   public void inheritPropertiesFrom(FormattingObject container)
   {
      if (inlineAreas != null)
      {
         foreach (TextRun run in inlineAreas)
         {
            // Each alignment-adjustable run receives the container's xEnd as its specified length;
            // other runs are left alone.
            if (run is AlignmentAdjustable)
            {
               AlignmentAdjustable adjustable = (AlignmentAdjustable)run;
               adjustable.SetSpecifiedLength(container.xEnd);
            }
         }
      }
   }

   public void ApplyAlignmentOffset(int offset)
   {
      if (inlineAreas != null)
      {
         foreach (TextRun run in inlineAreas)
         {
            if (run is AlignmentAdjustable)
            {
               AlignmentAdjustable adjustable = (AlignmentAdjustable)run;
               // Every alignment-adjustable run expands by the same offset.
               adjustable.ExpandAll(offset);
            }
         }
      }
   }

   public void recalcBpdIfUnlocked(PdfWriter rc)
   {
   }

   // ---------------------------------------------------------------------
   public void getLengthOfLongestLineForTableAutoFormat(TextLengthInfo mc)
   {
      bool noWrap = false;
      // When property 120 reads "no-wrap" the line cannot break, so the longest line is also the
      // minimum width.
      if ("no-wrap".Equals(getProperty(120).getString(this)))
      {
         noWrap = true;
      }
      // Runs are measured when present; text nodes are measured only when there are no runs.
      if (inlineAreas != null && inlineAreas.Size() > 0)
      {
         int total = 0;
         foreach (TextRun run in inlineAreas)
         {
            float size = run.GetFontSize();
            // Width is characters times font size times 1000, truncated: a run of 10 characters at
            // size 12 adds 120000.
            int width = (int)(run.GetCharacterCount() * size * 1000f);
            total += width;
         }
         // MaxLength only grows: it becomes the larger of its current value and this block's
         // total.
         mc.MaxLength = Math.Max(mc.MaxLength, total);
         if (noWrap)
         {
            // Without no-wrap, MinLength is left untouched.
            mc.MinLength = Math.Max(mc.MinLength, total);
            return;
         }
      }
      else if (textAreas != null && textAreas.Size() > 0)
      {
         int total = 0;
         foreach (TextNode text in textAreas)
         {
            float size = text.getProperty(66).getPts(text);
            // Each text node is measured by its trimmed length times its own property 66 in
            // points, scaled by 1000.
            int width = (int)(text.GetTrimmedLength() * size * 1000f);
            total += width;
         }
         mc.MaxLength = Math.Max(mc.MaxLength, total);
         if (noWrap)
         {
            mc.MinLength = Math.Max(mc.MinLength, total);
         }
      }
   }

   // ---------------------------------------------------------------------
   public void CollectMarkers(VisitableList target)
   {
      if (inlineAreas != null)
      {
         foreach (TextRun run in inlineAreas)
         {
            // Footnote numbers of in-stream runs are appended to target in run order.
            if (run is InstreamArea)
            {
               InstreamArea instream = (InstreamArea)run;
               target.AddItem(instream.GetFootnoteNumber());
            }
         }
      }
   }

   public IObjectWriter getWriter()
   {
      return RowWriter.Instance();
   }

   // ---------------------------------------------------------------------
   public void copyPositionToRuns()
   {
      if (inlineAreas == null)
      {
         return;
      }
      // Copies the block position into every run (xPosition into EndIndent, yPosition into
      // TextIndent) and marks each run as preserved.
      foreach (TextRun run in inlineAreas)
      {
         run.EndIndent = xPosition;
         run.TextIndent = yPosition;
         run.IsPreserved = true;
      }
   }

   public int getImpliedIPD()
   {
      int ipd = 0;
      if (inlineAreas != null)
      {
         foreach (TextRun run in inlineAreas)
         {
            // Returns the widest implied IPD among the runs, or 0 when there are none.
            ipd = Math.Max(ipd, run.getImpliedIPD());
         }
      }
      return ipd;
   }

   // ---------------------------------------------------------------------
   public void accept(IVisitor visitor)
   {
      // This block is always visited. Its runs are visited too only for a ChildVisitor, and text
      // nodes never are.
      visitor.visit(this);
      if (visitor is ChildVisitor && inlineAreas != null)
      {
         inlineAreas.accept(visitor);
      }
   }

   // ---------------------------------------------------------------------
   public bool GetSpansAllColumns()
   {
      return spansAllColumns;
   }

   public void SetSpansAllColumns(bool value)
   {
      spansAllColumns = value;
   }

   /// <summary>
   /// Aligns the finished line within the inline-progression-dimension: the free space left after
   /// the start offset and the inline areas goes before the content for end or right alignment,
   /// half of it for center, and for justify it is shared out over the spaces (not on the last
   /// line). The last line uses text-align-last; its value "relative" follows text-align, with
   /// justify becoming start. In right-to-left text start means right and end means left.
   /// </summary>
   public void FinishLine(PdfWriter rc, int inlineProgressionDimension)
   {
      // The last-line rules apply whenever preserveLinefeeds is set.
      bool isLastLine = preserveLinefeeds;
      string align = getTextAlignment();
      if (isLastLine)
      {
         string last = getProperty(117).getString(this);
         if (last != null && !"relative".Equals(last))
         {
            align = last;
            if (isRightToLeft)
            {
               if ("start".Equals(align)) align = "right";
               else if ("end".Equals(align)) align = "left";
            }
         }
         else if ("justify".Equals(align))
         {
            align = isRightToLeft ? "right" : "start";
         }
      }
      // Used space includes the start position as well as the freshly rebuilt width, and the
      // rebuild also leaves startOffset equal to that width.
      int used = GetOrderIndex() + RecalculateInlineWidth();
      int free = inlineProgressionDimension - used;
      // Example: with an ipd of 100000, orderIndex 0 and width 70000, free is 30000. A line that
      // already fills or overflows, or that has no alignment, stays where it is.
      if (free <= 0 || align == null)
      {
         return;
      }
      bool rtl = isRightToLeft;
      switch (align)
      {
         case "center":
            // With free 30000 and orderIndex 0, center moves the start to 15000; an odd free space
            // loses its half unit.
            SetOrderIndex(GetOrderIndex() + free / 2);
            break;
         case "end":
         case "right":
            // The inline areas run from the start edge, so right alignment in left-to-right text
            // (and left alignment in right-to-left text) moves them by the free space.
            if (rtl ? "left".Equals(align) : true)
            {
               // With free 30000, a start of 0 moves to 30000, putting the line's end at the
               // inline end edge.
               SetOrderIndex(GetOrderIndex() + free);
            }
            break;
         case "left":
            // In left-to-right text, left is where the runs already start, so only right-to-left
            // text moves.
            if (rtl)
            {
               SetOrderIndex(GetOrderIndex() + free);
            }
            break;
         case "justify":
            int spaces = CountWhiteSpace();
            // With no spaces the line is left as is. Example: free 30002 over 4 spaces passes
            // -7500 to each run, and the remainder of 2 from integer division is not placed.
            if (spaces > 0)
            {
               AdjustWhiteSpace(-(free / spaces));
               // Rebuilt so that startOffset reflects the adjusted runs.
               RecalculateInlineWidth();
            }
            break;
      }
   }

   public void SetOrderIndex(int index)
   {
      orderIndex = index;
   }

   public int GetOrderIndex()
   {
      return orderIndex;
   }
}
