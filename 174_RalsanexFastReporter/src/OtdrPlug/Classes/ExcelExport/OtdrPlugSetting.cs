/*
 * Holds two on/off options for the OTDR plug, outside span and virtual BDR display.
 */
using Ralsanex.FastReporter.OtdrPlug.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal sealed class OtdrPlugSetting : IOtdrPlugSetting
    {
        public bool OutsideSpan { get; set; }
        public bool DisplayVirtualBdr { get; set; }
    }
}
