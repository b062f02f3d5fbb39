/*
 * Two comparers used for ascending sorts: link results by wavelength and link elements by
 * position. Equal keys return 0, so the relative order of ties after an unstable sort such as
 * List.Sort is not fixed. NaN keys compare equal to everything, because both tests are false.
 */
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    internal class LinkResultComparer : IComparer<LinkResult>
    {
        public int Compare(LinkResult x, LinkResult y)
        {
            int result = 0;
            if (x.WaveLength > y.WaveLength)
            {
                result = 1;
            }
            else if (x.WaveLength < y.WaveLength)
            {
                result = -1;
            }
            return result;
        }
    }
    internal class LinkElementComparer : IComparer<Ralsanex.Olm.LinkElement>
    {
        public int Compare(LinkElement x, LinkElement y)
        {
            int result = 0;
            if (x.Position > y.Position)
            {
                result = 1;
            }
            else if (x.Position < y.Position)
            {
                result = -1;
            }
            return result;
        }
    }
}
