namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// CtrlConfirmationToken is the interface to the token functionality that sits on top of the notification mechanism.
   /// </summary>
   public interface ICtrlConfirmationToken
   {
      /// <summary>
      /// Function to be used to send token
      /// </summary>
      /// <param name="tokenID"></param>
      void SendToken(uint tokenID);
   }
}
