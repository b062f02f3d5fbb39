/*
 * Concrete indicator that uses WaitMessageBoxForm as its window, sizes that window from the
 * measured message, and offers static helpers that create and start an indicator in one call or
 * stop every open one. The base class drives the work: it calls CreateIndicatorForm in its
 * constructor and OnUpdateActivity each time the message is measured.
 */
namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using Ralsanex.Kernos.Windows.Controls;

    public class DefaultUIActivityIndicator : UIActivityIndicator<WaitMessageBoxForm>
    {
        public DefaultUIActivityIndicator()
            : base()
        {
        }

        public DefaultUIActivityIndicator(bool performAsycOperation)
            : base(performAsycOperation)
        {
        }
        #region Overrides of UIActivityIndicator<WaitMessageBoxForm>

        protected sealed override WaitMessageBoxForm CreateIndicatorForm()
        {
            return new WaitMessageBoxForm();
        }

        protected sealed override void OnUpdateActivity(SizeF indicationMessageSize)
        {
            // A width below MinMessageWidth snaps to it; otherwise 30 is added. A 200-wide message
            // gives 290 and a 300-wide one gives 330. Height follows the same rule against
            // MinMessageHeight.
            float width = indicationMessageSize.Width < MinMessageWidth ? MinMessageWidth : indicationMessageSize.Width + 30;
            float height = indicationMessageSize.Height < MinMessageHeight ? MinMessageHeight : indicationMessageSize.Height + 30;

            WaitMessageBoxForm form = IndicatorForm;
            form.ClientSize = new Size((int)width, (int)height);
            form.Text = Message;
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Returns an indicator that is already started and showing; the caller ends it by stopping
        /// or disposing it. The default constructor passes true, so message pumping is on.
        /// </summary>
        public static IUIActivityIndicator ScopeIndication(string message, IWin32Window owner)
        {
            IUIActivityIndicator indication = new DefaultUIActivityIndicator();
            indication.StartActivityIndicator(message, owner);

            return indication;
        }

        public static IUIActivityIndicator ScopeIndication(string message, IWin32Window owner, bool performAsycOperation)
        {
            IUIActivityIndicator indication = new DefaultUIActivityIndicator(performAsycOperation);
            indication.StartActivityIndicator(message, owner);
            return indication;
        }

        public static void StopAllIndicator()
        {
            StopAllIndicatorInternal();
        }

        public static List<IUIActivityIndicator> OpenActivityIndicators
        {
            get
            {
                return OpenActivityIndicatorsInternal;
            }
        }

        #endregion
    }
}
