using System.Security.Permissions;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbPowerUpRestoreConfigurationCtrl : IDbObjectController, IDbObjectProcessor
   {
      /// <summary>
      /// <see cref="IDbPowerUpRestoreConfiguration.IsPowerUpInProgress"/>
      /// </summary>
      bool IsPowerUpInProgress
      {
         // This is write-only and mirrors the read-only data on IDbPowerUpRestoreConfiguration.
         set;
      }
   }
}
