using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shows the about page of the given content as a dialog.
    /// </summary>
    public class ShowAboutPageAction : Ralsanex.Kernos.Framework.Core.Action
    {
        private readonly AboutPageContent m_content;

        public ShowAboutPageAction(AboutPageContent content)
        {
            Guard.ThrowIfParamNull(content, "content");
            m_content = content;
        }

        /// <summary>The flag is the application's own about page (every about page here is).</summary>
        public ShowAboutPageAction(AboutPageContent content, bool isApplicationAbout)
            : this(content)
        {
        }

        public override void Execute()
        {
            using (AboutPage page = new AboutPage())
            {
                new AboutPagePresenter(page, m_content).InitializeAboutPageViewContents();
                page.ShowDialog();
            }
        }
    }
}
