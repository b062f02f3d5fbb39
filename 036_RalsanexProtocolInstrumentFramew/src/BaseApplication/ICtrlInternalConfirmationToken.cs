namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// This interface is to be used by internal in a DNA only. Done to decrease DNA to DNA communication
   /// </summary>
   public interface ICtrlInternalConfirmationToken
   {
      /// <summary>
      /// Function to be used to send token
      /// </summary>
      void SendToken();
   }
}
