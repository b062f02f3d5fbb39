// The cursor error of the OTDR event tools that the OLM analysis (208) throws, joined from the same class of 247.
using System;
using System.Globalization;
using Ralsanex.Otdr.SignalProcessing.Properties;
namespace Ralsanex.Otdr.SignalProcessing
   {
   /// <summary>
   /// Reports a cursor outside its range, optionally naming the cursor by letter.
   /// </summary>
   [Serializable]
   public class CursorOutOfRangeException : Exception
      {
      #region Fields
      private Boolean defaultMessage;
      private Char cursorLetter;
      #endregion

      #region Constructors (4)
      public CursorOutOfRangeException ()
         {
         this.defaultMessage = true;
         }

      /// <summary>
      /// The letter is shown through the resource message with a placeholder.
      /// </summary>
      public CursorOutOfRangeException (Char cursorLetter)
         {
         this.defaultMessage = true;
         this.cursorLetter = cursorLetter;
         }

      /// <summary>
      /// A null message falls back to the resource text; any other message is shown as given.
      /// </summary>
      public CursorOutOfRangeException (String message)
         : base (message)
         {
         if (message == null)
            this.defaultMessage = true;
         }

      public CursorOutOfRangeException (String message, Exception inner)
         : base (message, inner)
         {
         if (message == null)
            this.defaultMessage = true;
         }
      #endregion

      #region Properties (3)
      protected Boolean DefaultMessage
         {
         get { return this.defaultMessage; }
         set { this.defaultMessage = value; }
         }

      public Char CursorLetter
         {
         get { return this.cursorLetter; }
         }

      public override String Message
         {
         get
            {
            if (this.defaultMessage)
               {
               // A letter of 0 means none was given, so the generic text is used.
               if (this.cursorLetter != 0)
                  return String.Format (CultureInfo.CurrentCulture, Resources.CursorOutOfRangeExceptionExceptionMessageCursorLetter, this.cursorLetter);
               else
                  return Resources.CursorOutOfRangeExceptionExceptionMessage;
               }
            else
               return base.Message;
            }
         }
      #endregion
      }
   }
