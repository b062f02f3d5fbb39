using System;

internal partial class InlineLayoutFormatter : IInlineFormattable {
    private EmbeddingLevel baseEmbeddingLevel;
    public void setBaseEmbeddingLevel(EmbeddingLevel level) {
        baseEmbeddingLevel = level;
    }
    /// <summary>
    /// Collects the block's words, applies text-transform, breaks them into lines and then finishes
    /// each line. The order matters because line breaking measures words only after whitespace
    /// handling has removed or kept them.
    /// </summary>
    public void formatToInlineProgressionDimension(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container) {
        VisitableList words = rc.GetOpenRanges();
        VisitableList lines = container.getLines();
        this.CollectWords(rc, inlineProgressionDimension, container, words);
        this.ApplyTextTransform(rc, words);
        if (inlineProgressionDimension < 0) {
            inlineProgressionDimension = 50000;
        }
        //
        // Break glyphs into Blocks at each line
        //
        this.LayoutInlineArea(rc, inlineProgressionDimension, words, rc.GetCurrentPage(), container, lines);
        this.FinishLines(rc, inlineProgressionDimension, lines);
    }
    /// <summary>
    /// Fills the word list from the block's line areas. If the block already holds lines whose
    /// first line starts at a different offset from the container, its existing inline areas are
    /// collected again with a space after each line. If the first line starts at the container's
    /// own offset, the method returns early and the word list stays empty.
    /// </summary>
    private void CollectWords(PdfWriter rc, int inlineProgressionDimension, BlockBox2 container, VisitableList words) {
        words.Clear();
        bool flag = false;
        // flag ends up true only when the block has line areas and the first of them does not
        // start where the container starts.
        if (!container.assignSerial() && container.getLineCount() > 0) {
            BlockArea2 firstLine = (BlockArea2)container.getLines().PeekFirst();
            if (firstLine.startOffset == container.startOffset) {
                return;
            }
            flag = true;
        }
        bool flag2 = false;
        // Property 114 is compared with "preserve". When it matches, linefeed normalization is
        // skipped and forced line breaks are not treated as collapsible white space.
        String treatment = container.getProperty(114).getString(container);
        if ("preserve".Equals(treatment)) {
            flag2 = true;
        }
        if (flag) {
            this.CollectPreformattedWords(rc, container, true, words);
        } else {
            bool flag3 = false;
            if (container.isProcessed()) {
                if (container.getAncestorSpan() == 0) {
                    flag3 = true;
                }
            }
            // The preformatted path is taken only when dte() is true and _2() is 0. Otherwise text
            // nodes are normalized and turned into words between dtg() and dtf().
            if (flag3 && container.isProcessed()) {
                this.CollectPreformattedWords(rc, container, words);
            } else {
                container.relinkLines();
                this.NormalizeLinefeeds(rc, container.getLines(), flag2);
                this.CollectTextWords(rc, container, words);
                container.clearLines();
            }
        }
        // The parent is set before the whitespace passes, because they read properties through
        // each word.
        foreach (TextRun word in words) {
            word.setParent(container);
        }
        {
            bool flag4 = false;
            foreach (TextRun word in words) {
                if (!flag4 && !word.isAWordWhichIsNotText()) {
                    flag4 = true;
                }
                // Every word's pageBase is set to the container's pageBase plus 5. The count of
                // non-text words computed in this loop is not used afterwards.
                word.pageBase = container.pageBase + 5;
            }
            // Runs of collapsible spaces are collapsed before the linefeed-relative treatment. As
            // a result, ApplyWhiteSpaceTreatment sees at most one collapsible space next to a line
            // break.
            this.CollapseWhiteSpace(words, flag2);
            this.ApplyWhiteSpaceTreatment(words, flag2);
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
    /// Returns true only for "no-wrap" blocks: always when property 145 is "hidden", and when it is
    /// "auto" only if the user agent does not make overflow visible. Any other value returns false.
    /// </summary>
    private bool IsOverflowClipped(PdfWriter rc, BlockBox2 container) {
        bool flag = false;
        if ("no-wrap".Equals(container.getProperty(120).getString(container))) {
            String text = container.getProperty(145).getString(container);
            if ("auto".Equals(text)) {
                flag = true ^ rc.GetUserAgent().OverflowIsVisible;
            } else if ("hidden".Equals(text)) {
                flag = true;
            }
        }
        return flag;
    }
    /// <summary>
    /// Tells each line whether it is the first and whether it is the last. For a single line, both
    /// are true.
    /// </summary>
    private void FinishLines(PdfWriter rc, int inlineProgressionDimension, VisitableList wordColumn) {
        if (wordColumn != null) {
            int num = wordColumn.Count - 1;
            int num2 = 0;
            foreach (BlockArea2 line in wordColumn) {
                line.SetPreserveFlags(num2 == 0, num2 == num);
                line.FinishLine(rc, inlineProgressionDimension);
                num2++;
            }
        }
    }
    /// <summary>
    /// Only U+0020 starts a separate space word. A no-break space stays inside the word so the line
    /// is never broken there.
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
    /// Turns one text node into words and spaces, attaching space-before to the first run created
    /// and space-after to the last run in the list. A null node adds nothing.
    /// </summary>
    private void AddTextNodeWords(PdfWriter rc, IFontProvider fontProvider, Page page, VisitableList list, TextNode node) {
        if (node == null) {
            return;
        }
        // The font size in points is used as the size for every run created from this node.
        float f = node.getProperty(66).getPts((FormattingObject)node);
        IFont font = fontProvider.getFont(node);
        bool flag = font.isUnicode();
        bool haveBorders = node.IsPreserveSpace();
        int num = 0;
        bool flag2 = false;
        String spaceBeforePrecedence = null;
        int num3 = 0;
        bool flag3 = false;
        String spaceAfterPrecedence = null;
        // An explicit value in property 82 takes precedence over the compound property 89. With
        // the compound property, the length, the conditionality ("retain") and the precedence
        // ("force" or a value) are each copied across.
        if (node.isPropertySpecified(82)) {
            num = node.getProperty(82).getMps(node);
        } else if (node.isPropertySpecified(89)) {
            xslfo.properties.Property prop2 = node.getProperty(89);
            num = prop2.@get(283).getMps(node);
            String text = prop2.@get(284).getString(node);
            if ("retain".Equals(text)) {
                flag2 = true;
            }
            SpacePrecedenceProperty precedence = (SpacePrecedenceProperty)prop2.@get(193);
            if (!precedence.isAuto()) {
                if (((ForceProperty)precedence).IsForced()) {
                    spaceBeforePrecedence = "force";
                } else {
                    spaceBeforePrecedence = precedence.getString(node);
                }
            }
        }
        if (node.isPropertySpecified(83)) {
            num3 = node.getProperty(83).getMps(node);
        } else if (node.isPropertySpecified(88)) {
            xslfo.properties.Property prop3 = node.getProperty(88);
            num3 = prop3.@get(283).getMps(node);
            String text2 = prop3.@get(284).getString(node);
            if ("retain".Equals(text2)) {
                flag3 = true;
            }
            SpacePrecedenceProperty precedence2 = (SpacePrecedenceProperty)prop3.@get(193);
            if (!precedence2.isAuto()) {
                if (((ForceProperty)precedence2).IsForced()) {
                    spaceAfterPrecedence = "force";
                } else {
                    spaceAfterPrecedence = precedence2.getString(node);
                }
            }
        }
        // flag4 makes sure space-before is applied to only one run, the first one this node
        // produces.
        bool flag4 = true;
        // Size-making nodes produce exactly one run and return early, so their text is never split
        // into words.
        if (node is ISizeMaker) {
            ISizeMaker sizeMaker = (ISizeMaker)node;
            TextRun sizedRun = sizeMaker.CreateText(f, rc);
            if (sizedRun != null) {
                sizedRun.setContainer(node.dl);
                sizedRun.inheritFromSource(node);
                sizedRun.SetFont(font);
                if (haveBorders) {
                    sizedRun.SetKeepTextObjects(true);
                }
                if (num != 0) {
                    sizedRun.RightPadding = num;
                    sizedRun.IsHidden = flag2;
                    sizedRun.Id = spaceBeforePrecedence;
                }
                if (num3 != 0) {
                    sizedRun.TopOffset = num3;
                    sizedRun.IsFirst = flag3;
                    sizedRun.Language = spaceAfterPrecedence;
                }
                list.Add(sizedRun);
                return;
            }
        } else {
            TextRun current = null;
            String text3 = node.getText(rc);
            bool hasDynamicContent = node.getHasDynamicContent();
            if (text3 == null) {
                // inlines, in some situation may also get here - this is not
                // supposed to be harmful
                bool flag5 = false;
                // A node without text still gets an area when it is an unflagged page-number
                // leader or has property 221 specified. Other textless nodes produce nothing.
                if (node is PageNumberLeader) {
                    PageNumberLeader leader = (PageNumberLeader)node;
                    if (!leader.IsFlagged()) {
                        flag5 = true;
                    }
                } else if (node.isPropertySpecified(221)) {
                    flag5 = true;
                }
                if (flag5) {
                    if (current != null) {
                        list.Add(current);
                        current = null;
                    }
                    TextRun area = null;
                    if (node is PageNumberLeader) {
                        PageNumberLeader leader2 = (PageNumberLeader)node;
                        InstreamArea instream = new InstreamArea(rc, f, page, leader2.GetTextBuilder());
                        area = instream;
                    } else {
                        DynamicInlineBox dynamicBox = new DynamicInlineBox(rc, f, page);
                        area = dynamicBox;
                    }
                    if (area != null) {
                        area.SetFont(font);
                        area.inheritFromSource(node);
                        area.pageBase = node.pageBase;
                        if (node.IsPreserveSpace()) {
                            area.SetKeepTextObjects(true);
                        }
                        if (flag4) {
                            if (num != 0) {
                                area.RightPadding = num;
                                area.IsHidden = flag2;
                                area.Id = spaceBeforePrecedence;
                            }
                            flag4 = false;
                        }
                        list.Add(area);
                    }
                }
            } else {
                for (int i = 0; i < text3.Length; i++) {
                    char ch = text3[i];
                    // Handling mapping of characters only when using
                    // non-unicode font
                    if (!flag && ch > '\u0100') {
                        char original = ch;
                        ch = CharFolder.Fold(ch);
                        if (ch == '\0') {
                            torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
                            String[] array = new String[5];
                            array[0] = "Cannot find ansi equivalent for unicode character '0x";
                            array[1] = Convert.ToString(original, 16);
                            array[2] = "' in font '";
                            array[3] = font.getBaseFont();
                            array[4] = "'";
                            logger.warning(String.Concat(array));
                            ch = original;
                        } else {
                            int width = font.getWidthOf(ch, 12f);
                            // A bullet that folds to a glyph with zero width, measured at 12pt,
                            // falls back to a middle dot so it stays visible.
                            if (width == 0 && original == '•') {
                                ch = '·';
                            }
                        }
                    }
                    // Each breakable space closes the current word and becomes its own space run.
                    // As a result, words and spaces alternate in the list.
                    if (IsBreakableSpace(ch)) {
                        if (current != null) {
                            list.Add(current);
                            current = null;
                        }
                        PdfDecoratedText space = new PdfDecoratedText(rc, f, page);
                        space.SetFont(font);
                        space.inheritFromSource(node);
                        space.pageBase = node.pageBase;
                        if (node.IsPreserveSpace()) {
                            space.SetKeepTextObjects(true);
                        }
                        space.AddCharacter(ch);
                        if (flag4) {
                            if (num != 0) {
                                space.RightPadding = num;
                                space.IsHidden = flag2;
                                space.Id = spaceBeforePrecedence;
                            }
                            flag4 = false;
                        }
                        list.Add(space);
                    } else {
                        if (current == null) {
                            if (node is IFontMaker) {
                                IFontMaker fontMaker = (IFontMaker)node;
                                current = fontMaker.make(f, rc);
                            } else {
                                current = new TextRun(rc, f, page);
                            }
                            if (node.IsPreserveSpace()) {
                                current.SetKeepTextObjects(true);
                            }
                            current.SetFont(font);
                            current.inheritFromSource(node);
                            current.setHasDynamicContent(hasDynamicContent);
                            if (flag4) {
                                // For text words, space-before is applied only when it is
                                // positive. Spaces and areas also accept negative values.
                                if (num > 0) {
                                    current.RightPadding = num;
                                    current.IsHidden = flag2;
                                    current.Id = spaceBeforePrecedence;
                                }
                                flag4 = false;
                            }
                        }
                        current.AddCharacter(ch);
                    }
                }
            }
            if (current != null) {
                if (node.IsPreserveSpace()) {
                    current.SetKeepTextObjects(true);
                }
                list.Add(current);
            }
            // Space-after is put on the last run in the whole list, which is the last run this
            // node added as long as the node added something.
            if (num3 != 0 && list != null && list.Size() > 0) {
                TextRun lastRun = (TextRun)list.PeekLast();
                lastRun.TopOffset = num3;
                lastRun.IsFirst = flag3;
                lastRun.Language = spaceAfterPrecedence;
            }
        }
    }
    private void CollectPreformattedWords(PdfWriter rc, BlockBox2 container, VisitableList list) {
        this.CollectPreformattedWords(rc, container, false, list);
    }
    /// <summary>
    /// Copies inline areas from the existing lines. When flag is set, a plain space follows every
    /// line, including the last. Otherwise a JustifiableSpace goes between lines only, and
    /// LayoutInlineArea treats it as a forced line break.
    /// </summary>
    private void CollectPreformattedWords(PdfWriter rc, BlockBox2 container, bool flag, VisitableList list) {
        VisitableList inlines = container.getLines();
        container.isProcessed();
        if (inlines == null) {
            return;
        }
        for (int i = 0; i < inlines.Count; i++) {
            BlockArea2 line = (BlockArea2)inlines[i];
            AreaListUtil.addAll(list, line.GetInlineAreas());
            if (flag) {
                float num = line.GetLastInlineSize();
                PdfDecoratedText space = new PdfDecoratedText(rc, num, rc.GetCurrentPage());
                space.setParent(line);
                space.AddCharacter(' ');
                list.Add(space);
            } else if (i + 1 < inlines.Count) {
                float num2 = line.GetLastInlineSize();
                JustifiableSpace linefeed = new JustifiableSpace(rc, num2, rc.GetCurrentPage());
                linefeed.setParent(line);
                linefeed.AddCharacter(' ');
                list.Add(linefeed);
            }
        }
    }
    private void CollectTextWords(PdfWriter rc, BlockBox2 container, VisitableList wordColumn) {
        VisitableList inlines = container.getLines();
        if (inlines == null || inlines.Count == 0) {
            return;
        }
        Page lineArea = rc.GetCurrentPage();
        IFontProvider lineAreaPV = rc.GetFontFactory();
        foreach (BlockArea2 line in inlines) {
            VisitableList words = line.getAncestorSpan();
            foreach (TextNode text in words) {
                this.AddTextNodeWords(rc, lineAreaPV, lineArea, wordColumn, text);
            }
        }
    }
    /// <summary>
    /// Skipped when there are no lines or when linefeeds are preserved. Otherwise adjacent
    /// line-break pairs are reduced, and every remaining LayoutElement is replaced by a space text
    /// node.
    /// </summary>
    private void NormalizeLinefeeds(PdfWriter rc, VisitableList inlines, bool flag) {
        if (inlines.Count < 1) {
            return;
        }
        if (flag) {
            return;
        }
        BlockArea2 first = (BlockArea2)inlines[0];
        BlockArea2 last = (BlockArea2)inlines[inlines.Count - 1];
        last.copyPageSequenceProperty();
        if (!flag) {
            foreach (BlockArea2 line in inlines) {
                int num = 0;
                VisitableList words = line.getAncestorSpan();
                while (num < words.Count) {
                    // When two standard breaks are adjacent, both are kept. A standard break
                    // followed by another kind drops the second one, and a LayoutElement followed
                    // by a break is removed itself.
                    if (num + 1 < words.Count && words[num] is LineBreakElement && words[num + 1] is LineBreakElement) {
                        if (words[num] is StandardLineBreak) {
                            if (words[num + 1] is StandardLineBreak) {
                                num++;
                            } else {
                                words.RemoveAt(num + 1);
                            }
                        } else if (words[num] is LayoutElement) {
                            words.RemoveAt(num);
                        } else {
                            num++;
                        }
                    } else {
                        num++;
                    }
                }
            }
        }
        foreach (BlockArea2 line in inlines) {
            VisitableList words2 = line.getAncestorSpan();
            int count = words2.Count;
            TextNode text = null;
            if (count > 0) {
                TextNode text2 = (TextNode)words2.PeekFirst();
                for (int i = 0; i < count; i++) {
                    TextNode text3 = (TextNode)words2[i];
                    if (text3 is LayoutElement) {
                        // The replacement space takes its properties from the previous
                        // replacement, or else its parent from the line's first node. In this way,
                        // consecutive replacements share their formatting.
                        TextNode text4 = new TextNode(rc, " ");
                        if (text == null) {
                            text4.setParent(text2.getParent());
                        } else {
                            text4.inheritFromSource(text);
                            text4.setParent(text.getParent());
                        }
                        words2[i] = text4;
                        text = (TextNode)words2[i];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Removes a white-space word that follows another white-space word, but only when
    /// getInlineEndExtent() is true for it. With preserve set, JustifiableSpace line breaks never
    /// count as white space.
    /// </summary>
    private void CollapseWhiteSpace(VisitableList words, bool flag) {
        bool flag2 = false;
        int i = 0;
        while (i < words.Count) {
            TextRun text = (TextRun)words[i];
            bool flag3 = text.isWhiteSpace();
            if (flag && text is JustifiableSpace) {
                flag3 = false;
            }
            if (flag2 && flag3) {
                bool flag4 = text.getInlineEndExtent();
                if (flag4) {
                    words.RemoveAt(i);
                } else {
                    i++;
                }
            } else {
                i++;
            }
            flag2 = flag3;
        }
    }
    private void ApplyWhiteSpaceTreatment(VisitableList words, bool flag) {
        TextRun text = null;
        int i = 0;
        while (i < words.Count) {
            TextRun text2 = (TextRun)words[i];
            bool flag2 = text2.isWhiteSpace();
            if (flag && text2 is JustifiableSpace) {
                flag2 = false;
            }
            if (flag2) {
                String treatment = text2.getProperty(115).getString(text2);
                if ("preserve".Equals(treatment)) {
                    text = text2;
                    i++;
                } else if ("ignore-if-before-linefeed".Equals(treatment)) {
                    // "ignore-if-before-linefeed" removes the space when the next word is a line
                    // break. Because i is not advanced, the following word is examined next.
                    if (i + 1 < words.Count && ((TextRun)words[i + 1]).isLineBreak()) {
                        words.RemoveAt(i);
                    } else {
                        text = text2;
                        i++;
                    }
                } else if ("ignore-if-after-linefeed".Equals(treatment)) {
                    // text holds the previous word that was kept. This check depends on i > 0
                    // ensuring that some word has already been assigned to it.
                    if (i > 0 && text.isLineBreak()) {
                        words.RemoveAt(i);
                    } else {
                        text = text2;
                        i++;
                    }
                } else if ("ignore-if-surrounding-linefeed".Equals(treatment)) {
                    if (i > 0 && text.isLineBreak()) {
                        words.RemoveAt(i);
                    } else if (i + 1 < words.Count && ((TextRun)words[i + 1]).isLineBreak()) {
                        words.RemoveAt(i);
                    } else {
                        text = text2;
                        i++;
                    }
                } else {
                    // An unknown treatment value is logged and the space is kept.
                    torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
                    object[] array = new object[5];
                    array[0] = "No implementation for ";
                    array[1] = 115;
                    array[2] = " value '";
                    array[3] = treatment;
                    array[4] = "'";
                    logger.warning(String.Concat(array));
                    text = text2;
                    i++;
                }
            } else {
                text = text2;
                i++;
            }
        }
    }
    private BlockArea2 CreateLine(PdfWriter rc, BlockBox2 container, int num) {
        BlockArea2 line = new BlockArea2(rc);
        line.inheritFromSource(container);
        line.isRightToLeft = container.isRightToLeft;
        line.pageBase = container.pageBase;
        line.dl = container.dl;
        line.SetOrderIndex(num);
        return line;
    }
    private BlockArea2 CreateLine(PdfWriter rc, BlockBox2 inline, BlockBox2 parent) {
        BlockArea2 line = new BlockArea2(rc);
        line.inheritFromSource(parent);
        line.isRightToLeft = parent.isRightToLeft;
        line.pageBase = parent.pageBase;
        line.dl = inline.dl;
        return line;
    }
    private void PrepareWord(PdfWriter rc, BlockBox2 inline, TextRun word) {
        if (word is InlineImageArea) {
            word.setContainer(inline.dl);
        }
        if (word.getHasDynamicContent()) {
            word.updateDynamicContent(rc);
        }
        word.calculateWidth(rc, null);
    }
    /// <summary>
    /// Asks a reducible word to shrink to the width left on the line when its offset reaches that
    /// width. Here GetOrderIndex() is used as the width already occupied.
    /// </summary>
    private void ReduceOverlongWord(int num, BlockArea2 currentLine, TextRun word) {
        if (word.startOffset >= num - currentLine.GetOrderIndex() && word is IWidthReducible) {
            IWidthReducible text = word as IWidthReducible;
            text.reduceWidthTo(num - currentLine.GetOrderIndex(), true);
        }
    }
    private BlockArea2 StartNewLine(PdfWriter rc, BlockBox2 inline, BlockArea2 currentLine) {
        inline.addLine(currentLine);
        currentLine = this.CreateLine(rc, inline, inline);
        return currentLine;
    }
    /// <summary>
    /// A leader that would overflow a non-empty line is shrunk to the remaining space, but only if
    /// its minimum length (property 101) fits. The returned position then uses the leader's new
    /// offset.
    /// </summary>
    private int StretchLeader(int num, int num2, int num3, bool flag, BlockArea2 currentLine, TextRun word) {
        if (num3 > num - currentLine.GetOrderIndex() && !currentLine.IsInlineAreasEmpty() && !flag && word is AlignmentAdjustable) {
            int space = num - currentLine.GetOrderIndex() - num2;
            xslfo.properties.Property prop = word.getProperty(101);
            if (prop is CompoundProperty) {
                prop = prop.@get(281);
            }
            int num4 = 0;
            if (!prop.isAuto()) {
                num4 = prop.getMps(currentLine, 0);
            }
            if (num4 <= space) {
                IWidthReducible text = word as IWidthReducible;
                text.reduceWidthTo(space, true);
            }
            num3 = num2 + word.startOffset;
        }
        return num3;
    }
    /// <summary>
    /// A single trailing dot that would overflow may be pulled onto the line by narrowing each
    /// existing space. This is allowed only when the per-space cut is under 45% of a space's width.
    /// Example: an overflow of 900 over 3 spaces gives a cut of 300; with a space width of 1000 the
    /// ratio is 0.3, so the squeeze is applied.
    /// </summary>
    private int SqueezeSpaces(int num, int num2, int num3, bool flag, BlockArea2 currentLine, TextRun word) {
        if (num3 > num - currentLine.GetOrderIndex() && !currentLine.IsInlineAreasEmpty() && !word.isWhiteSpace() && word.GetCharacterCount() == 1 && !flag && word.IsSingleDot()) {
            int num4 = num3 - (num - currentLine.GetOrderIndex());
            int num5 = currentLine.CountWhiteSpace();
            if (num5 > 0) {
                int num6 = num4 / num5;
                IFont font = word.GetFont();
                if (font != null) {
                    int widthOf = font.getWidthOf(' ', word.GetFontSize());
                    if (widthOf > 0) {
                        float num7 = (float)num6 / (float)widthOf;
                        if (num7 < 0.45) {
                            currentLine.AdjustWhiteSpace(num6);
                            num3 -= num4;
                        }
                    }
                }
            }
        }
        return num3;
    }
    private void AddWordToLine(PdfWriter rc, BlockArea2 currentLine, TextRun word) {
        if (!word.isAWordWhichIsNotText() && !currentLine.IsInlineAreasEmpty()) {
            TextRun text = currentLine.GetLastInlineArea();
            word.calculateWidth(rc, text);
        }
        currentLine.AddInlineArea(word);
    }
    /// <summary>
    /// Shrinks the word until it fits, adds it if it then fits with room to spare, and drops
    /// pending words up to the next line break.
    /// </summary>
    private void FitWordToLine(VisitableList others, int num, int num2, BlockArea2 currentLine, TextRun word) {
        int num3 = num - currentLine.GetOrderIndex() - num2;
        while (word.startOffset > num3 && word.GetCharacterCount() > 0) {
            word.getAncestorSpan();
            word.GetCharacters().RemoveLast();
            //
            // Recalculate its width
            //
            word.recalculateWidth();
        }
        if (word.startOffset < num3) {
            currentLine.AddInlineArea(word);
        }
        while (others.Count > 0) {
            TextRun text2 = (TextRun)others.PeekFirst();
            if (text2.isLineBreak()) {
                return;
            }
            others.RemoveFirst();
        }
    }
    /// <summary>
    /// A word that starts with a CJK character is split at the remaining width. If both halves are
    /// non-empty they are re-queued and the current line is kept; in every other case, kept words
    /// are moved and a new line is started.
    /// </summary>
    private BlockArea2 BreakCjkWord(PdfWriter rc, BlockBox2 inline, VisitableList others, int num, int num2, BlockArea2 currentLine, TextRun word) {
        bool flag = false;
        bool flag2 = false;
        CharacterClassifier classifier = rc.GetRenderContext();
        char[] array = word.GetCharArray();
        if (array != null && array.Length > 0) {
            char c = array[0];
            if (classifier.IsCjkCharacter(c)) {
                flag2 = true;
            }
        }
        if (flag2) {
            TextRun text = word.shrinkAndReturnOverflow(rc, num - currentLine.GetOrderIndex() - num2, true);
            if (text.GetCharacterCount() > 0 && word.GetCharacterCount() > 0) {
                flag = true;
                others.Insert(0, text);
                others.Insert(0, word);
            } else if (text.GetCharacterCount() > 0) {
                others.Insert(0, text);
            } else {
                others.Insert(0, word);
            }
        } else {
            others.Insert(0, word);
        }
        if (!flag) {
            this.MoveKeptWords(others, currentLine, word);
            inline.addLine(currentLine);
            currentLine = this.CreateLine(rc, inline, inline);
        }
        return currentLine;
    }
    /// <summary>
    /// If nothing fits, the overflow is only logged and the word is not queued again. Otherwise
    /// both halves are put back at the front of the queue, head first.
    /// </summary>
    private BlockArea2 BreakOverflowingWord(PdfWriter rc, BlockBox2 inline, VisitableList others, int num, int num2, BlockArea2 currentLine, TextRun word, TextRun word2) {
        bool flag = false;
        int num3 = num - currentLine.GetOrderIndex() - num2;
        if (!word.willAnyContentFitIn(num3)) {
            if (!word.isAWordWhichIsNotText()) {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("Column width is too small for any text, first word in column is ");
                stringBuilder.Append(word2.ToString());
                if (((FormattingObject)word).getAncestorSpan() != null) {
                    stringBuilder.Append(", block is from ").Append(((FormattingObject)word).getAncestorSpan().getSourceLocation());
                }
                torbera.logging.Logger.getLogger().warning(stringBuilder.ToString());
            }
            if (flag) {
                currentLine.AppendInlineArea(word);
                return currentLine;
            }
            return currentLine;
        }
        TextRun text = word.shrinkAndReturnOverflow(rc, num3, true);
        others.Insert(0, text);
        others.Insert(0, word);
        return currentLine;
    }
    /// <summary>
    /// Counts the trailing words held to the next word by keeps, and moves them back to the front
    /// of the queue. If every word on the line is kept, nothing is moved, so that a line is never
    /// left empty.
    /// </summary>
    private void MoveKeptWords(VisitableList others, BlockArea2 currentLine, TextRun word) {
        int num = 0;
        VisitableList words = currentLine.GetInlineAreas();
        if (words != null && words.Size() > 0) {
            int num2 = words.Size();
            bool flag = word.keepWithPreviousOnPageOrColumn();
            for (int num3 = num2 - 1 - num; num3 >= 0; num3--) {
                TextRun text = (TextRun)words.GetAt(num3);
                if (text.hasKeepWithNextInline()) {
                    num++;
                    flag = text.keepWithPreviousOnPageOrColumn();
                } else {
                    if (flag) {
                        // this is allowed only when previous and current are with
                        // keeps
                        num++;
                        flag = text.keepWithPreviousOnPageOrColumn();
                    } else {
                        break;
                    }
                }
            }
            if (num == num2) {
                torbera.logging.Logger.getLogger().info("all words on a line have keep-with-next/keep-with-previous");
                return;
            }
            if (num == 0) {
                return;
            }
            for (int num4 = 0; num4 < num; num4++) {
                others.PushFirst(words.RemoveLast());
            }
        }
    }
    /// <summary>
    /// Values: 0 for capitalize, 1 for uppercase, 2 for lowercase. Any other value, "none"
    /// included, leaves the word unchanged.
    /// </summary>
    private void ApplyTextTransform(PdfWriter rc, VisitableList words) {
        foreach (TextRun text in words) {
            String text2 = text.getProperty(128).getString(text);
            if ("none".Equals(text2)) {
                // Nothing to do
            } else {
                // Change case for Unicode characters.
                if ("capitalize".Equals(text2)) {
                    text.shouldKeepTogether(0);
                } else if ("uppercase".Equals(text2)) {
                    text.shouldKeepTogether(1);
                }
                if ("lowercase".Equals(text2)) {
                    text.shouldKeepTogether(2);
                }
            }
        }
    }
    /// <summary>
    /// Splits the words at each JustifiableSpace and breaks every segment into lines on its own. A
    /// JustifiableSpace with nothing before it becomes a line holding only itself.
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
            line.resetCachedFlags();
        }
        foreach (BlockArea2 line in lines) {
            line.calculateTraitsRecursively(rc, inline.dl);
        }
    }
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
                c.ddb = classifier.GetBidiClass(c.character);
            }
        }
    }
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
    /// Places the characters one by one against inlineWidth, recording break indices. It then
    /// reorders each line with the bidi algorithm, rebuilds words from the reordered characters and
    /// adds the lines to the block.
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
            text.calculateWidth(rc, null);
            if (text is InlineImageArea) {
                CharSlot imageSlot = new CharSlot();
                imageSlot.owner = text;
                // An inline image counts as one slot of class LRI, so it moves as a single unit
                // during reordering.
                imageSlot.ddb = BidiClass.LRI;
                imageSlot.ddd = text.GetFontSize();
                classList.AddItem(imageSlot.ddb);
                slotList.AddItem(imageSlot);
            } else {
                VisitableList characters = text.GetCharacters();
                if (characters != null) {
                    float fontSize = text.GetFontSize();
                    foreach (CharSlot slot in characters) {
                        slot.ddb = classifier.GetBidiClass(slot.character);
                        slot.owner = text;
                        slot.ddd = fontSize;
                        classList.AddItem(slot.ddb);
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
        // Levels are resolved once over the whole segment. Reordering then happens per line, using
        // the computed breaks.
        BidiReorderer bidiAlgorithm = new BidiReorderer(classArray, 1);
        bidiAlgorithm.ResolveLevels();
        bool forceNewLine = false;
        int lastBreakOpportunity = 0;
        int lastPp = 0;
        TextRun lastDbg = null;
        VisitableList vector = new VisitableList();
        int i;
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
                // Space between the previous word and this one is resolved only when either side
                // has a non-zero space-after or space-before. The result is stored in Baseline and
                // added to the running width.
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
                int lastBreak = 0;
                if (vector.Size() > 0) {
                    lastBreak = IntConverter.ToInt(vector.PeekLast());
                }
                // If no new break opportunity has appeared since the last break, the line breaks
                // before the current character. When even the first character does not fit, layout
                // of the segment stops.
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
                    vector.AddItem(lastBreakOpportunity);
                    // The loop goes back to the last opportunity so that the characters after it
                    // are measured again on the new line.
                    i = lastBreakOpportunity - 1;
                }
                lastPp = 0;
            }
            if (i > 0 && slots[i].IsSpace()) {
                lastBreakOpportunity = i;
            }
        }
        // The final break at slots.Length closes the last line for the reorderer.
        vector.AddItem(slots.Length);
        int[] breaks = (int[])vector.ToArray(typeof(int));
        int[] order = bidiAlgorithm.GetReorderedLineBreaks(breaks);
        VisitableList others = new VisitableList();
        TextRun lastExperiment = null;
        BlockArea2 currentLine = new BlockArea2(rc);
        BidiClass[] resolvedTypes = bidiAlgorithm.GetResolvedTypes();
        for (i = 0; i < order.Length; i++) {
            // Contains checks whether position i is one of the break indices, and a new line
            // starts there.
            if (this.Contains(breaks, i)) {
                others.AddItem(currentLine);
                currentLine = new BlockArea2(rc);
                lastExperiment = null;
            }
            CharSlot currentInlineWord = slots[order[i]];
            // Zero-width characters are dropped here, so they never reach the output lines.
            if (!ZeroWidthCharacters.IsZeroWidth(currentInlineWord.character)) {
                currentInlineWord.character = bidiAlgorithm.GetMirroredCharacter(resolvedTypes, order[i], currentInlineWord.character);
                TextRun text2 = currentInlineWord.owner;
                if (text2 is InlineImageArea) {
                    lastExperiment = (TextRun)text2.Clone();
                    currentLine.AddInlineArea(lastExperiment);
                    lastExperiment = null;
                } else if (lastExperiment == null) {
                    if (currentInlineWord.IsDecorated()) {
                        lastExperiment = new PdfDecoratedText(rc, currentInlineWord.ddd, lineArea);
                    } else {
                        lastExperiment = new TextRun(rc, currentInlineWord.ddd, lineArea);
                    }
                    lastExperiment.SetFont(text2.GetFont());
                    lastExperiment.inheritFromSource(text2);
                    lastExperiment.AddCharacterObject(currentInlineWord);
                    lastExperiment.setParent(text2.getParent());
                    lastExperiment.copyLayoutFrom(text2);
                    currentLine.AddInlineArea(lastExperiment);
                    if (currentInlineWord.IsDecorated()) {
                        lastExperiment = null;
                    }
                } else if (currentInlineWord.IsDecorated()) {
                    lastExperiment = new PdfDecoratedText(rc, currentInlineWord.ddd, lineArea);
                    lastExperiment.SetFont(text2.GetFont());
                    lastExperiment.inheritFromSource(text2);
                    lastExperiment.AddCharacterObject(currentInlineWord);
                    lastExperiment.setParent(text2.getParent());
                    lastExperiment.copyLayoutFrom(text2);
                    currentLine.AddInlineArea(lastExperiment);
                    lastExperiment = null;
                } else {
                    CharSlot letter = (CharSlot)lastExperiment.GetCharacters().PeekFirst();
                    // Consecutive characters are merged into the current run only when the run's
                    // first character accepts them. Otherwise a new run is started.
                    if (letter.IsEquivalentTo(currentInlineWord)) {
                        lastExperiment.AddCharacterObject(currentInlineWord);
                    } else {
                        lastExperiment = new TextRun(rc, currentInlineWord.ddd, lineArea);
                        lastExperiment.SetFont(text2.GetFont());
                        lastExperiment.inheritFromSource(text2);
                        lastExperiment.AddCharacterObject(currentInlineWord);
                        lastExperiment.copyLayoutFrom(text2);
                        lastExperiment.setParent(text2.getParent());
                        currentLine.AddInlineArea(lastExperiment);
                    }
                }
            }
        }
        others.AddItem(currentLine);
        currentLine = new BlockArea2(rc);
        foreach (BlockArea2 line in others) {
            inline.addLine(line);
            foreach (TextRun word in line.GetInlineAreas()) {
                word.calculateWidth(rc, null);
            }
        }
    }
}
