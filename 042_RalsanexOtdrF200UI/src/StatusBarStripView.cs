/*
 * Shows the status bar presenter's file name and wavelength in the main form's status strip. The
 * constructor creates its presenter through the factory, passing itself as the view. It reuses the
 * strip's first item as the file name label and inserts a new wavelength label right after it.
 * RefreshPage pulls both strings from the presenter and writes them to the labels.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    class StatusBarStripView : IStatusBarView
    {
        #region Fields

        private IWorkContext workContext;
        private Factory presenterFactory;
        private IStatusBarPresenter presenter;
        private IStatusStripService statusStripService;
        private ToolStripLabel labelFilename;
        private ToolStripLabel labelWavelength;

        #endregion

        #region Constructors

        public StatusBarStripView(IWorkContext workContext)
        {
            this.workContext = workContext;

            presenterFactory = this.workContext.Services.GetService<Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);
            // Passing this view to the factory lets it connect the new presenter to this view.
            presenter = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.StatusBar, this.workContext, this) as IStatusBarPresenter;

            statusStripService = this.workContext.Services.GetService<IStatusStripService>(ApplicationServices.StatusStripService);
            // The strip's first item is reused rather than created, and it is cast to
            // ToolStripLabel.
            labelFilename = statusStripService.MainFormStatusStrip.Items[0] as ToolStripLabel;
            labelFilename.TextAlign = ContentAlignment.MiddleLeft;

            labelWavelength = new ToolStripLabel();
            labelWavelength.TextAlign = ContentAlignment.MiddleCenter;
            // Inserting at index 1 places the wavelength label directly after the file name label.
            statusStripService.MainFormStatusStrip.Items.Insert(1, labelWavelength);
        }

        #endregion

        #region IStatusBarView Members

        public IStatusBarPresenter Presenter
        {
            get
            {
                return presenter;
            }
            set
            {
                presenter = value;
            }
        }

        #endregion

        #region IView Members

        public void RefreshPage()
        {
            if (!string.IsNullOrEmpty(presenter.Filename))
            {
                // Names longer than 65 characters are cut to 62 characters plus "...", so the
                // label never exceeds 65. A 70-character name shows its first 62 characters and
                // the ellipsis, while a name of exactly 65 is shown whole.
                if (presenter.Filename.Length > 65)
                {
                    labelFilename.Text = presenter.Filename.Substring(0, 62) + "...";
                }
                else
                {
                    labelFilename.Text = presenter.Filename;
                }
            }
            else
            {
                labelFilename.Text = string.Empty;
            }

            string wavelength = presenter.Wavelength;
            if (!string.IsNullOrEmpty(wavelength))
            {
                labelWavelength.Text = presenter.Wavelength;
                labelWavelength.BackColor = SystemColors.Control;
            }
            else
            {
                labelWavelength.Text = string.Empty;
            }
        }

        #endregion

    }
}
