using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Interface for injection of Centralized error (e.g. lower rates) to be used by Ethernet and SDH tests.
   /// </summary>
   public interface ICentralizedErrorInjection : IDbObject
   {
      /// <summary>
      /// Returns the ID of the centralized error injection which has the control for the session.
      /// </summary>
      IDbData<IDbObjectID> CurrentInjection
      {
         // Read-only here; the session owner is changed only through
         // ICentralizedErrorInjectionCtrl.CurrentInjection.
         get;
      }
   }
}
