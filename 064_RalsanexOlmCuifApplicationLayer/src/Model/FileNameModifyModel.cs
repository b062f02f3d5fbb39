/*
 * Holds one string file-name data element for presenters and reads the currently selected file
 * from the shared TestConfigurationListModel. One static instance is created on the first
 * GetInstance call and shared by all later callers. Presenters register in a list without
 * duplicates; when the last one unregisters, the static reference is cleared, so the next
 * GetInstance builds a fresh model with an empty file name. Both SaveModel overloads do nothing
 * and report success.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Windows.Controls;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.Util;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    public class FileNameModifyModel : IMvpModel
    {
        private readonly IWorkContext workContext;
        TestConfigurationListModel testConfigModel;
        /// <summary>
        /// Shared by every GetInstance caller until the last registered presenter unregisters; the
        /// public constructor can still create separate instances that never touch this field.
        /// </summary>
        private static FileNameModifyModel instance;

        private readonly List<IMvpPresenter> registeredMvpPresenters;

        private VariableDataElement<string> fileName;
        public VariableDataElement<string> FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public FileNameModifyModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();
            createDataElements();
        }

        private void createDataElements()
        {
            // Starts with empty strings, so a newly built or rebuilt model exposes no file name
            // until a caller sets one.
            fileName = new VariableDataElement<string>(string.Empty, string.Empty);
        }

        public bool SaveModel()
        {
           return true;
        }

        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }

        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Removing a presenter that was never registered still clears the shared instance if
            // the list is then empty.
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
            {
                instance = null;
            }
        }

        public static FileNameModifyModel GetInstance(IWorkContext workContext)
        {
            if (instance == null)
            {
                instance = new FileNameModifyModel(workContext);
            }
            return instance;
        }

        public String GetSelectedFile()
        {
            // The selected file comes from the shared TestConfigurationListModel, fetched through
            // its GetInstance with this model's work context, and is returned as that model holds
            // it.
            testConfigModel = TestConfigurationListModel.GetInstance(workContext);
            testConfigModel.RegisterMvpPresenter(null);
            testConfigModel.UnRegisterMvpPresenter(null);
            String selectedfile = testConfigModel.SelectedFile;
            return selectedfile;
        }
    }
}
