namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Interface to be implemented to be able to register and unregister a confirmation token browser with corresponding the controller
   /// </summary>
   public interface IConfirmationTokenProvider
   {
      /// <summary>
      /// Function to find the controller with the right testmodule
      /// </summary>
      /// <returns></returns>
      IConfirmationTokenBrowser Register();

      /// <summary>
      /// Unregisters token browser from controller
      /// </summary>
      /// <param name="confirmationTokenBrowser"></param>
      void Unregister(IConfirmationTokenBrowser confirmationTokenBrowser);
   }

}
