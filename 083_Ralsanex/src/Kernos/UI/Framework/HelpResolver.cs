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
    }
}
