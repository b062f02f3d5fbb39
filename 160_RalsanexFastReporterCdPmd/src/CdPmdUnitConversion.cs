/*
 * Maps a Kernos distance unit to a length significant-number count: 0 for km and mi, 3 for any
 * other unit.
 */
namespace Ralsanex.FastReporter.CdPmd
{
   public static class CdPmdUnitConversion
   {
      public static int GetLengthSignificantNumber(Kernos.Unit distanceUnit)
      {
         switch (distanceUnit)
         {
            case Kernos.Unit.km:
            case Kernos.Unit.mi:
               return 0;
            default:
               return 3;
         }
      }
   }
}
