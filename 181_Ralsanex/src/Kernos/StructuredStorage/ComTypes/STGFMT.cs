/*
 * Storage format codes; the values skip 1 and 2, so they are not contiguous.
 */
namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   public enum STGFMT
   {
      STORAGE = 0,
      FILE = 3,
      ANY = 4,
      DOCFILE = 5
   }
}
