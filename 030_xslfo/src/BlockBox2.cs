/*
 * Holds the lines of one block and lays them out, measures them and splits them across pages. Two
 * lists are kept: the child blocks added with addChildBlock, and the formatted lines added with
 * addLine, insertLine or relinkLines. layout formats the child blocks into lines through the
 * writer's inline formatter, then a LinePositioner picked for the parent's orientation sizes and
 * places each line. split moves leading lines that fit into a new box for the current page and
 * leaves the rest here. getEstimatedDepth caches a summed depth that is invalidated by every call
 * that changes or hands out either list.
 */
using System;
using System.Collections;
using System.Diagnostics;

///  A group of lines allowing for line positioning prior to render for a block with various traits
internal class BlockBox2 : FormattingObject, IBlockLevelNode, IDepthEstimable, ICloneable, DelegatingNode, ContainerWrapper, ISplittable, IWriterProvider, IVisitable {
  /// <summary>
  /// Cache flag for getEstimatedDepth; any call that adds, removes or returns a list resets it.
  /// </summary>
  private bool _lines_estimatedDepthHasBeenCalculated = false;
  private bool _hasNeverHadLinesRecalculated = false;
  private VisitableList beforeFloats         = new VisitableList();
  private VisitableList afterFloats          = new VisitableList();

	public BlockBox2(PdfWriter rc, BlockBox parent):base(rc) {
    this.setParent(parent);
    base.inheritFromSource((FormattingObject) parent);
	}

  /// <summary>
  /// The copy gets its own list objects, so adding or removing lines on the clone leaves this box's
  /// lists unchanged.
  /// </summary>
  public override Object Clone() {
    BlockBox2 clone = (BlockBox2) base.Clone();
    if(this.beforeFloats != null) {
      clone.beforeFloats = (VisitableList) this.beforeFloats.Clone();
    }
    if(this.afterFloats != null) {
      clone.afterFloats = (VisitableList) this.afterFloats.Clone();
    }
    return clone;
  }

  public bool hasBeforeFloats() {
    return (this.beforeFloats.Count > 0);
  }

	/// <summary>
	/// A null argument is ignored; otherwise the entry is reparented to this box and the cached
	/// depth is dropped.
	/// </summary>
	public void addChildBlock(BlockArea2 lineArea) {
		if(lineArea != null){
			this.beforeFloats.Add(lineArea);
			lineArea.setParent(this);
      this._lines_estimatedDepthHasBeenCalculated = false;
    }
	}

	public void addLine(BlockArea2 lineArea) {
    if(lineArea != null) {
			this.afterFloats.Add(lineArea);
			lineArea.setParent(this);
      this._lines_estimatedDepthHasBeenCalculated = false;
    }
	}

	public void insertLine(int index, BlockArea2 lineArea) {
    if(lineArea != null) {
		  this.afterFloats.Insert(index, lineArea);
		  lineArea.setParent(this);
      this._lines_estimatedDepthHasBeenCalculated = false;
    }
	}

  public int getLineCount() {
    return this.afterFloats.Count;
  }

  public int getBeforeFloatCount() {
    return this.beforeFloats.Count;
  }

  public BlockArea2 popLine() {
    this._lines_estimatedDepthHasBeenCalculated = false;
    return (BlockArea2) afterFloats.RemoveLast();
  }

  public void clearLines() {
    this._lines_estimatedDepthHasBeenCalculated = false;
		this.afterFloats.Clear();
  }

  /// <summary>
  /// The cache is reset here because the caller receives the live list and may change it.
  /// </summary>
  public VisitableList getLines() {
    this._lines_estimatedDepthHasBeenCalculated = false;
    return this.afterFloats;
  }

  public VisitableList getChildBlocks() {
    this._lines_estimatedDepthHasBeenCalculated = false;
    return this.beforeFloats;
  }

  public bool isProcessed() {
    return this._hasNeverHadLinesRecalculated;
  }

  public void markProcessed() {
    this._hasNeverHadLinesRecalculated = true;
  }

  public bool getAncestorRegion() {
    return true;
  }

  /// <summary>
  /// True only when a parent exists, the parent keeps together at contextBPD, this is not the first
  /// layout pass and contextBPD is past this box's blockEndPosition.
  /// </summary>
  private bool keepsTogetherBeyondEnd(BlockBox parentBlock, bool layoutIsFirstPass, int contextBPD) {
    if(parentBlock == null) {
      return false;
    }
    if(((FormattingObject) parentBlock).shouldKeepTogether(contextBPD) && !layoutIsFirstPass && contextBPD > this.blockEndPosition) {
      return true;
    }
    return false;
  }

  private bool hasNoLines() {
    return this.afterFloats == null || this.afterFloats.Size() == 0;
  }

  /// <summary>
  /// Sums blockSize of the first leadingCount lines, capped at the line count. Example: five lines
  /// of 10000, leadingCount 2, available 25000 gives depth 20000, which fits; three lines remain,
  /// so the result is true when minRemaining is 3 or less.
  /// </summary>
  private bool fitsWithWidowsAndOrphans(int available, int minRemaining, int leadingCount) {
    int depth = 0;
    for(int i=0; i<leadingCount && i<this.afterFloats.Count; i++) {
      BlockArea2 line = (BlockArea2) this.afterFloats[i];
      depth += line.blockSize;
    }
    if(depth > available) {
      return false;
    }
    if(this.afterFloats.Count - leadingCount < minRemaining) {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Refuses to split a box that must stay together, has no lines or has a single line, and
  /// otherwise applies the widows and orphans check with context.PageCount as the available
  /// distance.
  /// </summary>
  public bool canBeSplit(PageLayoutState context) {
    BlockBox parentBlock = (BlockBox) this.getParent();
    if(this.keepsTogetherBeyondEnd(parentBlock, context.IsComplete, context.PageCount) || this.hasNoLines()) {
      return false;
    }
    if(this.afterFloats.Size() == 1) {
      return false;
    }
    int widows = this.getProperty(142).getInteger();
    int orphans = this.getProperty(143).getInteger();
    if(!this.fitsWithWidowsAndOrphans(context.PageCount, orphans, widows)) {
      return false;
    }           
    return true;
  }

  /// <summary>
  /// Moves lines from the front of this box into newLineArea while each one leaves room strictly
  /// greater than zero. Example: rdCount 25000 and lines of 10000 moves two lines (remainder 15000,
  /// then 5000); the third would give -5000 and stays. A line that exactly uses up the remaining
  /// distance is not moved.
  /// </summary>
  private void moveLinesThatFit(int rdCount, bool forceBreak, BlockBox2 newLineArea ) {
    VisitableList al = this.getLines();
    int remainder     = rdCount;  //remaining distance
    int linesThatFit  = 0;        
    while(al.Count > 0) {
      BlockArea2 lineArea    = (BlockArea2)al.PeekFirst();       
      int bpd              = lineArea.getBlockProgressionDimension();
      if(remainder - bpd <= 0) {
        break;  //the line doesn't fit so break out
      }
      remainder -= bpd;
      linesThatFit++;       
      newLineArea.addLine( lineArea );
      al.RemoveFirst();  
    }
  }

	/// <summary>
	/// Returns a new box holding the leading lines that fit in contextBPD, or null when nothing can
	/// or should be split; on success this box keeps only the remaining lines.
	/// </summary>
	public BlockBox2 split(PdfWriter rc, BlockBox parentBlock, int contextBPD, bool layoutIsFirstPass, int widows, int orphans) {
		this._lines_estimatedDepthHasBeenCalculated = false;
    if(this.keepsTogetherBeyondEnd(parentBlock, layoutIsFirstPass, contextBPD) || this.hasNoLines()) {
			return null;
		}
		BlockBox2 newLineArea = new BlockBox2(rc, parentBlock);
    ((FormattingObject)newLineArea).inheritFromSource((FormattingObject) this);
    newLineArea.copyLayoutFrom( this );
    int noOfLinesInParent = this.afterFloats.Count;
    // With a single line, splitting happens only on the first layout pass.
    if(noOfLinesInParent == 1) { //pagination at container level (very common case)
      if(!layoutIsFirstPass) {
        return null;
      }
      this.moveLinesThatFit( contextBPD, layoutIsFirstPass, newLineArea );
    } else if( this.fitsWithWidowsAndOrphans( contextBPD, widows, orphans ) || layoutIsFirstPass ) {  //pagination at line level
      this.moveLinesThatFit( contextBPD, layoutIsFirstPass, newLineArea );
    } else {
      return null;
    }

    // Nothing fitted, so no split is made and all lines stay here.
    if( newLineArea.getLineCount() == 0 ) {
      return null;
    }
    ((FormattingObject)newLineArea).recalcBpdIfUnlocked(rc);
    base.recalcBpdIfUnlocked(rc);
    // Once the lines have been divided, the child blocks here are no longer needed and are
    // cleared.
    if(newLineArea.getLines().Count > 0) { 
			this.beforeFloats.Clear();
		}
		return newLineArea;
	}

  public override void dumpPosition() {
    Trace.IndentLevel++;
    foreach(BlockArea2 la in this.afterFloats) {
      la.dumpPosition();
    }
    Trace.IndentLevel--;
  }

	public bool firstLineEndsAtOrBefore(int rd) {
    // An empty box counts as ending before any distance.
    if(this.afterFloats == null || this.afterFloats.Count == 0) {
      return true;
    }
    BlockArea2 firstLine = (BlockArea2) this.afterFloats[0];
		return firstLine.EndsAtOrBefore( rd );
	}

  public void calculateTraitsRecursively(PdfWriter rc, Orientation orientationOfParent) {
		base.calculateTraits( orientationOfParent );
    foreach(BlockArea2 lar in this.beforeFloats) {
      lar.calculateTraitsRecursively( rc, orientationOfParent );
    }
  }

  /// <summary>
  /// Replaces the lines with the current child blocks, in the same order.
  /// </summary>
  public void relinkLines() {   
    this._lines_estimatedDepthHasBeenCalculated = false;
    this.afterFloats.Clear();
    this.afterFloats.AddRange(this.beforeFloats);
  }

  public bool isAbsolutelyPositioned() {
    return false;
  }

	/// <summary>
	/// Formatting must come before stacking: the inline formatter produces the lines, stackImpl
	/// sets each line's blockSize, and positionLines uses those sizes as running depths from xEnd
	/// and yEnd.
	/// </summary>
	public void layout(PdfWriter rc, Orientation orientationOfParent) {
		if(this.beforeFloats.Count < 1 &&this.afterFloats.Count == 0) {
			base.recalcBpdIfUnlocked(rc);
			return;
		}
		FormattingObject parent = this.getParent();
		IInlineFormattable formatter = rc.GetInlineFormatter(this);
    formatter.formatToInlineProgressionDimension(rc, this.inlineEndPosition, this);
		// Formatting may yield no lines, for example from empty content; then only the block size
		// is refreshed.
		if(this.afterFloats.Count < 1) {
			base.recalcBpdIfUnlocked(rc);
			return;	                                       
		}

    LinePositioner stacker = LinePositionerFactory.create( rc, this, parent.referenceOrientation );
    stacker.initializeAndStack(rc, (BlockBox) parent, this.getLines());
		stacker.positionLines(this, this.xEnd, this.yEnd);
    base.recalcBpdIfUnlocked( rc );
	}
  
  /// <summary>
  /// Each line is moved and then its own descendants are moved by the same offset.
  /// </summary>
  public override void offsetChildren(int x, int y) {
    foreach(BlockArea2 lar in this.afterFloats) {
      lar.shiftPosition(x,y);
      lar.offsetChildren(x,y);
    }
  }
  
  /// <summary>
  /// The result is stored in inlineSize and reused until the cache flag is reset. With lines it
  /// sums their estimates; with none it sums only the child blocks whose estimated character count
  /// is positive.
  /// </summary>
  public int getEstimatedDepth() {
    if(this._lines_estimatedDepthHasBeenCalculated) {
      return this.inlineSize;
    }
    this.inlineSize = 0;
    if(this.afterFloats.Count > 0) {
      foreach(BlockArea2 line in this.afterFloats) {
        this.inlineSize += line.getEstimatedDepth();
      }
    } else {
	    int getH, setH;
      foreach(BlockArea2 line in this.beforeFloats) {
		    getH = line.getEstimatedDepth();
		    setH = line.GetEstimatedCharCount();
		    if(setH > 0) {
          this.inlineSize += getH;
		    }
      }
    }
    this._lines_estimatedDepthHasBeenCalculated = true;
		return this.inlineSize;
	}

  /// <summary>
  /// True only when there are no child blocks, there is at least one line, and the first line's
  /// startOffset differs from this box's.
  /// </summary>
  public bool isFirstLineOffset() {
    if(!this.hasBeforeFloats() && this.getLineCount() > 0) {
      BlockArea2 first = (BlockArea2) this.getLines().PeekFirst();
      if(first.startOffset != this.startOffset) {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Block size is the sum of the line sizes, and zero when there are no lines.
  /// </summary>
  public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
    this.blockSize = 0;
    for(int i=0; i<this.afterFloats.Count; i++) {
      BlockArea2 lar = (BlockArea2) this.afterFloats[i]; 
      this.blockSize += lar.blockSize;
    }
  }

	/// <summary>
	/// Recalculates each child block, not the lines; calls made through a FormattingObject
	/// reference reach the base version instead.
	/// </summary>
	public void recalcBpdIfUnlocked(PdfWriter rc) {
		IList al = this.beforeFloats;
		if(al == null) {
			return;
		}
		foreach(BlockArea2 lar in al) {
			lar.recalcBpdIfUnlocked(rc);
		}
	}

	public void applyModifiers(PdfWriter rc) {
		TextBlockAligner aligner = rc.GetMetadataWriter(this);
		if(aligner != null) {
			aligner.Align(rc, this);
		}
	}

	public bool resolveProperty(int index, int lines) {
		if(this.afterFloats != null) {
			int numOfLines = this.afterFloats.Size();
			if((numOfLines > index) && numOfLines < (index+lines)) {
				return true;
			}
		}
		return false;
	}

  /// <summary>
  /// Measures the lines when there are any, otherwise the child blocks.
  /// </summary>
  public void getLengthOfLongestLineForTableAutoFormat(TextLengthInfo mc) {
    if(this.afterFloats != null && this.afterFloats.Size() > 0) {
      foreach(BlockArea2 lineArea in this.afterFloats) {
        lineArea.getLengthOfLongestLineForTableAutoFormat(mc);
      }
    }else if(this.beforeFloats != null && this.beforeFloats.Size() > 0) {
      foreach(BlockArea2 lineArea in this.beforeFloats) {
        lineArea.getLengthOfLongestLineForTableAutoFormat(mc);
      }
    }
  }

  public void collectLineMarkers(VisitableList footnoteFlows) {
    if(this.afterFloats != null && this.afterFloats.Size() > 0) {
      foreach(BlockArea2 aLineArea in this.afterFloats) {
        aLineArea.CollectMarkers(footnoteFlows);
      }
    }
  }
  
  public IObjectWriter getWriter() {
    return TableRowsWriter.Instance();
  }

  /// <summary>
  /// Widest implied IPD among the lines, or zero with none.
  /// </summary>
  public int getImpliedIPD() {
    int longestLine = 0;
    if(this.afterFloats != null) {
      foreach(BlockArea2 line in this.afterFloats) {
        longestLine = Math.Max(longestLine, line.getImpliedIPD());
      }
    }
    return longestLine;
  }

	public void addChildBlocksFrom(BlockBox2 obj) {
		if(obj.beforeFloats != null) {
			this.beforeFloats.AddRange(obj.beforeFloats);
    }
  }

  /// <summary>
  /// Places the box against its parent before layout. Example: parent xEnd 1000 and depth 200 give
  /// xPosition 1000 and xEnd 1200; parent inlineEndPosition 5000 gives startOffset and
  /// inlineEndPosition 4800.
  /// </summary>
  public void initialize(LayoutState rc, int depth, FormattingObject parentArea, int offset, Orientation orientationOfParent) {
    this.spaceBefore = depth;
		base.resetCachedFlags();
    this.xPosition = parentArea.xEnd;
    this.xEnd = this.xPosition + this.spaceBefore;
    this.yPosition = this.yEnd = parentArea.yEnd - offset;
    this.startOffset = parentArea.inlineEndPosition - this.spaceBefore;
    this.inlineEndPosition = this.startOffset;
    this.layout( rc.Context, orientationOfParent );
  }

  /// <summary>
  /// Visits this box first and then its lines; child blocks are not visited.
  /// </summary>
  public void accept( IVisitor visitor ) {
    visitor.visit( this );
    if ( this.afterFloats != null ) {
      this.afterFloats.accept( visitor );
    }
  }
}
