using System.ComponentModel;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// The product options the OTDR plug-in asks the option services about, by their option code.
    /// </summary>
    internal enum EnumOption
    {
        [Description("FR2-FC")]
        FR2FC
    }
}
