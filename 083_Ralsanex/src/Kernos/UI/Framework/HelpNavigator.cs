/*
 * Internal choice of help navigation: find, table of contents, or a topic.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    internal enum HelpNavigator
    {
        Find,
        TableOfContents,
        Topic
    }
}
