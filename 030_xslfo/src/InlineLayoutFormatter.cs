/*
 * Lays out a block container's inline content as line areas. The public entry point first gathers
 * a flat list of words. It either reuses the inline areas of the container's existing lines or
 * turns the text nodes of those lines into TextRun words, then collapses and trims white space and
 * flags text-transform on each word. LayoutInlineArea then cuts the word list at JustifiableSpace
 * forced breaks. BreakIntoLines finds break points for each piece by adding up character advances,
 * reorders each line with the bidi algorithm and rebuilds runs that it adds to the container.
 * FinishLines then flags the first and last line and finishes each one. The word list is the
 * writer's own list from GetOpenRanges, cleared and refilled on every call.
 */
using System;

internal partial class InlineLayoutFormatter : IInlineFormattable {
    private EmbeddingLevel baseEmbeddingLevel;
    public void setBaseEmbeddingLevel(EmbeddingLevel level) {
        baseEmbeddingLevel = level;
    }
    /// <summary>
    /// Entry point. The order matters: words must be collected and transformed before line
    /// breaking, and FinishLines runs last because it needs the final line count to know which line
    /// is the last. lines is read from container.getLines() before CollectWords runs, and that same
    /// reference is later walked by LayoutInlineArea and FinishLines.
    /// </summary>
    public void formatToInlineProgressionDimension(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container) {
        VisitableList words = rc.GetOpenRanges();
        VisitableList lines = container.getLines();
        this.CollectWords(rc, inlineProgressionDimension, container, words);
        this.ApplyTextTransform(rc, words);
        // CollectWords replaces a negative width only in its own copy of the int parameter,
        // because ints are passed by value. So this method makes the same substitution itself; for
        // example -1 becomes 50000 before line breaking.
        if (inlineProgressionDimension < 0) {
            inlineProgressionDimension = 50000;
        }
        //
        // Break glyphs into Blocks at each line
        //
        this.LayoutInlineArea(rc, inlineProgressionDimension, words, rc.GetCurrentPage(), container, lines);
        // Runs after line breaking so that index 0 and the last index refer to the lines just
        // built.
        this.FinishLines(rc, inlineProgressionDimension, lines);
    }
    /// <summary>
    /// Fills words from the container's lines and marks the container processed. When the first
    /// existing line already starts at the container's start offset, it returns right after
    /// words.Clear(). The words list stays empty, LayoutInlineArea then returns at once, and
    /// FinishLines runs only over the lines already present.
    /// </summary>
    private void CollectWords(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container, VisitableList words) {
        words.Clear();
        bool relayout = false;
        // relayout ends up true only when the block has line areas and the first of them does not
        // start where the container starts.
        if (!container.hasBeforeFloats() && container.getLineCount() > 0) {
            BlockArea2 firstLine = (BlockArea2)container.getLines().PeekFirst();
            if (firstLine.startOffset == container.startOffset) {
                return;
            }
            relayout = true;
        }
        bool preserveLinefeeds = false;
        // Only the exact value "preserve" of property 114 keeps line feeds. It turns off
        // NormalizeLinefeeds and stops JustifiableSpace words from counting as white space in the
        // two white-space passes.
        String treatment = container.getProperty(114).getString(container);
        if ("preserve".Equals(treatment)) {
            preserveLinefeeds = true;
        }
        if (relayout) {
            // Relayout copies the existing inline areas and puts a plain space after each line, so
            // old line ends become ordinary breakable spaces instead of forced breaks.
            this.CollectPreformattedWords(rc, container, true, words);
        } else {
            bool preformatted = false;
            if (container.isProcessed()) {
                if (container.getBeforeFloatCount() == 0) {
                    preformatted = true;
                }
            }
            // The preformatted path is taken only when isProcessed() is true and getBeforeFloatCount() is 0. Otherwise text
            // nodes are normalized and turned into words between relinkLines() and clearLines().
            if (preformatted && container.isProcessed()) {
                this.CollectPreformattedWords(rc, container, words);
            } else {
                // relinkLines comes before the text areas are read and clearLines after, because
                // the words are taken from the current lines' text areas. New lines are created
                // later by LayoutInlineArea.
                container.relinkLines();
                this.NormalizeLinefeeds(rc, container.getLines(), preserveLinefeeds);
                this.CollectTextWords(rc, container, words);
                container.clearLines();
            }
        }
        foreach (TextRun word in words) {
            word.setParent(container);
        }
        {
            bool anyText = false;
            foreach (TextRun word in words) {
                if (!anyText && !word.isAWordWhichIsNotText()) {
                    anyText = true;
                }
                word.pageBase = container.pageBase + 5;
            }
            // Collapsing runs before the white-space treatment, so the treatment pass sees at most
            // one collapsible white word in a row next to a line break.
            this.CollapseWhiteSpace(words, preserveLinefeeds);
            this.ApplyWhiteSpaceTreatment(words, preserveLinefeeds);
            // After this, a later call on a container with no before floats takes the preformatted
            // path and copies inline areas instead of rebuilding them from text nodes.
            container.markProcessed();
            // The width is replaced locally with 50000 and a warning is logged; the same
            // replacement is applied before line breaking.
            if (inlineProgressionDimension < 0) {
                torbera.logging.Logger.getLogger().warning("Block has negative width");
                inlineProgressionDimension = 50000;
            }
        }
    }
    /// <summary>
    /// Returns true only when property 120 is "no-wrap". Then property 145 "hidden" gives true, and
    /// "auto" gives the negation of the user agent's OverflowIsVisible (true ^ x equals !x). Any
    /// other value gives false.
    /// </summary>
    private bool IsOverflowClipped(PdfWriter rc, BlockBox2 container) {
        bool clipped = false;
        if ("no-wrap".Equals(container.getProperty(120).getString(container))) {
            String overflow = container.getProperty(145).getString(container);
            if ("auto".Equals(overflow)) {
                clipped = true ^ rc.GetUserAgent().OverflowIsVisible;
            } else if ("hidden".Equals(overflow)) {
                clipped = true;
            }
        }
        return clipped;
    }
    /// <summary>
    /// For three lines the flags passed are (true, false), (false, false) and (false, true). A
    /// single line gets (true, true). A null list does nothing.
    /// </summary>
    private void FinishLines(PdfWriter rc, int inlineProgressionDimension, VisitableList wordColumn) {
        if (wordColumn != null) {
            int lastIndex = wordColumn.Count - 1;
            int index = 0;
            foreach (BlockArea2 line in wordColumn) {
                line.SetPreserveFlags(index == 0, index == lastIndex);
                line.FinishLine(rc, inlineProgressionDimension);
                index++;
            }
        }
    }
    /// <summary>
    /// Only U+0020 counts as a break point. The no-break space and every other character return
    /// false, so they stay inside the surrounding word run.
    /// </summary>
    private static bool IsBreakableSpace(char c) {
        switch (c) {
        case ' ':
            return true;
        case '\u00a0':
            // nbsp
            return false;
        default:
            return false;
        }
    }
    /// <summary>
    /// Turns one TextNode into words appended to list. An ISizeMaker node yields one sized run. A
    /// node with null text may yield one area. Otherwise each breakable space becomes its own
    /// PdfDecoratedText word, and other characters build up in the current run. For example, "ab
    /// cd" gives the runs "ab", " " and "cd". The space-before and space-after values are stored on
    /// the run fields that BreakIntoLines reads back (RightPadding, TopOffset).
    /// </summary>
    private void AddTextNodeWords(PdfWriter rc, IFontProvider fontProvider, Page page, VisitableList list, TextNode node) {
        if (node == null) {
            return;
        }
        float fontSize = node.getProperty(66).getPts((FormattingObject)node);
        IFont font = fontProvider.getFont(node);
        bool unicodeFont = font.isUnicode();
        bool haveBorders = node.IsPreserveSpace();
        int spaceBefore = 0;
        bool retainSpaceBefore = false;
        String spaceBeforePrecedence = null;
        int spaceAfter = 0;
        bool retainSpaceAfter = false;
        String spaceAfterPrecedence = null;
        // Property 82 wins over 89. For the compound property 89, component 283 gives the length,
        // 284 is compared with "retain", and 193 is read as a SpacePrecedenceProperty. An auto
        // precedence leaves the precedence string null.
        if (node.isPropertySpecified(82)) {
            spaceBefore = node.getProperty(82).getMps(node);
        } else if (node.isPropertySpecified(89)) {
            xslfo.properties.Property spaceBeforeProperty = node.getProperty(89);
            spaceBefore = spaceBeforeProperty.@get(283).getMps(node);
            String beforeConditionality = spaceBeforeProperty.@get(284).getString(node);
            if ("retain".Equals(beforeConditionality)) {
                retainSpaceBefore = true;
            }
            SpacePrecedenceProperty precedence = (SpacePrecedenceProperty)spaceBeforeProperty.@get(193);
            if (!precedence.isAuto()) {
                // A forced precedence is recorded as the literal string "force"; any other
                // non-auto precedence is recorded as its own string value.
                if (((ForceProperty)precedence).IsForced()) {
                    spaceBeforePrecedence = "force";
                } else {
                    spaceBeforePrecedence = precedence.getString(node);
                }
            }
        }
        // Space-after follows the same rules, with property 83 taking precedence over the compound
        // property 88.
        if (node.isPropertySpecified(83)) {
            spaceAfter = node.getProperty(83).getMps(node);
        } else if (node.isPropertySpecified(88)) {
            xslfo.properties.Property spaceAfterProperty = node.getProperty(88);
            spaceAfter = spaceAfterProperty.@get(283).getMps(node);
            String afterConditionality = spaceAfterProperty.@get(284).getString(node);
            if ("retain".Equals(afterConditionality)) {
                retainSpaceAfter = true;
            }
            SpacePrecedenceProperty afterPrecedence = (SpacePrecedenceProperty)spaceAfterProperty.@get(193);
            if (!afterPrecedence.isAuto()) {
                if (((ForceProperty)afterPrecedence).IsForced()) {
                    spaceAfterPrecedence = "force";
                } else {
                    spaceAfterPrecedence = afterPrecedence.getString(node);
                }
            }
        }
        // firstRun makes sure space-before is applied to only one run, the first one this node
        // produces.
        bool firstRun = true;
        // Returns right after adding the sized run. If CreateText returns null, nothing is added
        // for this node, because the text branch below is the else branch.
        if (node is ISizeMaker) {
            ISizeMaker sizeMaker = (ISizeMaker)node;
            TextRun sizedRun = sizeMaker.CreateText(fontSize, rc);
            if (sizedRun != null) {
                sizedRun.setContainer(node.absoluteOrientation);
                sizedRun.inheritFromSource(node);
                sizedRun.SetFont(font);
                if (haveBorders) {
                    sizedRun.SetKeepTextObjects(true);
                }
                // Space-before goes on RightPadding, IsHidden and Id, and space-after on
                // TopOffset, IsFirst and Language. BreakIntoLines later reads TopOffset and
                // RightPadding to resolve spacing at word starts.
                if (spaceBefore != 0) {
                    sizedRun.RightPadding = spaceBefore;
                    sizedRun.IsHidden = retainSpaceBefore;
                    sizedRun.Id = spaceBeforePrecedence;
                }
                if (spaceAfter != 0) {
                    sizedRun.TopOffset = spaceAfter;
                    sizedRun.IsFirst = retainSpaceAfter;
                    sizedRun.Language = spaceAfterPrecedence;
                }
                list.Add(sizedRun);
                return;
            }
        } else {
            TextRun current = null;
            String text = node.getText(rc);
            bool hasDynamicContent = node.getHasDynamicContent();
            // With no text, an area is produced only for a PageNumberLeader whose IsFlagged() is
            // false, or for a node that specifies property 221. Any other text-less node adds
            // nothing.
            if (text == null) {
                // inlines, in some situation may also get here - this is not
                // supposed to be harmful
                bool needsArea = false;
                if (node is PageNumberLeader) {
                    PageNumberLeader leader = (PageNumberLeader)node;
                    if (!leader.IsFlagged()) {
                        needsArea = true;
                    }
                } else if (node.isPropertySpecified(221)) {
                    needsArea = true;
                }
                if (needsArea) {
                    if (current != null) {
                        list.Add(current);
                        current = null;
                    }
                    TextRun area = null;
                    if (node is PageNumberLeader) {
                        PageNumberLeader pageLeader = (PageNumberLeader)node;
                        // A leader area is built with the leader's page number; any other
                        // text-less node gets a DynamicInlineBox on the current page.
                        InstreamArea instream = new InstreamArea(rc, fontSize, page, pageLeader.GetPageNumber());
                        area = instream;
                    } else {
                        DynamicInlineBox dynamicBox = new DynamicInlineBox(rc, fontSize, page);
                        area = dynamicBox;
                    }
                    if (area != null) {
                        area.SetFont(font);
                        area.inheritFromSource(node);
                        area.pageBase = node.pageBase;
                        if (node.IsPreserveSpace()) {
                            area.SetKeepTextObjects(true);
                        }
                        if (firstRun) {
                            if (spaceBefore != 0) {
                                area.RightPadding = spaceBefore;
                                area.IsHidden = retainSpaceBefore;
                                area.Id = spaceBeforePrecedence;
                            }
                            firstRun = false;
                        }
                        list.Add(area);
                    }
                }
            } else {
                for (int i = 0; i < text.Length; i++) {
                    char ch = text[i];
                    // Handling mapping of characters only when using
                    // non-unicode font
                    if (!unicodeFont && ch > '\u0100') {
                        char original = ch;
                        ch = CharFolder.Fold(ch);
                        if (ch == '\0') {
                            torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
                            String[] parts = new String[5];
                            parts[0] = "Cannot find ansi equivalent for unicode character '0x";
                            parts[1] = Convert.ToString(original, 16);
                            parts[2] = "' in font '";
                            parts[3] = font.getBaseFont();
                            parts[4] = "'";
                            logger.warning(String.Concat(parts));
                            ch = original;
                        } else {
                            // If the folded character has zero width in the font at size 12 and
                            // the source character was a bullet, a middle dot is used instead.
                            int width = font.getWidthOf(ch, 12f);
                            if (width == 0 && original == '•') {
                                ch = '·';
                            }
                        }
                    }
                    // A breakable space first flushes the pending run, so spaces never share a run
                    // with other characters. The white-space passes and BreakIntoLines rely on
                    // this to find spaces as separate words.
                    if (IsBreakableSpace(ch)) {
                        if (current != null) {
                            list.Add(current);
                            current = null;
                        }
                        PdfDecoratedText space = new PdfDecoratedText(rc, fontSize, page);
                        space.SetFont(font);
                        space.inheritFromSource(node);
                        space.pageBase = node.pageBase;
                        if (node.IsPreserveSpace()) {
                            space.SetKeepTextObjects(true);
                        }
                        space.AddCharacter(ch);
                        // Space-before is attached only to the first word this node produces,
                        // whether that word is a space, an area or a text run.
                        if (firstRun) {
                            if (spaceBefore != 0) {
                                space.RightPadding = spaceBefore;
                                space.IsHidden = retainSpaceBefore;
                                space.Id = spaceBeforePrecedence;
                            }
                            firstRun = false;
                        }
                        list.Add(space);
                    } else {
                        // Runs are created lazily on the first non-space character after a space.
                        // An IFontMaker node supplies its own run type; otherwise a plain TextRun
                        // is used.
                        if (current == null) {
                            if (node is IFontMaker) {
                                IFontMaker fontMaker = (IFontMaker)node;
                                current = fontMaker.make(fontSize, rc);
                            } else {
                                current = new TextRun(rc, fontSize, page);
                            }
                            if (node.IsPreserveSpace()) {
                                current.SetKeepTextObjects(true);
                            }
                            current.SetFont(font);
                            current.inheritFromSource(node);
                            current.setHasDynamicContent(hasDynamicContent);
                            if (firstRun) {
                                // Unlike the space and area branches, this branch copies
                                // space-before only when it is greater than zero, but firstRun is
                                // cleared either way.
                                if (spaceBefore > 0) {
                                    current.RightPadding = spaceBefore;
                                    current.IsHidden = retainSpaceBefore;
                                    current.Id = spaceBeforePrecedence;
                                }
                                firstRun = false;
                            }
                        }
                        current.AddCharacter(ch);
                    }
                }
            }
            // Flushes the last run, which is pending when the text does not end in a space.
            if (current != null) {
                if (node.IsPreserveSpace()) {
                    current.SetKeepTextObjects(true);
                }
                list.Add(current);
            }
            // Space-after is written to whatever word is last in list after this node's words were
            // added. If the text ends in a space, that word is the space; if this node added
            // nothing, it is a word from an earlier node.
            if (spaceAfter != 0 && list != null && list.Size() > 0) {
                TextRun lastRun = (TextRun)list.PeekLast();
                lastRun.TopOffset = spaceAfter;
                lastRun.IsFirst = retainSpaceAfter;
                lastRun.Language = spaceAfterPrecedence;
            }
        }
    }
    /// <summary>
    /// Copies existing inline areas, placing a JustifiableSpace only between lines.
    /// </summary>
    private void CollectPreformattedWords(PdfWriter rc, BlockBox2 container, VisitableList list) {
        this.CollectPreformattedWords(rc, container, false, list);
    }
    /// <summary>
    /// Copies inline areas from the existing lines. When spaceAfterEachLine is set, a plain space follows every
    /// line, including the last. Otherwise a JustifiableSpace goes between lines only, and
    /// LayoutInlineArea treats it as a forced line break.
    /// </summary>
    private void CollectPreformattedWords(PdfWriter rc, BlockBox2 container, bool spaceAfterEachLine, VisitableList list) {
        VisitableList inlines = container.getLines();
        container.isProcessed();
        if (inlines == null) {
            return;
        }
        for (int i = 0; i < inlines.Count; i++) {
            BlockArea2 line = (BlockArea2)inlines[i];
            AreaListUtil.addAll(list, line.GetInlineAreas());
            if (spaceAfterEachLine) {
                float fontSize = line.GetLastInlineSize();
                PdfDecoratedText space = new PdfDecoratedText(rc, fontSize, rc.GetCurrentPage());
                space.setParent(line);
                space.AddCharacter(' ');
                list.Add(space);
            } else if (i + 1 < inlines.Count) {
                float fontSize = line.GetLastInlineSize();
                JustifiableSpace linefeed = new JustifiableSpace(rc, fontSize, rc.GetCurrentPage());
                linefeed.setParent(line);
                linefeed.AddCharacter(' ');
                list.Add(linefeed);
            }
        }
    }
    /// <summary>
    /// Every text area of every line goes through AddTextNodeWords with the same current page and
    /// font factory. A null or empty line list adds nothing.
    /// </summary>
    private void CollectTextWords(PdfWriter rc, BlockBox2 container, VisitableList wordColumn) {
        VisitableList inlines = container.getLines();
        if (inlines == null || inlines.Count == 0) {
            return;
        }
        Page lineArea = rc.GetCurrentPage();
        IFontProvider lineAreaPV = rc.GetFontFactory();
        foreach (BlockArea2 line in inlines) {
            VisitableList words = line.getTextAreas();
            foreach (TextNode text in words) {
                this.AddTextNodeWords(rc, lineAreaPV, lineArea, wordColumn, text);
            }
        }
    }
    /// <summary>
    /// Removes trailing breaks from the last line, thins out pairs of adjacent line-break elements
    /// in each line, then replaces each remaining LayoutElement with a single-space TextNode. It
    /// does nothing when there are no lines or when line feeds are preserved.
    /// </summary>
    private void NormalizeLinefeeds(PdfWriter rc, VisitableList inlines, bool preserveLinefeeds) {
        if (inlines.Count < 1) {
            return;
        }
        if (preserveLinefeeds) {
            return;
        }
        BlockArea2 first = (BlockArea2)inlines[0];
        BlockArea2 last = (BlockArea2)inlines[inlines.Count - 1];
        last.removeTrailingLineBreaks();
        if (!preserveLinefeeds) {
            foreach (BlockArea2 line in inlines) {
                int index = 0;
                VisitableList words = line.getTextAreas();
                // For two adjacent LineBreakElements: two StandardLineBreaks are both kept. A
                // StandardLineBreak followed by another kind drops the second one. A LayoutElement
                // in first place is removed itself. After a removal the index is not advanced, so
                // the new pair at that index is checked again; for example, three LayoutElements
                // in a row shrink to one.
                while (index < words.Count) {
                    if (index + 1 < words.Count && words[index] is LineBreakElement && words[index + 1] is LineBreakElement) {
                        if (words[index] is StandardLineBreak) {
                            if (words[index + 1] is StandardLineBreak) {
                                index++;
                            } else {
                                words.RemoveAt(index + 1);
                            }
                        } else if (words[index] is LayoutElement) {
                            words.RemoveAt(index);
                        } else {
                            index++;
                        }
                    } else {
                        index++;
                    }
                }
            }
        }
        // count is taken once, which is safe because replacing nodes[i] does not change the list
        // length. The first replacement in a line takes the parent of the line's first node. Later
        // ones copy properties and parent from the previous replacement.
        foreach (BlockArea2 line in inlines) {
            VisitableList nodes = line.getTextAreas();
            int count = nodes.Count;
            TextNode previousSpace = null;
            if (count > 0) {
                TextNode firstNode = (TextNode)nodes.PeekFirst();
                for (int i = 0; i < count; i++) {
                    TextNode node = (TextNode)nodes[i];
                    if (node is LayoutElement) {
                        TextNode space = new TextNode(rc, " ");
                        if (previousSpace == null) {
                            space.setParent(firstNode.getParent());
                        } else {
                            space.inheritFromSource(previousSpace);
                            space.setParent(previousSpace.getParent());
                        }
                        nodes[i] = space;
                        previousSpace = (TextNode)nodes[i];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Removes a white-space word that follows another white-space word, but only when
    /// isWhiteSpaceCollapse() is true for it. With preserve set, JustifiableSpace line breaks never
    /// count as white space.
    /// </summary>
    private void CollapseWhiteSpace(VisitableList words, bool preserveLinefeeds) {
        // previousWhite stays true after a removal, so a run of collapsible white words keeps only
        // its first. For example, [w, s, s, s, w] becomes [w, s, w]. A non-collapsible white word
        // is kept but still counts as white for the word after it.
        bool previousWhite = false;
        int i = 0;
        while (i < words.Count) {
            TextRun word = (TextRun)words[i];
            bool isWhite = word.isWhiteSpace();
            if (preserveLinefeeds && word is JustifiableSpace) {
                isWhite = false;
            }
            if (previousWhite && isWhite) {
                bool collapsible = word.isWhiteSpaceCollapse();
                if (collapsible) {
                    words.RemoveAt(i);
                } else {
                    i++;
                }
            } else {
                i++;
            }
            previousWhite = isWhite;
        }
    }
    /// <summary>
    /// Reads property 115 on each white word. "preserve" keeps it. The three ignore-if values
    /// remove it when the next word is a line break, when the last kept word is one, or in either
    /// case. After a removal, i and previous stay where they were, so several white words in a row
    /// after a line break are all removed. An unknown value is logged and the word kept.
    /// </summary>
    private void ApplyWhiteSpaceTreatment(VisitableList words, bool preserveLinefeeds) {
        TextRun previous = null;
        int i = 0;
        while (i < words.Count) {
            TextRun word = (TextRun)words[i];
            bool isWhite = word.isWhiteSpace();
            if (preserveLinefeeds && word is JustifiableSpace) {
                isWhite = false;
            }
            if (isWhite) {
                String treatment = word.getProperty(115).getString(word);
                if ("preserve".Equals(treatment)) {
                    previous = word;
                    i++;
                } else if ("ignore-if-before-linefeed".Equals(treatment)) {
                    if (i + 1 < words.Count && ((TextRun)words[i + 1]).isLineBreak()) {
                        words.RemoveAt(i);
                    } else {
                        previous = word;
                        i++;
                    }
                } else if ("ignore-if-after-linefeed".Equals(treatment)) {
                    // previous holds the word that was kept last. This check depends on i > 0
                    // ensuring that some word has already been assigned to it.
                    if (i > 0 && previous.isLineBreak()) {
                        words.RemoveAt(i);
                    } else {
                        previous = word;
                        i++;
                    }
                } else if ("ignore-if-surrounding-linefeed".Equals(treatment)) {
                    if (i > 0 && previous.isLineBreak()) {
                        words.RemoveAt(i);
                    } else if (i + 1 < words.Count && ((TextRun)words[i + 1]).isLineBreak()) {
                        words.RemoveAt(i);
                    } else {
                        previous = word;
                        i++;
                    }
                } else {
                    torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
                    object[] parts = new object[5];
                    parts[0] = "No implementation for ";
                    parts[1] = 115;
                    parts[2] = " value '";
                    parts[3] = treatment;
                    parts[4] = "'";
                    logger.warning(String.Concat(parts));
                    previous = word;
                    i++;
                }
            } else {
                previous = word;
                i++;
            }
        }
    }
    /// <summary>
    /// The new line copies direction, pageBase and orientation from the container and gets the
    /// order index. The fitting helpers subtract GetOrderIndex() from lineWidth to get the room on
    /// the line.
    /// </summary>
    private BlockArea2 CreateLine(PdfWriter rc, BlockBox2 container, int orderIndex) {
        BlockArea2 line = new BlockArea2(rc);
        line.inheritFromSource(container);
        line.isRightToLeft = container.isRightToLeft;
        line.pageBase = container.pageBase;
        line.absoluteOrientation = container.absoluteOrientation;
        line.SetOrderIndex(orderIndex);
        return line;
    }
    /// <summary>
    /// Properties, direction and pageBase come from parent, but orientation comes from inline; no
    /// order index is set, so it keeps whatever BlockArea2 starts with.
    /// </summary>
    private BlockArea2 CreateLine(PdfWriter rc, BlockBox2 inline, BlockBox2 parent) {
        BlockArea2 line = new BlockArea2(rc);
        line.inheritFromSource(parent);
        line.isRightToLeft = parent.isRightToLeft;
        line.pageBase = parent.pageBase;
        line.absoluteOrientation = inline.absoluteOrientation;
        return line;
    }
    /// <summary>
    /// Dynamic content is refreshed before the width is calculated, so the width reflects the
    /// updated text. Images also take the container's orientation first.
    /// </summary>
    private void PrepareWord(PdfWriter rc, BlockBox2 inline, TextRun word) {
        if (word is InlineImageArea) {
            word.setContainer(inline.absoluteOrientation);
        }
        if (word.getHasDynamicContent()) {
            word.updateDynamicContent(rc);
        }
        word.calculateWidth(rc, null);
    }
    /// <summary>
    /// startOffset is compared with the room. For example, lineWidth 10000, order index 500 and
    /// startOffset 9800: the room is 9500, and an IWidthReducible word is reduced to exactly 9500.
    /// A word that is not reducible is left as it is.
    /// </summary>
    private void ReduceOverlongWord(int lineWidth, BlockArea2 currentLine, TextRun word) {
        if (word.startOffset >= lineWidth - currentLine.GetOrderIndex() && word is IWidthReducible) {
            IWidthReducible reducible = word as IWidthReducible;
            reducible.reduceWidthTo(lineWidth - currentLine.GetOrderIndex(), true);
        }
    }
    /// <summary>
    /// Adds the finished line to inline and returns a new empty line; the caller must use the
    /// returned line from then on.
    /// </summary>
    private BlockArea2 StartNewLine(PdfWriter rc, BlockBox2 inline, BlockArea2 currentLine) {
        inline.addLine(currentLine);
        currentLine = this.CreateLine(rc, inline, inline);
        return currentLine;
    }
    /// <summary>
    /// Applies only when the word would end past the room, the line already has content, flag is
    /// false and the word is AlignmentAdjustable. The free space is room minus position. The
    /// minimum comes from property 101 (component 281 if compound), and auto counts as 0. For
    /// example, lineWidth 10000, order index 0, position 7000 and minimum 2000 give space 3000, and
    /// the word is reduced to 3000. end is recomputed from the word's startOffset even when no
    /// reduction happens.
    /// </summary>
    private int StretchLeader(int lineWidth, int position, int end, bool flag, BlockArea2 currentLine, TextRun word) {
        if (end > lineWidth - currentLine.GetOrderIndex() && !currentLine.IsInlineAreasEmpty() && !flag && word is AlignmentAdjustable) {
            int space = lineWidth - currentLine.GetOrderIndex() - position;
            xslfo.properties.Property prop = word.getProperty(101);
            if (prop is CompoundProperty) {
                prop = prop.@get(281);
            }
            int minimum = 0;
            if (!prop.isAuto()) {
                minimum = prop.getMps(currentLine, 0);
            }
            if (minimum <= space) {
                IWidthReducible reducible = word as IWidthReducible;
                reducible.reduceWidthTo(space, true);
            }
            end = position + word.startOffset;
        }
        return end;
    }
    /// <summary>
    /// When a single non-white character word that IsSingleDot overflows a non-empty line, the
    /// overflow is spread over the line's white spaces. For example, overflow 600 over 3 spaces
    /// gives a cut of 200 each; with a space width of 500 the ratio is 0.4, below 0.45, so the
    /// spaces shrink and end drops by 600. With a space width of 400 the ratio is 0.5 and nothing
    /// changes.
    /// </summary>
    private int SqueezeSpaces(int lineWidth, int position, int end, bool flag, BlockArea2 currentLine, TextRun word) {
        if (end > lineWidth - currentLine.GetOrderIndex() && !currentLine.IsInlineAreasEmpty() && !word.isWhiteSpace() && word.GetCharacterCount() == 1 && !flag && word.IsSingleDot()) {
            int overflow = end - (lineWidth - currentLine.GetOrderIndex());
            int spaces = currentLine.CountWhiteSpace();
            if (spaces > 0) {
                int cut = overflow / spaces;
                IFont font = word.GetFont();
                if (font != null) {
                    int spaceWidth = font.getWidthOf(' ', word.GetFontSize());
                    if (spaceWidth > 0) {
                        float ratio = (float)cut / (float)spaceWidth;
                        if (ratio < 0.45) {
                            currentLine.AdjustWhiteSpace(cut);
                            end -= overflow;
                        }
                    }
                }
            }
        }
        return end;
    }
    /// <summary>
    /// A text word joining a non-empty line has its width recalculated against the line's last
    /// inline area. Non-text words and the first word of a line keep their width.
    /// </summary>
    private void AddWordToLine(PdfWriter rc, BlockArea2 currentLine, TextRun word) {
        if (!word.isAWordWhichIsNotText() && !currentLine.IsInlineAreasEmpty()) {
            TextRun previous = currentLine.GetLastInlineArea();
            word.calculateWidth(rc, previous);
        }
        currentLine.AddInlineArea(word);
    }
    /// <summary>
    /// Drops trailing characters until the width fits the room or the word is empty. The word is
    /// added only if it is then strictly narrower than the room, so a width equal to the room is
    /// not added. After that, words are discarded from the front of others up to the next line
    /// break or the end of the list.
    /// </summary>
    private void FitWordToLine(VisitableList others, int lineWidth, int position, BlockArea2 currentLine, TextRun word) {
        int room = lineWidth - currentLine.GetOrderIndex() - position;
        while (word.startOffset > room && word.GetCharacterCount() > 0) {
            word.RemoveLastCharacter();
            //
            // Recalculate its width
            //
            word.recalculateWidth();
        }
        if (word.startOffset < room) {
            currentLine.AddInlineArea(word);
        }
        while (others.Count > 0) {
            TextRun next = (TextRun)others.PeekFirst();
            if (next.isLineBreak()) {
                return;
            }
            others.RemoveFirst();
        }
    }
    /// <summary>
    /// A word starting with a CJK character is split at the room. If both parts have characters,
    /// they go back to the front of others with the word first, and the current line stays open. In
    /// every other case the word or its non-empty part goes back, kept words move with it, and the
    /// current line is closed and a new one returned.
    /// </summary>
    private BlockArea2 BreakCjkWord(PdfWriter rc, BlockBox2 inline, VisitableList others, int lineWidth, int position, BlockArea2 currentLine, TextRun word) {
        bool splitKept = false;
        bool startsWithCjk = false;
        CharacterClassifier classifier = rc.GetRenderContext();
        char[] chars = word.GetCharArray();
        if (chars != null && chars.Length > 0) {
            char c = chars[0];
            if (classifier.IsCjkCharacter(c)) {
                startsWithCjk = true;
            }
        }
        if (startsWithCjk) {
            TextRun overflow = word.shrinkAndReturnOverflow(rc, lineWidth - currentLine.GetOrderIndex() - position, true);
            if (overflow.GetCharacterCount() > 0 && word.GetCharacterCount() > 0) {
                splitKept = true;
                others.Insert(0, overflow);
                others.Insert(0, word);
            } else if (overflow.GetCharacterCount() > 0) {
                others.Insert(0, overflow);
            } else {
                others.Insert(0, word);
            }
        } else {
            others.Insert(0, word);
        }
        if (!splitKept) {
            this.MoveKeptWords(others, currentLine, word);
            inline.addLine(currentLine);
            currentLine = this.CreateLine(rc, inline, inline);
        }
        return currentLine;
    }
    /// <summary>
    /// If no content fits in the room, a warning naming the first word and the block's source
    /// location is logged for text words, and the line is returned unchanged without putting the
    /// word back into others. Otherwise the word is split, and both parts are pushed to the front
    /// of others with the fitting part first.
    /// </summary>
    private BlockArea2 BreakOverflowingWord(PdfWriter rc, BlockBox2 inline, VisitableList others, int lineWidth, int position, BlockArea2 currentLine, TextRun word, TextRun firstWord) {
        bool append = false;
        int room = lineWidth - currentLine.GetOrderIndex() - position;
        if (!word.willAnyContentFitIn(room)) {
            if (!word.isAWordWhichIsNotText()) {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("Column width is too small for any text, first word in column is ");
                stringBuilder.Append(firstWord.ToString());
                if (((FormattingObject)word).getAncestorBlock() != null) {
                    stringBuilder.Append(", block is from ").Append(((FormattingObject)word).getAncestorBlock().getSourceLocation());
                }
                torbera.logging.Logger.getLogger().warning(stringBuilder.ToString());
            }
            if (append) {
                currentLine.AppendInlineArea(word);
                return currentLine;
            }
            return currentLine;
        }
        TextRun overflow = word.shrinkAndReturnOverflow(rc, room, true);
        others.Insert(0, overflow);
        others.Insert(0, word);
        return currentLine;
    }
    /// <summary>
    /// Walks back from the end of the line, counting words joined by keep-with-next or by a chain
    /// of keep-with-previous that starts at the incoming word. For example, with [a, b, c] where
    /// only c has keep-with-next, the count stops at b, and c moves to the front of others.
    /// PushFirst on words taken by RemoveLast keeps their original order. If every word is kept, or
    /// none is, the line is left alone.
    /// </summary>
    private void MoveKeptWords(VisitableList others, BlockArea2 currentLine, TextRun word) {
        int keptCount = 0;
        VisitableList words = currentLine.GetInlineAreas();
        if (words != null && words.Size() > 0) {
            int wordCount = words.Size();
            bool keepWithPrevious = word.keepWithPreviousOnPageOrColumn();
            for (int index = wordCount - 1 - keptCount; index >= 0; index--) {
                TextRun previous = (TextRun)words.GetAt(index);
                if (previous.hasKeepWithNextInline()) {
                    keptCount++;
                    keepWithPrevious = previous.keepWithPreviousOnPageOrColumn();
                } else {
                    if (keepWithPrevious) {
                        // this is allowed only when previous and current are with
                        // keeps
                        keptCount++;
                        keepWithPrevious = previous.keepWithPreviousOnPageOrColumn();
                    } else {
                        break;
                    }
                }
            }
            if (keptCount == wordCount) {
                torbera.logging.Logger.getLogger().info("all words on a line have keep-with-next/keep-with-previous");
                return;
            }
            if (keptCount == 0) {
                return;
            }
            for (int moved = 0; moved < keptCount; moved++) {
                others.PushFirst(words.RemoveLast());
            }
        }
    }
    /// <summary>
    /// Property 128 sets a flag through AddToCharacterGaps: 0 for "capitalize", 1 for "uppercase"
    /// and 2 for "lowercase". "none" and any other value leave the word unchanged.
    /// </summary>
    private void ApplyTextTransform(PdfWriter rc, VisitableList words) {
        foreach (TextRun word in words) {
            String transform = word.getProperty(128).getString(word);
            if ("none".Equals(transform)) {
                // Nothing to do
            } else {
                // Change case for Unicode characters.
                if ("capitalize".Equals(transform)) {
                    word.AddToCharacterGaps(0);
                } else if ("uppercase".Equals(transform)) {
                    word.AddToCharacterGaps(1);
                }
                if ("lowercase".Equals(transform)) {
                    word.AddToCharacterGaps(2);
                }
            }
        }
    }
    /// <summary>
    /// Each JustifiableSpace cuts the word list, and each piece is broken into lines separately.
    /// The JustifiableSpace itself is dropped, except when nothing is pending, where it becomes a
    /// line holding only itself. For example, [a, J, J, b] gives the lines of [a], then a line with
    /// just J, then the lines of [b]. Trailing white space is removed only after all lines exist,
    /// and traits are then computed with the container's orientation.
    /// </summary>
    public void LayoutInlineArea(PdfWriter rc, int inlineProgressionDimension, VisitableList words, Page lineArea, BlockBox2 inline, VisitableList lines) {
        if (words == null || words.IsEmptyList()) {
            // no space for anything
            return;
        }
        this.IsOverflowClipped(rc, inline);
        inline.getProperty(118).getMps(inline);
        rc.GetCurrentPage();
        rc.GetImageRegistry();
        foreach (TextRun text in words) {
            this.ClassifyCharacters(rc, text);
        }
        VisitableList wordList = new VisitableList();
        foreach (TextRun word in words) {
            if (word is JustifiableSpace) {
                if (wordList.IsEmptyList()) {
                    // You cannot break a line if there are no words!
                    BlockArea2 currentLine = new BlockArea2(rc);
                    currentLine.AddInlineArea(word);
                    inline.addLine(currentLine);
                } else {
                    this.BreakIntoLines(rc, lineArea, inlineProgressionDimension, inline, wordList);
                    wordList.Clear();
                }
            } else {
                wordList.AddItem(word);
            }
        }
        if (!wordList.IsEmptyList()) {
            this.BreakIntoLines(rc, lineArea, inlineProgressionDimension, inline, wordList);
        }
        foreach (BlockArea2 line in lines) {
            line.removeTrailingWhitespace();
        }
        foreach (BlockArea2 line in lines) {
            line.calculateTraitsRecursively(rc, inline.absoluteOrientation);
        }
    }
    /// <summary>
    /// Does the same bidi classification as ClassifyCharacters for every inline area already on a
    /// line; a null or empty line is skipped.
    /// </summary>
    private void ClassifyLine(PdfWriter rc, BlockArea2 container) {
        VisitableList words = container.GetInlineAreas();
        if (words == null || words.IsEmptyList()) {
            return;
        }
        foreach (TextRun word in words) {
            this.ClassifyCharacters(rc, word);
        }
    }
    private void ClassifyCharacters(PdfWriter rc, TextRun wordOrSpace) {
        CharacterClassifier classifier = rc.GetRenderContext();
        VisitableList characters = wordOrSpace.GetCharacters();
        if (characters != null) {
            foreach (CharSlot c in characters) {
                c.bidiClass = classifier.GetBidiClass(c.character);
            }
        }
    }
    /// <summary>
    /// Linear search; a null array contains nothing.
    /// </summary>
    private bool Contains(int[] values, int value) {
        if (values == null) {
            return false;
        }
        for (int i = 0; i < values.Length; i++) {
            if (values[i] == value) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Flattens the words into per-character slots and picks break indices by adding up advances
    /// against inlineWidth. It then resolves bidi levels, visits the slots in reordered order per
    /// line, rebuilds runs from neighbouring equivalent slots, and adds each line to inline. Empty
    /// input, or input with no slots, adds no lines.
    /// </summary>
    private void BreakIntoLines(PdfWriter rc, Page lineArea, int inlineWidth, BlockBox2 inline, VisitableList words) {
        if (words == null || words.IsEmptyList()) {
            return;
        }
        VisitableList classList = new VisitableList();
        VisitableList slotList = new VisitableList();
        CharacterClassifier classifier = rc.GetRenderContext();
        //
        // Build the classArray[] used to run the algorithm
        //
        foreach (TextRun text in words) {
            // Widths are computed before slots are built. An image becomes a single slot of class
            // LRI, so it is never split and moves as one unit in reordering.
            text.calculateWidth(rc, null);
            if (text is InlineImageArea) {
                CharSlot imageSlot = new CharSlot();
                imageSlot.owner = text;
                imageSlot.bidiClass = BidiClass.LRI;
                imageSlot.fontSize = text.GetFontSize();
                classList.AddItem(imageSlot.bidiClass);
                slotList.AddItem(imageSlot);
            } else {
                VisitableList characters = text.GetCharacters();
                if (characters != null) {
                    float fontSize = text.GetFontSize();
                    foreach (CharSlot slot in characters) {
                        slot.bidiClass = classifier.GetBidiClass(slot.character);
                        slot.owner = text;
                        slot.fontSize = fontSize;
                        classList.AddItem(slot.bidiClass);
                        slotList.AddItem(slot);
                    }
                }
            }
        }
        BidiClass[] classArray = (BidiClass[])classList.ToArray(typeof(BidiClass));
        CharSlot[] slots = (CharSlot[])slotList.ToArray(typeof(CharSlot));
        if (classArray.Length == 0) {
            return;
        }
        SpacingState unicodeBidi = rc.GetImageRegistry();
        BidiReorderer bidiAlgorithm = new BidiReorderer(classArray, 1);
        bidiAlgorithm.ResolveLevels();
        bool forceNewLine = false;
        int lastBreakOpportunity = 0;
        int lastPp = 0;
        TextRun lastDbg = null;
        VisitableList vector = new VisitableList();
        int i;
        // pp is the position after slot i on the current line. A new word starts at slot 0, after
        // a forced break, or after a ' ' character. At a word start, a non-zero TopOffset on its
        // run, or a non-zero RightPadding on the previous word-start run, makes ResolveSpace store
        // an optimum spacing in Baseline; lastPp == 0 tells it the word starts a line. Baseline is
        // then added to pp at every word start, keeping any earlier value when nothing is
        // resolved.
        for (i = 0; i < slots.Length; i++) {
            int pp = lastPp + slots[i].GetAdvance();
            bool isNewWord = false;
            if (i == 0) {
                isNewWord = true;
            } else if (forceNewLine) {
                isNewWord = true;
            } else if (slots[i - 1].character == ' ') {
                isNewWord = true;
            }
            forceNewLine = false;
            if (isNewWord) {
                TextRun lastWord = slots[i].owner;
                int lastLs = lastWord.TopOffset;
                int currDbg = 0;
                if (lastDbg != null) {
                    currDbg = lastDbg.RightPadding;
                }
                if (lastLs != 0 || (lastDbg != null && currDbg != 0)) {
                    SpaceBlockCursor offsetAndDelta = unicodeBidi.ResolveSpace(lastDbg, lastWord, lastPp == 0);
                    lastWord.Baseline = offsetAndDelta.GetSpacing().GetOptimum();
                }
                pp += lastWord.Baseline;
                lastDbg = lastWord;
            }
            if (pp <= inlineWidth) {
                lastPp = pp;
            } else {
                // lastBreak is the most recently recorded break. If no new space has been seen
                // since it, i - 1 is recorded, and forceNewLine makes the next slot start a new
                // word. When even slot 0 does not fit, a severe message is logged and the method
                // returns without adding lines.
                int lastBreak = 0;
                if (vector.Size() > 0) {
                    lastBreak = IntConverter.ToInt(vector.PeekLast());
                }
                if (lastBreakOpportunity == lastBreak) {
                    //
                    // It puts the first character on to the line
                    // even if it cannot be done.
                    //
                    if (i > 0) {
                        vector.AddItem(i - 1);
                        forceNewLine = true;
                    } else {
                        torbera.logging.Logger.getLogger().severe("No space for any letters");
                        return;
                    }
                } else {
                    // Breaks at the last space and rewinds i so the loop resumes at that space
                    // with lastPp 0. For example, "ab cd" with advances of 100, zero Baseline and
                    // width 350 overflows at 'c' (400). The break is recorded at 2, and the second
                    // line starts with " cd", giving breaks [2, 5].
                    vector.AddItem(lastBreakOpportunity);
                    i = lastBreakOpportunity - 1;
                }
                lastPp = 0;
            }
            // Only a space at index above 0 becomes a break opportunity, so a leading space is
            // never used as one.
            if (i > 0 && slots[i].IsSpace()) {
                lastBreakOpportunity = i;
            }
        }
        // The final entry equals the slot count, so the last line ends at the last slot.
        vector.AddItem(slots.Length);
        int[] breaks = (int[])vector.ToArray(typeof(int));
        int[] order = bidiAlgorithm.GetReorderedLineBreaks(breaks);
        VisitableList others = new VisitableList();
        TextRun lastExperiment = null;
        BlockArea2 currentLine = new BlockArea2(rc);
        BidiClass[] resolvedTypes = bidiAlgorithm.GetResolvedTypes();
        // order lists slot indices in visual order. A new line starts when the output position
        // equals a recorded break index.
        for (i = 0; i < order.Length; i++) {
            if (this.Contains(breaks, i)) {
                others.AddItem(currentLine);
                currentLine = new BlockArea2(rc);
                lastExperiment = null;
            }
            CharSlot currentInlineWord = slots[order[i]];
            // Zero-width characters are left out of every run. Other characters are replaced by
            // their mirrored form according to their resolved bidi type.
            if (!ZeroWidthCharacters.IsZeroWidth(currentInlineWord.character)) {
                currentInlineWord.character = bidiAlgorithm.GetMirroredCharacter(resolvedTypes, order[i], currentInlineWord.character);
                TextRun sourceRun = currentInlineWord.owner;
                // An image is added as a clone of its own area, and lastExperiment is reset so the
                // next character starts a new run.
                if (sourceRun is InlineImageArea) {
                    lastExperiment = (TextRun)sourceRun.Clone();
                    currentLine.AddInlineArea(lastExperiment);
                    lastExperiment = null;
                } else if (lastExperiment == null) {
                    if (currentInlineWord.IsDecorated()) {
                        lastExperiment = new PdfDecoratedText(rc, currentInlineWord.fontSize, lineArea);
                    } else {
                        lastExperiment = new TextRun(rc, currentInlineWord.fontSize, lineArea);
                    }
                    lastExperiment.SetFont(sourceRun.GetFont());
                    lastExperiment.inheritFromSource(sourceRun);
                    lastExperiment.AddCharacterObject(currentInlineWord);
                    lastExperiment.setParent(sourceRun.getParent());
                    lastExperiment.copyLayoutFrom(sourceRun);
                    currentLine.AddInlineArea(lastExperiment);
                    if (currentInlineWord.IsDecorated()) {
                        lastExperiment = null;
                    }
                } else if (currentInlineWord.IsDecorated()) {
                    lastExperiment = new PdfDecoratedText(rc, currentInlineWord.fontSize, lineArea);
                    lastExperiment.SetFont(sourceRun.GetFont());
                    lastExperiment.inheritFromSource(sourceRun);
                    lastExperiment.AddCharacterObject(currentInlineWord);
                    lastExperiment.setParent(sourceRun.getParent());
                    lastExperiment.copyLayoutFrom(sourceRun);
                    currentLine.AddInlineArea(lastExperiment);
                    lastExperiment = null;
                } else {
                    CharSlot letter = (CharSlot)lastExperiment.GetCharacters().PeekFirst();
                    if (letter.IsEquivalentTo(currentInlineWord)) {
                        lastExperiment.AddCharacterObject(currentInlineWord);
                    } else {
                        lastExperiment = new TextRun(rc, currentInlineWord.fontSize, lineArea);
                        lastExperiment.SetFont(sourceRun.GetFont());
                        lastExperiment.inheritFromSource(sourceRun);
                        lastExperiment.AddCharacterObject(currentInlineWord);
                        lastExperiment.copyLayoutFrom(sourceRun);
                        lastExperiment.setParent(sourceRun.getParent());
                        currentLine.AddInlineArea(lastExperiment);
                    }
                }
            }
        }
        others.AddItem(currentLine);
        currentLine = new BlockArea2(rc);
        // Widths are recalculated with no previous area, because the rebuilt runs differ from the
        // input words.
        foreach (BlockArea2 line in others) {
            inline.addLine(line);
            foreach (TextRun word in line.GetInlineAreas()) {
                word.calculateWidth(rc, null);
            }
        }
    }
}
