namespace Ralsanex.Kernos.Windows.Forms;

using System.Windows.Forms;

/// <summary>
/// Displays a help file for Help.ShowHelp: the navigator of this namespace is turned into the
/// framework's one and the file is opened by System.Windows.Forms.Help.
/// </summary>
internal static class HelpProc
{
    internal static void ShowHelp(Control parent, string helpFilename, HelpNavigator command, string parameter)
    {
        System.Windows.Forms.HelpNavigator navigator =
            command == HelpNavigator.Find ? System.Windows.Forms.HelpNavigator.Find :
            command == HelpNavigator.TableOfContents ? System.Windows.Forms.HelpNavigator.TableOfContents :
            System.Windows.Forms.HelpNavigator.Topic;
        System.Windows.Forms.Help.ShowHelp(parent, helpFilename, navigator, parameter);
    }
}
