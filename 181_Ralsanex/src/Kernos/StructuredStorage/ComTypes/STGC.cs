/*
 * Commit options: zero is the default, the others are single bits 1 to 8.
 */
namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   public enum STGC
   {
      DEFAULT = 0,
      OVERWRITE = 1,
      ONLYIFCURRENT = 2,
      DANGEROUSLYCOMMITMERELYTODISKCACHE = 4,
      CONSOLIDATE = 8
   }
}
