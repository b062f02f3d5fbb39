/*
 * Exception for a canceled Seda operation. Its Message returns a fixed cancellation text when the
 * defaultMessage flag is set, and otherwise the message passed to the constructor.
 */
namespace Ralsanex.Seda
{
   [System.Serializable]
   public class SedaOperationCanceledException : System.Exception
   {
      /// <summary>
      /// Set only by the parameterless constructor, by a null message with an inner exception, or
      /// by subclasses through DefaultMessage.
      /// </summary>
      bool defaultMessage;

      public SedaOperationCanceledException()
      {
         defaultMessage = true;
      }

      public SedaOperationCanceledException(string message)
         : base(message)
      { }

      public SedaOperationCanceledException(string message, System.Exception innerException)
         : base(message, innerException)
      {
         // The single-string constructor doesn't set the flag, so a null message given there goes
         // to base.Message.
         if (message == null)
         {
            defaultMessage = true;
         }
      }

      protected bool DefaultMessage
      {
         get { return defaultMessage; }
         set { defaultMessage = value; }
      }

      #region Exception overrides

      public override string Message
      {
         get
         {
            if (defaultMessage)
               return "Operation has been canceled.";
            else
               return base.Message;
         }
      }

      #endregion
   }
}
