using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.Instrument.TFHelperSonetSdhDsnPdh;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
   /// <summary>
   /// SonetSdh to DSn/PDH interconnect capabilities for 81x880
   /// </summary>
   public class SonetSdhDsnPdhInterconnectCapabilities81x880 : Capabilities, ISonetSdhDsnPdhInterconnectCapabilities
   {
      #region Properties

      /// <summary>
      /// Returns 'true' if STS-3c => E4 LO mapping is supported by hardware and software
      /// </summary>
      public bool Sts3CToE4MappingEnabled
      {
         // Fixed at false whatever options are licensed; this class has no option inputs.
         get => false;
      }

      /// <summary>
      /// Returns 'true' if STS-1 => E3 LO mapping is supported by hardware and software
      /// </summary>
      public bool Sts1ToE3MappingEnabled
      {
         // Same as above; there is no option or model check behind this value.
         get => false;
      }

      /// <summary>
      /// Returns 'true' if TU12 => DS1 LO mapping is supported by hardware and software
      /// </summary>
      public bool Tu12ToDs1MappingEnabled
      {
         get => false;
      }

      #endregion      
   }
}
