/*
 * Builds the three Ds3 FEAC control loopback command entries, each paired with a localized label,
 * added once with no caption formatting.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
   public class ValidListReferenceDs3FeacControlLoopback : ValidListReference<Ds3FeacControlLoopbackCmd>
   {
      #region Constructors
      public ValidListReferenceDs3FeacControlLoopback()
      {        
         // Preset our ValidList entries
         Add(Ds3FeacControlLoopbackCmd.InvalidValue, LanguageResources.Ds3FeacControlLoopbackCmdInvalidValue);
         // The activate and deactivate entries follow InvalidValue; here it is added first,
         // whereas the channel loopback list adds it last.
         Add(Ds3FeacControlLoopbackCmd.LineLoopbackActivate, LanguageResources.Ds3FeacControlLoopbackCmdLineLoopbackActivate);
         Add(Ds3FeacControlLoopbackCmd.LineLoopbackDeactivate, LanguageResources.Ds3FeacControlLoopbackCmdLineLoopbackDeactivate);
      }
      #endregion
   }
}
