namespace Ralsanex.Catalog.Cuif
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Configuration;
	using Ralsanex.Kernos.Windows.Controls;

	/// <summary>
	/// The Catalog's main form: the framework's main window (MainForm, which hosts the primary application workspace
	/// and serves the menu, tool bar and title bar services), linked to the CuifApplication that created it once its
	/// handle exists, and the root of its primary application workspace. The empty constructors and the IMainFormView members serve a later framework, whose main form is
	/// created first and initialized after; this one is built from its work context, so they refuse.
	/// </summary>
	public class CuifMainForm : MainForm, IMainFormView, IMainWindowService
	{
		private const int WmHotKey = 0x0312;

		private readonly IMainFormConfiguration configuration;
		private readonly Dictionary<int, MainWindowMessageDelegate> messageObservers = new Dictionary<int, MainWindowMessageDelegate>();
		private EventHandler keyDown;
		private EventHandler keyUp;

		public CuifMainForm(IWorkContext workContext, IViewBuilder primaryApplicationWorkspaceBuilder, IMainFormConfiguration mainFormConfiguration)
			: base(workContext, primaryApplicationWorkspaceBuilder, mainFormConfiguration)
		{
			configuration = mainFormConfiguration;
			// The root of the primary application workspace, made by the application's root factory, which hands it
			// to CuifApplication.WorkspaceRoot: the first workspace it registers is the primary one.
			workContext.Services.GetService<IWorkspaceRootService>().GetWorkspaceRootFactory()
				.CreateWorkspaceRoot(workContext, (WorkspaceBuilder)primaryApplicationWorkspaceBuilder, this);
			// The main window's keys, hot keys and messages reach the Catalog's services (the accelerators) through it.
			KeyPreview = true;
			Context.Register(this, typeof(IMainWindowService), "MainWndSvc");
		}

		public CuifMainForm()
			: this(null, null, null)
		{
		}

		public CuifMainForm(ScaleFactor scaleFactor)
			: this()
		{
		}

		/// <summary>
		/// The application that owns this form.
		/// </summary>
		public CuifApplication CuifApplication { get; set; }

		event EventHandler IMainWindowService.KeyDown
		{
			add { keyDown += value; }
			remove { keyDown -= value; }
		}

		event EventHandler IMainWindowService.KeyUp
		{
			add { keyUp += value; }
			remove { keyUp -= value; }
		}

		public event Action<int> HotKeyPressed;

		public bool IsForegroundWindow()
		{
			return Form.ActiveForm == this;
		}

		public void AddMessageObserver(int msg, MainWindowMessageDelegate msgHandler)
		{
			MainWindowMessageDelegate handlers;
			messageObservers.TryGetValue(msg, out handlers);
			messageObservers[msg] = handlers + msgHandler;
		}

		public void RemoveMessageObserver(int msg, MainWindowMessageDelegate msgHandler)
		{
			MainWindowMessageDelegate handlers;
			if (messageObservers.TryGetValue(msg, out handlers))
			{
				messageObservers[msg] = handlers - msgHandler;
			}
		}

		/// <summary>
		/// The key events are handed on with their KeyEventArgs.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (keyDown != null)
			{
				keyDown(this, e);
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (keyUp != null)
			{
				keyUp(this, e);
			}
		}

		protected override void WndProc(ref Message m)
		{
			MainWindowMessageDelegate handlers;
			if (messageObservers.TryGetValue(m.Msg, out handlers) && handlers != null)
			{
				handlers(m.HWnd, m.Msg, m.WParam, m.LParam);
			}
			if (m.Msg == WmHotKey && HotKeyPressed != null)
			{
				HotKeyPressed(m.WParam.ToInt32());
			}
			base.WndProc(ref m);
		}

		MainFormTitleBarStyle IMainFormView.TitleBarStyle
		{
			get { return configuration.TitleBarStyle; }
			set { throw new NotSupportedException(); }
		}

		MainFormStatusBarStyle IMainFormView.StatusBarStyle
		{
			get { return configuration.StatusBarStyle; }
			set { throw new NotSupportedException(); }
		}

		XForm IMainFormView.GetForm()
		{
			throw new NotSupportedException();
		}

		void IMainFormView.InitializeCuifServices(ViewBuilder primaryApplicationWorkspaceBuilder, IWorkContext workContext, IMainFormConfiguration mainFormConfiguration)
		{
			throw new NotSupportedException();
		}
	}
}
