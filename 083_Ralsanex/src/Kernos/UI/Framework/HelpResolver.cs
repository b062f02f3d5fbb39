using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Holds the help file name as given; an empty or null name means the application has no help.
    /// </summary>
    public class HelpResolver : IHelpResolver
    {
        private readonly string m_helpFile;

        public HelpResolver(string helpFile)
        {
            m_helpFile = helpFile ?? string.Empty;
        }

        public string HelpFile
        {
            get { return m_helpFile; }
        }

        public void ShowHelp(Control parent, int topicID)
        {
            if (m_helpFile.Length == 0 || !File.Exists(m_helpFile))
            {
                return;
            }
            Help.ShowHelp(parent, m_helpFile, System.Windows.Forms.HelpNavigator.TopicId, topicID.ToString(CultureInfo.InvariantCulture));
        }
    }
}
