/*
 * Fills a capability catalog with what an 81x880 module offers. When OnAddModuleCapabilities runs,
 * it first looks up software options by type for rates, OTN, SONET/SDH and DSn/PDH. It then builds
 * connector, interface, SONET/SDH, DSn/PDH and two interconnect capability objects and registers
 * each one. Each object receives the options it needs, and the interface object also gets the
 * model type stored at construction. The SONET/SDH object keeps its options and checks them each
 * time one of its properties is read.
 */
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFHelperDsnPattern;
using Ralsanex.Protocol.Instrument.TFHelperSonetSdhDsnPdh;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManager;
using Ralsanex.Protocol.ModuleDetection81x880;
using Ralsanex.Protocol.ModuleDetection81x880Types;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
   /// <summary>
   /// Module capabilities manager implementation for 81x880 modules
   /// </summary>
   public class ModuleCapabilitiesManager81x880 : ProtocolModuleCapabilitiesManager
   {
      #region Members

      /// <summary>
      /// 81x880 model type
      /// </summary>
      readonly ModelType81x880 m_modelType81X880;

      #endregion

      #region Constructor

      /// <summary>
      /// The model type is kept only to be passed to InterfaceCapabilities81x880 when capabilities
      /// are added.
      /// </summary>
      public ModuleCapabilitiesManager81x880(ModelType81x880 modelType)
      {
         m_modelType81X880 = modelType;
      }

      #endregion

      #region Methods

      /// <summary>
      /// All option lookups come before any registration because the capability constructors take
      /// the options as arguments.
      /// </summary>
      protected override void OnAddModuleCapabilities(IProtocolOptionsInformationCatalog softwareOptionCatalog, IConfigurableCapabilityCatalog capabilityCatalog)
      {
         // Rates
         IProtocolOption sdOption = softwareOptionCatalog.GetOption<OptSK52M>();
         // The rate options feed both the interface and the SONET/SDH capabilities. In the
         // SONET/SDH capabilities, the highest enabled rate sets MaxNbHoTimeslots. For example,
         // with 2488M enabled but not 9953M the value is 48. It is 0 when neither SONET nor SDH is
         // enabled.
         IProtocolOption sfOption = softwareOptionCatalog.GetOption<OptSK155M>();
         IProtocolOption slOption = softwareOptionCatalog.GetOption<OptSK622M>();
         IProtocolOption vlOption = softwareOptionCatalog.GetOption<OptSK2488M>();
         IProtocolOption xlOption = softwareOptionCatalog.GetOption<OptSK9953M>();
         softwareOptionCatalog.GetOption<OptSK40G>();

         // OTN
         softwareOptionCatalog.GetOption<OptSKOTU1>();
         softwareOptionCatalog.GetOption<OptSKOTU2>();
         softwareOptionCatalog.GetOption<OptSKOTU21e2e>();
         softwareOptionCatalog.GetOption<OptSKOTU21f2f>();
         softwareOptionCatalog.GetOption<OptSKOTU3>();
         softwareOptionCatalog.GetOption<OptSKODUMUX>();
         softwareOptionCatalog.GetOption<OptSKOTN_INTR_THRU>();
         softwareOptionCatalog.GetOption<OptSKEoOTN>();
         softwareOptionCatalog.GetOption<OptSKOTU2_GFP_F>();
         softwareOptionCatalog.GetOption<OptSKODU0>();

         // SDH/SONET
         IProtocolOption sonetOption = softwareOptionCatalog.GetOption<OptSKSONET>();
         // These two options go to three constructors. The SONET/SDH feature counts as on if
         // either option is enabled. SDH without SONET selects the European standard; every other
         // combination reports the international standard.
         IProtocolOption sdhOption = softwareOptionCatalog.GetOption<OptSKSDH>();
         IProtocolOption gfpFOption = softwareOptionCatalog.GetOption<OptSKGFP_F>();
         // The GFP-F, VCAT, LCAS and Ethernet-over-SONET options are stored by
         // SonetSdhCapabilities81x880, but its matching properties return false whatever the
         // options say.
         IProtocolOption loVCATOption = softwareOptionCatalog.GetOption<OptSKLO_VCAT>();
         IProtocolOption hoVCATOption = softwareOptionCatalog.GetOption<OptSKHO_VCAT>();
         IProtocolOption lcasOption = softwareOptionCatalog.GetOption<OptSKLCAS>();
         IProtocolOption eEoSOption = softwareOptionCatalog.GetOption<OptSKEEoS>();
         IProtocolOption gEoSOption = softwareOptionCatalog.GetOption<OptSKGEoS>();
         // TCM is reported only when SONET or SDH is also enabled.
         IProtocolOption tcmOption = softwareOptionCatalog.GetOption<OptSKTCM>();
         IProtocolOption dsnOption = softwareOptionCatalog.GetOption<OptSKDSn>();
         IProtocolOption pdhOption = softwareOptionCatalog.GetOption<OptSKPDH>();
         IProtocolOption g747Option = softwareOptionCatalog.GetOption<OptSKG747>();
         IProtocolOption ds1FdlOption = softwareOptionCatalog.GetOption<OptSKDS1_FDL>();
         IProtocolOption ds3FeacOption = softwareOptionCatalog.GetOption<OptSKDS3_FEAC>();
         IProtocolOption dualRxOption = softwareOptionCatalog.GetOption<OptSKDUALRX>();
         softwareOptionCatalog.GetOption<OptSKSMARTMODE>();
         softwareOptionCatalog.GetOption<OptSKINTR_THRU>();
         IProtocolOption csuOption = softwareOptionCatalog.GetOption<OptSKNI_CSU>();

         // Each object is registered under the interface given as the type argument.
         capabilityCatalog.AddCapabilities<IConnectorCapabilities>(new ConnectorCapabilities81x880());
         capabilityCatalog.AddCapabilities<IInterfaceCapabilities>(new InterfaceCapabilities81x880(m_modelType81X880, dsnOption, pdhOption, sonetOption, sdhOption, sdOption, sfOption, slOption, vlOption, xlOption));
         capabilityCatalog.AddCapabilities<ISonetSdhCapabilities>(new SonetSdhCapabilities81x880(sonetOption, sdhOption, sdOption, sfOption, slOption, vlOption, xlOption, gfpFOption, loVCATOption, hoVCATOption, lcasOption, eEoSOption, gEoSOption, tcmOption));
         capabilityCatalog.AddCapabilities<IDsnPdhCapabilities>(new DsnCapabilities81x880(sonetOption, sdhOption, dsnOption, pdhOption, g747Option, ds1FdlOption, ds3FeacOption, dualRxOption, csuOption));
         // All three mapping properties of this object return false, so no SONET/SDH to DSn/PDH
         // mapping is reported.
         capabilityCatalog.AddCapabilities<ISonetSdhDsnPdhInterconnectCapabilities>(new SonetSdhDsnPdhInterconnectCapabilities81x880());
         capabilityCatalog.AddCapabilities<IDsnPdhPatternInterconnectCapabilities>(new DsnPdhPatternInterconnectCapabilities81x880());
      }

      #endregion
   }
}
