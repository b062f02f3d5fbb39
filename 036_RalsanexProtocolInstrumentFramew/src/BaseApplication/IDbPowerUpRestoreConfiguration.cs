using System.Security.Permissions;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbPowerUpRestoreConfiguration : IDbObject
   {
      /// <summary>
      /// Gets/Sets if a powerup is pending.
      /// </summary>
      IDbData<bool> IsPowerUpInProgress
      {
         // This is read-only here; it is set through IDbPowerUpRestoreConfigurationCtrl.
         get;
      }
   }
}
