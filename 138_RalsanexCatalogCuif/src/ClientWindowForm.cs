using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// The shell's client window: a form over the main form that holds a content control, the buttons its options
	/// name (each closes the window with its result) and the content's presenter, which is loaded when the window
	/// opens, validated and asked to update its model when the window closes without cancelling, and detached after.
	/// Open windows are found by their identifier.
	/// </summary>
	internal class ClientWindowForm : Form, IClientWindow
	{
		private static readonly Dictionary<object, ClientWindowForm> openedWindows = new Dictionary<object, ClientWindowForm>();

		private readonly object id;
		private readonly object content;
		private readonly IClientWindowOptions options;
		private readonly Form owner;
		private readonly IPresenter presenter;
		private bool closing;

		internal ClientWindowForm(object id, object content, IClientWindowOptions options, ComponentSettings settings, Form owner)
		{
			this.id = id;
			this.content = content;
			this.options = options;
			this.owner = owner;

			Text = options.Title;
			StartPosition = (FormStartPosition)options.WindowStartupLocation;
			TopMost = options.TopMost;
			MinimizeBox = options.CanMinimize;
			MaximizeBox = options.CanMaximize;
			FormBorderStyle = options.CanResize ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
			ShowInTaskbar = false;
			ClientSize = new Size(Math.Max(1, (int)options.DefaultWidth), Math.Max(1, (int)options.DefaultHeight));
			System.Drawing.Icon icon = options.Icon as System.Drawing.Icon;
			if (icon != null)
			{
				Icon = icon;
			}

			Control control = content as Control;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				Controls.Add(control);
			}
			AddButtons();

			IPresenterFactory factory = content as IPresenterFactory;
			presenter = factory != null ? factory.CreatePresenter(content) : content as IPresenter;
			IClientWindowPresenter windowPresenter = presenter as IClientWindowPresenter;
			if (windowPresenter != null)
			{
				windowPresenter.ClientWindow = this;
			}
		}

		public event EventHandler<WindowClosingEventArgs> WindowClosing;

		public event EventHandler<WindowClosedEventArgs> WindowClosed;

		public event EventHandler<CancelEventArgs> ModelValidating;

		public event EventHandler ModelValidated;

		public event EventHandler<CancelEventArgs> ModelUpdating;

		public event EventHandler ModelUpdated;

		public object Id
		{
			get { return id; }
		}

		public IClientWindowOptions Options
		{
			get { return options; }
		}

		public bool Opened { get; private set; }

		public bool CloseDisabled { get; set; }

		public object Content
		{
			get { return content; }
		}

		public WindowResult Result { get; set; }

		public int CustomResult { get; set; }

		public DirtyStateManager DirtyStateManager
		{
			get { return DirtyStateManager.Get(content); }
		}

		/// <summary>
		/// Gets the open window of the identifier, or null.
		/// </summary>
		internal static ClientWindowForm Get(object id)
		{
			ClientWindowForm form;
			return id != null && openedWindows.TryGetValue(id, out form) ? form : null;
		}

		public WindowResult Open(bool modal)
		{
			if (id != null)
			{
				openedWindows[id] = this;
			}
			Opened = true;
			if (presenter != null)
			{
				presenter.LoadModel();
				presenter.Attach();
			}
			// The presenter may close the window while loading its model.
			if (!Opened)
			{
				return Result;
			}
			if (modal)
			{
				ShowDialog(owner != null && owner.Visible ? owner : null);
				return Result;
			}
			if (owner != null && owner.Visible)
			{
				Show(owner);
			}
			else
			{
				Show();
			}
			return WindowResult.None;
		}

		/// <summary>
		/// Closes the window. Without cancelling, the presenter's model must validate and update first; a handler of
		/// WindowClosing may keep the window open.
		/// </summary>
		public bool Close(bool cancel)
		{
			if (!Opened || closing)
			{
				return false;
			}
			if (!cancel && !ValidateAndUpdateModel())
			{
				return false;
			}
			WindowClosingEventArgs closingArgs = new WindowClosingEventArgs(this, cancel);
			if (WindowClosing != null)
			{
				WindowClosing(this, closingArgs);
			}
			if (closingArgs.Cancel)
			{
				if (WindowClosed != null)
				{
					WindowClosed(this, new WindowClosedEventArgs(this, true));
				}
				return false;
			}
			if (cancel && Result == WindowResult.None)
			{
				Result = WindowResult.Cancel;
			}
			closing = true;
			Opened = false;
			if (id != null)
			{
				openedWindows.Remove(id);
			}
			if (presenter != null)
			{
				presenter.Detach();
			}
			if (Visible)
			{
				base.Close();
			}
			closing = false;
			if (WindowClosed != null)
			{
				WindowClosed(this, new WindowClosedEventArgs(this, false));
			}
			return true;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The title bar's close box closes as cancelled, unless closing is disabled.
			if (!closing && Opened)
			{
				e.Cancel = true;
				if (!CloseDisabled)
				{
					BeginInvoke(new Action(() => Close(true)));
				}
			}
			base.OnFormClosing(e);
		}

		private bool ValidateAndUpdateModel()
		{
			if (presenter == null)
			{
				return true;
			}
			CancelEventArgs validating = new CancelEventArgs();
			if (ModelValidating != null)
			{
				ModelValidating(this, validating);
			}
			if (validating.Cancel || !presenter.Validate())
			{
				return false;
			}
			if (ModelValidated != null)
			{
				ModelValidated(this, EventArgs.Empty);
			}
			CancelEventArgs updating = new CancelEventArgs();
			if (ModelUpdating != null)
			{
				ModelUpdating(this, updating);
			}
			if (updating.Cancel || !presenter.UpdateModel())
			{
				return false;
			}
			if (ModelUpdated != null)
			{
				ModelUpdated(this, EventArgs.Empty);
			}
			return true;
		}

		private void AddButtons()
		{
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			for (int index = ClientWindowOptions.BUTTONS_COUNT; index >= 1; index--)
			{
				if (!options.IsButtonVisible(index))
				{
					continue;
				}
				WindowResult result = options.Buttons.ToWindowResult(index - 1);
				bool cancels = index == options.CancelButtonIndex;
				Button button = new Button { Text = options.GetButtonText(index - 1), AutoSize = true };
				button.Click += (sender, e) =>
				{
					Result = result;
					Close(cancels);
				};
				panel.Controls.Add(button);
			}
			if (panel.Controls.Count > 0)
			{
				Controls.Add(panel);
			}
		}
	}
}
