/*
 * Shows detailed E3 error statistics as a four-column list holding one FAS row, under localized
 * Errors, Seconds, Count and Rate headers. Wrapping exposes that row as an appendage view item.
 * E3ErrorsDetailedPresenter then enables seconds and count management with a decimal translator
 * and rate management with an exponential one.
 */
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class <c>E3ErrorsDetailedAppControl</c> is the application control for the detailed (full-sized) visualizations of the E3 errors view interface.
    /// </summary>
    public partial class E3ErrorsDetailedAppControl : ApplicationControl, IE3ErrorsView
    {
        #region constructors

        public E3ErrorsDetailedAppControl()
        {
            InitializeComponent();

            // Called after InitializeComponent, so the localized texts replace the designer's
            // literal captions.
            LoadStrings();
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region loading

        private void LoadStrings()
        {
            // The header labels sit over the list columns. Column widths 70, 67, 67 and 80 start
            // the columns at x 0, 70, 137 and 204, so Seconds at 84, Count at 160 and Rate at 230
            // each fall inside their own column.
            m_lblErrors.Text = LanguageResources.Errors;
            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblErrorsCount.Text = LanguageResources.Count;
            m_lblErrorsRate.Text = LanguageResources.Rate;

            m_fasErrorItem.Text = LanguageResources.ErrorFas;
        }

        #endregion

        #region wrap/unwrap

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            FasErrorViewItem = null;
        }

        #endregion

        #region properties

        public IAlarmErrorAppendageViewItem FasErrorViewItem { get; private set; }

        #endregion
    }
}
