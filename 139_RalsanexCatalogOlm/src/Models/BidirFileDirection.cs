/*
 * The members have no explicit values: BIDIR is 0, AB is 1 and BA is 2. BIDIR is therefore also
 * the default.
 */
namespace Ralsanex.Catalog.Olm.Models
{
    public enum BidirFileDirection
    {
        BIDIR,
        AB,
        BA
    }
}
