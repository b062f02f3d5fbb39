using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Framework
{
   /// <summary>
   /// The common instance of a sample datacom application unit presentation.
   /// </summary>
   public class Ftb1ReportUnitPresentationSupportProvider : 
      UnitPresentationSupportProvider, IFtb1ReportUnitPresentationSupportProvider
   {
      public Ftb1ReportUnitPresentationSupportProvider(
        IUnitPresentationSupportProviderDescriptor descriptor) : base(descriptor)
      {
      }

      /// <summary>
      /// Always reports the report presentation as supported, whatever the resources passed in.
      /// </summary>
      public override bool DetermineIfSupported(IClientResources resources)
      {
         return true;
      }
   }
}
