using System;
using System.Windows.Forms;
using Ralsanex.Catalog.Cuif.Properties;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The window shown when the system date was altered during a trial: the trial is no longer available; the user
	/// can only close the window.
	/// </summary>
	internal class TrialDateChangedControl : UserControl, IPresenterFactory, IClientWindowPresenter
	{
		private readonly Button buttonOk;

		public TrialDateChangedControl()
		{
			var labelMessage = new Label { Dock = DockStyle.Fill, Text = Resources.TrialMsgFeaturesLocked };
			buttonOk = new Button { Text = Resources.ButtonOk, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(buttonOk);
			Controls.Add(labelMessage);
			Controls.Add(buttons);
		}

		public IClientWindow ClientWindow { get; set; }

		public IPresenter CreatePresenter(object content)
		{
			return this;
		}

		public void LoadModel()
		{
		}

		public void Attach()
		{
			buttonOk.Click += OnOkClick;
		}

		public void Detach()
		{
			buttonOk.Click -= OnOkClick;
		}

		public bool Validate()
		{
			return true;
		}

		public bool UpdateModel()
		{
			return true;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			ClientWindow.Result = WindowResult.OK;
			ClientWindow.Close(false);
		}
	}
}
