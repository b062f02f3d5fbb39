/*
 * Hosts a single error-injection strip control as an application page and gives a presenter access
 * to it through the page's view interface.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public partial class GlobalInjectionStripPagePage : ApplicationPage, IGlobalInjectionStripPageView
    {

        public GlobalInjectionStripPagePage()
        {
            InitializeComponent();
            RegisterApplicationControl(m_errorInjectionStripControl);
            LoadStrings();
        }

        /// <summary>
        /// Wraps no view items, so the strip is reached only through StripControl.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            
        }

        #region Private Methods
        private void LoadStrings()
        {
            
        }
        #endregion

        #region IGlobalInjectionStripPageView
        public IErrorInjectionStripControlView StripControl { get { return m_errorInjectionStripControl; } }
        /// <summary>
        /// Write-only; it resizes the strip, whose designer size matches the page's 293 by 48.
        /// </summary>
        public Size StripControlSize { set { m_errorInjectionStripControl.Size = value; } }
        #endregion
    }
}
