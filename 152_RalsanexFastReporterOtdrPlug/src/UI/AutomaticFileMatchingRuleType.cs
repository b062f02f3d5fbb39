namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    /// <summary>The automatic file matching rules of the project properties, by their stored int value.</summary>
    internal enum AutomaticFileMatchingRuleType
    {
        None = 0,
        SerialNo = 1,
        FiberIdAndLength = 2
    }
}
