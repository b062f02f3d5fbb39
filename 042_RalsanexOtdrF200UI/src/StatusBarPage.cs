/*
 * Paints a one-line status bar with a file name at the left and a wavelength at the right, both
 * taken from a status-bar presenter. OnCreateView gets that presenter from the presenter factory
 * service and passes this page as its view. RefreshPage copies the presenter's two strings into
 * fields and invalidates the page, and OnPaint draws only from those fields. When the two texts
 * are too wide together, the file name is shortened and given an ellipsis. Dispose releases the
 * drawing objects and asks the factory to remove the status-bar presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
	/// <summary>
	/// Summary description for StatusBarPage.
	/// </summary>
	[System.CLSCompliant(false)]
	public class StatusBarPage : Kernos.UI.Framework.Page, IStatusBarView
	{
		#region Private Members

		private Factory presenterFactory = null;
		private IStatusBarPresenter presenter = null;
		private System.ComponentModel.IContainer components = null;

		private readonly SolidBrush brush = new SolidBrush(Color.Black);
		private readonly Font font = new Font("Tahoma", 8F, FontStyle.Regular);

		private string wavelengthText = string.Empty;
		private string filenameText = string.Empty;

		#endregion

		#region Initialization
		public StatusBarPage()
		{
			InitializeComponent();
		}

		public override void OnCreateView(ViewID ID, object tag)
		{
			// The factory is kept in a field so that Dispose can later remove the same named
			// presenter from it.
			presenterFactory = base.WorkContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
			// The page passes itself as the view; if the factory returns something that is not an
			// IStatusBarPresenter, the as cast leaves the field null.
			presenter = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.StatusBar, base.WorkContext, this) as IStatusBarPresenter;
			base.OnCreateView (ID, tag);
		}
		#endregion

		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			SizeF sizeWavelength = e.Graphics.MeasureString(wavelengthText, font);
			SizeF sizeFile = e.Graphics.MeasureString(filenameText, font);
			double width = sizeWavelength.Width + sizeFile.Width;
			string displayText = filenameText;

			// Each pass drops one trailing character and measures it with the ellipsis plus a
			// 2-pixel margin, until the text fits or is empty. sizeFile keeps the last measured
			// size, so the draw rectangle below matches the shortened text.
			if (width > this.Width)
			{
				do
				{
					// This stops the loop when even the ellipsis on its own does not fit beside
					// the wavelength.
					if (displayText.Length == 0)
						break;
					displayText = displayText.Remove(displayText.Length-1, 1);
					sizeFile = e.Graphics.MeasureString(displayText + Resources.Ellipsis, font);
					width = sizeWavelength.Width + sizeFile.Width + 2f;
				}
				while (width > this.Width);

				// The ellipsis is added to a local copy only, so the next paint starts from the
				// full name again.
				displayText = displayText + Resources.Ellipsis;
			}

			e.Graphics.DrawString(displayText, font, brush, new RectangleF(3f, 3f, sizeFile.Width, sizeFile.Height));
			// The x position is the page width minus the text width minus 3, so the wavelength
			// sits right-aligned with the same 3-pixel inset as the file name on the left.
			e.Graphics.DrawString(wavelengthText, font, brush, new RectangleF(this.Width - sizeWavelength.Width - 3f, 3f, sizeWavelength.Width, sizeWavelength.Height));

			base.OnPaint (e);
		}
		#endregion

		#region IStatusBarView Members

		public IStatusBarPresenter Presenter
		{
			get { return presenter;}
			set { presenter = value; }
		}

		public void RefreshPage()
		{
			// The fields are updated before Invalidate so that the queued paint draws the new
			// text.
			DisplayFileName();

			this.Invalidate();
		}
		#endregion

		#region Private Methods
		private void DisplayFileName()
		{
			// presenter must already be set by OnCreateView or by the Presenter setter, or this
			// dereference throws.
			filenameText = presenter.Filename;
			wavelengthText = presenter.Wavelength;
		}
		#endregion

		#region Dispose / Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The brush and font are readonly fields created with the page, and they are
				// released only here.
				brush.Dispose();
				font.Dispose();
                if (presenterFactory != null)
                {
                    presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.StatusBar);
                }
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();

            // 
            // StatusBarPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "StatusBarPage";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
