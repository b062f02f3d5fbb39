using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
	/// <summary>
	///	Dialog for modifying a file name
	/// </summary>
	public partial class FileNameModifyDialog : WorkspaceForm
	{		

        // Workspace root instance
        public static IWorkspaceRoot FileNameModifyDialogWorkspaceRoot;

		/// <summary>
		/// Workcontext instance
		/// </summary>
		private IWorkContext workContext;

		/// <summary>
		/// FormWorkspaceBuilder Instance
		/// </summary>
		private WorkspaceBuilder formWorkspaceBuilder;

		/// <summary>
		/// Presenter and FileNameModifyView.
		/// </summary>
		private MvpBase.PresenterAndPageBuilder<FileNameModifyMvpPresenter, FileNameModifyView> fileNameModify;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workContext">Work Context</param>
		/// <param name="formWorkspaceBuilder">form workspace builder</param>
		public FileNameModifyDialog(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
			: base(workContext, formWorkspaceBuilder)
		{
			// Stored in a static field so FileNameModifyView can reach this dialog's zone
			// activation manager in OnCreateView; the last dialog constructed wins.
			FileNameModifyDialogWorkspaceRoot = this.WorkspaceRoot;

			this.workContext = workContext;
			this.formWorkspaceBuilder = formWorkspaceBuilder;

			//Initialize the winfor components
			InitializeComponent();

			// Initialize tab view
			InitializeTabView();
		}

		/// <summary>
		/// Initialize the file name modify tab view
		/// </summary>
		private void InitializeTabView()
		{
			// The view ID built here must match the one selected below, or the controller will not
			// show the registered page.
			fileNameModify = new MvpBase.PresenterAndPageBuilder<FileNameModifyMvpPresenter, FileNameModifyView>(workContext, new ViewID(typeof(FileNameModifyView), 1), true);
			this.WorkspaceRoot.ViewRegistration.Add(fileNameModify, new TabViewInfo("File Name Modify", string.Empty, 1));

			//Active first tab. 
			IWorkspaceController controller = this.WorkspaceRoot.RegisteredWorkspaceProvider.GetController(formWorkspaceBuilder.ViewID);
			// Selects the single registered tab so the page is visible when the dialog opens.
			controller.SelectedView = new ViewID(typeof(FileNameModifyView), 1);
		}

		/// <summary>
		/// Activated event to set activate the controls
		/// </summary>
		/// <param name="e">activate event</param>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			// Zone activation is enabled and the first zone activated each time the form gains
			// focus, so keypad navigation starts on the file name zone again.
			WorkspaceRoot.ZoneActivationManager.Enabled = true;
			WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
		}
	}
}
