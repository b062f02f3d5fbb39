namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Represents any module that requires to become deactivated and go to sleep mode during test execution phases
   /// TMO equivalent is IAutoTestForDisable
   /// </summary>
   public interface IActivationAware
   {
      /// <summary>
      /// Whether or not the module is activated
      /// </summary>
      bool IsActivated
      {
         // The getter and setter are both public, so any holder can toggle activation; nothing
         // here enforces when that happens.
         get;
         set;
      }
   }
}
