/*
 * Lock kinds with power-of-two values 1, 2 and 4, one bit each.
 */
namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   public enum LOCKTYPE
   {
      WRITE = 1,
      EXCLUSIVE = 2,
      ONLYONCE = 4
   }
}
