/*
 * Lays out the inline content of a block as lines in three passes, driven by
 * formatToInlineProgressionDimension. The first pass fills a word queue obtained from the writer.
 * It fills it from the block's existing lines, or by splitting the block's text nodes into runs at
 * plain spaces, then trims and collapses white space according to the block's white-space
 * properties. After a text transform, the second pass takes runs off the front of that queue and
 * places them on line areas. It resolves spaces between runs and shrinks, stretches, splits or
 * defers runs that overflow the available width, adding each closed line to the block. The last
 * pass flags the first and last lines and calls FinishLine on each with the width. The queue is
 * both input and scratch space: overflowing pieces and runs that must stay with the next run are
 * pushed back onto its front.
 */
using System;
using System.Text;
using torbera.logging;
using xslfo.properties;

internal class InlineLayoutBuilder : IInlineFormattable {

    /// <summary>
    /// Has an empty body, so the level passed in is neither stored nor used by any layout step
    /// here.
    /// </summary>
    public void setBaseEmbeddingLevel(EmbeddingLevel level) {
    }

    /// <summary>
    /// Runs the passes in a fixed order: runs must be built and transformed before line breaking
    /// reads them, and lines must exist before the last pass finishes them. The word queue comes
    /// from rc and the line list from the container; the same list objects are handed to each
    /// helper rather than returned.
    /// </summary>
    public void formatToInlineProgressionDimension(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container) {

        VisitableList words = rc.GetOpenRanges();
        VisitableList lines = container.getLines();
        append(rc, inlineProgressionDimension, container, words);
               applyTextTransform(rc, words);
               // The value 50000 replaces a negative width only for line breaking and finishing;
               // the first pass still receives the negative value, and that is where the
               // negative-width warning is logged.
               if (inlineProgressionDimension < 0) {
                   inlineProgressionDimension = 50000;
               }
               append(rc, inlineProgressionDimension, container, lines, words);
               append(rc, inlineProgressionDimension, lines);

    } // end of method

    /// <summary>
    /// Rebuilds children, the word queue, for the block. It is cleared first, then filled from the
    /// block's existing lines or its text nodes. Every run is given the block as parent, white
    /// space is trimmed and de-duplicated, and the block is marked processed.
    /// </summary>
    private void append(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container, VisitableList children) {

        children.Clear();

        bool inheritsMargin = false;
        // When the block has lines and no before-floats, its first line's startOffset is compared
        // with the block's own. Equal values end the pass here with children left empty; a
        // difference makes the lines reusable with a one-space pad after each line.
        if ((!container.hasBeforeFloats()) && (container.getLineCount() > 0)) {

            BlockArea2 previous = (BlockArea2) container.getLines().PeekFirst();
            if (previous.startOffset == container.startOffset) {
                return;
            }
            inheritsMargin = true;
        
        } // end if

        bool preserveWhiteSpace = false;
        // Property 114 is read as a string, and only the exact value preserve turns preservation
        // on; that skips trailing trimming below and all work in normalizeWhites.
        string white
        = container.getProperty(114).getString(container);
        if ("preserve".Equals(white)) {
            preserveWhiteSpace = true;
        }

        if (inheritsMargin) {

            addPadding(rc, container, true, children);

        } else {
            bool ignoreChildren = false;
            // The existing lines are kept only when isProcessed() is true and getBeforeFloatCount() is zero; in every other
            // case the text is collected again from the nodes.
            if ((container.isProcessed()) && (container.getBeforeFloatCount() == 0)) {
                ignoreChildren = true;
            } // end if
            // Reusing the lines copies their inline areas with a JustifiableSpace between
            // consecutive lines and none after the last.
            if (ignoreChildren && container.isProcessed()) {
                addPadding(rc, container, children);

            } else { 
                // normalizeWhites and collectTextRuns run between relinkLines() and clearLines(), so the nodes
                // are rewritten before runs are built from them.
                container.relinkLines();
                normalizeWhites(rc, container.getLines(), preserveWhiteSpace);
                collectTextRuns(rc, container, children);
                // clearLines is called only after collectTextRuns has read the rewritten nodes
                // through container.getLines().
                container.clearLines();
            } // end if
        } // end if

        // Every run, reused or newly built, is reparented to the block before any trimming.
        foreach (TextRun child in children) {
            child.setParent(container);
        }

        // Trailing white is dropped unless white-space is preserve. A whitespace element stays if
        // isWhiteSpaceCollapse() is false, and that also stops the loop, so earlier white before it
        // is kept.
        if (!preserveWhiteSpace) {
        if ((children != null) && (children.Count > 0)) {
            while (children.Count > 0) {
                TextRun at = (TextRun) children.PeekLast();

                if (at is PdfWhitespaceElement) {
                    bool isSpace = at.isWhiteSpaceCollapse();
                    if (!isSpace) {
                        break;
                    }
                    children.RemoveLast();
                } else if (at is JustifiableSpace) {
                    // A trailing justifiable space is always removed.
                    children.RemoveLast();
                } else {
                    // Any run that is neither a whitespace element nor a justifiable space ends
                    // the trimming.
                    break;
                }
            } // end while
        } // end if
        }
        
        {

        foreach (TextRun child in children) {
            // This overwrites any pageBase a run already carried, including the node value that
            // addLine copies onto space and area runs.
            child.pageBase = container.pageBase + 5;
        }

        // Duplicate whites are collapsed first, so alignForSpacesAndLinefeeds compares each
        // remaining white with its neighbours only after those duplicates are gone.
        removeWhitesAfterWhites(children, preserveWhiteSpace);
        alignForSpacesAndLinefeeds(children, preserveWhiteSpace);

        container.markProcessed();

        if (inlineProgressionDimension < 0) {
            Logger.getLogger().warning("Block has negative width");
        }
        }

    } // end of method

    /// <summary>
    /// Returns true only when property 120 is no-wrap and property 145 is hidden, or is auto while
    /// the user agent reports overflow as not visible; every other combination returns false.
    /// </summary>
    private bool setNoWrapToTrueIfwhiteSpaceTreatmentIsPreserveOrIfOverflow(PdfWriter rc, BlockBox2 container) {
            bool result = false;
            if ("no-wrap".Equals(container.getProperty(120).getString(container))) {
                String oflow
                = container.getProperty(145).getString(container);
                if ("auto".Equals(oflow)) {
                    // We don't need to set nowrap==true if overflow is visible, since
                    // nothing is ever cut off.
                    result = ! rc.GetUserAgent().OverflowIsVisible;
                } else if ("hidden".Equals(oflow)) {
                    result = true;
                } // end if
            } // end if
            return result;
    } // end of method

    /// <summary>
    /// Breaks the run queue into line areas for the block. Runs are taken one at a time from the
    /// front of words and measured. Each then ends the current line, is dropped as leading white,
    /// or goes to addToLineAndReturnNextLine, which may push pieces back onto words. Closed lines
    /// are added to the container. Afterwards every entry of children is trimmed and has its traits
    /// computed.
    /// </summary>
    private void append(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container, VisitableList children, VisitableList words) {

        bool noWrap = setNoWrapToTrueIfwhiteSpaceTreatmentIsPreserveOrIfOverflow(rc, container);

        // The start-indent from property 118 becomes the first line's order index, which every
        // width test subtracts from inlineProgressionDimension; lines made later by the other
        // newLineBlock overload do not set it.
        int block_start_indent = container.getProperty(118).getMps((FormattingObject) container);

        rc.GetCurrentPage();

        TextRun lastWord = null;
        // The space resolver comes from rc.GetImageRegistry(). It is used only when a run has a
        // space-start or the previous run has a space-end.
        SpacingState spacing = rc.GetImageRegistry();

        BlockArea2 currentLine = newLineBlock(rc, container, block_start_indent);

              TextRun prevWordToAdd = null;

              // prevWordToAdd stays the first run of the queue for the whole loop and is used only
              // to name that run in the too-narrow warning.
              if (words.Size() > 0) {
                  prevWordToAdd = (TextRun) words.PeekFirst();
              } // end if

              while (words.Count > 0) {

                     TextRun wordToAdd = (TextRun) words.RemoveFirst();
                           
                     preComputeTraits(rc, container, wordToAdd);

                     // A whitespace run is skipped entirely, without becoming lastWord, when the
                     // previous run's TopOffset is greater than this run's startOffset. TopOffset
                     // is where addLine stores space-end, and the width arithmetic below treats
                     // startOffset as a run's width.
                     if (!((wordToAdd is PdfWhitespaceElement)) || (lastWord == null) ||
                            !(lastWord.TopOffset > wordToAdd.startOffset)) {              

                        // A run at least as wide as the room the current line's order index leaves
                        // is cut down before any fit test, when it implements IWidthReducible.
                        reduceDisplayEffect(inlineProgressionDimension, currentLine, wordToAdd);

                        if (wordToAdd.isLineBreak()) {
                           // A line break closes the current line even when it is empty, so two
                           // breaks in a row produce an empty line area.
                           currentLine = addToLineAndReturnNextLine(rc, container, currentLine);                          
                        } else if ((currentLine.IsInlineAreasEmpty()) && (wordToAdd.isWhiteSpace()) &&
                            (! wordToAdd.mustBeRendered()) && (! wordToAdd.IsPreserveWhitespace())) {
                           // Skip white at start.
                        } else {
                           currentLine = addToLineAndReturnNextLine(rc, container, words, inlineProgressionDimension,
                                     noWrap, spacing, currentLine, lastWord, wordToAdd, prevWordToAdd);
                        } // end if

                        // lastWord is also set for leading whites skipped just above, so the next
                        // run's space resolution sees that white as its predecessor.
                        lastWord = wordToAdd;
                     } // end if

              } // end of while


              // The last line is added only if it received content; earlier lines were added by
              // the helpers that closed them.
              if (! currentLine.IsInlineAreasEmpty()) {
                 container.addLine(currentLine);
              } // end if

              // children here is the list read from container.getLines() at the start of
              // formatToInlineProgressionDimension, so these loops walk line areas, not the run
              // queue.
              foreach (BlockArea2 line in children) { 
                  line.removeTrailingWhitespace();
              }

              // Compute traits for each line

              foreach (BlockArea2 line in children) {
                 line.calculateTraitsRecursively(rc, container.absoluteOrientation);
              }

    } // end of method

    /// <summary>
    /// Flags the first and last line, then finishes each against the width. Three lines get
    /// (true,false), (false,false) and (false,true); a single line gets (true,true); a null or
    /// empty list does nothing.
    /// </summary>
    private void append(PdfWriter rc, int inlineProgressionDimension, VisitableList lines) {

        if (lines != null) {
            int lastIndex = lines.Count - 1;
            int index = 0;

            foreach (BlockArea2 line in lines) {
                line.SetPreserveFlags(index == 0, index == lastIndex);
                line.FinishLine(rc, inlineProgressionDimension);
                index++;
            } // end of for

        } // end if

    } // end of method

    /// <summary>
    /// Only U+0020 counts as a splitting space; tab, line feed, no-break space and every other
    /// character stay inside text runs.
    /// </summary>
    private static bool isWhiteToRemove(char c) {
        switch (c) {
        case '\t':
            return false;
        case '\n':
            return false;
        case (char) 0x20:
            return true;
        case (char) 0xa0:
            return false;
        default:
            return false;
        } // end switch

    } // end of method

    /// <summary>
    /// Turns one text node into runs appended to target. A size-making node gives one run, and a
    /// textless page-number leader or a node with property 221 gives one area. Text is split at
    /// plain spaces into text pieces and PdfDecoratedText space pieces. Space-start goes on the
    /// first piece and space-end on the last element of target.
    /// </summary>
    private void addLine(PdfWriter rc, IFontProvider fontStore, Page page, VisitableList target, TextNode fo) {
        
        if (fo == null) {
           return;
        }

        // The font size is read in points from property 66 and passed to every run constructor
        // below.
        float fontSize = fo.getProperty(66).getPts(fo);
        IFont font = fontStore.getFont(fo);
        bool isUnicode = font.isUnicode();
        
        bool preserveSpace = fo.IsPreserveSpace();

        int spaceStart = 0;
        bool spaceStartRetain = false;
        int spaceEnd = 0;
        String spaceStartPrecedence = null;
        String spaceEndPrecedence = null;
        bool spaceEndRetain = false;

        // A specified property 82 gives a plain start length with no conditionality or precedence.
        // Only when it is absent is compound property 89 read, for its length (283), its
        // conditionality (284, where retain sets the flag) and its precedence (193).
        if (fo.isPropertySpecified((short) 82)) {
            spaceStart = fo.getProperty(82).getMps((FormattingObject) fo);
        } else if (fo.isPropertySpecified((short) 89)) {

            Property startSpace = fo.getProperty(89);
            spaceStart = startSpace.@get(283).getMps((FormattingObject) fo);
            String startConditionality = startSpace.@get(284).getString(fo);
            if ("retain".Equals(startConditionality)) {
                spaceStartRetain = true;
            }
            SpacePrecedenceProperty startPrecedence = (SpacePrecedenceProperty) startSpace.@get(193);
            // Auto precedence leaves spaceStartPrecedence null; a forced precedence is recorded as
            // the string force, and any other precedence as its own string value.
            if (!startPrecedence.isAuto()) {
                if (((ForceProperty)startPrecedence).IsForced()) {
                    spaceStartPrecedence = "force";
                } else {
                    spaceStartPrecedence = startPrecedence.getString(fo);
                }
            }
        } // end if

        // Space-end follows the same rules, using properties 83 and 88.
        if (fo.isPropertySpecified((short) 83)) {
            spaceEnd = fo.getProperty(83).getMps((FormattingObject) fo);
        } else if (fo.isPropertySpecified((short) 88)) {

            Property endSpace = fo.getProperty(88);
            spaceEnd = endSpace.@get(283).getMps((FormattingObject) fo);
            String endConditionality = endSpace.@get(284).getString(fo);
            if ("retain".Equals(endConditionality)) {
                spaceEndRetain = true;
            }
            SpacePrecedenceProperty endPrecedence = (SpacePrecedenceProperty) endSpace.@get(193);
            if (!endPrecedence.isAuto()) {
                if (((ForceProperty)endPrecedence).IsForced()) {
                    spaceEndPrecedence = "force";
                } else {
                    spaceEndPrecedence = endPrecedence.getString(fo);
                }
            }
        } // end if

        bool isFirstPiece = true;
        // Size-making nodes return after adding their one run; if CreateText returns null, the
        // method ends with nothing added, because the text branch below is not reached.
        if (fo is ISizeMaker) {

            ISizeMaker sizeMaker = (ISizeMaker) fo;

            TextRun sized = sizeMaker.CreateText(fontSize, rc);

            if (sized != null) {
                ((FormattingObject) sized).setContainer(fo.absoluteOrientation);
                sized.inheritFromSource(fo);
                sized.applyInheritance(fo);
                sized.SetFont(font);
                if (preserveSpace) {
                    sized.SetKeepTextObjects(true);
                }

                // Space-start is stored in RightPadding, IsHidden and Id, and space-end in
                // TopOffset, IsFirst and Language; line breaking reads RightPadding and TopOffset
                // back as each run's space-start and space-end.
                if (spaceStart != 0) {
                    sized.RightPadding = spaceStart;
                    sized.IsHidden = spaceStartRetain;
                    sized.Id = spaceStartPrecedence;
                }

                if (spaceEnd != 0) {
                    sized.TopOffset = spaceEnd;
                    sized.IsFirst = spaceEndRetain;
                    sized.Language = spaceEndPrecedence;
                }

                target.Add(sized);
                return;
            }
        } else {
           TextRun current = null;
           string text = fo.getText(rc);
           bool hasDynamicContent = fo.getHasDynamicContent();

           bool createsArea = false;
           if (text == null) {
               // Node has no text

               if (fo is PageNumberLeader) {
                   PageNumberLeader leader = (PageNumberLeader) fo;
                   if (!leader.IsFlagged()) {
                       createsArea = true;
                   }
               } else if (fo.isPropertySpecified((short) 221)) {

                  createsArea = true;

               } // end if

               if (createsArea) {
                   TextRun area = null;
                   if (fo is PageNumberLeader) {
                       PageNumberLeader numberLeader = (PageNumberLeader) fo;
                       // The leader's page number is given to InstreamArea; other nodes get a
                       // DynamicInlineBox.
                       InstreamArea instream = new InstreamArea(rc, fontSize, page, numberLeader.GetPageNumber());
                       area = instream;
                   } else {
                       DynamicInlineBox dynamicBox = new DynamicInlineBox(rc, fontSize, page);
                       area = dynamicBox;
                   }
               
                   if (area != null) {
                       area.SetFont(font);
                       area.inheritFromSource(fo);
                       area.pageBase = fo.pageBase;
                       if (fo.IsPreserveSpace()) {
                           area.SetKeepTextObjects(true);
                       }
                       // isFirstPiece is still true at this point, so the area always carries the
                       // node's space-start.
                       if (isFirstPiece) {
                           if (spaceStart != 0) {
                               area.RightPadding = spaceStart;
                               area.IsHidden = spaceStartRetain;
                               area.Id = spaceStartPrecedence;
                           } // end if
                           isFirstPiece = false;
                       } // end if
                       target.Add(area);
                   } // end if

               } // end if

           } else {

             // Node has text

             for (int index = 0; index < text.Length; index++) {
                // Example, without preservation: the text ab cd gives TextRun ab, a
                // PdfDecoratedText holding one space, and TextRun cd, with space-start on ab and
                // space-end on cd.
                char ch = text[index];
                // With a non-Unicode font, characters above 255 are folded by CharFolder. A result
                // of 0 means no equivalent exists, so a warning with the code in hex is logged and
                // the original character is kept.
                if ((!isUnicode) && (ch > 255)) {
                      char original = ch;
                      ch = CharFolder.Fold(ch);
                      if (ch == 0) {
                          Logger logger = Logger.getLogger();
                          string[] parts = new string[] {
                                "Cannot find ansi equivalent for unicode character '0x",
                                System.Convert.ToString((int) original, 16),
                                "' in font '", font.getBaseFont(), "'"};
                          logger.warning(string.Concat(parts));
                          ch = original;
                      } else {
                         // Only whether the folded character's width at size 12 is zero matters
                         // here; the value itself is not used.
                         int width = font.getWidthOf(ch, 12f);
                         if (width == 0) {
                             if (original == 0x2022) {
                                 // Bullet without a glyph is shown as a middle dot.
                                 ch = '\u00B7';
                             } // end if
                         } // end if
                      }
                }

                if (isWhiteToRemove(ch)) {
                    // Add white to list

                    if (current != null) {
                        // A space ends the text run being built, so that run is added to target
                        // before the space.
                        target.Add(current);
                        current = null;
                    } // end if

                    if (!target.IsEmptyList()) {
                        FormattingObject last = (FormattingObject) target.PeekLast();

                        // Consecutive spaces merge when the previous element is a PdfDecoratedText
                        // that preserves white space and does not collapse: its WidthScale rises
                        // by one and no new element is made. Two such spaces therefore give one
                        // element whose WidthScale was raised once.
                        if (last is PdfDecoratedText) {
                            PdfDecoratedText previousSpace = (PdfDecoratedText) last;
                            bool canGrow = previousSpace.IsPreserveWhitespace() && (! previousSpace.isWhiteSpaceCollapse());
                            if (canGrow) {
                                previousSpace.WidthScale++;
                                continue;
                            } // end if
                        } // end if
                    } // end if

                    PdfDecoratedText spaceText = new PdfDecoratedText(rc, fontSize, page);
                    spaceText.SetFont(font);
                    spaceText.inheritFromSource(fo);
                    spaceText.pageBase = fo.pageBase;
                    if (fo.IsPreserveSpace()) {
                       spaceText.SetKeepTextObjects(true);
                    } // end if
                    spaceText.AddCharacter(ch);

                    // Space-start goes on the node's first piece, whether that piece is a space or
                    // a text run.
                    if (isFirstPiece) {
                        if (spaceStart != 0) {
                           spaceText.RightPadding = spaceStart;
                           spaceText.IsHidden = spaceStartRetain;
                           spaceText.Id = spaceStartPrecedence;
                        } // end if
                        isFirstPiece = false;
                    } // end if
                    
                    target.Add(spaceText);
                } else {
                    // Add character to string

                    if (current == null) {
                        // IFontMaker nodes build their own run type; all other nodes get a plain
                        // TextRun.
                        if (fo is IFontMaker) {
                            IFontMaker fontMaker = (IFontMaker) fo;
                            current = fontMaker.make(fontSize, rc);
                        } else {
                            current = new TextRun(rc, fontSize, page);
                        } // end if

                        if (fo.IsPreserveSpace()) {
                             current.SetKeepTextObjects(true);
                        } // end if

                        current.SetFont(font);
                        current.inheritFromSource(fo);
                        current.setHasDynamicContent(hasDynamicContent);

                        // Set traits from containing text node.
                        if (isFirstPiece) {
                           // Unlike the space and area pieces, a text run takes space-start only
                           // when it is positive.
                           if (spaceStart > 0) {
                              current.RightPadding = spaceStart;
                              current.IsHidden = spaceStartRetain;
                              current.Id = spaceStartPrecedence;
                           } // end if
                           isFirstPiece = false;
                        } // end if

                     } // end if

                      current.AddCharacter(ch);

                 } // end if
              } // end for
           } // end if

           // The text run still open when the characters run out is added here, so the node's
           // final characters reach target.
           if (current != null) {
               if (fo.IsPreserveSpace()) {
                   current.SetKeepTextObjects(true);
               } // end if
               target.Add(current);
           } // end if

           // Set end space trait on the last fragment.
           if ((spaceEnd != 0) && (target != null) && (target.Size() > 0)) {
               // Space-end is written to whatever run is last in target, which is this node's last
               // piece when it added any.
               TextRun lastRun = (TextRun) target.PeekLast();
               lastRun.TopOffset = spaceEnd;
               lastRun.Language = spaceEndPrecedence;
               lastRun.IsFirst = spaceEndRetain;
           } // end if
        } // end if
    } // end of method

    /// <summary>
    /// Reuses the block's current lines, with separators only between lines.
    /// </summary>
    private void addPadding(PdfWriter rc, BlockBox2 container, VisitableList children) {
        addPadding(rc, container, false, children);

    } // end of method

    /// <summary>
    /// Copies each existing line's inline areas into children in line order. With padWithOneSpace a
    /// PdfDecoratedText space follows every line, the last included; otherwise a JustifiableSpace
    /// goes only between lines. Lines L1, L2 and L3 give L1 sp L2 sp L3 sp, or L1 js L2 js L3. Each
    /// space is parented to its source line and receives the line's last inline size as its size
    /// argument.
    /// </summary>
    private void addPadding(PdfWriter rc, BlockBox2 container, bool padWithOneSpace, VisitableList children) {

        VisitableList list = container.getLines();
        container.isProcessed();

        if (list == null) {
            return;
        }

        for (int i = 0; i < list.Count; i++) {

           BlockArea2 bar = (BlockArea2) list[i];

           AreaListUtil.addAll(children, bar.GetInlineAreas());

           float tw;

           if (padWithOneSpace) {
               tw = bar.GetLastInlineSize();
               PdfDecoratedText padding = new PdfDecoratedText(rc, tw, rc.GetCurrentPage());
               padding.setParent(bar);
               padding.AddCharacter((char) 0x20);
               
               children.Add(padding);

           } else if (i + 1 < list.Count) {

               // Insert separator between lines.
               tw = bar.GetLastInlineSize();
               
               JustifiableSpace separator = new JustifiableSpace(rc, tw, rc.GetCurrentPage());
               separator.setParent(bar);
               separator.AddCharacter((char) 0x20);
               
               children.Add(separator);

           } // end if

        } // end for

    } // end of method

    /// <summary>
    /// Feeds every text node of every line, in order, to addLine, so children receives runs in node
    /// order; a null or empty line list yields no runs.
    /// </summary>
    private void collectTextRuns(PdfWriter rc, BlockBox2 container, VisitableList children) {

        VisitableList lines = container.getLines();
        if ((lines == null) || (lines.Count == 0)) {
            return;
        }

        Page page = rc.GetCurrentPage();
        IFontProvider fontStore = rc.GetFontFactory();

        foreach (BlockArea2 line in lines) {
            VisitableList nodes = line.getTextAreas();
            foreach (TextNode node in nodes) {
                addLine(rc, fontStore, page, children, node);
            }
        }

    } // end of method

    /// <summary>
    /// Rewrites the nodes of the lines before runs are built from them. The last line's trailing
    /// line breaks are removed, adjacent line breaks are collapsed, and each LayoutElement node
    /// becomes a single-space TextNode. Nothing changes when there are no lines or white space is
    /// preserved.
    /// </summary>
    private void normalizeWhites(PdfWriter rc, VisitableList lines, bool preserveWhiteSpace) {

        if (lines.Count < 1) {
           return;
        }
        
        if (preserveWhiteSpace) {
            // Don't do anything
            return;
        }

        BlockArea2 lastLine = (BlockArea2) lines[lines.Count - 1];

        lastLine.removeTrailingLineBreaks();

          // Collapse consecutive line breaks.
          if (! preserveWhiteSpace) {

              foreach (BlockArea2 line in lines) {
                  VisitableList items = line.getTextAreas();
                  int i = 0;
                  while (i < items.Count) {

                      // For two adjacent LineBreakElements: two StandardLineBreaks are both kept;
                      // a StandardLineBreak drops a non-standard break after it and is compared
                      // again with its new neighbour; a LayoutElement at i is itself removed.
                      // Example: Std, X, Std with X non-standard becomes Std, Std.
                      if (i + 1 < items.Count &&
                          items[i] is LineBreakElement &&
                          items[i + 1] is LineBreakElement) {

                          if (items[i] is StandardLineBreak) {
                                if (items[i + 1] is StandardLineBreak) {
                                    i++;
                                } else {
                                    items.RemoveAt(i + 1);
                                }

                          } else if (items[i] is LayoutElement) {
                              items.RemoveAt(i);
                          } else {
                              i++;
                          }

                      } else {
                          i++;
                      } // end if
                  } // end while
              } // end for

          } // end if
 
        foreach (BlockArea2 line in lines) {
            VisitableList nodes = line.getTextAreas();
            int count = nodes.Count;

            // previous tracks only spaces created here. The first replacement in a line takes the
            // parent of the line's first node, and each later one copies traits and parent from
            // the space made before it.
            TextNode previous = null;
            if (count > 0) {
                TextNode first = (TextNode) nodes.PeekFirst();

                for (int l = 0; l < count; l++) {
                    
                    TextNode node = (TextNode) nodes[l];

                    if (node is LayoutElement) {
                        
                        TextNode space = new TextNode(rc, " ");

                        if (previous == null) {
                            space.setParent(first.getParent());
                        } else {
                            space.inheritFromSource(previous);
                            space.setParent(previous.getParent());
                        } // end if

                        nodes[l] = space;

                        previous = (TextNode) nodes[l];

                    } // end if
                } // end for
            } // end if
        } // end of for

    } // end of method

    /// <summary>
    /// Removes collapsible whites that directly follow another white. The flag reflects the element
    /// just examined, removed or not, so a row of whites shrinks to its first: A, sp, sp, sp, B
    /// becomes A, sp, B when all the spaces collapse. A non-collapsible white is kept and still
    /// counts as white for the next one. With preservation, a JustifiableSpace is not treated as
    /// white.
    /// </summary>
    private void removeWhitesAfterWhites(VisitableList children, bool whiteTreatmentIsPreserve) {

            bool ignoreSpaces = false;
            int i = 0;
            while (i < children.Count) {

            TextRun word = (TextRun) children[i];

            bool isWhite = word.isWhiteSpace();
            if ((whiteTreatmentIsPreserve) && (word is JustifiableSpace)) {

                isWhite = false; 

            } // end if

           if ((ignoreSpaces && isWhite)) {
               bool removable = word.isWhiteSpaceCollapse();

               if (removable) {
                  children.RemoveAt(i);
               } else {
                    i++;
               }

           } else {
            i++;
           }
               ignoreSpaces = isWhite;
            } // end of while

    } // end of method

    /// <summary>
    /// Applies property 115 to each white run. previous is updated only for kept runs, so when i is
    /// above 0 it is the run at i-1, and after a removal the next run is compared with the same
    /// neighbour. Example with ignore-if-after-linefeed: LB, sp, sp, X becomes LB, X. Unknown
    /// values are logged and the run is kept.
    /// </summary>
    private void alignForSpacesAndLinefeeds(VisitableList children, bool whiteTreatmentIsPreserve) {

        TextRun previous = null;
        int i = 0;

        while (i < children.Count) {
            TextRun word = (TextRun) children[i];
            bool isWhite = word.isWhiteSpace();

            if ((whiteTreatmentIsPreserve) && (word is JustifiableSpace)) {
                isWhite = false; 

            } // end if

            if (isWhite) {

                string xss = word.getProperty(115).getString(word);

                if ("preserve".Equals(xss)) {
                    previous = word;
                    i++;

                } else if ("ignore-if-before-linefeed".Equals(xss)) {

                    if ((i + 1 < children.Count) && (((TextRun) children[i + 1]).isLineBreak())) {
                        children.RemoveAt(i);
                    } else {
                        previous = word;
                        i++;
                    } // end if

                } else if ("ignore-if-after-linefeed".Equals(xss)) {

                    if ((i > 0) && previous.isLineBreak()) {
                        children.RemoveAt(i);
                    } else {
                        previous = word;
                        i++;
                    } // end if

                } else if ("ignore-if-surrounding-linefeed".Equals(xss)) {

                    if ((i > 0) && (previous.isLineBreak())) {
                        children.RemoveAt(i);
                    } else if ((i + 1 < children.Count) && ((TextRun) children[i + 1]).isLineBreak()) {
                        children.RemoveAt(i);
                    } else {
                        previous = word;
                        i++;
                    } // end if
                } else {
                    Logger.getLogger().warning("No implementation for " + (short) 115 +
                            " value '" + xss + "'");
                    previous = word;
                    i++;
                   } // end if
            } else {
                previous = word;
                i++;
               } // end if
        } // end of while
    } // end of method

    /// <summary>
    /// Creates a line area that inherits from the block and copies its direction, pageBase and
    /// orientation; of the two overloads, only this one sets the order index, and it is used for
    /// the first line's indent.
    /// </summary>
    private BlockArea2 newLineBlock(PdfWriter rc, BlockBox2 container, int orderIndex) {

        BlockArea2 cl = new BlockArea2(rc);
        ((FormattingObject) cl).inheritFromSource(container);
        cl.isRightToLeft = container.isRightToLeft;
        cl.pageBase = container.pageBase;
        cl.absoluteOrientation = container.absoluteOrientation;
        cl.SetOrderIndex(orderIndex);
        return cl;
    } // end of method

    /// <summary>
    /// Matches the other overload but takes orientation from owner and sets no order index; every
    /// call here passes the block as both arguments.
    /// </summary>
    private BlockArea2 newLineBlock(PdfWriter rc, BlockBox2 owner, BlockBox2 container) {

        BlockArea2 cl = new BlockArea2(rc);
        ((FormattingObject) cl).inheritFromSource(container);
        cl.isRightToLeft = container.isRightToLeft;
        cl.pageBase = container.pageBase;
        cl.absoluteOrientation = owner.absoluteOrientation;
        return cl;

    } // end of method

    /// <summary>
    /// Dynamic content is updated before calculateWidth runs. The width is computed with no
    /// preceding run; storeLinesSeparately computes it again against the line's last run when the
    /// run joins a non-empty line.
    /// </summary>
    private void preComputeTraits(PdfWriter rc, BlockBox2 container, TextRun word) {

        if (word is InlineImageArea) {
           ((FormattingObject) word).setContainer(container.absoluteOrientation);
        } // end if

        if (word.getHasDynamicContent()) {
            word.updateDynamicContent(rc);
        } // end if

        word.calculateWidth(rc, null);
    } // end of method

    /// <summary>
    /// Example: width 10000 and order index 500 leave 9500, so a reducible run of width 9500 or
    /// more is reduced to 9500 before any fit test.
    /// </summary>
    private void reduceDisplayEffect(int inlineProgressionDimension, BlockArea2 cl, TextRun word) {
        if ((word.startOffset >= (inlineProgressionDimension - cl.GetOrderIndex())) && (word is IWidthReducible)) {

            IWidthReducible reducible = word as IWidthReducible;

            reducible.reduceWidthTo(inlineProgressionDimension - cl.GetOrderIndex(), true);
        }
    } // end of method

    /// <summary>
    /// Closes cl on a line break by adding it to the block, and returns a fresh line with no order
    /// index set.
    /// </summary>
    private BlockArea2 addToLineAndReturnNextLine(PdfWriter rc, BlockBox2 container, BlockArea2 cl) {
        container.addLine(cl);
        // Emit a new line
       cl = newLineBlock(rc, container, container);
       return cl;
    } // end of method

    /** 
     * Add a word to the current line or start a new line with it.
     */ 
    private BlockArea2 addToLineAndReturnNextLine(PdfWriter rc, BlockBox2 container, VisitableList words, int inlineProgressionDimension, bool noWrap, SpacingState spacing,
            BlockArea2 cl, TextRun lastWord, TextRun word, TextRun firstWord) {

      int currentLineWidth = cl.startOffset; // Width of line excluding word to add
      int proposedLineWidth = currentLineWidth + word.startOffset; // Width of line if we add word
      int wordSpaceStart = word.RightPadding;
      int lastSpaceEnd = 0;
      if (lastWord != null) {
          lastSpaceEnd = lastWord.TopOffset;
      } // end if

      // Space resolution runs only if this run has a space-start or the previous run a space-end;
      // the third argument tells the resolver whether the line is still at width 0. The optimum is
      // kept in word.Baseline, which is added to the proposed width whether or not it was set
      // here.
      if ((wordSpaceStart != 0) || ((lastWord != null) && (lastSpaceEnd != 0))) {
        SpaceBlockCursor cursor = 
            spacing.ResolveSpace(lastWord, word, currentLineWidth == 0);
              word.Baseline = 
            cursor.GetSpacing().GetOptimum();
      } // end if
      proposedLineWidth = proposedLineWidth + word.Baseline;
      proposedLineWidth = reduceDisplayEffect(inlineProgressionDimension, currentLineWidth, proposedLineWidth, noWrap, cl, word);
      proposedLineWidth = StretchOverflowingExpandingSpaceContentWithJust(inlineProgressionDimension, currentLineWidth, proposedLineWidth, noWrap, cl, word);
      // Example: line width 9000, run width 800 and resolved space 300 give 10100, which exceeds
      // 10000 with order index 0, so the overflow rules below apply.
      if (proposedLineWidth <= (inlineProgressionDimension - cl.GetOrderIndex())) {
          storeLinesSeparately(rc, cl, word);
          return cl;
      } // end if

      // With no-wrap, the run is truncated to fit and the rest of the line's queued runs are
      // dropped; the same line is returned.
      if (noWrap) {
          shrinkAndCopyWithinBlockWidthLimits(words, inlineProgressionDimension, currentLineWidth, cl, word);
          return cl;
      } else {
          bool lineIsEmpty = false;

          // A line counts as empty when its width is at most 0 or, with a negative order index,
          // below that index's magnitude; with order index -300, a width of 200 is still empty.
          int orderIndex = cl.GetOrderIndex();
          if (orderIndex >= 0) {
              if (currentLineWidth <= 0) {
                  lineIsEmpty = true;
              } // end if
          } else {
              if (currentLineWidth < (-orderIndex)) {
                  lineIsEmpty = true;
              } // end if
          } // end if

          // On an empty line the run is split or dropped; on a non-empty line it moves to the next
          // line, or is split if it starts with a CJK character.
          if (lineIsEmpty) {
              cl = addAndCloneThroughOverflow(rc, container, words, inlineProgressionDimension, currentLineWidth, cl, word, firstWord);
          } else {
              cl = addNonRealTextHackCopyOverflowsNextLine(rc, container, words, inlineProgressionDimension, currentLineWidth, cl, word);
          } // end if

      } // end if
      return cl;

    } // end of method

    /// <summary>
    /// Applies only when the run overflows a non-empty line with wrapping allowed, and only to
    /// AlignmentAdjustable runs. The length from property 101 (component 281 if compound, 0 if
    /// auto) must fit the room left; if it does, the run is reduced to that room. The returned
    /// width is recomputed as line width plus the run's startOffset, without the space held in
    /// Baseline.
    /// </summary>
    private int reduceDisplayEffect(int inlineProgressionDimension, int currentLineWidth, int proposedLineWidth, bool noWrap, BlockArea2 cl, TextRun word) {
        // Text is longer than line.

        if ((proposedLineWidth > (inlineProgressionDimension - cl.GetOrderIndex())) && (! cl.IsInlineAreasEmpty()) && (! noWrap)) {

           if (word is AlignmentAdjustable) {

            // Extra width after word.
            int available = inlineProgressionDimension - cl.GetOrderIndex() - currentLineWidth;
            xslfo.properties.Property spaceProperty = word.getProperty(101);
            if (spaceProperty is CompoundProperty) {
               spaceProperty = spaceProperty.@get(281);
            } // end if
            int wordSize = 0;
            if (! spaceProperty.isAuto()) {
               wordSize = spaceProperty.getMps((FormattingObject) cl, 0);
            } // end if

            if (wordSize <= available) {
               // Cut off extra width.
               IWidthReducible reducible = word as IWidthReducible;

               reducible.reduceWidthTo(available, true);
            } // end if
            proposedLineWidth = currentLineWidth + word.startOffset;
         } // end if  
      } // end if
      return proposedLineWidth;
    } // end of method

    /// <summary>
    /// For a single-character dot that overflows a non-empty wrapping line, the overflow is spread
    /// over the line's white spaces if each share is under 0.45 of a space width at the run's font
    /// size. Example: an overflow of 90 over 3 spaces is 30 each; with space width 250 the ratio is
    /// 0.12, so AdjustWhiteSpace(30) is called and the full 90 comes off the proposed width. With
    /// integer division, 100 over 3 gives 33 each while 100 is subtracted.
    /// </summary>
    private int StretchOverflowingExpandingSpaceContentWithJust(int inlineProgressionDimension, int currentLineWidth, int proposedLineWidth, bool noWrap, BlockArea2 cl, TextRun word) {

        if (proposedLineWidth > (inlineProgressionDimension - cl.GetOrderIndex()) && !cl.IsInlineAreasEmpty() && !word.isWhiteSpace()
                && word.GetCharacterCount() == 1 && !noWrap && word.IsSingleDot()) {

                // Width that overflows the line.
                int overflow = proposedLineWidth - (inlineProgressionDimension - cl.GetOrderIndex());
                int spaces = cl.CountWhiteSpace();
                if (spaces > 0) {
                    int perSpace = overflow / spaces;
                    IFont font = word.GetFont();
                    if (font != null) {
                        int spaceWidth = font.getWidthOf(' ', word.GetFontSize());
                        if (spaceWidth > 0) {
                            float ratio = (float) perSpace / (float) spaceWidth;
                            if (ratio < 0.45) {
                                cl.AdjustWhiteSpace(perSpace);
                                proposedLineWidth = proposedLineWidth - overflow;
                            } // end if
                        } // end if
                    } // end if
                } // end if
            } // end if
 
        return proposedLineWidth;
    } // end of method

    /// <summary>
    /// A text run joining a non-empty line is measured again with the line's last run as
    /// predecessor before it is added; the fit test used the width computed without a predecessor.
    /// </summary>
    private void storeLinesSeparately(PdfWriter rc, BlockArea2 cl, TextRun word) {
        // Text on line does not make text size bigger than line
        if ((! word.isAWordWhichIsNotText()) && (! cl.IsInlineAreasEmpty())) {
                TextRun lastArea = cl.GetLastInlineArea();
                word.calculateWidth(rc, lastArea);
        } // end if
        cl.AddInlineArea(word);
    } // end of method

    /// <summary>
    /// Removes characters from the end until the run fits the room left or is empty, and adds it
    /// only if it is then strictly narrower. Example: room 1000 and six characters 240 wide go
    /// 1440, 1200, 960, so four characters are added. Queued runs are then discarded up to the next
    /// line break, which stays queued and ends the line.
    /// </summary>
    private void shrinkAndCopyWithinBlockWidthLimits(VisitableList words, int inlineProgressionDimension, int currentLineWidth, BlockArea2 cl, TextRun word) {

        int available = inlineProgressionDimension - cl.GetOrderIndex() - currentLineWidth;
        while ((word.startOffset > available) && (word.GetCharacterCount() > 0)) {
            word.RemoveLastCharacter();
            word.recalculateWidth();
        } // end of while

        if (word.startOffset < available) {
            cl.AddInlineArea(word);
        } // end if

        // Drop the remaining words up to the next line break.
        while (words.Count > 0) {

            TextRun next = (TextRun) words.PeekFirst();

            if (next.isLineBreak()) {
                break;
            } // end if

            words.RemoveFirst();

        } // end of while

    } // end of method

    /// <summary>
    /// Handles a run that overflows a non-empty line. A run not starting with a CJK character goes
    /// back to the queue front and the line is closed. A CJK run is split at the room left. If both
    /// parts have characters, both are queued with the fitting part first, and the line stays open
    /// so that part is retried on it. If only the overflow has characters, it alone is queued;
    /// otherwise the whole run is.
    /// </summary>
    private BlockArea2 addNonRealTextHackCopyOverflowsNextLine(PdfWriter rc, BlockBox2 container, VisitableList words, int inlineProgressionDimension, int currentLineWidth, BlockArea2 cl, TextRun word) {

        bool copiedBeforeToo = false;
        bool force = false;
        CharacterClassifier classifier = rc.GetRenderContext();

        char[] chars = word.GetCharArray();
        if ((chars != null) && chars.Length > 0) {
            char firstChar = chars[0];

            if (classifier.IsCjkCharacter(firstChar)) {
                        force = true;
            }

        } // end if

        if (! force) {
            // Place word on next line.
            words.Insert(0, word);

        } else {
            // Break the word in two and add one piece on each line.

            TextRun overflow = word.shrinkAndReturnOverflow(rc,
                    inlineProgressionDimension - cl.GetOrderIndex() - currentLineWidth, true);

            if (overflow.GetCharacterCount() > 0 && (word.GetCharacterCount() > 0)) {

                        copiedBeforeToo = true;

                words.Insert(0, overflow);
                words.Insert(0, word);
            } else if (overflow.GetCharacterCount() > 0) {
                words.Insert(0, overflow);
            } else {
        // The split could not be done, let the entire word be
        // on next line.
        words.Insert(0, word);
            } // end if

        } // end if

        // Before the line is closed, noBreakBefore may move trailing runs that must stay with this
        // run to the queue front, ahead of it.
        if (! copiedBeforeToo) {
            // Take down current line and start a new one.
            noBreakBefore(words, cl, word);
            container.addLine(cl);
            cl = newLineBlock(rc, container, container);
        } // end if

        return cl;

    } // end of method

    /// <summary>
    /// Handles a run that overflows an empty line. If no part fits, a warning naming the queue's
    /// first run and the block's source location is logged for text runs, and the run is neither
    /// added nor queued. Otherwise it is split at the room left, and both parts are queued, fitting
    /// part first, for the same line.
    /// </summary>
    private BlockArea2 addAndCloneThroughOverflow(PdfWriter rc, BlockBox2 container, VisitableList words, int inlineProgressionDimension, int currentLineWidth, BlockArea2 cl, TextRun word,
            TextRun firstWord) {

        int lineWidth = inlineProgressionDimension - cl.GetOrderIndex() - currentLineWidth;

        if (!word.willAnyContentFitIn(lineWidth)) {

                    if (! word.isAWordWhichIsNotText()) {
                        StringBuilder message = new StringBuilder("Column width is too small for any text, first word in column is ");
                        message.Append(firstWord.ToString());
                        if (((FormattingObject) word).getAncestorBlock() != null) {
                        message.Append(", block is from ").Append(((FormattingObject) word).getAncestorBlock().getSourceLocation());
                        } // end if
                        Logger.getLogger().warning(message.ToString());
                    } // end if

                return cl;
      } else {
          // Line width is large enough to split word in two.
          TextRun remainder = word.shrinkAndReturnOverflow(rc, lineWidth, true);
          words.Insert(0, remainder);
          words.Insert(0, word);

          return cl;
      } // end if
    } // end of method

    /// <summary>
    /// Counts runs at the end of the line that must stay with the next word and moves them to the
    /// front of the queue. A run that keeps with previous also holds the run before it. If the
    /// count equals the whole line, nothing moves, so a line cannot be emptied.
    /// </summary>
    private void noBreakBefore(VisitableList currentLine, BlockArea2 cl, TextRun word) {

        // Number of words at end of line that must stay together.
        int lastRenderedWordWithBreakBeforeAndAfter = 0;

        VisitableList list = cl.GetInlineAreas();
        if ((list != null) && (list.Size() > 0)) {
            int size = list.Size();

            bool breakAfterEnabled = word.keepWithPreviousOnPageOrColumn();
            // Find any words with keep-with-previous = always at end of line.
            for (int i = size - 1 - lastRenderedWordWithBreakBeforeAndAfter; i >= 0; i--) {
                TextRun area = (TextRun) list.GetAt(i);
                if (area.hasKeepWithNextInline()) {
                    lastRenderedWordWithBreakBeforeAndAfter = lastRenderedWordWithBreakBeforeAndAfter + 1;

                    breakAfterEnabled = area.keepWithPreviousOnPageOrColumn();
                } else {
                    if (! breakAfterEnabled) {
                        break;
                    } // end if

                    lastRenderedWordWithBreakBeforeAndAfter = lastRenderedWordWithBreakBeforeAndAfter + 1;

                    breakAfterEnabled = area.keepWithPreviousOnPageOrColumn();
                } // end if
            } // end of for

            if (lastRenderedWordWithBreakBeforeAndAfter == size) {
                // No need to break before any word,
                // entire line got keep-with-next.
                Logger.getLogger().info("all words on a line have keep-with-next/keep-with-previous");
                return;

            } else if (lastRenderedWordWithBreakBeforeAndAfter == 0) {
                // Break can be made anywhere.
                return;

            } else {

                // Move the words that must stay together to the next line.
                for (int i = 0; i < lastRenderedWordWithBreakBeforeAndAfter; i++) {
                    // Removing from the end and pushing to the front keeps the moved runs in their
                    // original order ahead of the requeued run: line A, B, C with two to move and
                    // requeued run D gives a queue starting B, C, D.
                    currentLine.PushFirst(list.RemoveLast());
                } // end of for
            } // end if
        } // end if
    } // end of method

    /// <summary>
    /// Reads property 128 for each run and passes 0 for capitalize, 1 for uppercase and 2 for
    /// lowercase to AddToCharacterGaps; none and any other value leave the run unchanged.
    /// </summary>
    private void applyTextTransform(PdfWriter rc, VisitableList children) {
        string transform;
        foreach (TextRun child in children) {
            transform = child.getProperty(128).getString(child);
            if (!"none".Equals(transform)) {
                if ("capitalize".Equals(transform)) {
                    child.AddToCharacterGaps(0);
                } else if ("uppercase".Equals(transform)) {
                    child.AddToCharacterGaps(1);
                }
                if ("lowercase".Equals(transform)) {
                    child.AddToCharacterGaps(2);
                }
            }
        }
    } // end of method

}
