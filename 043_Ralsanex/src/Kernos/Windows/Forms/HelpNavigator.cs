/*
 * Three help navigation modes, find, table of contents and topic, numbered 0 to 2.
 */
namespace Ralsanex.Kernos.Windows.Forms;

internal enum HelpNavigator
{
    Find = 0,
    TableOfContents = 1,
    Topic = 2
}
