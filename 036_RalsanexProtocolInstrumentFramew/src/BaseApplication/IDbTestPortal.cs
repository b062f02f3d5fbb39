using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbTestPortal : IDbObject
   {
      /// <summary>
      /// ID of the current test template
      /// </summary>
      IDbData<string> TestTemplateID
      {
         // This is held as a string ID, matching ICtrlTestPortalSetup.SetCurrentTestTemplate.
         get;
      }

      /// <summary>
      /// Reset current test template to factory default operation
      /// </summary>
      IDbData<IOperationState> ResetCurrentTestTemplateToFactoryDefaultOperation
      {
         // This tracks the reset-to-factory-default request started by
         // ResetCurrentTestTemplateToFactoryDefault.
         get;
      }
   }
}
