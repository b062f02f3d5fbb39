using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using System.Data;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// Presenter for the file name preference page: shows the file name component table, previews
    /// the resulting name and marks the model dirty on any row change.
    /// </summary>
    public class PreferencesFileNameMvpPresenter : IMvpPresenterPreferencesFileName
    {
        #region Attributes

               
        private IMvpViewPreferencesFileName preferencesFileNameView;
        private PreferenceModel preferencesModel;

        #endregion

        /// <summary>
        /// MvpView property
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return preferencesFileNameView;
            }

            set
            {
                preferencesFileNameView = value as IMvpViewPreferencesFileName;
            }          
        }



        #region Constructor
        public PreferencesFileNameMvpPresenter()
        {
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Load the default file name component table and refresh the view. 
        /// </summary>
        private void loadDefaults()
        {
            // The table is replaced by a fresh copy, so the RowChanged handler must be attached to
            // the new instance; the old table keeps its own handler.
            preferencesModel.FileNameComponentTable.Value = getDefaultDataTable();
            preferencesModel.FileNameComponentTable.Value.RowChanged += new DataRowChangeEventHandler(Value_RowChanged);            
            
            if (preferencesFileNameView != null)
            {
                preferencesFileNameView.SetFileNameComponentTable(preferencesModel.FileNameComponentTable);
                setFileName();              
            }            
        }

        /// <summary>
        /// Default data table
        /// </summary>
        /// <returns></returns>
        private DataTable getDefaultDataTable()
        {
            DataTable dataTable = new DataTable();
            // DataTable.Copy copies schema and data but not the default view's sort, so the sort
            // is copied across on the next line.
            dataTable = preferencesModel.FileNameComponentTable.DefaultValue.Copy();
            dataTable.DefaultView.Sort = preferencesModel.FileNameComponentTable.DefaultValue.DefaultView.Sort;

            return dataTable;
        }
        #endregion

        #region IMvpPresenter Members


        public void ViewLoaded()
        {
            if (preferencesFileNameView != null)
            {
                preferencesFileNameView.SetFileNameComponentTable(preferencesModel.FileNameComponentTable);               
            }
            setFileName();
            // Events are wired after the first preview so filling the view does not mark the model
            // dirty.
            registerDeregisterEvents(true);
        }
        /// <summary>
        /// Attach or detach items to table 
        /// </summary>
        /// <param name="isRegister"></param>
        private void registerDeregisterEvents(bool isRegister)
        {
            if (isRegister)
            {
                preferencesModel.FileNameComponentTable.Value.RowChanged += new DataRowChangeEventHandler(Value_RowChanged);
                preferencesModel.IsDirty.DataElementUpdated += new EventHandler(IsDirty_DataElementUpdated);
            }
            else
            {
                preferencesModel.FileNameComponentTable.Value.RowChanged -= new DataRowChangeEventHandler(Value_RowChanged);
                preferencesModel.IsDirty.DataElementUpdated -= new EventHandler(IsDirty_DataElementUpdated);
            }
        }

        /// <summary>
        /// Is Track Data element Updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsDirty_DataElementUpdated(object sender, EventArgs e)
        {
            preferencesFileNameView.SetEnableStateOfApply(preferencesModel.IsDirty.Value);
        }

        /// <summary>
        /// Update the data table 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            setFileName();
            preferencesModel.IsDirty.Value = true;
        }

        /// <summary>
        /// Set the name of the file. 
        /// </summary>
        private void setFileName()
        {
            // The true argument is passed to the model's file name builder; the preview shown is
            // that name with the fixed extension.
            string strFilename = preferencesModel.GetFileName(true);
            // The preview shows the file name with its extension.
            if (!string.IsNullOrEmpty(strFilename))
            {
                strFilename = strFilename + getFileNameExtension();
            }
            // The view is used without a null check, unlike loadDefaults, so a row change or
            // Refresh before a view is set would throw.
            preferencesFileNameView.SetFileNamePreview(strFilename); 
        }

        /// <summary>
        /// Get the file extension
        /// </summary>
        /// <returns></returns>
        private static string getFileNameExtension()
        {
            string strFileExtension = "." + "iolm";
            return strFileExtension;
        }

        /// <summary>
        /// View Data Unloaded
        /// </summary>
        public void ViewUnloaded()
        {
            // This detaches from the table held now; if RestoreDefaults has swapped the table in
            // between, the handler on that newer table is still added twice, once by loadDefaults
            // and once here in ViewLoaded.
            registerDeregisterEvents(false);
            preferencesModel.UnRegisterMvpPresenter(this);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="message"></param>
        /// <param name="dialogResult"></param>
        /// <returns></returns>
        public bool Save(out string message, out DialogResult dialogResult )
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;  
            bool returnValue = false; 
            try
            {
                returnValue = preferencesModel.SaveModel(this);
            }
            catch
            {
                // Any exception from saving returns false with the saving error message, like the
                // other preference presenters.
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
                return false; 
            }
            return returnValue; 
        }

        /// <summary>
        /// Set work context
        /// </summary>
        /// <param name="workContext"></param>
        public void SetWorkContext(IWorkContext workContext)
        {
            preferencesModel = PreferenceModel.GetInstance(workContext);      
            preferencesModel.RegisterMvpPresenter(this);   
        }


        /// <summary>
        /// Set Focus
        /// </summary>
        public void SetFocus()
        {
        }

        /// <summary>
        /// Validate Preferences FileName settings
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            bool returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Restore defaults
        /// </summary>
        public void RestoreDefaults()
        {
            loadDefaults();
            preferencesModel.IsDirty.Value = true;
        }

        public void Refresh()
        {
            this.setFileName();
        }

        #endregion
    }
}
