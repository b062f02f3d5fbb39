/*
 * Holds one custom element choice: its name, position text and whether it applies.
 */
namespace Ralsanex.FastReporter.iOLM.Classes
{
    public class CustomElementInfo
    {
        public bool IsApply { get; set; }
        public string ElementName { get; set; }
        public string Position { get; set; }
    }
}
