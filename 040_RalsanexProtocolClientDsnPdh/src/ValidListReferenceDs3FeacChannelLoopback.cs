/*
 * Builds the drop-down entries for Ds3 FEAC channel loopback commands. There is one entry per Ds1
 * line, plus all Ds1 lines, the Ds3 line and an invalid marker, each mapped to a localized label.
 * The constructor adds all 31 entries from raw resource text. When a layer and mapping
 * globalization processor is supplied, it then rewrites every label except InvalidValue,
 * formatting the resource text with the processor's Ds1 or Ds3 caption. The write-only
 * LayerAndMappingGlobalizationProcessor property reruns that rewrite, so labels can be fitted to a
 * processor that becomes available after construction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Keys are Ds3FeacChannelLoopbackCmd values. Labels are LanguageResources strings, formatted
    /// with a caption only once a processor is applied.
    /// </summary>
    public class ValidListReferenceDs3FeacChannelLoopback : ValidListReference<Ds3FeacChannelLoopbackCmd>
    {      
        #region Constructors
        /// <summary>
        /// Chains to the processor constructor with null, so every entry is added but none is
        /// formatted. The raw resource text stays until the property setter is assigned.
        /// </summary>
        public ValidListReferenceDs3FeacChannelLoopback()
            : this(null)
        {
            /* do nothing here */
        }
        /// <summary>
        /// A null processor is accepted here, so both constructors share one list of Add calls and
        /// differ only in whether captions are applied.
        /// </summary>
        public ValidListReferenceDs3FeacChannelLoopback(IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
      {
         // Entries are added in this order: Ds1LineAll, Ds1LineNo01 through Ds1LineNo28, Ds3Line,
         // InvalidValue, for 31 in total.
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineAll, /*"Ds1 Line All"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineAll);
         // Enum members use two-digit suffixes (No01) while the resource names use none (No1). A
         // new entry has to pair the two spellings by hand.
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo01, /*"Ds1 Line No 1"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo1);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo02, /*"Ds1 Line No 2"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo2);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo03, /*"Ds1 Line No 3"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo3);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo04, /*"Ds1 Line No 4"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo4);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo05, /*"Ds1 Line No 5"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo5);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo06, /*"Ds1 Line No 6"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo6);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo07, /*"Ds1 Line No 7"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo7);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo08, /*"Ds1 Line No 8"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo8);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo09, /*"Ds1 Line No 9"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo9);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo10, /*"Ds1 Line No 10"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo10);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo11, /*"Ds1 Line No 11"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo11);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo12, /*"Ds1 Line No 12"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo12);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo13, /*"Ds1 Line No 13"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo13);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo14, /*"Ds1 Line No 14"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo14);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo15, /*"Ds1 Line No 15"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo15);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo16, /*"Ds1 Line No 16"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo16);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo17, /*"Ds1 Line No 17"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo17);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo18, /*"Ds1 Line No 18"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo18);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo19, /*"Ds1 Line No 19"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo19);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo20, /*"Ds1 Line No 20"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo20);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo21, /*"Ds1 Line No 21"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo21);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo22, /*"Ds1 Line No 22"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo22);
         // Every Ds1 entry added here has a matching Update in UpdateReferenceList. An entry
         // without one would keep its raw resource text when a processor is applied.
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo23, /*"Ds1 Line No 23"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo23);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo24, /*"Ds1 Line No 24"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo24);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo25, /*"Ds1 Line No 25"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo25);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo26, /*"Ds1 Line No 26"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo26);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo27, /*"Ds1 Line No 27"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo27);
         Add(Ds3FeacChannelLoopbackCmd.Ds1LineNo28, /*"Ds1 Line No 28"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo28);
         // Ds3Line is the one entry that is later formatted with Ds3Caption instead of Ds1Caption.
         Add(Ds3FeacChannelLoopbackCmd.Ds3Line, /*"Ds3 Line"*/LanguageResources.Ds3FeacChannelLoopbackCmdDs3Line);
         // No Update in this class touches InvalidValue, so its label stays the plain resource
         // text whichever processor is set.
         Add(Ds3FeacChannelLoopbackCmd.InvalidValue, /*"Invalid Value"*/LanguageResources.Ds3FeacChannelLoopbackCmdInvalidValue);

        // Skips formatting on the parameterless path, where UpdateReferenceList would otherwise
        // read captions from a null processor.
        if (layerAndMappingGlobalizationProcessor != null)
            {
                UpdateReferenceList(layerAndMappingGlobalizationProcessor);
            }
        }
      #endregion

        /// <summary>
        /// Setter only: the processor is not stored, so each assignment reformats the labels once
        /// from the new captions, overwriting what an earlier processor produced.
        /// </summary>
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            set
            {
                // Unlike the constructor, which quietly skips null, the setter passes the value to
                // Guard.ThrowIfParamNull. UpdateReferenceList reads the captions without a check
                // of its own.
                Guard.ThrowIfParamNull(value, "value");
                UpdateReferenceList(value);
            }
        }

        #region Private Methods
        /// <summary>
        /// Each label becomes the matching resource text used as a format string, with the caption
        /// as argument {0}. For example, if a resource read "{0} Line No 5" and Ds1Caption were
        /// "DS1", Ds1LineNo05 would become "DS1 Line No 5". Text with no placeholder stays as it
        /// was, and a null caption formats as an empty string.
        /// </summary>
        private void UpdateReferenceList(IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
        {
            // Ds1Caption is read again for each of the 29 Ds1 entries rather than once, and all of
            // them use that same caption.
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineAll, value: /*"Ds1 Line All"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineAll, layerAndMappingGlobalizationProcessor.Ds1Caption));
            // Every key updated here was added in the constructor, so each Update targets an entry
            // that already exists.
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo01, value: /*"Ds1 Line No 1"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo1, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo02, value: /*"Ds1 Line No 2"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo2, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo03, value: /*"Ds1 Line No 3"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo3, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo04, value: /*"Ds1 Line No 4"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo4, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo05, value: /*"Ds1 Line No 5"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo5, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo06, value: /*"Ds1 Line No 6"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo6, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo07, value: /*"Ds1 Line No 7"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo7, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo08, value: /*"Ds1 Line No 8"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo8, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo09, value: /*"Ds1 Line No 9"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo9, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo10, value: /*"Ds1 Line No 10"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo10, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo11, value: /*"Ds1 Line No 11"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo11, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo12, value: /*"Ds1 Line No 12"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo12, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo13, value: /*"Ds1 Line No 13"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo13, layerAndMappingGlobalizationProcessor.Ds1Caption));
            // The resource names match the constructor's Add calls line for line. Changing one
            // place without the other would make formatted and unformatted labels disagree.
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo14, value: /*"Ds1 Line No 14"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo14, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo15, value: /*"Ds1 Line No 15"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo15, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo16, value: /*"Ds1 Line No 16"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo16, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo17, value: /*"Ds1 Line No 17"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo17, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo18, value: /*"Ds1 Line No 18"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo18, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo19, value: /*"Ds1 Line No 19"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo19, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo20, value: /*"Ds1 Line No 20"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo20, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo21, value: /*"Ds1 Line No 21"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo21, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo22, value: /*"Ds1 Line No 22"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo22, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo23, value: /*"Ds1 Line No 23"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo23, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo24, value: /*"Ds1 Line No 24"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo24, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo25, value: /*"Ds1 Line No 25"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo25, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo26, value: /*"Ds1 Line No 26"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo26, layerAndMappingGlobalizationProcessor.Ds1Caption));
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo27, value: /*"Ds1 Line No 27"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo27, layerAndMappingGlobalizationProcessor.Ds1Caption));
            // Ds1LineNo28 is the last Ds1 entry. A higher line would need an enum member, a
            // resource, an Add and an Update.
            Update(key: Ds3FeacChannelLoopbackCmd.Ds1LineNo28, value: /*"Ds1 Line No 28"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs1LineNo28, layerAndMappingGlobalizationProcessor.Ds1Caption));
            // Formatted with Ds3Caption. As with every call here, only one argument is passed, so
            // a placeholder above {0} in the resource text would make string.Format throw
            // FormatException.
            Update(key: Ds3FeacChannelLoopbackCmd.Ds3Line, value: /*"Ds3 Line"*/string.Format(LanguageResources.Ds3FeacChannelLoopbackCmdDs3Line, layerAndMappingGlobalizationProcessor.Ds3Caption));
        }

        #endregion


    }
}
