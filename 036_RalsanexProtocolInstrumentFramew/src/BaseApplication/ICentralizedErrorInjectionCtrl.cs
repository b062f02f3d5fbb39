using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Interface for injection of centralized error (e.g. lower rates) to be used by Ethernet and SDH tests for control
   /// </summary>
   public interface ICentralizedErrorInjectionCtrl : IDbObjectController, IDbObjectProcessor
   {
      /// <summary>
      /// CurrentInjection property to modify the ID of the centralized error injection which has the control for the session.
      /// </summary>
      IDbObjectID CurrentInjection { set; }
   }
}
