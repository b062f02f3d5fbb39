/*
 * Holds a test application category's key, display text and display index, all set once by the
 * constructor and read-only afterwards.
 */
namespace Ralsanex.Protocol.Application.Core
{
    public class TestApplicationCategoryDescriptor
    {
        public string CategoryKey
        {
            get;
            private set;
        }
        public string DisplayText
        {
            get;
            private set;
        }
        public int DisplayIndex
        {
            get;
            private set;
        }
        /// <summary>
        /// Values are stored as given, with no null or range checks.
        /// </summary>
        public TestApplicationCategoryDescriptor(string categoryKey, string displayText, int displayIndex)
        {
            CategoryKey = categoryKey;
            DisplayText = displayText;
            DisplayIndex = displayIndex;
        }
    }
}
