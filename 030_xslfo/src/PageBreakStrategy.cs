abstract class PageBreakStrategy
{
    /// <summary>If the first two blocks are the same instance, removes the first one and links it back in as the sibling of the second.</summary>
    protected void SwapLeadingBlocks(VisitableList box)
    {
        if (box.Size() > 1)
        {
            FormattingObject a = (FormattingObject)box.GetAt(0);
            FormattingObject b = (FormattingObject)box.GetAt(1);
            if ((a is BlockBox) && (b is BlockBox))
            {
                BlockBox c = (BlockBox)a;
                BlockBox d = (BlockBox)b;
                if (c.isSameInstance(d))
                {
                    box.RemoveFirst();
                    d.prependSibling(c);
                }
            }
        }
    }

    /// <summary>Applies the same treatment to the objects that are pending for the next page.
    /// 
    /// </summary>
    /// <param name="context">The state which holds the pending objects.
    /// </param>
    protected void SwapLeadingBlocks(BlockBuildState context)
    {
        this.SwapLeadingBlocks(context.pendingObjects);
    }

    public abstract bool layout(BlockBuildState context);
}
