namespace Ralsanex.SystemSettingsApplication.Managers
{
	using System;
	
	using Ralsanex.Cfw;
	using Ralsanex.Cfw.UI;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.Framework.Core;
	
	using Ralsanex.SystemSettingsApplication.Views;

	/// <summary>
	/// SSManager class.
	/// </summary>
	public class SSManager : UIManager
	{
		#region Fields/ Properties

		/// <summary>
		/// Manager Id
		/// </summary>
		public const string ManagerId = "__Ralsanex.SystemSettingsApplication.Managers.SSManager";

		#endregion

		#region Constructors/ Destructors

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public SSManager(IContext context)
			: base(ManagerId, context)
		{
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Called when the manager is activated
		/// </summary>
		/// <param name="view">Associated UI view.</param>
		protected override void ActivateManager(UIView uiView)
		{
			// The view is cast with "as", so a view that is not a MainView gives null and the
			// event hook below throws.
			MainView mainView = uiView as MainView;

			// Hook about event
			mainView.AboutRequested += new EventHandler<UIEventArgs>(OnAboutRequested);
		}

		/// <summary>
		/// Called when the manager is deactivated
		/// </summary>
		/// <param name="view">Associated UI view.</param>
		protected override void DeactivateManager(UIView uiView)
		{
			// Removing a new delegate over the same method and instance unhooks the one added on
			// activation, because delegates compare by target and method.
			MainView mainView = uiView as MainView;

			// Unhook about event
			mainView.AboutRequested -= new EventHandler<UIEventArgs>(OnAboutRequested);
		}

		#endregion

		#region Event Handlers

		/// <summary>
        /// Delegate used to get the window handle on the UI thread
        /// </summary>
        private delegate IntPtr GetHandleDelegate();

        /// <summary>
        /// GetWindowHandle
        /// </summary>
        /// <returns></returns>
        private IntPtr GetWindowHandle()
        {
            // Handle must be read on the thread that owns the window; from any other thread the
            // call is marshalled and this method runs again on the UI thread.
            if (View.Window.InvokeRequired)
            {
                // Binding by the name "GetWindowHandle" ties this call to the method name, so
                // renaming the method breaks it at run time, not at compile time.
                Delegate gwh = Delegate.CreateDelegate(typeof(GetHandleDelegate), this, "GetWindowHandle");
                return (IntPtr)View.Window.Invoke(gwh);
            }

            return View.Window.GetControl().Handle;
        }

		/// <summary>
		/// Call back handler for about request.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="uIEventArgs"></param>
        private void OnAboutRequested(object sender, UIEventArgs uIEventArgs)
		{
            // The context is cast directly, so a context that is not an IWorkContext throws here.
            IWorkContext context = (IWorkContext)Context;
            SSAboutPageContent content = SSAboutPageContent.GetInstance(context);

            // Setup action to show the 'About' page
            ShowAboutPageAction showAboutPageAction = new ShowAboutPageAction(content);
			showAboutPageAction.Execute();

            // Raise About completed event
            MainView mainView = (MainView)View;
            // Completion is raised only after Execute returns, so listeners run after the About
            // page action has run.
            mainView.FireAboutCompleted(this, Context, this);
		}

		#endregion
	}
}
