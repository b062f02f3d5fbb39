using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
    class MruManager
    {
        #region Private Members
        
        /// <summary>
        /// list for holding MRU projects acting as a buffer
        /// </summary>
        private ArrayList mRuProjectList = new ArrayList();

        /// <summary>
        /// MRU submenu display length
        /// </summary>
        readonly int menuDisplayLength = 40;

        #endregion

        #region Public Methods

        /// <summary>
        /// Method to add the project paths to the MRU projects list,
        /// also add the project folder path to the disk locations list.
        /// </summary>
        /// <param name="projectPath">project path</param>
        public void AddProjectToMruProjectList(string projectPath)
        {
            // Work on a copy so the stored setting is replaced as a whole, by assignment, once the
            // update is finished.
            mRuProjectList = new System.Collections.ArrayList(Properties.Settings.Default.MRUProjectsList);
            mRuProjectList = AddRecentItemToRecentList(mRuProjectList, projectPath, Properties.Settings.Default.MRUProjectListCapacity);

            // Location is added before the single Save below, so both the project list and the
            // location list are saved together.
            AddLocationToMruLocationList(projectPath);

            Properties.Settings.Default.MRUProjectsList = new ArrayList(mRuProjectList);
            Properties.Settings.Default.Save();

        }

        internal void LoadMruList(MainForm mainForm)
        {
            // An empty project list is replaced as well as a null one. Every other list is reset
            // only when null.
            if (Properties.Settings.Default.MRUProjectsList == null || Properties.Settings.Default.MRUProjectsList.Count <= 0)
            {
                Properties.Settings.Default.MRUProjectsList = new ArrayList();
            }

            if (Properties.Settings.Default.MRUFilesList == null)
            {
                Properties.Settings.Default.MRUFilesList = new ArrayList();
            }

            if (Properties.Settings.Default.MRULocationsList == null)
            {
                Properties.Settings.Default.MRULocationsList = new ArrayList();
            }

            //Add report types to the mru list
            if (Properties.Settings.Default.MRURecentReportList == null)
            {
                Properties.Settings.Default.MRURecentReportList = new ArrayList();
            }

            //Add Job validator templates to the mru list
            if (Properties.Settings.Default.MRURecentJobValidatorTemplateList == null)
            {
                Properties.Settings.Default.MRURecentJobValidatorTemplateList = new ArrayList();
            }
        }

        private string CompactString(string data, int width, int height, Font font, TextFormatFlags textFormatFlag)
        {
            // MeasureText with ModifyString writes the ellipsized text into the string's own
            // buffer. Copying first keeps the caller's string, which may be interned, from being
            // changed.
            string compactedData = string.Copy(data);

            TextRenderer.MeasureText(compactedData, font, new Size(width, height),
                                                textFormatFlag | TextFormatFlags.ModifyString);

            // The shortened text is ended with a null character inside the original buffer length,
            // so everything from it onward is leftover and gets cut off.
            if (compactedData.Contains('\0'.ToString()))
            {
                compactedData = compactedData.Substring(0, compactedData.IndexOf('\0'));
            }

            return compactedData;
        }

        /// <summary>
        /// Method to add the file paths to the MRU file list
        /// </summary>
        /// <param name="fileList">file paths</param>
        public void AddFileToMruFileList(List<string> fileList)
        {
            ArrayList mruFileList = new ArrayList(Properties.Settings.Default.MRUFilesList);

            foreach (string filePath in fileList)
            {
                // Each path in order is moved to the top, so after the loop the last path in
                // fileList is the first in the list.
                mruFileList = AddRecentItemToRecentList(mruFileList, filePath, Properties.Settings.Default.MRUFilesListCapacity);
                AddLocationToMruLocationList(filePath);
            }

            // No Save here, unlike the project and template methods. The file and location changes
            // are only written when something else calls Save.
            Properties.Settings.Default.MRUFilesList = new System.Collections.ArrayList(mruFileList);
        }

        /// <summary>
        /// Method to add the project folder path to the disk locations list
        /// </summary>
        /// <param name="projectPath">project path</param>
        public void AddLocationToMruLocationList(string projectPath)
        {
            // A path with no directory part, such as a bare file name, gives an empty location. A
            // root path gives null. Either is still inserted into the locations list.
            string location = Path.GetDirectoryName(projectPath);

            ArrayList MruLocationList = new ArrayList(Properties.Settings.Default.MRULocationsList);

            MruLocationList = AddRecentItemToRecentList(MruLocationList, location, Properties.Settings.Default.MRULocationsListCapacity);

            Properties.Settings.Default.MRULocationsList = new ArrayList(MruLocationList);
        }

        /// <summary>
        /// Method to add the report types to the MRU report types list
        /// </summary>
        /// <param name="templatePath">report type</param>
        public void AddRecentTemplateTypeList(string templatePath)
        {
            //added report types to the MRURecentReportTypesList
            ArrayList recentTemplatesList = new ArrayList(Properties.Settings.Default.MRURecentReportList);
            recentTemplatesList = AddRecentItemToRecentList(recentTemplatesList, templatePath, Properties.Settings.Default.MRURecentReportListCapacity);


            Properties.Settings.Default.MRURecentReportList = new ArrayList(recentTemplatesList);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Method to add the job validation templates to the MRU report types list
        /// </summary>
        /// <param name="templatePath">Job validation template</param>
        public void AddRecentJobValidatorTemplateList(string templatePath)
        {
            //added job Validator Templates to the MRURecentJobValidatorTemplateList
            ArrayList recentTemplatesList = new ArrayList(Properties.Settings.Default.MRURecentJobValidatorTemplateList);
            recentTemplatesList = AddRecentItemToRecentList(recentTemplatesList, templatePath, Properties.Settings.Default.MRURecentJobValidatorTemplateListCapacity);


            Properties.Settings.Default.MRURecentJobValidatorTemplateList = new ArrayList(recentTemplatesList);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Method to insert/remove given item to/from the list
        /// </summary>
        /// <param name="arrayList">array list</param>
        /// <param name="itemToInsert">item to insert</param>
        /// <param name="maxCapacity">max capacity of that list</param>
        /// <returns>array list</returns>
        private ArrayList AddRecentItemToRecentList(ArrayList arrayList, string itemToInsert, int maxCapacity)
        {
            int index;
            // Eviction only happens when Count equals maxCapacity exactly. A list that is already
            // over the cap never shrinks and grows by one per new item. If the item is already
            // present, its own slot is removed instead of the last one, so the list stays at
            // capacity. Example: capacity 5, list [a,b,c,d,e], insert c gives [c,a,b,d,e], and
            // insert f gives [f,a,b,c,d].
            if (arrayList.Count == maxCapacity)
            {
                if (IsArrayListContainItem(arrayList, itemToInsert, out index))
                {
                    if (index > -1)
                    {
                        arrayList.RemoveAt(index);
                    }
                }
                else
                {
                    arrayList.RemoveAt(maxCapacity - 1);
                }
            }
            else
            {
                if (IsArrayListContainItem(arrayList, itemToInsert, out index))
                {
                    if (index > -1)
                    {
                        arrayList.RemoveAt(index);
                    }
                }
            }
            // The item always goes to index 0, even when it is null or empty. The containment
            // check never matches those, so each such call adds another entry.
            arrayList.Insert(0, itemToInsert);

            return arrayList;
        }

        /// <summary>
        /// Method to chack whether the arraylist contains given item
        /// </summary>
        /// <param name="arrayList">array list</param>
        /// <param name="itemToInsert">item to check</param>
        /// <param name="index">index</param>
        /// <returns>true if given item is present in the list and sets the index, else false</returns>
        public bool IsArrayListContainItem(ArrayList arrayList, string itemToInsert, out int index)
        {
            // Index stays -1 whenever the method returns false, including for a null list, an
            // empty list or a null or empty item.
            index = -1;
            if (arrayList != null && arrayList.Count > 0 && !string.IsNullOrEmpty(itemToInsert))
            {
                for (int count = 0; count < arrayList.Count; count++)
                {
                    // The match ignores case, so "C:\Reports\A.frp" replaces "c:\reports\a.frp"
                    // rather than sitting beside it. The stored spelling becomes the casing of the
                    // newest call. Every element must be non-null or ToString throws.
                    if (arrayList[count].ToString().Equals(itemToInsert, StringComparison.InvariantCultureIgnoreCase))
                    {
                        index = count;
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
