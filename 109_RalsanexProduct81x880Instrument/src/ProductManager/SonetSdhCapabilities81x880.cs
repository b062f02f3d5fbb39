using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
   /// <summary>
   /// SonetSdh capabilities for 81x880
   /// </summary>
   public class SonetSdhCapabilities81x880 : Capabilities, ISonetSdhCapabilities
   {
      #region Constructor

      /// <summary>
      /// These option references are kept rather than read once, so each property checks the option
      /// again every time it is read.
      /// </summary>
      readonly IProtocolOption m_sonetSoftwareOption;
      readonly IProtocolOption m_sdhSoftwareOption;
      readonly IProtocolOption m_rate52MSoftwareOption;
      readonly IProtocolOption m_rate155MSoftwareOption;
      readonly IProtocolOption m_rate622MSoftwareOption;
      readonly IProtocolOption m_rate2488MSoftwareOption;
      readonly IProtocolOption m_rate9953MSoftwareOption;
      readonly IProtocolOption m_gfpFSoftwareOption;
      readonly IProtocolOption m_loVcatSoftwareOption;
      readonly IProtocolOption m_hoVcatSoftwareOption;
      readonly IProtocolOption m_lcasSoftwareOption;
      readonly IProtocolOption m_eeOSSoftwareOption;
      readonly IProtocolOption m_geOSSoftwareOption;
      readonly IProtocolOption m_tcmSoftwareOption;

      /// <summary>
      /// instantiates a new Capabilities81x880
      /// </summary>
      public SonetSdhCapabilities81x880(
         IProtocolOption sonetSoftwareOption, IProtocolOption sdhSoftwareOption, IProtocolOption rate52MSoftwareOption, IProtocolOption rate155MSoftwareOption,
         IProtocolOption rate622MSoftwareOption, IProtocolOption rate2488MSoftwareOption, IProtocolOption rate9953MSoftwareOption, IProtocolOption gfpFSoftwareOption,
         IProtocolOption loVcatSoftwareOption, IProtocolOption hoVcatSoftwareOption, IProtocolOption lcasSoftwareOption, IProtocolOption eeOSSoftwareOption,
         IProtocolOption geOSSoftwareOption, IProtocolOption tcmSoftwareOption)
      {
         m_sonetSoftwareOption = sonetSoftwareOption;
         m_sdhSoftwareOption = sdhSoftwareOption;
         m_rate52MSoftwareOption = rate52MSoftwareOption;
         m_rate155MSoftwareOption = rate155MSoftwareOption;
         m_rate622MSoftwareOption = rate622MSoftwareOption;
         m_rate2488MSoftwareOption = rate2488MSoftwareOption;
         m_rate9953MSoftwareOption = rate9953MSoftwareOption;
         m_gfpFSoftwareOption = gfpFSoftwareOption;
         m_loVcatSoftwareOption = loVcatSoftwareOption;
         m_hoVcatSoftwareOption = hoVcatSoftwareOption;
         m_lcasSoftwareOption = lcasSoftwareOption;
         m_eeOSSoftwareOption = eeOSSoftwareOption;
         m_geOSSoftwareOption = geOSSoftwareOption;
         m_tcmSoftwareOption = tcmSoftwareOption;
      }

      /// <summary>
      /// this property is True if the SonetSdh feature is available.
      /// SONET or SDH mapper structure are enabled, depending on stadard in Host side.
      /// </summary>
      public bool SonetSdhFeatureEnabled
      {
         // Either standard's licence is enough; the rate-based and TCM answers below all require
         // at least one of them.
         get { return SonetEnabled || SdhEnabled; }
      }

      /// <summary>
      /// Returns the maximum number of HO time slots available
      /// </summary>
      public int MaxNbHoTimeslots
      {
         get
         {
            // Stays zero when neither SONET nor SDH is licensed, or when no line rate is licensed
            // at all.
            int maxNbHoTimeslots = 0;

            if (SonetSdhFeatureEnabled)
            {
               // The highest licensed rate wins, so the checks must stay ordered from fastest to
               // slowest. For example, with 622M and 2488M both licensed, the result is 48, not
               // 12. The counts scale with the rate: 1, 3, 12, 48 and 192 for 52M up to 9953M.
               if (IsOptionEnabled(m_rate9953MSoftwareOption))
                  maxNbHoTimeslots = 192;
               else if (IsOptionEnabled(m_rate2488MSoftwareOption))
                  maxNbHoTimeslots = 48;
               else if (IsOptionEnabled(m_rate622MSoftwareOption))
                  maxNbHoTimeslots = 12;
               else if (IsOptionEnabled(m_rate155MSoftwareOption))
                  maxNbHoTimeslots = 3;
               else if (IsOptionEnabled(m_rate52MSoftwareOption))
                  maxNbHoTimeslots = 1;
            }

            return maxNbHoTimeslots;
         }
      }

      /// <summary>
      /// This option is True when the SONET capability is available else False
      /// </summary>
      public bool SonetEnabled
      {
         get { return IsOptionEnabled(m_sonetSoftwareOption); }
      }

      /// <summary>
      /// This option is True when the SDH capability is available else False
      /// </summary>
      public bool SdhEnabled
      {
         get { return IsOptionEnabled(m_sdhSoftwareOption); }
      }

      /// <summary>
      /// This option is True when the GFP framing is available else False
      /// </summary>
      public bool GfpFramedEnabled
      {
         // This value is fixed at false even when the GFP-F option is licensed; the stored option
         // is not consulted.
         get => false;
      }

      /// <summary>
      /// This option is True when the Low order VCAT option is available else False
      /// </summary>
      public bool LoVcatEnabled
      {
         // The VCAT, LCAS and Ethernet-over-SONET/SDH properties below likewise ignore their
         // stored options and always return false.
         get => false;
      }

      /// <summary>
      /// This option is True when the High order VCAT option is available else False
      /// </summary>
      public bool HoVcatEnabled
      {
         get => false;
      }

      /// <summary>
      /// This option is True when the LCAS option is available else False
      /// </summary>
      public bool LcasEnabled
      {
         get => false;
      }

      /// <summary>
      /// This option is True when the Electrical Ethernet Over Sonet/Sdh option is available else False
      /// </summary>
      public bool ElectricalEthernetOverSonetEnabled
      {
         get => false;
      }

      /// <summary>
      /// This option is True when the Gigabit Ethernet Over Sonet/Sdh option is available else False
      /// </summary>
      public bool GigabitEthernetOverSonetEnabled
      {
         get => false;
      }

      /// <summary>
      /// This option is True when the TCM option is available else False
      /// </summary>
      public bool TcmEnabled
      {
         // A TCM licence alone is not enough; it counts only when SONET or SDH is also enabled.
         get { return SonetSdhFeatureEnabled && IsOptionEnabled(m_tcmSoftwareOption); }
      }

      /// <summary>
      /// This value is True if VT6 mux/demux is available else False
      /// </summary>
      public bool Vt6Enabled
      {
         // VT6 and TU2 have no matching option and are always false.
         get => false;
      }

      /// <summary>
      /// Indicates whether TU2 construction is supported with SDH
      /// </summary>
      public bool Tu2Enabled
      {
         get => false;
      }
      #endregion

      /// <summary>
      /// Returns 'true' if the SonetSdh will support European standard (SDH only)
      /// </summary>
      public bool IsEuropeanStandardEnabled
      {
         // True only when SDH is licensed without SONET. When both are licensed, this is false.
         get { return SdhEnabled && !SonetEnabled; }
      }

      /// <summary>
      /// Returns 'true' if the SonetSdh will support International standard (SONET)
      /// </summary>
      public bool IsInternationalStandardEnabled
      {
         // The complement of the European check, so exactly one of the two is always true. It is
         // also true when neither SONET nor SDH is licensed.
         get { return !IsEuropeanStandardEnabled; }
      }
   }
}
