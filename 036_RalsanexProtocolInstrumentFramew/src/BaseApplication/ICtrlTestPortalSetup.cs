using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// This is the application interface to the TestPortal object to modify. (shortcut method)
   /// The main responsibilities are "Test administration"
   /// The test portal fill also component (I can find just rigth one,
   /// I can Send() a TestTemplate to the TestSetup to be processed
   /// When the For-Each-Communication-Channel provides a new object of a given type 
   /// this interface will load the templete and then active it.
   /// </summary>
   public interface ICtrlTestPortalSetup
   {
      /// <summary>
      /// Returns an interface to the "current" test template
      /// </summary>
      /// <returns></returns>
      ICtrlTestTemplateSetup GetCurrentTestTemplate();

      /// <summary>
      /// Returns an interface to the "current" test template
      /// </summary>
      /// <returns></returns>
      /// <typeparam name="T">Type of interface to return</typeparam>
      T GetCurrentTestTemplateTyped<T>(); // Generics methods are not supported by CORBA so you can't define this method in a implementation of interface

      /// <summary>
      /// Returns the ID of the object
      /// </summary>
      IDbObjectID TestPortalID
      {
         // This identifies the portal object itself, not the current template;
         // SetCurrentTestTemplate takes a string ID instead.
         get;
      }

      /// <summary>
      /// Sets the testTemplateID
      /// </summary>
      /// <param name="testTemplateID"></param>
      void SetCurrentTestTemplate(string testTemplateID);

      /// <summary>
      /// Reset the current test template to factory default
      /// </summary>
      void ResetCurrentTestTemplateToFactoryDefault();
   }
}
