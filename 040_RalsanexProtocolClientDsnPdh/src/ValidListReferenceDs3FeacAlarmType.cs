/*
 * Builds the valid list of DS3 FEAC alarm types and their display captions. The constructor adds
 * each alarm type in a fixed order. Common equipment failure, invalid value and the unassigned
 * codes get fixed resource captions at once. The ten Ds1 and Ds3 alarm entries are added with
 * string.Empty and get their text only from UpdateReferenceList, which formats resource templates
 * with a globalization processor's layer captions. The processor can come through the constructor
 * or through the write-only LayerAndMappingGlobalizationProcessor property, and each assignment
 * reformats those ten captions.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceDs3FeacAlarmType : ValidListReference<Ds3FeacAlarmType>
    {
        /// <summary>
        /// The parameterless form leaves the ten layer-dependent captions unformatted until the
        /// property is set.
        /// </summary>
        public ValidListReferenceDs3FeacAlarmType() : this(null)
        {
        }

        public ValidListReferenceDs3FeacAlarmType(IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            // Update calls in UpdateReferenceList target members added here, so an alarm type
            // added to that method also needs an entry here.
            Add(Ds3FeacAlarmType.CommonEqptFailureNsa, LanguageResources.Ds3FeacAlarmStatusConditionCommonEqptFailureNsa);
            Add(Ds3FeacAlarmType.Ds1EqptFailureNsa, string.Empty);
            Add(Ds3FeacAlarmType.Ds1EqptFailureSa, string.Empty);
            Add(Ds3FeacAlarmType.Ds1Los, string.Empty);
            Add(Ds3FeacAlarmType.Ds3AisReceived, string.Empty);
            Add(Ds3FeacAlarmType.Ds3EqptFailureNsa, string.Empty);
            Add(Ds3FeacAlarmType.Ds3EqptFailureSa, string.Empty);
            Add(Ds3FeacAlarmType.Ds3IdlReceived, string.Empty);
            Add(Ds3FeacAlarmType.Ds3Los, string.Empty);
            Add(Ds3FeacAlarmType.Ds3OutOfFrame, string.Empty);
            Add(Ds3FeacAlarmType.InvalidValue, LanguageResources.Ds3FeacAlarmStatusConditionInvalidValue);
            Add(Ds3FeacAlarmType.MultipleDs1Los, string.Empty);
            Add(Ds3FeacAlarmType.Unassigned000001, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00000010);
            Add(Ds3FeacAlarmType.Unassigned000010, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00000100);
            Add(Ds3FeacAlarmType.Unassigned000100, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00001000);
            Add(Ds3FeacAlarmType.Unassigned000110, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00001100);
            Add(Ds3FeacAlarmType.Unassigned001000, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00010000);
            Add(Ds3FeacAlarmType.Unassigned001001, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00010010);
            Add(Ds3FeacAlarmType.Unassigned001010, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00010100);
            Add(Ds3FeacAlarmType.Unassigned001011, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00010110);
            Add(Ds3FeacAlarmType.Unassigned001100, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00011000);
            Add(Ds3FeacAlarmType.Unassigned001101, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00011010);
            Add(Ds3FeacAlarmType.Unassigned010000, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00100000);
            Add(Ds3FeacAlarmType.Unassigned010001, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00100010);
            Add(Ds3FeacAlarmType.Unassigned010010, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00100100);
            Add(Ds3FeacAlarmType.Unassigned010100, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00101000);
            Add(Ds3FeacAlarmType.Unassigned010111, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00101110);
            Add(Ds3FeacAlarmType.Unassigned011000, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00110000);
            Add(Ds3FeacAlarmType.Unassigned011111, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned00111110);
            Add(Ds3FeacAlarmType.Unassigned100000, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned01000000);
            Add(Ds3FeacAlarmType.Unassigned111101, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned01111010);
            Add(Ds3FeacAlarmType.Unassigned111110, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned01111100);
            Add(Ds3FeacAlarmType.Unassigned111111, LanguageResources.Ds3FeacAlarmStatusConditionUnassigned01111110);

            // A null processor is accepted here and only skips formatting, unlike the property
            // setter, which throws on null.
            if (layerAndMappingGlobalizationProcessor != null)
                UpdateReferenceList(layerAndMappingGlobalizationProcessor);
        }

        /// <summary>
        /// Has no getter and stores nothing: each assignment only reformats the captions from the
        /// given processor.
        /// </summary>
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            set
            {
                Guard.ThrowIfParamNull(value, "value");

                UpdateReferenceList(value);
            }
        }

        /// <summary>
        /// Ds1Caption feeds the four Ds1 entries, including MultipleDs1Los, and Ds3Caption feeds
        /// the six Ds3 entries. Each resource template receives the caption as its single format
        /// argument; for example, the Ds3Los template is formatted with the processor's Ds3Caption.
        /// </summary>
        private void UpdateReferenceList(IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            Update(Ds3FeacAlarmType.Ds1EqptFailureNsa, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs1EqptFailureNsa, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(Ds3FeacAlarmType.Ds1EqptFailureSa, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs1EqptFailureSa, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(Ds3FeacAlarmType.Ds1Los, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionSingleDs1Los, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(Ds3FeacAlarmType.Ds3AisReceived, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs3AisReceived, layerAndMappingGlobalizationProcessor.Ds3Caption));
            Update(Ds3FeacAlarmType.Ds3EqptFailureNsa, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs3EqptFailureNsa, layerAndMappingGlobalizationProcessor.Ds3Caption));
            Update(Ds3FeacAlarmType.Ds3EqptFailureSa, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs3EqptFailureSa, layerAndMappingGlobalizationProcessor.Ds3Caption));
            Update(Ds3FeacAlarmType.Ds3IdlReceived, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs3IdleReceived, layerAndMappingGlobalizationProcessor.Ds3Caption));
            Update(Ds3FeacAlarmType.Ds3Los, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs3Los, layerAndMappingGlobalizationProcessor.Ds3Caption));
            Update(Ds3FeacAlarmType.Ds3OutOfFrame, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionDs3OutOfFrame, layerAndMappingGlobalizationProcessor.Ds3Caption));
            Update(Ds3FeacAlarmType.MultipleDs1Los, string.Format(LanguageResources.Ds3FeacAlarmStatusConditionMultipleDs1Los, layerAndMappingGlobalizationProcessor.Ds1Caption));
        }
    }
}
