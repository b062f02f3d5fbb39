/*
 * Sets the platform pass/fail LED from the active trace file of the trace manager.
 * UpdatePassFailState turns the LED off when there is no active trace, blinks it green on pass and
 * red on fail, and turns it off for any other status.
 */
using System;
using System.Windows.Forms;


using Ralsanex.Kernos.Platform;
using Platform = Ralsanex.Kernos.Platform;

namespace Ralsanex.Otdr.F200.UI.Service
{
   using Platform = Ralsanex.Kernos.Platform;
   public class Led : MarshalByRefObject
   {
      #region Constructors

      public Led(Form mainForm, TraceManager traceManager)
      {
         this.mainForm = mainForm;
         this.traceManager = traceManager;
         // A single platform LED object is created per instance and reused on every update.
         led = new Ralsanex.Kernos.Platform.Led();
      }
      #endregion Constructors

      #region Methods

      private void InitializeControlPage()
      {
      }

      #endregion Methods

      public void UpdatePassFailState()
      {
         TraceFile traceFile = traceManager.ActiveTraceFile;
         // Returns early so that GlobalThresholdStatus is never read from a null trace.
         if (traceFile == null)
         {
            led.PassFail.State = Ralsanex.Kernos.Platform.LedState.Off;
            return;
         }

         switch (traceFile.GlobalThresholdStatus)
         {
            case Ralsanex.Kernos.MeasureState.Pass:
               // State and color are set together here; the default case sets only the state, so
               // the last color stays.
               led.PassFail.State = Platform.LedState.Blink;
               led.PassFail.Color = Platform.LedColor.Green;
               break;

            case Ralsanex.Kernos.MeasureState.Fail:
               led.PassFail.State = Platform.LedState.Blink;
               led.PassFail.Color = Platform.LedColor.Red;
               break;

            default:
               led.PassFail.State = Platform.LedState.Off;
               break;

         }
      }

      #region Fields
      private Ralsanex.Kernos.Platform.Led led;
      private System.Windows.Forms.Form mainForm;
      private TraceManager traceManager;
      #endregion Fields
   }
}
