/*
 * Move or copy modes for storage elements, numbered from zero.
 */
namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
   public enum STGMOVE
   {
      MOVE = 0,
      COPY = 1,
      SHALLOWCOPY = 2
   }
}
