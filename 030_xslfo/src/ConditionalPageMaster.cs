/// <summary>
/// Formatting object that tests a page against three string properties, 191, 189 and 178; for each
/// one, a null value or any counts as a match.
/// </summary>
internal class ConditionalPageMaster : FormattingObject
{
    public ConditionalPageMaster(PdfWriter rc) : base(rc)
    {
    }

    /// <summary>
    /// True only when none of the three properties restricts the page, meaning each is null or any.
    /// </summary>
    public bool IsUnconditional()
    {
        string str = getProperty(191).getString(this);
        if (str != null && !str.Equals("any"))
        {
            return false;
        }

        string odd = getProperty(189).getString(this);
        if (odd != null && !odd.Equals("any"))
        {
            return false;
        }

        string bl = getProperty(178).getString(this);
        if (bl != null && !bl.Equals("any"))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns false at the first failing test, and values other than the recognised keywords never
    /// reject a page. Example: 191 set to first and 189 set to odd, on a first page that is even,
    /// fails the odd test.
    /// </summary>
    public bool MatchesPage(PageStateSummary mi, bool res)
    {
        string ge = getProperty(191).getString(this);
        string odd = getProperty(189).getString(this);
        string bl = getProperty(178).getString(this);
        if (ge != null && !ge.Equals("any"))
        {
            if (ge.Equals("first") && !mi.IsFirstPage())
            {
                return false;
            }

            if (ge.Equals("last") && !mi.IsLastPage())
            {
                return false;
            }

            // rest rejects the first and last page unless res is true, in which case it always
            // passes.
            if (ge.Equals("rest") && !res)
            {
                if (mi.IsLastPage() || mi.IsFirstPage())
                {
                    return false;
                }
            }
        }

        if (odd != null && !odd.Equals("any"))
        {
            if (odd.Equals("odd") && !mi.IsOddPage())
            {
                return false;
            }

            if (odd.Equals("even") && mi.IsOddPage())
            {
                return false;
            }
        }

        if (bl != null && !bl.Equals("any"))
        {
            if (bl.Equals("blank") && !mi.IsBlankPage())
            {
                return false;
            }

            if (bl.Equals("not-blank") && mi.IsBlankPage())
            {
                return false;
            }
        }

        return true;
    }
}
