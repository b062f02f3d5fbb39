/*
 * Declares the global alarm kinds; it holds one member, Loc.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   public enum GlobalAlarmType
   {
      Loc      
   }
}
