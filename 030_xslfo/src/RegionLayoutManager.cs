/*
 * Lays out the top-level blocks of one region area and then rebalances its end against an overflow
 * list. A final block that keeps with the next block is pushed into the overflow, or the region
 * end is pulled back when property 141 on the first overflowed block calls for it. The blocks
 * still in the region then have their traits recomputed. When the user agent asks for it, an
 * overflow check is logged afterwards.
 */
using torbera.logging;

class RegionLayoutManager : AreaPositionCalculator, ILayoutable {

	public RegionLayoutManager( RegionArea region, PdfWriter rc )  : base( region, rc ) {
	}
    
    /// <summary>
    /// Lays out first and rebalances afterwards. The rebalancing needs to know which blocks stayed
    /// in the region and which went to overflowBlocks.
    /// </summary>
    public void layout(XmlContext context, VisitableList overflowBlocks) {
        LayoutRegionBlocks( context, overflowBlocks );

        // A null overflow list skips rebalancing, but it is still passed to the layout and
        // overflow-check calls.
        if ( overflowBlocks != null ) {
            MoveKeptBlocksToOverflow(overflowBlocks);
        }
        
        PdfWriter rc = GetPageContext();
        // The overflow check runs only when the user agent's LogOverflow is set.
        if ( rc.GetUserAgent().LogOverflow ) {
            RegionArea _r = GetRegion();
            OverflowWarner.CheckOverflow( _r,  rc, overflowBlocks, _r.getTopLevelBlocks() );
        }
    }

    public void LayoutRegionBlocks(XmlContext a, VisitableList b) {
        RegionArea region = GetRegion();
        int depth = region.getBlockEndPosition();
        
        SpaceResolver spacing = new SpaceResolver();
        // The region is passed in two parameter positions, with its block-end position as the
        // depth. A fresh SpaceResolver is made per call, so spacing state does not carry over
        // between layouts.
        EmptyMarker2.LayoutBlocks( a, b, GetPageContext(), region, region, region.getTopLevelBlocks(), depth, spacing);
    }
    
    private void MoveKeptBlocksToOverflow(VisitableList overflowBlocks) {
        // Nothing to rebalance when nothing overflowed or the region holds no blocks.
        if ( overflowBlocks.Size() == 0 ) {
            return;
        }
        
        RegionArea region = GetRegion();
        VisitableList topBlocks = region.getTopLevelBlocks();
        if ( topBlocks.Size() == 0 ) {
            return;
        }
        
        BlockBox lastBlock = (BlockBox)topBlocks.PeekLast();

        // Simple case: with at least two blocks, a final block that keeps with the next moves to
        // the front of the overflow. A lone block is never moved here, so the region cannot be
        // emptied by this step.
        if ( topBlocks.Size() > 1 && lastBlock.keepWithNextWithinPage() ) {
            overflowBlocks.Insert( 0, (BlockBox)topBlocks.RemoveLast() );
            FormattingObject previous = (FormattingObject)topBlocks.PeekLast();
            if ( previous.getParent() != null ) {
                // The block that is now last gets its traits recomputed against its parent's
                // orientation. A parentless block is left as it is.
                previous.calculateTraits( previous.getParent().absoluteOrientation );
            }
            return;
        }
                    
        bool _handled = false;
        
        // Walks from the first overflowed block down through first children, looking for property
        // 141 where isSpaceAfterNonZero holds.
        BlockBox candidate = (BlockBox)overflowBlocks.PeekFirst();
        
        int count = 0;
        // count++ < 10 allows passes for count 0 to 9, so at most 10 levels are searched.
        while( candidate != null && count++ < 10 ) {
                
            bool _forceOneLine = false;
            if ( candidate.isPropertySpecified( 141 ) ) 
            {
                xslfo.properties.Property keepProperty = candidate.getProperty(141);
                if ( candidate.isSpaceAfterNonZero( keepProperty ) ) 
                {
                    _forceOneLine = true;
                }
            }
                
            // The search ends here. It counts as handled when the candidate is unsplit, or when it
            // is split but has a continuation. A split candidate without a continuation ends the
            // search unhandled.
            if ( _forceOneLine ) {
                // The checks of hasBeenSplit and hasContinuation decide whether the move pass below runs.
                if ( ! candidate.hasBeenSplit()  ) 
                {
                    _handled = true;
                    break;
                }
                if ( ! candidate.hasContinuation()  ) 
                {
                    break;
                }
                _handled = true;
                break;
            } 
        
            // Descends only through containers; reaching a leaf ends the search unhandled.
            if ( ! ( candidate is IChildContainer ) )
            {
                break;
            }
            IChildContainer container = (IChildContainer)candidate;
            candidate = container.getFirstChild();
        }
        
        // Pulls blocks off the region's end, at most 10 times, until a block that may stay is
        // found.
        if ( _handled ) 
        {
            bool _foundBlock = false;
            int _initialCount = overflowBlocks.Size();
            count = 0;
            while ( ! _foundBlock && count++ < 10 )
            {
                BlockBox block = (BlockBox)topBlocks.PeekLast();

                bool _moveOneBlock = false;
                bool _tearOffBlock = false;
                IChildContainer parentBlock = null;
                
                // First pass, with nothing moved yet. The last block moves whole if it is a leaf,
                // if getProperty(139).get(279) is not auto, if it has one child, or if all its
                // children keep with next. Otherwise, its trailing children are torn off.
                if ( _initialCount == overflowBlocks.Size() ) {
                
                    if ( ! ( block is IChildContainer ) )  {
                        _moveOneBlock = true;
                    } else {
                        parentBlock = (IChildContainer)block;
                        // not autolayout, or only one child (or keep-with-next inheritance does the job)
                        if ( ! block.getProperty( 139 ).@get( 279 ).isAuto() ) 
                        {
                            _moveOneBlock = true;
                        } else if ( parentBlock.onlyOneChild() ) {
                            _moveOneBlock = true;
                        } else if ( parentBlock.allChildrenHaveKeepWithNext() ) {
                            _moveOneBlock = true;
                        } else {
                            _tearOffBlock = true;
                        }
                    }
                } else {
                    // Later passes, after at least one move. Blocks keep being pulled while they
                    // keep with the next block, and the first block that does not stays. A
                    // container whose last child keeps with the next block has its trailing
                    // children torn off instead.
                    if ( ! ( block is IChildContainer ) )  {
                        if ( block.keepWithNextWithinPage() ) {
                            _moveOneBlock = true;
                        }
                        else {
                            _foundBlock = true;
                        }
                    } else {
                        parentBlock = (IChildContainer)block;
                        
                        if ( block.keepWithNextWithinPage() ) {
                            _moveOneBlock = true;
                        }
                        else if ( parentBlock.allChildrenHaveKeepWithNext() ) {
                            _moveOneBlock = true;
                        } else {
                            BlockBox lastChild = parentBlock.getLastChild();
                            if ( lastChild == null ) {
                                _foundBlock = true;
                            } else if ( lastChild.keepWithNextWithinPage() ) { 
                                _tearOffBlock = true;
                            } else {
                                _foundBlock = true;
                            }
                        }
                    }
                }
                
                if ( _tearOffBlock ) 
                {
                    // Torn-off children need the container found in this pass; without it, the
                    // loop just ends.
                    if ( parentBlock == null ) {
                        break;
                    }
                    
                    // The torn-off part goes to the front of the overflow and ends the loop.
                    BlockBox tornOff =  parentBlock.tearOffLastChildren();
                    overflowBlocks.Insert( 0, tornOff );
                    _foundBlock = true;
                }
                else if ( _moveOneBlock ) 
                {
                    // The last remaining block is never moved; the loop stops instead.
                    if ( topBlocks.Size() == 1 ) {
                        _foundBlock = true;
                    } else {
                        // Inserting at the front keeps the overflow in document order. Moving C
                        // and then B yields B, C, both ahead of the earlier overflow.
                        overflowBlocks.Insert( 0, (BlockBox)topBlocks.RemoveLast()  );
                    }
                } 
                else {
                    _foundBlock = true;
                }
                
                // Stops once fewer than two blocks remain, for example after a move takes the
                // region from two blocks down to one.
                if ( ! _foundBlock && topBlocks.Size() < 2 ) {
                    _foundBlock = true;
                }
            }
        }
    
        PdfWriter writer = GetPageContext();
        // The block that now ends the region gets its traits recomputed recursively. A TableBlock
        // also gets recalcBpdIfUnlocked. Neither happens when the block has no parent.
        if ( topBlocks.Size() > 0 ) {
            BlockBox last = (BlockBox)topBlocks.PeekLast();
            FormattingObject parent = last.getParent();
            if ( parent != null ) {
                last.calculateTraitsRecursively(writer, parent.absoluteOrientation);
                
                if ( last is TableBlock ) {
                    ((TableBlock)last).recalcBpdIfUnlocked(writer);
                }
            }
        }
    }
    
}
