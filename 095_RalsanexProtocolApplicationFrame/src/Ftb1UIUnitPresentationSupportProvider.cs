using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Framework
{
   /// <summary>
   /// The common instance of a sample datacom application unit presentation.
   /// </summary>
   public class Ftb1UIUnitPresentationSupportProvider : UnitPresentationSupportProvider, IFtb1UIUnitPresentationSupportProvider
   {
      public Ftb1UIUnitPresentationSupportProvider(IUnitPresentationSupportProviderDescriptor descriptor) : base(descriptor)
      {
      }

      /// <summary>
      /// Always reports the UI presentation as supported, whatever the resources passed in.
      /// </summary>
      public override bool DetermineIfSupported(IClientResources resources)
      {
         return true;
      }
   }
}
