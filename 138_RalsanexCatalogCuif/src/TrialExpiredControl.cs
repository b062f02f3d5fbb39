using System;
using System.Windows.Forms;
using Ralsanex.Catalog.Cuif.Properties;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The window shown at start when the trial of a product has expired: the features stay locked; the user
	/// continues (OK) or leaves the application (Cancel), and may ask not to see the window again.
	/// </summary>
	internal class TrialExpiredControl : UserControl, IPresenterFactory, IClientWindowPresenter
	{
		private readonly Label labelMessage;
		private readonly CheckBox checkNoDisplayAgain;
		private readonly Button buttonContinue;
		private readonly Button buttonExit;

		public TrialExpiredControl()
		{
			labelMessage = new Label { Dock = DockStyle.Top, Height = 80, Text = Resources.AboutTrialExpired + Environment.NewLine + Resources.TrialMsgFeaturesLocked };
			checkNoDisplayAgain = new CheckBox { Dock = DockStyle.Top, AutoSize = true, Text = Resources.TrialCheckDontShowAgain };
			buttonContinue = new Button { Text = Resources.TrialBtnContinue, Dock = DockStyle.Right };
			buttonExit = new Button { Text = Resources.TrialBtnExit, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(buttonContinue);
			buttons.Controls.Add(buttonExit);
			Controls.Add(checkNoDisplayAgain);
			Controls.Add(labelMessage);
			Controls.Add(buttons);
		}

		public bool DontDisplayMessageAgain
		{
			get { return checkNoDisplayAgain.Checked; }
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
			buttonContinue.Click += OnContinueClick;
			buttonExit.Click += OnExitClick;
		}

		public void Detach()
		{
			buttonContinue.Click -= OnContinueClick;
			buttonExit.Click -= OnExitClick;
		}

		public bool Validate()
		{
			return true;
		}

		public bool UpdateModel()
		{
			return true;
		}

		private void OnContinueClick(object sender, EventArgs e)
		{
			ClientWindow.Result = WindowResult.OK;
			ClientWindow.Close(false);
		}

		private void OnExitClick(object sender, EventArgs e)
		{
			ClientWindow.Result = WindowResult.Cancel;
			ClientWindow.Close(false);
		}
	}
}
