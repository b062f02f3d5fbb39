using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// TestConfigSelectMvpPresenter presenter class
    /// 
    /// </summary>
    public class TestConfigSelectMvpPresenter : IMvpPresenterTestConfigSelect
    {
        #region "Private members"

        /// <summary>
        /// TestConfigSelect view object
        /// </summary>
        private IMvpViewTestConfigSelect viewTestConfigSelection;

        /// <summary>
        /// TestConfigSelect model object
        /// </summary>
        private TestConfigurationListModel testConfigurationListModel;

        /// <summary>
        /// WorkContext object
        /// </summary>
        private IWorkContext workContext;       

        #endregion

        #region "Properties"

        /// <summary>
        /// Get the associated mvpview
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return viewTestConfigSelection;
            }
            set
            {
                viewTestConfigSelection = value as IMvpViewTestConfigSelect;
            }
        }

        #endregion

        #region "IMvpPresenterTestConfigSelect member functions"

        /// <summary>
        /// Called while loading the view
        /// </summary>
        public void ViewLoaded()
        {
            // Fill the list before applying the sort and selection, so both act on rows that are
            // already bound.
            viewTestConfigSelection.SetTestConfigurationList(testConfigurationListModel.TestConfigurationTable);
            viewTestConfigSelection.SetSorting(testConfigurationListModel.SelectSortAscending, testConfigurationListModel.SelectSortColumn);
            viewTestConfigSelection.SetSelection(testConfigurationListModel.SelectedFile);
        }

        /// <summary>
        /// Notification from MVPView, when unloading the view
        /// </summary>
        public void ViewUnloaded()
        {
            // This view never subscribes to table events, so detaching from the shared model is
            // the only cleanup needed.
            testConfigurationListModel.UnRegisterMvpPresenter(this);
        }

        /// <summary>
        /// Save the the TestConfigurationMenu view
        /// </summary>
        /// <param name="message"></param>
        /// <param name="dialogResult"></param>
        /// <returns></returns>
        public bool Save(out string message, out DialogResult dialogResult)
        {
            bool Success = false;
            message = string.Empty;
            dialogResult = DialogResult.OK;
            try
            {
                // The current selection is committed through the shared model, and the status
                // strip shows it only if that succeeds.
                testConfigurationListModel.SaveModel(this);

                workContext.Services.GetService<IStatusStripMessageService>().MessageText = testConfigurationListModel.SelectedFile;

                Success = true;
            }
            catch
            {
                // Any exception becomes a save error message, and the dialog result remains OK.
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
            }
            
            return Success;
        }

        /// <summary>
        /// Sets the work context for the view 
        /// </summary>
        /// <param name="workContext"></param>
        public void SetWorkContext(IWorkContext workContext)
        {
            this.workContext = workContext;
            // This is the same shared model instance the manage presenter uses, so a selection
            // made here is visible there.
            testConfigurationListModel = TestConfigurationListModel.GetInstance(workContext);
            testConfigurationListModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Set the Focus for the MVPView
        /// </summary>
        public void SetFocus()
        {

        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>True always</returns>
        public bool Validate()
        {
            
            return true;
        }

        /// <summary>
        /// Updates the sorting for the grid,to be set by view when grid
        /// is sorted
        /// </summary>
        /// <param name="sortAscending"></param>
        /// <param name="sortColumn"></param>
        public void UpdateSorting(bool sortAscending, string sortColumn)
        {
            // Select keeps its own sort state, separate from the manage grid's.
            testConfigurationListModel.SelectSortColumn = sortColumn;
            testConfigurationListModel.SelectSortAscending = sortAscending;
        }

        /// <summary>
        /// Update the selected TestConfig File.
        /// </summary>
        /// <param name="selectedFile"></param>
        public void UpdateSelectedFile(string selectedFile)
        {
            testConfigurationListModel.SelectedFile = selectedFile;
        }
        #endregion
    }
}
