/*
 * Options for a storage stat request; zero selects the default behaviour.
 */
namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   public enum STATFLAG
   {
      DEFAULT = 0,
      NONAME = 1,
      NOOPEN = 2
   }
}
