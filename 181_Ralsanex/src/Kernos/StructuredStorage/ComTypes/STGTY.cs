/*
 * Storage element kinds numbered from one; default(STGTY) matches no member.
 */
namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   public enum STGTY
   {
      STORAGE = 1,
      STREAM = 2,
      LOCKBYTES = 3,
      PROPERTY = 4
   }
}
