/*
 * Holds the top-level blocks placed in one named region of a page, and keeps a running depth
 * estimate used to judge overflow. AddBlock registers a block, marks the page as having content,
 * tags the block with the region name and adds its estimated depth; RemoveBlock takes depth back
 * off. ComputeLayout derives the content box from position, size, borders and spaces, and
 * ApplyPostLayoutAlignment later uses that box to shift the blocks for after or center alignment
 * before each block runs its own post-layout step. The footnote, column and span members are
 * overridable hooks that do nothing or return fixed values here.
 */
using System;

/// <summary>
/// A region of a page holding the top level blocks laid out in it.
/// </summary>
internal partial class RegionArea : FormattingObject, IBordered, IPositioned, IDisposable, IWriterProvider, IVisitable
{
   /// <summary>
   /// Sum of the estimated depths of counted blocks, reduced by RemoveBlock.
   /// </summary>
   private int totalDepth;
   /// <summary>
   /// Depth of the most recent counted block whose isFlagOne is true; RemoveBlock subtracts this
   /// value.
   /// </summary>
   private int lastBlockDepth;
   private string regionName;
   private Page page;
   private VisitableList blocks = new VisitableList();
   private bool used = false;

   // ---------------------------------------------------------------------
   public RegionArea(PdfWriter rc)
      : base(rc)
   {
   }

   // ---------------------------------------------------------------------
   public RegionArea(PdfWriter rc, Page page, string name, RegionType type)
      : base(rc)
   {
      // page must not be null, since its page area becomes this region's parent.
      blocks = new VisitableList();
      used = false;
      regionName = name;
      this.page = page;
      regionType = type;
      setParent(page.GetPageArea());
   }

   // ---------------------------------------------------------------------
   public void SetPage(Page page)
   {
      this.page = page;
   }

   // ---------------------------------------------------------------------
   public bool IsOverflowing()
   {
      if (isLimited())
      {
         return false;
      }
      int columns = getColumnCount();
      if (columns == 0)
      {
         return false;
      }
      // The region overflows when its depth per column exceeds 1.4 times the usable block size.
      // For example, a depth of 30000 in one column against a blockEndPosition of 20000 exceeds
      // 28000, giving true. Limited regions and regions with no columns never overflow.
      float factor = 1.4f;
      int depthPerColumn = totalDepth / columns;
      if (depthPerColumn > (int)(blockEndPosition * factor))
      {
         return true;
      }
      return false;
   }

   // ---------------------------------------------------------------------
   public int GetDepthPerColumn()
   {
      if (isLimited())
      {
         return 0;
      }
      int columns = getColumnCount();
      if (columns == 0)
      {
         return 0;
      }
      // Integer division; 0 for limited regions or when there are no columns.
      return totalDepth / columns;
   }

   // ---------------------------------------------------------------------
   public string GetRegionName()
   {
      return regionName;
   }

   // ---------------------------------------------------------------------
   public RegionType GetRegionType()
   {
      return regionType;
   }

   // ---------------------------------------------------------------------
   public override string ToString()
   {
      return "region: " + regionName + " used:" + used + " x:" + xPosition + " y:" + yPosition
         + " width:" + startOffset + " height:" + blockSize;
   }

   // ---------------------------------------------------------------------
   public virtual bool isLimited()
   {
      return false;
   }

   // ---------------------------------------------------------------------
   public RenderedDocument GetPageResources()
   {
      return page.GetDocument();
   }

   // ---------------------------------------------------------------------
   public int GetPageNumber()
   {
      return page.GetPageNumber();
   }

   // ---------------------------------------------------------------------
   public void addBlocks(VisitableList list)
   {
      // Blocks added here are not counted in totalDepth and do not mark the page as having
      // content.
      blocks.AddRange(list);
   }

   // ---------------------------------------------------------------------
   public void AddBlockIfAbsent(BlockBox block)
   {
      // Duplicates, as judged by the list's Contains, are skipped.
      if (blocks.Contains(block))
      {
         return;
      }
      AddBlock(block);
   }

   // ---------------------------------------------------------------------
   public void AddBlock(BlockBox block)
   {
      page.SetHasContent(true);
      blocks.Add(block);
      // Property 194 of the block is set to this region's name.
      block.setSpecifiedProperty((short)194, GetRegionName());
      bool counts = false;
      // In-flow blocks always count toward depth; absolutely positioned ones count only if they
      // hold children with page breaks.
      if (!block.isAbsolutelyPositioned())
      {
         counts = true;
      }
      else if (block.containsChildrenWithPageBreaks(false))
      {
         counts = true;
      }
      if (counts)
      {
         int depth = block.getEstimatedDepth();
         totalDepth += depth;
         // Only blocks with isFlagOne update lastBlockDepth.
         if (block.isFlagOne())
         {
            lastBlockDepth = depth;
         }
      }
   }

   // ---------------------------------------------------------------------
   public void SetRegionName(string name)
   {
      regionName = name;
   }

   // ---------------------------------------------------------------------
   public void setUsed(bool value)
   {
      used = value;
   }

   // ---------------------------------------------------------------------
   public bool IsEmpty()
   {
      return blocks.Count == 0;
   }

   // ---------------------------------------------------------------------
   public virtual VisitableList getTopLevelBlocks()
   {
      return blocks;
   }

   // ---------------------------------------------------------------------
   public override bool isReferenceArea()
   {
      return true;
   }

   // ---------------------------------------------------------------------
   public override void dumpPosition()
   {
      foreach (BlockBox block in blocks)
      {
         block.dumpPosition();
      }
   }

   // ---------------------------------------------------------------------
   public virtual void rearrangeForSpanAll()
   {
   }

   public virtual void positionFootnotes()
   {
   }

   public virtual void positionFootnoteSeparatorRegion()
   {
   }

   public virtual void limitFootnotesToWhatIsOnPage()
   {
   }

   public virtual void removeFootnote(SequencedBlock fn)
   {
   }

   // ---------------------------------------------------------------------
   public int getBlockEndPosition()
   {
      return blockEndPosition;
   }

   // ---------------------------------------------------------------------
   public bool IsBlockListEmpty()
   {
      return blocks.Count == 0;
   }

   // ---------------------------------------------------------------------
   public bool isUsed()
   {
      return used;
   }

   // ---------------------------------------------------------------------
   public void getBorders(PdfWriter rc, LayoutBlock append, VisitableList putBackgroundImagesHere, bool backgroundOnly)
   {
      BorderPainter borderPainter;
      // Borders are painted only when some border is set; the background is painted in every case.
      if (borderSet.hasAny())
      {
         borderPainter = rc.PaintPath(this, this, layoutTraits, append);
         borderPainter.PaintBorders(rc, this, backgroundOnly);
      }
      BackgroundPainter backgroundPainter = rc.PaintShape(this, this, layoutTraits, append, putBackgroundImagesHere);
      backgroundPainter.paintBackground(rc, this, backgroundOnly);
   }

   // ---------------------------------------------------------------------
   public void ComputeLayout()
   {
      // xEnd is offset by the leading extent in left-to-right regions and by the block-end extent
      // in right-to-left ones.
      if (!isRightToLeft)
      {
         xEnd = xPosition + getLeadingExtent();
      }
      else
      {
         xEnd = xPosition + getBlockEndExtent();
      }
      // inlineEndPosition is the usable width: startOffset less the total block extent.
      inlineEndPosition = startOffset - getTotalBlockExtent();
      int borderBefore = getMaxBorderBefore();
      int spaceBefore = getSpaceBefore();
      int spaceAfter = getSpaceAfter();
      int borderAfter = getMaxBorderAfter();
      // y decreases down the page, so the content top yEnd sits below yPosition by the before
      // border and space.
      yEnd = yPosition - borderBefore - spaceBefore;
      // Example: a blockSize of 100000 with borders of 1000 and spaces of 2000 on each side gives
      // a blockEndPosition of 94000.
      blockEndPosition = blockSize - borderBefore - borderAfter - spaceBefore - spaceAfter;
   }

   // ---------------------------------------------------------------------
   public virtual int getColumnWidth(bool allColumns)
   {
      return inlineEndPosition;
   }

   public virtual int getColumnCount()
   {
      return 1;
   }

   // ---------------------------------------------------------------------
   public Page GetPage()
   {
      return page;
   }

   // ---------------------------------------------------------------------
   public void Dispose()
   {
      // Detaches the region from its parent and page and empties the block list.
      clearParent();
      page = null;
      blocks.Clear();
   }

   // ---------------------------------------------------------------------
   public void ApplyPostLayoutAlignment()
   {
      string align = getProperty(94).getString(this);
      // An invalid value of property 94 ends the method before any block's post-layout step runs.
      if (!AttributeValidator.isValidAttributeValue(94, align))
      {
         return;
      }
      if ("after".Equals(align) || "center".Equals(align))
      {
         VisitableList topBlocks = getTopLevelBlocks();
         // With after or center alignment and no blocks, the method also ends before any
         // post-layout step.
         if (topBlocks.Count == 0)
         {
            return;
         }
         BlockBox last = (BlockBox)topBlocks.PeekLast();
         int lastBottom = last.yPosition - last.blockSize;
         int regionBottom = yEnd - blockEndPosition;
         // A positive shift is the gap between the last block's bottom and the region's bottom.
         // Example: yEnd 700000 with blockEndPosition 600000 puts the region bottom at 100000; a
         // last block ending at 300000 gives a shift of 200000, halved to 100000 for center.
         int shift = lastBottom - regionBottom;
         if (shift > 0)
         {
            if ("center".Equals(align))
            {
               shift /= 2;
            }
            VisitableList toShift = getTopLevelBlocks();
            foreach (BlockBox block in toShift)
            {
               // Both the block and its children move by the shift, downwards since positions
               // decrease down the page.
               block.shiftPosition(0, -shift);
               block.offsetChildren(0, -shift);
            }
         }
      }
      // Runs for every block whatever the alignment value, after any shift.
      foreach (BlockBox block in blocks)
      {
         block.performPostLayoutExpansionAndAlignment(context);
      }
   }

   // ---------------------------------------------------------------------
   public bool ContainsBlock(BlockBox block)
   {
      return blocks != null && blocks.Contains(block);
   }

   // ---------------------------------------------------------------------
   public void RemoveBlock(BlockBox block)
   {
      if (blocks != null)
      {
         blocks.Remove(block);
         // The depth taken off is lastBlockDepth, whichever block is passed in.
         totalDepth -= lastBlockDepth;
      }
   }

   // ---------------------------------------------------------------------
   public virtual bool hasFootnotes()
   {
      return false;
   }

   public virtual int getHeightOfFootnotes()
   {
      return 0;
   }

   public virtual int getHeightOfFootnoteSeparator()
   {
      return 0;
   }

   public virtual int getCountOfFootnotes()
   {
      return 0;
   }

   public virtual FootnoteRegion getFootnoteRegion()
   {
      return null;
   }

   public virtual FootnoteSeparatorRegion getFootnoteSeparatorRegion()
   {
      return null;
   }

   // ---------------------------------------------------------------------
   public int GetLastBlockExtent()
   {
      // With no blocks, the region's own yPosition is returned; otherwise the bottom of the last
      // block.
      int extent = yPosition;
      if (blocks != null && blocks.Size() > 0)
      {
         BlockBox last = (BlockBox)blocks.PeekLast();
         extent = last.yPosition - last.blockSize;
      }
      return extent;
   }

   // ---------------------------------------------------------------------
   public virtual void layoutFootnotes()
   {
   }

   public virtual void layoutSeparator()
   {
   }

   // ---------------------------------------------------------------------
   public IObjectWriter getWriter()
   {
      // A new writer object is made on every call.
      return new DefaultAreaWriter();
   }

   // ---------------------------------------------------------------------
   public void accept(IVisitor visitor)
   {
      // Only the blocks are visited; the region itself is not passed to the visitor.
      if (blocks != null && !blocks.IsEmptyList())
      {
         blocks.accept(visitor);
      }
   }
}
