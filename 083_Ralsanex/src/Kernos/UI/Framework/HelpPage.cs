using System.IO;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// One topic of the application's help file, or its table of contents when no topic is given.
    /// Nothing is shown when the help file does not exist.
    /// </summary>
    internal sealed class HelpPage : IHelpPage
    {
        private readonly IHelpResolver m_helpResolver;
        private readonly string m_topic;

        public HelpPage(IHelpResolver helpResolver, string topic)
        {
            m_helpResolver = helpResolver;
            m_topic = topic;
        }

        public void Show(Control control)
        {
            string helpFile = m_helpResolver.HelpFile;
            if (string.IsNullOrEmpty(helpFile) || !File.Exists(helpFile))
            {
                return;
            }
            if (string.IsNullOrEmpty(m_topic))
            {
                Help.ShowHelp(control, helpFile, System.Windows.Forms.HelpNavigator.TableOfContents);
            }
            else
            {
                Help.ShowHelp(control, helpFile, System.Windows.Forms.HelpNavigator.TopicId, m_topic);
            }
        }
    }
}
