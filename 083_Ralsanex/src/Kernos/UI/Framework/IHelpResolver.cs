using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Where the application's help file is.
    /// </summary>
    public interface IHelpResolver
    {
        string HelpFile { get; }
        /// <summary>
        /// Opens the help file at the given topic, owned by the parent; nothing opens when there is no help file.
        /// </summary>
        void ShowHelp(Control parent, int topicID);
    }
}
