using System;
using System.Collections;

using torbera;
using torbera.logging;

/// <summary>
/// Header or footer body: rows come either from its own content or from fo:retrieve-table-marker,
/// and it is never rendered in part.
/// </summary>
internal abstract class TableHeaderOrFooter : TableBody, System.ICloneable
{

    private bool insertingRetrievedRows = false;
    private VisitableList ownRows = new VisitableList();
    private VisitableList retrievedRows = new VisitableList();
    private VisitableList retrieveMarkers;

    public TableHeaderOrFooter(PdfWriter rc) : base(rc)
    {
    }

    /// <summary>
    /// Rows added while marker content is being inserted are also recorded as retrieved, so they
    /// can be removed before the next retrieval.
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

    public override bool permitRenderOfPartialTable()
    {
        return false;
    }

    public override object Clone()
    {
        return base.Clone();
    }

    /// <summary>
    /// True when at least one retrieve marker is registered.
    /// </summary>
    public bool DumpState()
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

    private void RemoveRetrievedRows()
    {
        if (this.retrievedRows.Size() == 0)
        {
            return;
        }
        System.Collections.IEnumerator erh = this.retrievedRows.GetEnumerator();
        while (erh.MoveNext())
        {
            TableRow r = (TableRow)erh.Current;
            this.RemoveRow(r);
        }
        this.retrievedRows.Clear();
    }

    /// <summary>
    /// Rebuilds rows from markers for the current page: old retrieved rows are removed first so
    /// repeated calls do not pile up rows.
    /// </summary>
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
        TableBlock ti = this.getSelfOrTable();
        if (ti == null)
        {
            Logger.getLogger().severe("FOTableHeaderOrFooter::beforePositioningChildBlocks cannot find containing table");
            return;
        }
        // Markers to choose from: the table's markers, its footnotes, and the blocks collected
        // from the table itself.
        VisitableList innen0 = new VisitableList();
        innen0.AddAll(ti.getMarkers());
        VisitableList innen1 = ti.GetFootnotes();
        innen0.AddAll(innen1);
        VisitableList innen2 = new VisitableList();
        CollectBlocksVisitor rwsv = new CollectBlocksVisitor(innen2);
        ti.accept(rwsv);
        innen0.AddAll(innen2);
        System.Collections.IEnumerator be = this.retrieveMarkers.GetEnumerator();
        while (be.MoveNext())
        {
            RetrieveMarker rm = (RetrieveMarker)be.Current;
            String retr = rm.getProperty(169).getString(rm);
            String where = rm.getProperty(173).getString(rm);
            String strategy = rm.getProperty(172).getString(rm);
            // The property is read before this check; markers with no class name or an empty one
            // are skipped with a warning.
            if (!rm.isPropertySpecified(169))
            {
                Logger.getLogger().warning("fo:retrieve-table-marker has no retrieve-class-name attribute");
                continue;
            }
            if (StringUtil.IsNullOrEmpty(retr))
            {
                Logger.getLogger().warning("fo:retrieve-table-marker has empty retrieve-class-name attribute");
                continue;
            }
            int rij = rm.GetInsertPosition();
            // An insert position beyond the current row count is rejected.
            if (rij > GetRowCount())
            {
                Logger.getLogger().severe("FOTableHeaderOrFooter::beforePositioningChildBlocks, insertAfter=" + rij + " row count is " + GetRowCount());
                continue;
            }
            // The position is moved past rows already retrieved for earlier markers in this run,
            // so their order is kept.
            rij += this.retrievedRows.Size();
            Marker choice = null;
            VisitableList global = null;
            if ("page".Equals(where))
            {
                global = new VisitableList();
                System.Collections.IEnumerator re = innen0.GetEnumerator();
                while (re.MoveNext())
                {
                    Marker itu = (Marker)re.Current;
                    // For "page", a marker counts if it spans the current page or if it comes from
                    // the table's own blocks.
                    if (itu.Spans(rc.GetCurrentPage().GetLogicalPageNumber()))
                    {
                        global.AddItem(itu);
                    }
                    else
                    {
                        if (innen2.Contains(itu))
                        {
                            global.AddItem(itu);
                        }
                    }
                }
            }
            else
            {
                global = innen0;
            }
            if (global != null)
            {
                if (global.Size() > 0)
                {
                    if ("last-starting-within-table".Equals(strategy))
                    {
                        choice = FindMarkerByClass(global, retr, false);
                    }
                    else
                    {
                        if ("first-starting-within-table".Equals(strategy))
                        {
                            choice = FindMarkerByClass(global, retr, true);
                        }
                        else
                        {
                            // Any other strategy takes the last marker whose class name matches.
                            System.Collections.IEnumerator er = global.GetEnumerator();
                            while (er.MoveNext())
                            {
                                Marker lm = (Marker)er.Current;
                                String klsname = lm.getProperty(168).getString(lm);
                                if (retr.Equals(klsname))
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
                Logger.getLogger().warning("fo:retrieve-table-marker has retrieve-class-name \"" + retr + "\" but no such marker found in table");
                continue;
            }
            VisitableList moveOut = new VisitableList();
            RowList abw2 = this.GetRowList();
            // Rows after the insert position are moved out and appended again in the finally
            // block, so the new rows go in between.
            while (abw2.GetCount() > rij)
            {
                moveOut.PushFirst(abw2.RemoveLast());
            }
            String content = choice.DumpState();
            XmlContext nbmr = new XmlContext();
            XslDocumentRenderer mare = (XslDocumentRenderer)rc.GetRenderer();
            AreaBuilder here = new AreaBuilder(mare, null);
            nbmr.SaxImpl = new AreaFactory(mare, here);
            nbmr.SetFlowArea(this);
            nbmr.Renderer = rc;
            nbmr.PageOffset = this.pageBase;
            nbmr.FoEventSink = here;
            if (content != null && here != null)
            {
                bool recvlag = false;
                bool firstRow = false;
                this.insertingRetrievedRows = true;
                try
                {
                    nbmr.PushReaderFromString(content);
                    recvlag = true;
                    nbmr.GetFlowArea();
                    // Finished marks a node that has been read but not yet handled; it is handled
                    // before the next Read.
                    while (nbmr.Finished || nbmr.Reader.Read())
                    {
                        if (nbmr.Finished)
                        {
                            nbmr.Finished = false;
                        }
                        if ((nbmr.Reader.NodeType == System.Xml.XmlNodeType.Whitespace) || (nbmr.Reader.NodeType == System.Xml.XmlNodeType.Comment) || (nbmr.Reader.NodeType == System.Xml.XmlNodeType.XmlDeclaration) || ("marker".Equals(nbmr.Reader.LocalName)))
                        {
                            continue;
                        }
                        if (!firstRow)
                        {
                            if (nbmr.Reader.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                // The first element must be a table row, or nothing from this
                                // marker is processed.
                                if (nbmr.Reader.LocalName != "fo:table-row" && nbmr.Reader.LocalName != "table-row")
                                {
                                    Logger.getLogger().severe("fo:marker elements contained in tables must be fo:table-row elements");
                                    break;
                                }
                                firstRow = true;
                            }
                        }
                        here.ProcessNode(nbmr, (IFoEventHandler)nbmr.SaxImpl);
                    }
                }
                catch (Exception er)
                {
                    Logger.getLogger().warning("Exception creating content from fo:retrieve-marker at " + choice.getSourceLocation(), er);
                }
                finally
                {
                    // Always reset, even on error, so later add calls are not taken as retrieved
                    // rows.
                    this.insertingRetrievedRows = false;
                    if (recvlag)
                    {
                        nbmr.PopReader();
                    }
                    if (moveOut.Size() > 0)
                    {
                        System.Collections.IEnumerator er = moveOut.GetEnumerator();
                        while (er.MoveNext())
                        {
                            TableRow fn = (TableRow)er.Current;
                            abw2.Append(fn);
                        }
                    }
                }
            }
        }
        if (this.retrievedRows.Size() > 0)
        {
            if (null == this.positionContext)
            {
                this.positionContext = null;
                return;
            }
            // New rows need positions, so the body is laid out again with the arguments of the
            // last positionChildBlocks call; if there was no such call, this step is skipped.
            this.positionChildBlocks(this.positionContext, this.positionContext.OwnerBlock, this.positionContext.Padding, this.positionContext.IsAbsolute, new SpaceResolver());
        }
    }
}
