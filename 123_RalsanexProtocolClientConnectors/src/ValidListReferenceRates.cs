/*
 * Builds the list of selectable interface types with their captions. Most captions come straight
 * from LanguageResources, but Ds3, Ds1, E4, E3, E2 and E1 take theirs from an
 * IDbConnectorInterfaceNameGlobalizationProcessor. That processor can be given to the constructor
 * or set later through the write-only InterfaceNameGlobalizationProcessor property. Either way,
 * UpdateReferenceList runs and fills in those six captions.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// <see cref="InterfaceType" /> Reference List
    /// </summary>
    public class ValidListReferenceRates : ValidListReference<InterfaceType>
    {
        /// <summary>
        /// Passes null, so the six processor-driven entries keep the captions they were added with
        /// until the property is set.
        /// </summary>
        public ValidListReferenceRates()
            :this(null)
        {
        }

        public ValidListReferenceRates(IDbConnectorInterfaceNameGlobalizationProcessor interfaceNameGlobalizationProcessor)
        {
            // Every InterfaceType entry is added first, so UpdateReferenceList below only replaces
            // captions of entries that already exist.
            Add(InterfaceType._1000BaseT, LanguageResources.InterfaceType_1000BaseT);
            Add(InterfaceType._1000BaseX, LanguageResources.InterfaceType_1000BaseX);
            Add(InterfaceType._100BaseT, LanguageResources.InterfaceType_100BaseT);
            Add(InterfaceType._100BaseX, LanguageResources.InterfaceType_100BaseX);
            Add(InterfaceType._100Gb, LanguageResources.InterfaceType_100Gb);
            Add(InterfaceType._10BaseT, LanguageResources.InterfaceType_10BaseT);
            Add(InterfaceType._10GbLan, LanguageResources.InterfaceType_10GbLan);
            Add(InterfaceType._10GbWan, LanguageResources.InterfaceType_10GbWan);
            Add(InterfaceType._10x, LanguageResources.InterfaceType_10x);
            Add(InterfaceType._1x, LanguageResources.InterfaceType_1x);
            Add(InterfaceType._2x, LanguageResources.InterfaceType_2x);
            Add(InterfaceType._40Gb, LanguageResources.InterfaceType_40Gb);
            Add(InterfaceType._4x, LanguageResources.InterfaceType_4x);
            Add(InterfaceType.Oc768, LanguageResources.InterfaceType_Oc768);
            Add(InterfaceType.Oc192, LanguageResources.InterfaceType_Oc192);
            Add(InterfaceType.Oc48, LanguageResources.InterfaceType_Oc48);
            Add(InterfaceType.Oc12, LanguageResources.InterfaceType_Oc12);
            Add(InterfaceType.Oc3, LanguageResources.InterfaceType_Oc3);
            Add(InterfaceType.Sts3e, LanguageResources.InterfaceType_Sts3);
            Add(InterfaceType.Sts1e, LanguageResources.InterfaceType_Sts1e);
            Add(InterfaceType.Stm256, LanguageResources.InterfaceType_Stm256);
            Add(InterfaceType.Stm64, LanguageResources.InterfaceType_Stm64);
            Add(InterfaceType.Stm16, LanguageResources.InterfaceType_Stm16);
            Add(InterfaceType.Stm4, LanguageResources.InterfaceType_Stm4);
            Add(InterfaceType.Stm1, LanguageResources.InterfaceType_Stm1);
            Add(InterfaceType.Stm1e, LanguageResources.InterfaceType_Stm1e);
            Add(InterfaceType.Stm0e, LanguageResources.InterfaceType_Stm0e);
            // These six entries get their displayed caption from the globalization processor
            // rather than from LanguageResources.
            Add(InterfaceType.Ds3, string.Empty);
            Add(InterfaceType.Ds1, string.Empty);
            Add(InterfaceType.E4, string.Empty);
            Add(InterfaceType.E3, string.Empty);
            Add(InterfaceType.E2, string.Empty);
            Add(InterfaceType.E1, string.Empty);
            Add(InterfaceType.None, LanguageResources.InterfaceType_None);

            // A null processor is tolerated here, unlike in the property setter, which throws.
            if (interfaceNameGlobalizationProcessor != null)
            {
                UpdateReferenceList(interfaceNameGlobalizationProcessor);
            }
        }

        /// <summary>
        /// Each assignment runs UpdateReferenceList again, so captions can be refreshed from a
        /// different processor; there is no getter.
        /// </summary>
        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            set
            {
                // Null is rejected rather than ignored, so the processor cannot be cleared through
                // this property.
                Guard.ThrowIfParamNull(value, "value");
                UpdateReferenceList(value);
            }
        }

        /// <summary>
        /// Replaces the captions of exactly the six processor-driven entries with the processor's
        /// Ds3Caption through E1Caption; all other entries keep their LanguageResources captions.
        /// </summary>
        private void UpdateReferenceList(IDbConnectorInterfaceNameGlobalizationProcessor interfaceNameGlobalizationProcessor)
        {
            Update(InterfaceType.Ds3, interfaceNameGlobalizationProcessor.Ds3Caption);
            Update(InterfaceType.Ds1, interfaceNameGlobalizationProcessor.Ds1Caption);
            Update(InterfaceType.E4, interfaceNameGlobalizationProcessor.E4Caption);
            Update(InterfaceType.E3, interfaceNameGlobalizationProcessor.E3Caption);
            Update(InterfaceType.E2, interfaceNameGlobalizationProcessor.E2Caption);
            Update(InterfaceType.E1, interfaceNameGlobalizationProcessor.E1Caption);
        }
    }


}
