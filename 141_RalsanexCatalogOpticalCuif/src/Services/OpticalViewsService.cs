/*
 * Opens the optical catalog's modal editors. Each public method asks one ViewsFactory for a view
 * control built from the auto-naming or test-configuration service handed to the constructor. It
 * then passes that control to ShowDialog, which wraps it in a WindowsDialog with a resource title
 * and a fixed dialog name. Most methods return the dialog's DialogResult, while ShowSelectionView
 * turns it into a bool plus the chosen list.
 */
using Ralsanex.Catalog.Optical.Cuif.Dialogs;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Catalog.Optical.Cuif.Views;
using Ralsanex.Catalog.Optical.Cuif.Views.AutoNaming;
using Ralsanex.Catalog.Optical.Cuif.Views.TestConfig;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Services
{
	public class OpticalViewsService : Catalog.Optical.Views.IOpticalViewProvider
	{
		/// <summary>
		/// These values become the dialog's Name. The test configuration editor and the selection
		/// view both use testConfigDialogName.
		/// </summary>
		private const string identificationDialogName = "IdentificationDialog";
		private const string incrementDialogName = "IncrementDialog";
		private const string testConfigDialogName = "TestConfigDialog";

		private readonly AutoNamingService _autoNamingService;
		private readonly TestConfigurationService _testConfigurationService;
		private readonly ViewsFactory _viewsFactory;

		public OpticalViewsService(AutoNamingService autoNamingService, TestConfigurationService testConfigService)
		{
			this._autoNamingService = autoNamingService;
			this._testConfigurationService = testConfigService;

			this._viewsFactory = new ViewsFactory();
		}

		#region IOpticalViewProvider Members

		public DialogResult OpenIdentificationDialog(AutoNamingRepository autoNamingRepository, System.Windows.Forms.Form owner)
		{
			// Defaults to showing the custom field image column.
			return OpenIdentificationDialog(autoNamingRepository, owner, true);
		}

		public DialogResult OpenIdentificationDialog(AutoNamingRepository autoNamingRepository, System.Windows.Forms.Form owner, bool showCustomFieldImageColumn)
		{
			var identificationView = this._viewsFactory.GetAutoNamingView(this._autoNamingService, autoNamingRepository, showCustomFieldImageColumn);
			return ShowDialog(identificationView, owner, Resources.AutoNamingDialogName, OpticalViewsService.identificationDialogName);
		}

		public DialogResult OpenAutoNamingIncrementDialog(AutoNamingCustomIDConfigurationList configurationList, System.Windows.Forms.Form owner)
		{
			var autoNamingIncrementView = this._viewsFactory.GetAutoNamingIncrementView(this._autoNamingService, configurationList);
			return this.ShowDialog(autoNamingIncrementView, owner, Resources.AutoNamingIncrementEditDialogName, OpticalViewsService.incrementDialogName);
		}

		public DialogResult OpenTestConfigurationsDialog(Form owner, Dictionary<ApplyMode, string> modes)
		{
			// Unlike the other views, this one also receives this provider itself, along with the
			// modes.
			var testConfigCollectionEditor = this._viewsFactory.GetTestConfigurationsView(this, this._testConfigurationService, modes);
			return this.ShowDialog(testConfigCollectionEditor, owner, Resources.TestConfigDialogName, OpticalViewsService.testConfigDialogName);
		}

		#endregion IOpticalViewProvider Members

		#region Private methods

		/// <summary>
		/// Owner, name and view are all set before ShowDialog, which blocks until the dialog
		/// closes. The using block disposes the dialog only after its result has been returned.
		/// </summary>
		private DialogResult ShowDialog<T>(T viewControl, System.Windows.Forms.Form owner, string title, string dialogName) where T : System.Windows.Forms.Control, IOpticalView
		{
			using (WindowsDialog windowsDialog = new WindowsDialog(title))
			{
				windowsDialog.Owner = owner;
				windowsDialog.Name = dialogName;
				windowsDialog.Initialize(viewControl);

				return windowsDialog.ShowDialog();
			}
		}

		#endregion Private methods

		#region IOpticalViewProvider Members


		public bool ShowSelectionView(ElementList initialList, out ElementList selectedList, object owner)
		{
			// Assigned first because C# requires every out parameter to be set on each return
			// path, including the early return below.
			selectedList = null;

			var testConfigSelectionEditor = _viewsFactory.GetTestConfigSelectionView(_testConfigurationService, initialList);
			
			// The owner parameter is an object here, so a non-Form owner reaches the dialog as
			// null through the as cast. Any result other than OK returns false and leaves
			// selectedList null.
			if (ShowDialog(testConfigSelectionEditor, owner as Form, Resources.TestConfigDialogName, OpticalViewsService.testConfigDialogName) != DialogResult.OK)
				return false;
			
			// The selection is read from the view only after the user confirms with OK.
			selectedList = testConfigSelectionEditor.SelectedList;

			return true;
		}

		#endregion
	}
}
