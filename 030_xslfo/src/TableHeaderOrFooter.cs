/*
 * Holds the rows of a table header or footer, which can be filled at layout time from markers in
 * the table. add records each row as its own or as retrieved, depending on insertingRetrievedRows.
 * recalcBpdIfUnlocked first removes the rows retrieved earlier. Then, for each retrieve marker, it
 * picks a matching marker, takes out the rows after the insert position and parses the marker's
 * content, so new rows arrive through add. The taken rows are appended back afterwards. If rows
 * were retrieved and positionChildBlocks has run, the rows are positioned again with the stored
 * values.
 */
using System;
using System.Collections;

using torbera;
using torbera.logging;

internal abstract class TableHeaderOrFooter : TableBody, System.ICloneable
{

    /// <summary>
    /// True only while marker content is being parsed, so rows added then go to retrievedRows.
    /// </summary>
    private bool insertingRetrievedRows = false;
    private VisitableList ownRows = new VisitableList();
    /// <summary>
    /// Rows built from marker content; they are removed from the row list and cleared at the start
    /// of each recalcBpdIfUnlocked, so content is rebuilt and not doubled.
    /// </summary>
    private VisitableList retrievedRows = new VisitableList();
    /// <summary>
    /// Created by AddRetrieveMarker on first use; null means there are no retrieve markers.
    /// </summary>
    private VisitableList retrieveMarkers;

    public TableHeaderOrFooter(PdfWriter rc) : base(rc)
    {
    }

    /// <summary>
    /// The row is recorded in one of the two lists and is also added to the body's RowList.
    /// </summary>
    public override void add(TableRow row)
    {
        if (null != row)
        {
            if (this.insertingRetrievedRows)
            {
                this.retrievedRows.AddItem(row);
            }
            else
            {
                ownRows.AddItem(row);
            }
            base.add(row);
        }
    }

    /// <summary>
    /// A header or footer is never rendered in part.
    /// </summary>
    public override bool permitRenderOfPartialTable()
    {
        return false;
    }

    public override object Clone()
    {
        return base.Clone();
    }

    public bool HasRetrieveMarkers()
    {
        if (null != this.retrieveMarkers)
        {
            if (this.retrieveMarkers.Size() > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches markers whose property 168 equals name. With first true it returns the first match;
    /// otherwise it keeps scanning and returns the last. Null when none match.
    /// </summary>
    private static Marker FindMarkerByClass(VisitableList list, String name, bool first)
    {
        Marker found = null;
        System.Collections.IEnumerator e = list.GetEnumerator();
        while (e.MoveNext())
        {
            Marker m = (Marker)e.Current;
            if (name.Equals(m.getProperty(168).getString(m)))
            {
                found = m;
                if (first)
                {
                    break;
                }
            }
        }
        return found;
    }

    public void AddRetrieveMarker(RetrieveMarker tm)
    {
        if (null == this.retrieveMarkers)
        {
            this.retrieveMarkers = new VisitableList();
        }
        this.retrieveMarkers.AddItem(tm);
    }

    /// <summary>
    /// Removes every retrieved row from the row list by reference, then empties the record.
    /// </summary>
    private void RemoveRetrievedRows()
    {
        if (this.retrievedRows.Size() == 0)
        {
            return;
        }
        System.Collections.IEnumerator enumerator = this.retrievedRows.GetEnumerator();
        while (enumerator.MoveNext())
        {
            TableRow row = (TableRow)enumerator.Current;
            this.RemoveRow(row);
        }
        this.retrievedRows.Clear();
    }

    public void recalcBpdIfUnlocked(PdfWriter rc)
    {
        RemoveRetrievedRows();
        if (null == this.retrieveMarkers)
        {
            return;
        }
        if (this.retrieveMarkers.Size() == 0)
        {
            return;
        }
        TableBlock table = this.getSelfOrTable();
        if (table == null)
        {
            Logger.getLogger().severe("FOTableHeaderOrFooter::beforePositioningChildBlocks cannot find containing table");
            return;
        }
        // Candidates are the table's markers, then its footnotes, then every block collected by
        // visiting the table. The order matters because selection keeps the first or last match.
        VisitableList candidates = new VisitableList();
        candidates.AddAll(table.getMarkers());
        VisitableList footnotes = table.GetFootnotes();
        candidates.AddAll(footnotes);
        VisitableList tableBlocks = new VisitableList();
        CollectBlocksVisitor collector = new CollectBlocksVisitor(tableBlocks);
        table.accept(collector);
        candidates.AddAll(tableBlocks);
        System.Collections.IEnumerator be = this.retrieveMarkers.GetEnumerator();
        while (be.MoveNext())
        {
            RetrieveMarker rm = (RetrieveMarker)be.Current;
            String className = rm.getProperty(169).getString(rm);
            String where = rm.getProperty(173).getString(rm);
            String strategy = rm.getProperty(172).getString(rm);
            // A retrieve marker with no class property, or an empty one, is skipped with a
            // warning.
            if (!rm.isPropertySpecified(169))
            {
                Logger.getLogger().warning("fo:retrieve-table-marker has no retrieve-class-name attribute");
                continue;
            }
            if (StringUtil.IsNullOrEmpty(className))
            {
                Logger.getLogger().warning("fo:retrieve-table-marker has empty retrieve-class-name attribute");
                continue;
            }
            int insertPosition = rm.GetInsertPosition();
            // Positions past the current row count are skipped, and the check runs before the
            // shift below.
            if (insertPosition > GetRowCount())
            {
                Logger.getLogger().severe("FOTableHeaderOrFooter::beforePositioningChildBlocks, insertAfter=" + insertPosition + " row count is " + GetRowCount());
                continue;
            }
            // Shifts the position by the rows already retrieved in this pass; e.g. position 1
            // after two retrieved rows becomes 3.
            insertPosition += this.retrievedRows.Size();
            Marker choice = null;
            VisitableList global = null;
            // Page scope keeps candidates that span the current logical page, plus any block
            // collected from the table whatever its page. Other scopes use every candidate.
            if ("page".Equals(where))
            {
                global = new VisitableList();
                System.Collections.IEnumerator re = candidates.GetEnumerator();
                while (re.MoveNext())
                {
                    Marker candidate = (Marker)re.Current;
                    if (candidate.Spans(rc.GetCurrentPage().GetLogicalPageNumber()))
                    {
                        global.AddItem(candidate);
                    }
                    else
                    {
                        if (tableBlocks.Contains(candidate))
                        {
                            global.AddItem(candidate);
                        }
                    }
                }
            }
            else
            {
                global = candidates;
            }
            if (global != null)
            {
                if (global.Size() > 0)
                {
                    // first-starting-within-table picks the first match.
                    // last-starting-within-table and every other strategy pick the last match.
                    if ("last-starting-within-table".Equals(strategy))
                    {
                        choice = FindMarkerByClass(global, className, false);
                    }
                    else
                    {
                        if ("first-starting-within-table".Equals(strategy))
                        {
                            choice = FindMarkerByClass(global, className, true);
                        }
                        else
                        {
                            System.Collections.IEnumerator er = global.GetEnumerator();
                            while (er.MoveNext())
                            {
                                Marker lm = (Marker)er.Current;
                                String markerClassName = lm.getProperty(168).getString(lm);
                                if (className.Equals(markerClassName))
                                {
                                    choice = lm;
                                }
                            }
                        }
                    }
                }
            }
            if (choice == null)
            {
                Logger.getLogger().warning("fo:retrieve-table-marker has retrieve-class-name \"" + className + "\" but no such marker found in table");
                continue;
            }
            VisitableList moveOut = new VisitableList();
            RowList rowList = this.GetRowList();
            // Rows from insertPosition on are taken out, and PushFirst keeps their order, so
            // parsed rows land at insertPosition. The finally block appends them back even when
            // parsing throws.
            while (rowList.GetCount() > insertPosition)
            {
                moveOut.PushFirst(rowList.RemoveLast());
            }
            String content = choice.getCitation();
            XmlContext markerContext = new XmlContext();
            XslDocumentRenderer renderer = (XslDocumentRenderer)rc.GetRenderer();
            AreaBuilder builder = new AreaBuilder(renderer, null);
            markerContext.SaxImpl = new AreaFactory(renderer, builder);
            markerContext.SetFlowArea(this);
            markerContext.Renderer = rc;
            markerContext.PageOffset = this.pageBase;
            markerContext.FoEventSink = builder;
            if (content != null && builder != null)
            {
                bool readerPushed = false;
                bool firstRow = false;
                // Set just before parsing so add routes new rows to retrievedRows; the finally
                // block resets it.
                this.insertingRetrievedRows = true;
                try
                {
                    markerContext.PushReaderFromString(content);
                    readerPushed = true;
                    markerContext.GetFlowArea();
                    // The loop goes on while Finished is set, handling the current node again
                    // without reading, or while Read returns another node.
                    while (markerContext.Finished || markerContext.Reader.Read())
                    {
                        if (markerContext.Finished)
                        {
                            markerContext.Finished = false;
                        }
                        // Whitespace, comments, XML declarations and marker elements are passed
                        // over.
                        if ((markerContext.Reader.NodeType == System.Xml.XmlNodeType.Whitespace) || (markerContext.Reader.NodeType == System.Xml.XmlNodeType.Comment) || (markerContext.Reader.NodeType == System.Xml.XmlNodeType.XmlDeclaration) || ("marker".Equals(markerContext.Reader.LocalName)))
                        {
                            continue;
                        }
                        // The first element must be a table-row, with or without prefix, or
                        // parsing of this marker stops with an error logged. Later elements are
                        // not checked.
                        if (!firstRow)
                        {
                            if (markerContext.Reader.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                if (markerContext.Reader.LocalName != "fo:table-row" && markerContext.Reader.LocalName != "table-row")
                                {
                                    Logger.getLogger().severe("fo:marker elements contained in tables must be fo:table-row elements");
                                    break;
                                }
                                firstRow = true;
                            }
                        }
                        builder.ProcessNode(markerContext, (IFoEventHandler)markerContext.SaxImpl);
                    }
                }
                catch (Exception er)
                {
                    // A failure is logged as a warning, and the remaining retrieve markers are
                    // still processed.
                    Logger.getLogger().warning("Exception creating content from fo:retrieve-marker at " + choice.getSourceLocation(), er);
                }
                finally
                {
                    this.insertingRetrievedRows = false;
                    if (readerPushed)
                    {
                        markerContext.PopReader();
                    }
                    if (moveOut.Size() > 0)
                    {
                        System.Collections.IEnumerator er = moveOut.GetEnumerator();
                        while (er.MoveNext())
                        {
                            TableRow fn = (TableRow)er.Current;
                            rowList.Append(fn);
                        }
                    }
                }
            }
        }
        // Positioning is repeated only when rows were retrieved and positionChildBlocks has
        // already stored a LayoutState.
        if (this.retrievedRows.Size() > 0)
        {
            if (null == this.positionContext)
            {
                this.positionContext = null;
                return;
            }
            // Reuses the owner block, padding and absolute flag that positionChildBlocks stored,
            // with a new SpaceResolver.
            this.positionChildBlocks(this.positionContext, this.positionContext.OwnerBlock, this.positionContext.Padding, this.positionContext.IsAbsolute, new SpaceResolver());
        }
    }
}
