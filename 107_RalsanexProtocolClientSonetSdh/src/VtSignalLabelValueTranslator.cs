/*
 * Converts a VtSignalLabel to its label text using a list built for the translator's current
 * SONET/SDH mode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System.Collections.Generic;
    using System.Linq;

    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    ///     Represents value translator for <see cref="VtSignalLabel" /> type.
    /// </summary>
    internal class VtSignalLabelValueTranslator : ValueTranslator<VtSignalLabel>
    {
        public VtSignalLabelValueTranslator(SonetSdhMode sonetSdhMode)
        {
            this.SonetSdhMode = sonetSdhMode;
        }

        /// <summary>
        ///     Gets or sets the SONET/SDH mode.
        /// </summary>
        public SonetSdhMode SonetSdhMode { get; set; }

        public override string ValueToString(VtSignalLabel value)
        {
            // The list is rebuilt on each call, so a change to SonetSdhMode takes effect on the
            // next conversion.
            ValidListReferenceVtSignalLabel validListReferenceVtSignalLabel = new ValidListReferenceVtSignalLabel(this.SonetSdhMode);
            // First throws InvalidOperationException when no key equals the value, so a value
            // missing from the mode's list fails rather than returning an empty label.
            KeyValuePair<VtSignalLabel, string> pair = validListReferenceVtSignalLabel.ReferenceList.First(x => Equals(x.Key, value));
            return pair.Value;
        }
    }
}
