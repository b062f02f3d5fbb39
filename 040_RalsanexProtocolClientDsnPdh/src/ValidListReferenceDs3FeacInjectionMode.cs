/*
 * Offers the two Ds3 injection modes, Continuous and Manual, each with a fixed localized label.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
   public class ValidListReferenceDs3FeacInjectionMode : ValidListReference<Ds3InjectionMode>
   {

      #region Constructors
      public ValidListReferenceDs3FeacInjectionMode()
      {      
         // Labels reuse the general Continuous and Manual resources.
         Add(Ds3InjectionMode.Continuous, LanguageResources.Continuous);
         Add(Ds3InjectionMode.Manual, LanguageResources.Manual);        
      }
      #endregion
   }
}
