/*
 * Turns a path signal label into display text through the mode-specific
 * ValidListReferencePathSignalLabel list.
 */
using System.Linq;
using Ralsanex.Protocol.Application.ModelServices;
using SignalLabelEnum = Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class PathSignalLabelValueTranslator : ValueTranslator<SignalLabelEnum>
    {
        public PathSignalLabelValueTranslator(SonetSdhMode sonetSdhMode)
        {
            SonetSdhMode = sonetSdhMode;
        }

        public override string ValueToString(SignalLabelEnum value)
        {
            // The list is rebuilt on each call from the current SonetSdhMode, so setting the
            // property changes later results; First throws InvalidOperationException when the
            // value has no entry.
            var referenceHelper = new ValidListReferencePathSignalLabel(SonetSdhMode);
            var item = referenceHelper.ReferenceList.First(x => Equals(x.Key, value));
            return item.Value;
        }

        public SonetSdhMode SonetSdhMode { get; set; }

    }
}
