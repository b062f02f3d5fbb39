using System;
using System.Reflection;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
#pragma warning disable 1591

	/// <exclude />
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class ClientWindowService : IClientWindowService
	{
		private readonly CuifApplication cuifApplication;
		private readonly ComponentSettings settings;

		/// <summary>
		/// Initializes a new instance of the <see cref="ClientWindowService"/> class.
		/// </summary>
		internal ClientWindowService(CuifApplication cuifApplication, ComponentSettings settings)
		{
			this.cuifApplication = cuifApplication;
			this.settings = settings;
		}

		/// <summary>
		/// Determines if keyboard navigation is supported or not.
		/// Clients may want to use an alternative mechnism for navigating the UI.
		/// </summary>
		public bool SupportsKeypadNavigation
		{
			get { return KeypadNavigationData.Get().IsSupported; }
		}

		/// <summary>
		/// Gets the zone activation manager. May be null if no input services are available.
		/// </summary>
		public Object ZoneActivationManager
		{
			get
			{
				return KeypadNavigationData.Get().ZoneActivationManager;
			}
		}

		/// <summary>
		/// Shows the application.
		/// </summary>
		public void ShowApplication()
		{
			bool isFirstInstance = true;
			SingleInstance singleInst = null;

			// Only a single-instance app creates SingleInstance; otherwise this process always
			// counts as the first instance.
			if (Context.ApplicationService.ComponentLoader.IsSingleInstanceApp)
			{
				singleInst = new SingleInstance(Assembly.GetEntryAssembly().GetFileName());
				isFirstInstance = singleInst.IsFirstInstance;
				if (isFirstInstance)
				{
					singleInst.InitializeAsFirstInstance(cuifApplication);
				}
				else
				{
					// A second instance passes its command line to the first instance and never
					// shows its own main form.
					singleInst.InitializeAsOtherInstance(Context.ApplicationService.CommandLineArguments);
				}
			}

			// FireApplicationStarting can veto startup, in which case the main form is not shown,
			// but the single-instance cleanup still runs below.
			if (isFirstInstance && Context.Get<IStartSequence>().FireApplicationStarting())
			{
				try
				{
					// This blocks until the main form closes. Any exception from the form is
					// logged and then swallowed so that Cleanup is still reached.
					cuifApplication.MainForm.ShowDialog();
				}
				catch (Exception ex)
				{
					Log.Error(ex);
				}
			}

			if (singleInst != null)
			{
				singleInst.Cleanup();
			}
		}

		/// <summary>
		/// Creates an object that holds default information
		/// about the client window.
		/// </summary>
		/// <see cref="IClientWindowOptions"/>
		/// <returns>An object that implements <see cref="IClientWindowOptions"/>.</returns>
		public IClientWindowOptions CreateDefaultWindowOptions()
		{
			return new ClientWindowOptions(WindowButtons.OK, WindowBoxes.None, string.Empty);
		}

		/// <summary>
		/// Creates a window that can be shown as modal or non modal.
		/// The window will be closed when the task is canceled or completed.
		/// </summary>
		/// <param name="id">Identifier for the view. Must be unique or null.</param>
		/// <param name="content">The content for the window. The application should not ask for the content.</param>
		/// <param name="options">
		/// Values that influence how the window will look. An application sets them, and it should not ask them back.
		/// <b>Note:</b> It uses an object instead of <see cref="IClientWindowOptions"/> because this is
		/// the temporary solution just so that the product can start working.</param>
		/// <returns>An implementation of <see cref="IClientWindow"/>.</returns>
		public IClientWindow CreateWindow(object id, object content, IClientWindowOptions options)
		{
			// The caller's keypad-navigation choice is overwritten with the service-wide setting
			// before the window is built.
			options.SupportsKeypadNavigation = this.SupportsKeypadNavigation;

			return new ClientWindowForm(id, content, options, settings, cuifApplication.MainForm);
		}

		/// <summary>
		/// Closes the previously opened view.
		/// </summary>
		/// <param name="id">Id of the view to close.</param>
		/// <param name="cancel">True if the view is asked to close as canceled; otherwise it must commit the changes.</param>
		/// <returns>SDecide if the view was closed properly.</returns>
		public bool CloseWindow(object id, bool cancel)
		{
			ClientWindowForm form = ClientWindowForm.Get(id);
			return form == null ? false : form.Close(cancel);
		}

		/// <summary>
		/// Returns true if the given window is opened; otherwise returns false.
		/// </summary>
		/// <param name="id">Identifier for the window. It can be a wild card.</param>
		/// <returns>If the window is opened or not.</returns>
		public bool IsWindowOpened(object id)
		{
			// The id "*modal" is a wildcard that asks whether any modal dialog is open over the
			// main form instead of looking up a window by id.
			if (id != null && id.ToString() == "*modal")
			{
				return cuifApplication == null ? false : ModalDialogUtil.IsModalDialogOpened(cuifApplication.GetMainForm());
			}

			return ClientWindowForm.Get(id) != null;
		}

		/// <summary>
		/// Shows the message.
		/// </summary>
		/// <param name="text">Text to display in the item's content area.</param>
		/// <param name="title">Header of the message box.</param>
		/// <param name="subtitle">Subtitle of the message box.</param>
		/// <param name="msgBoxOptions">Buttons and icon to be visible in the message box.</param>
		/// <returns>The result from the show message opration.</returns>
		public MessageBoxResult ShowMessage(string text, string title, string subtitle, MessageBoxOptions msgBoxOptions)
		{
			MessageBoxResult res = null;
			SynchronizationContext uiCtxt = Context.UISyncContext;
			// With a UI synchronization context, the box is shown synchronously on the UI thread
			// through Send, so res is already set when Send returns; without one it is shown on
			// the calling thread.
			if (uiCtxt != null)
			{
				SendOrPostCallback call = (state) =>
					{
						res = CuifMessageBox.ShowMessageBox(cuifApplication.MainForm, text, title, subtitle, msgBoxOptions);
					};

				uiCtxt.Send(call, null);
			}
			else
			{
				res = CuifMessageBox.ShowMessageBox(cuifApplication.MainForm, text, title, subtitle, msgBoxOptions);
			}

			return res;
		}

		/// <summary>
		/// Gets the view workspace overlap size.
		/// </summary>
		/// <value>The view workspace overlap size.</value>
		/// <exception cref="InvalidOperationException">OriginalViewWorkspaceOverlapSize</exception>
		public object ViewWorkspaceOverlapSize
		{
			get
			{
				throw new InvalidOperationException();
			}
		}
	}

#pragma warning restore 1591
}
