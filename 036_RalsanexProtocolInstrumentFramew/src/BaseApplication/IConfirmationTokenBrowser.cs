using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;


namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Confirmation token browser is a testmodule with a controller where a confirmation token is present. This
   /// token is using the notification mechanism to send a token to all listeners.
   /// </summary>
   public interface IConfirmationTokenBrowser : IBrowser
   {
      /// <summary>
      /// Controller interface for the confirmation token
      /// </summary>
      ICtrlConfirmationToken Controller { get; }

      /// <summary>
      /// Returns the ID of the testmodule object
      /// </summary>
      IDbObjectID ObjectId { get; }
   }
}
