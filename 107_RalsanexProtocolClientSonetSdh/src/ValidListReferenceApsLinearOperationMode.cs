/*
 * Builds the list of linear APS operation modes for the selected line standard, pairing eight
 * ApsLinearOperationMode values with display text. The constructor picks one of two resource sets
 * from the SonetSdhMode it is given and adds the entries through the inherited Add method. Both
 * sets have the same enum values in the same order; only the text shown for them differs.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsLinearOperationMode :
        ValidListReference<ApsLinearOperationMode>
    {

        /// <summary>
        /// The mode is read only here and is not stored, so the list keeps the text chosen at
        /// construction. Switching between SONET and SDH wording needs a new instance.
        /// </summary>
        public ValidListReferenceApsLinearOperationMode(SonetSdhMode sonetSdhMode)
        {
            // Only SonetSdhMode.Sonet selects the Sonet-prefixed resources; any other value falls
            // through to the Sdh-prefixed ones in the else branch.
            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                Add(ApsLinearOperationMode.AnnexAUnidirectional, LanguageResources.SonetApsLinearOperationMode_0);
                Add(ApsLinearOperationMode.AnnexAUnidirectionalWithSwitchMessages, LanguageResources.SonetApsLinearOperationMode_1);
                Add(ApsLinearOperationMode.BiDirectional1PlusOne, LanguageResources.SonetApsLinearOperationMode_2);
                Add(ApsLinearOperationMode.BiDirectional1PlusOneWithSwitchMessages, LanguageResources.SonetApsLinearOperationMode_3);
                Add(ApsLinearOperationMode.BiDirectional1To1, LanguageResources.SonetApsLinearOperationMode_4);
                Add(ApsLinearOperationMode.BiDirectional1To1WithSwitchMessages, LanguageResources.SonetApsLinearOperationMode_5);
                Add(ApsLinearOperationMode.BiDirectional1To1With1PlusOneSwitchMessagesSentAndReceived, LanguageResources.SonetApsLinearOperationMode_6);
                Add(ApsLinearOperationMode.BiDirectional1To1With1PlusOneSwitchMessageSent, LanguageResources.SonetApsLinearOperationMode_7);
            }
            else
            {
                // Lists the same eight values in the same order as the Sonet branch, so code that
                // works on the enum value behaves alike under both standards. Keep the two
                // branches in step when adding or removing a value.
                Add(ApsLinearOperationMode.AnnexAUnidirectional, LanguageResources.SdhApsLinearOperationMode_0);
                Add(ApsLinearOperationMode.AnnexAUnidirectionalWithSwitchMessages, LanguageResources.SdhApsLinearOperationMode_1);
                Add(ApsLinearOperationMode.BiDirectional1PlusOne, LanguageResources.SdhApsLinearOperationMode_2);
                Add(ApsLinearOperationMode.BiDirectional1PlusOneWithSwitchMessages, LanguageResources.SdhApsLinearOperationMode_3);
                Add(ApsLinearOperationMode.BiDirectional1To1, LanguageResources.SdhApsLinearOperationMode_4);
                Add(ApsLinearOperationMode.BiDirectional1To1WithSwitchMessages, LanguageResources.SdhApsLinearOperationMode_5);
                Add(ApsLinearOperationMode.BiDirectional1To1With1PlusOneSwitchMessagesSentAndReceived, LanguageResources.SdhApsLinearOperationMode_6);
                Add(ApsLinearOperationMode.BiDirectional1To1With1PlusOneSwitchMessageSent, LanguageResources.SdhApsLinearOperationMode_7);
            }
        }
    }
}
