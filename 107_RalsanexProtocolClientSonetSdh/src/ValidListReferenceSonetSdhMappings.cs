/*
 * Builds a valid list that pairs each SonetSdhMapping value with a localized display label taken
 * from LanguageResources. The constructor can add a suffix to every label: a "/" followed by the
 * localized Pattern word. The parameterless constructor passes false, so its labels have no
 * suffix. Entries are added in a fixed order: SONET concatenated rates, then SONET structured
 * rates, then the SDH groups in the same way, with None last.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Creates a valid list of SonetSdhMapping.
    /// </summary>
    public class ValidListReferenceSonetSdhMappings : ValidListReference<SonetSdhMapping>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceSonetSdhMappings"/> class.
        /// </summary>
        public ValidListReferenceSonetSdhMappings()
            : this(false)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceSonetSdhMappings"/> class.
        /// </summary>
        /// <param name="addPattern">If true then "/Pattern" is added to the end of the SonetSdhMapping
        /// values expressed in the valid list.</param>
        public ValidListReferenceSonetSdhMappings(bool addPattern)
        {
            // The suffix is built once and added to every entry, so either all labels carry it or
            // none do. With addPattern false it is an empty string and each label is the bare
            // resource text. With true, the Sts1 label becomes its resource text, then "/", then
            // the Pattern text.
            string foundationMapping = addPattern ?
                "/" + LanguageResources.Pattern : "";

            // continuous
            Add(SonetSdhMapping.Sts768c, 
                LanguageResources.SonetSdhMapping_Sts768c + foundationMapping);

            Add(SonetSdhMapping.Sts192c,
                LanguageResources.SonetSdhMapping_Sts192c + foundationMapping);

            Add(SonetSdhMapping.Sts48c,
                LanguageResources.SonetSdhMapping_Sts48c + foundationMapping);

            Add(SonetSdhMapping.Sts12c,
                LanguageResources.SonetSdhMapping_Sts12c + foundationMapping);

            Add(SonetSdhMapping.Sts3c,
                LanguageResources.SonetSdhMapping_Sts3c + foundationMapping);

            // structured
            Add(SonetSdhMapping.Sts1,
                LanguageResources.SonetSdhMapping_Sts1 + foundationMapping);

            // The STS-1 virtual tributary mappings come straight after the plain Sts1 entry, so
            // the same rate stays grouped together.
            Add(SonetSdhMapping.Sts1Vt15,
                LanguageResources.SonetSdhMapping_Sts1Vt15 + foundationMapping);

            Add(SonetSdhMapping.Sts1Vt2,
                LanguageResources.SonetSdhMapping_Sts1Vt2 + foundationMapping);

            Add(SonetSdhMapping.Sts1Vt6,
                LanguageResources.SonetSdhMapping_Sts1Vt6 + foundationMapping);

            // continuous
            Add(SonetSdhMapping.Au4256c,
                LanguageResources.SonetSdhMapping_Au4256c + foundationMapping);

            Add(SonetSdhMapping.Au464c,
                LanguageResources.SonetSdhMapping_Au464c + foundationMapping);

            Add(SonetSdhMapping.Au416c,
                LanguageResources.SonetSdhMapping_Au416c + foundationMapping);

            Add(SonetSdhMapping.Au44c,
                LanguageResources.SonetSdhMapping_Au44c + foundationMapping);

            // structured
            Add(SonetSdhMapping.Au4,
                LanguageResources.SonetSdhMapping_Au4 + foundationMapping);

            // The AU-4 mappings that carry TU payloads come after the plain Au4 entry and before
            // the AU-3 group.
            Add(SonetSdhMapping.Au4Tu3,
                LanguageResources.SonetSdhMapping_Au4Tu3 + foundationMapping);

            Add(SonetSdhMapping.Au4Tu12,
                LanguageResources.SonetSdhMapping_Au4Tu12 + foundationMapping);

            Add(SonetSdhMapping.Au4Tu11, 
                LanguageResources.SonetSdhMapping_Au4Tu11 + foundationMapping);

            Add(SonetSdhMapping.Au4Tu2, 
                LanguageResources.SonetSdhMapping_Au4Tu2 + foundationMapping);

            // Au3 and its TU mappings form a separate group after the Au4 group. Both groups fall
            // under the same structured heading.
            Add(SonetSdhMapping.Au3,
                LanguageResources.SonetSdhMapping_Au3 + foundationMapping);

            Add(SonetSdhMapping.Au3Tu12, 
                LanguageResources.SonetSdhMapping_Au3Tu12 + foundationMapping);

            Add(SonetSdhMapping.Au3Tu11, 
                LanguageResources.SonetSdhMapping_Au3Tu11 + foundationMapping);

            // None is added after every real mapping. It gets the same suffix as the other labels
            // when addPattern is true.
            Add(SonetSdhMapping.None,
                LanguageResources.SonetSdhMapping_None + foundationMapping);
        }
    }
}
