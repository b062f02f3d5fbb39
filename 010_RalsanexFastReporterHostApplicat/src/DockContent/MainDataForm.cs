/*
 * Builds read-only property groups from the selected job files and hosts the docked tool windows
 * of the main form. JobProperties walks the general properties of every selected BaseJobFile and
 * fills two field collections: visible custom properties, and a fixed set of named properties.
 * When several files share a display name, their values are merged into a single field.
 * MainDataForm is built on the main form's bar and works out a per-product dock layout file path.
 * Its Show and Hide methods switch tabs and bars of the shared MainForm, and a Show method embeds
 * its service-provided window only when the target panel is still empty.
 */
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Ralsanex.FastReporter.HostApplication.FastReporterServices;
    using Ralsanex.FastReporter.HostApplication.Properties;
    using Ralsanex.FastReporter.HostApplication.UIConroller;
    using Ralsanex.FastReporter.ProductManagement;
    using System.IO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;

    /// <summary>
    /// Collects the general properties of one or more job files into two read-only field groups for
    /// display; the result is fixed once the constructor returns.
    /// </summary>
    internal sealed class JobProperties
    {
        /// <summary>
        /// Each file contributes to both collections in turn, so field order follows the first file
        /// in which each display name appears. An empty list gives two empty groups.
        /// </summary>
        internal JobProperties(List<ITestFile> selectedTestFiles)
        {
            FieldCollection customJobPropertyFields = new FieldCollection();

            FieldCollection jobPropertyFields = new FieldCollection();

            // Query to see if this type of job file implements the ITestFileGeneralProperty interface.
            // If the interface is implemented, then show the list of job properties.
            foreach (ITestFile testFile in selectedTestFiles)
            {
                // Files that are not a BaseJobFile are skipped silently and contribute nothing to
                // either group.
                if (testFile is BaseJobFile baseJobFile)
                {
                    CreateCustomJobPropertyField(baseJobFile, customJobPropertyFields);

                    CreateJobPropertyField(baseJobFile, jobPropertyFields);
                }
            }

            // Both groups get the same caption resource; the two are told apart only by the
            // property they are stored in.
            CustomJobProperties = new Group(Ralsanex.FastReporter.Common.Properties.Resources.JobProperties, customJobPropertyFields);

            GeneralProperties = new Group(Ralsanex.FastReporter.Common.Properties.Resources.JobProperties, jobPropertyFields);
        }

        /// <summary>
        /// Adds every property that is both visible and custom, keyed by DisplayName. A field is
        /// only added when no field of that name exists yet, so the match list holds at most one
        /// entry, and a repeated name merges into that entry instead of adding a duplicate.
        /// </summary>
        private void CreateCustomJobPropertyField(BaseJobFile baseJobFile, FieldCollection fieldCollection)
        {
            foreach (TestFlowGeneralProperty jobProperty in baseJobFile.GeneralProperties)
            {
                if (jobProperty.IsVisible && jobProperty.IsCustom)
                {
                    List<Field> matchingFields = fieldCollection.Where(f => f.Name == jobProperty.DisplayName).ToList();

                    if (matchingFields.Any())
                    {
                        // The merge starts from the field's current DisplayValue, so values from
                        // the second and later files pile up on what the earlier files left.
                        matchingFields[0].Value = MergeContent(matchingFields[0].DisplayValue, jobProperty.DisplayValue); 
                    }
                    else
                    {
                        Field field = CreateField(jobProperty);
                        fieldCollection.Add(field);
                    };
                }
            }
        }

        /// <summary>
        /// Same add-or-merge pass as the custom collection, but filtered by JobPropertyIsVisible
        /// instead of IsCustom. A custom property with one of the three listed names can therefore
        /// appear in both groups.
        /// </summary>
        private void CreateJobPropertyField(BaseJobFile baseJobFile, FieldCollection fieldCollection)
        {
            foreach (TestFlowGeneralProperty jobProperty in baseJobFile.GeneralProperties)
            {
                if (JobPropertyIsVisible(jobProperty))
                {
                    List<Field> matchingFields = fieldCollection.Where(f => f.Name == jobProperty.DisplayName).ToList();

                    if (matchingFields.Any())
                    {
                        matchingFields[0].Value = MergeContent(matchingFields[0].DisplayValue, jobProperty.DisplayValue);
                    }
                    else
                    {
                        Field field = CreateField(jobProperty);
                        fieldCollection.Add(field);
                    }
                }
            }
        }

        /// <summary>
        /// Only visible properties whose DisplayName matches one of three names exactly pass. The
        /// comparison is ordinal and case-sensitive, so "due date" would not match.
        /// </summary>
        private static bool JobPropertyIsVisible(TestFlowGeneralProperty jobProperty)
        {
            return jobProperty.IsVisible && (jobProperty.DisplayName == "Location A" || jobProperty.DisplayName == "Location B" || jobProperty.DisplayName == "Due Date");
        }

        /// <summary>
        /// A null or empty field value is replaced by the incoming value. A different value is
        /// appended after "; ", and an equal value leaves the field unchanged. For example, "A" and
        /// "B" give "A; B". The check is against the whole accumulated string, so merging "A" into
        /// "A; B" gives "A; B; A".
        /// </summary>
        private object MergeContent(string fieldValue, string propertyValue)
        {
            if (string.IsNullOrEmpty(fieldValue))
            {
                return propertyValue;
            }

            if (fieldValue != propertyValue)
            {
                return String.Format("{0}; {1}", fieldValue, propertyValue);
            }

            return fieldValue;
        }

        /// <summary>
        /// If DisplayValue parses as a date under the current culture, the field holds the short
        /// date string, which drops any time part. Otherwise the raw text is kept. DisplayName
        /// fills both the first and second Field arguments, and every field is marked read-only.
        /// </summary>
        private Field CreateField(TestFlowGeneralProperty jobProperty)
        {
            Field field;
            DateTime result;
            if(DateTime.TryParse(jobProperty.DisplayValue, out result))
            {
                field = new Field(jobProperty.DisplayName, jobProperty.DisplayName, result.ToShortDateString());
            }
            else
            {
                field = new Field(jobProperty.DisplayName, jobProperty.DisplayName, jobProperty.DisplayValue);
            }
            field.IsReadOnly = true;
            return field;
        }

        /// <summary>
        /// Holds the visible custom properties; it is assigned only in the constructor.
        /// </summary>
        public Group CustomJobProperties { get; }

        /// <summary>
        /// Holds the visible properties named in JobPropertyIsVisible; it is assigned only in the
        /// constructor.
        /// </summary>
        public Group GeneralProperties { get; }
    }

    /// <summary>
    /// The dock form for showing FastReporter data
    /// </summary>
    internal class MainDataForm : DockForm
    {
        /// <summary>
        /// Service container obtained from FastReporterHaServices.CreateInstance(). Every window
        /// and the MainForm are looked up through it on each use rather than being cached.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaServices;

        private IContainer components;

        private string dataDockManagerFilePath = string.Empty;

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainDataForm"/> class.
        /// </summary>
        /// <param name="ownerForm">
        /// The owner of this dock forms.
        /// </param>
        internal MainDataForm(Form ownerForm)
            : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barMain)
        {
            // InitializeComponent runs first and applies the resx values to the form. Text is set
            // after it, so Resources.MainDataForm is the title that ends up on the form.
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.fastReporterHaServices = FastReporterHaServices.CreateInstance();
            this.Text = Resources.MainDataForm;
            this.Owner = ownerForm;

            // The value is discarded; only the GetInstance call and the OnPhysicalPc property read
            // take place here.
            _ = PlatformDetectionService.GetInstance().OnPhysicalPc;
        }

        #endregion
        #region Public members                
        /// <summary>
        /// Initializes <see cref="DataDockManager"/> {load XML info}
        /// </summary>
        public void LoadDockXmlData()
        {
            // Load and Checks if file is present.
            if (File.Exists(this.GetDataDockManagerFilePath()))
            {
                // Runs only when the layout file already exists. Checking the path also creates
                // the product folder if it is missing, even when no file is found.
                this.fastReporterHaServices.GetService<ViewController>().LoadNewDockWindow(true);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the dataDockManager file path
        /// </summary>
        public string DataDockManagerFilePath
        {
            get
            {
                // Recomputes the path on every read, which includes the folder-creation side
                // effect of GetDataDockManagerFilePath.
                return this.GetDataDockManagerFilePath();
            }
        }

        #endregion

        #region Private members        
        /// <summary>
        /// Determines the dock content from persist string.
        /// </summary>
        /// <param name="persistString">
        /// The persist string.
        /// </param>
        /// <returns>
        /// The DockContent
        /// </returns>
        private DockForm GetContentFromPersistString(string persistString)
        {
            // Matches the persist string against the full type name, namespace included. Any other
            // string yields null, so callers must handle a null result.
            DockForm dockContent;

            if (persistString == typeof(GraphForm).ToString())
            {
                dockContent = this.fastReporterHaServices.GetService<GraphForm>();
            }
            else if (persistString == typeof(ResultWindow).ToString())
            {
                dockContent = this.fastReporterHaServices.GetService<ResultWindow>();
            }
            else
            {
                dockContent = null;
            }

            return dockContent;
        }

        /// <summary>
        /// Gets the DataDockManager file name
        /// </summary>
        /// <returns>
        /// DataDockManager file path
        /// </returns>
        private string GetDataDockManagerFilePath()
        {
            // Filename includes the product name
            var featureController = this.fastReporterHaServices.GetService<FeatureController>();
            // The backslash in the file name puts the file inside a folder named after the product
            // rather than directly in the base directory.
            string fileName = featureController.ProductName + "\\MainDataForm4.config";
            // Application.LocalUserAppDataPath ends in a version segment. Taking its parent
            // directory drops that segment, so the layout path does not depend on the version
            // folder.
            var dataDockFilePath = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), fileName);

            
            // Create custom folder if it does not exist
            var directoryPath = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), featureController.ProductName);
            // Only the folder is created here, never the file. That lets a later save write the
            // layout without failing on a missing directory.
            if (Directory.Exists(directoryPath) == false)
            {
                Directory.CreateDirectory(directoryPath);
            }

            return dataDockFilePath;

        }

        /// <summary>
        /// Shows the dedicated result bar and makes both the result tab and its panel visible, then
        /// embeds the ResultWindow service instance the first time.
        /// </summary>
        public void ShowResultWindow()
        {
            this.fastReporterHaServices.GetService<MainForm>().barResult.Show();
            this.fastReporterHaServices.GetService<MainForm>().dockContainerItemResult.Visible = true;
            this.fastReporterHaServices.GetService<MainForm>().panelDockContainerResult.Visible = true;
            // An empty panel means the window has not been embedded yet. This guard stops the same
            // form from being added again on later calls. ShowResultWindow(bool) checks the same
            // panel, so whichever overload runs first does the embedding.
            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerResult.Controls.Count == 0)
            {
                // A Form must have TopLevel set to false before it can be added to another
                // control's Controls. WinForms throws if a top-level form is added.
                this.fastReporterHaServices.GetService<ResultWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerResult.Controls.Add(
                    this.fastReporterHaServices.GetService<ResultWindow>());
                this.fastReporterHaServices.GetService<ResultWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<ResultWindow>().FormBorderStyle = FormBorderStyle.None;
                // AutoScroll is turned off only in this overload; ShowResultWindow(bool) leaves it
                // as it is.
                this.fastReporterHaServices.GetService<ResultWindow>().AutoScroll = false;
                /// show the result window
                this.fastReporterHaServices.GetService<ResultWindow>().Show();
            }
        }

        /// <summary>
        /// Hides only barResult. The tab and panel visibility set by ShowResultWindow stay true.
        /// </summary>
        public void HideResultWindow()
        {
            this.fastReporterHaServices.GetService<MainForm>().barResult.Hide();
        }



        /// <summary>
        /// Hides the whole left bar, leaving the tab and panel visibility flags untouched.
        /// </summary>
        public void HideEcBrowserWindow()
        {
            this.fastReporterHaServices.GetService<MainForm>().barLeft.Hide();
        }
        /// <summary>
        /// Makes the browser tab and panel visible and shows the left bar set to auto-hide. It
        /// embeds the EcBrowserWindow instance only when the panel is still empty.
        /// </summary>
        public void ShowEcBrowserWindow()
        {
            this.fastReporterHaServices.GetService<MainForm>().dockContainerItemElvoNix.Visible = true;
            this.fastReporterHaServices.GetService<MainForm>().panelDockContainerElvoNix.Visible = true;
            this.fastReporterHaServices.GetService<MainForm>().barLeft.Show();
            this.fastReporterHaServices.GetService<MainForm>().barLeft.AutoHide = true;

            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerElvoNix.Controls.Count == 0)
            {
                this.fastReporterHaServices.GetService<EcBrowserWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerElvoNix.Controls.Add(
                    this.fastReporterHaServices.GetService<EcBrowserWindow>());
                this.fastReporterHaServices.GetService<EcBrowserWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<EcBrowserWindow>().FormBorderStyle = FormBorderStyle.None;
                /// show the browser window
                this.fastReporterHaServices.GetService<EcBrowserWindow>().Show();
            }
        }

        /// <summary>
        /// The tab is made visible in both branches; showBar only decides whether barRight is also
        /// shown. The FilesWindow instance is embedded once, on the first call that finds the panel
        /// empty.
        /// </summary>
        public void ShowFileWindow(bool showBar)
        {
            if(showBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemFileWindow", true); 
                this.fastReporterHaServices.GetService<MainForm>().barRight.Show(); 
            }else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemFileWindow", true); 
            }

            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerFileWindow.Controls.Count == 0)
            {
                this.fastReporterHaServices.GetService<FilesWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerFileWindow.Controls.Add(
                    this.fastReporterHaServices.GetService<FilesWindow>());
                this.fastReporterHaServices.GetService<FilesWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<FilesWindow>().FormBorderStyle = FormBorderStyle.None;
                /// show the files window
                this.fastReporterHaServices.GetService<FilesWindow>().Show();
            }
        }

        /// <summary>
        /// Both branches hide the tab. The whole right bar is hidden only when hideBar is false;
        /// passing true hides just the tab and leaves barRight as it was.
        /// </summary>
        public void HideFileWindow(bool hideBar)
        {
            if (hideBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemFileWindow", false);
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemFileWindow", false);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Hide();
            }

        }


        /// <summary>
        /// Unlike the parameterless overload, this uses the result tab on barRight instead of
        /// barResult. Its embedding step does not change AutoScroll.
        /// </summary>
        public void ShowResultWindow(bool showBar)
        {
            if (showBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemResult", true);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Show();
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemResult", true);
            }
            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerResult.Controls.Count == 0)
            {
                this.fastReporterHaServices.GetService<ResultWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerResult.Controls.Add(
                    this.fastReporterHaServices.GetService<ResultWindow>());
                this.fastReporterHaServices.GetService<ResultWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<ResultWindow>().FormBorderStyle = FormBorderStyle.None;
                /// show the result window
                this.fastReporterHaServices.GetService<ResultWindow>().Show();
            }
        }

        /// <summary>
        /// Same pattern as HideFileWindow: barRight is hidden only when hideBar is false.
        /// </summary>
        public void HideResultWindow(bool hideBar)
        {
            if (hideBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemResult", false);
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemResult", false);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Hide();
            }

        }

        /// <summary>
        /// Makes the measurement tab visible, optionally shows barRight, and embeds the
        /// MeasurementsWindow instance on first use.
        /// </summary>
        public void ShowMeasurementWindow(bool showBar)
        {
            if (showBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMeasurement", true);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Show();
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMeasurement", true);
            }
          
            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerMeasurement.Controls.Count == 0)
            {
                this.fastReporterHaServices.GetService<MeasurementsWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerMeasurement.Controls.Add(
                    this.fastReporterHaServices.GetService<MeasurementsWindow>());
                this.fastReporterHaServices.GetService<MeasurementsWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<MeasurementsWindow>().FormBorderStyle = FormBorderStyle.None;
                /// show the measurements window
                this.fastReporterHaServices.GetService<MeasurementsWindow>().Show();
            }
        }

        /// <summary>
        /// The tab is always hidden; barRight is hidden as well only when hideBar is false.
        /// </summary>
        public void HideMeasurementWindow(bool hideBar)
        {
            if (hideBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMeasurement", false);
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMeasurement", false);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Hide();
            }
        }

        /// <summary>
        /// Makes the matched-file tab visible, optionally shows barRight, and embeds the
        /// MatchedFilesWindow instance when its panel is empty.
        /// </summary>
        public void ShowMatchedFilesWindow(bool showBar)
        {
            if (showBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMatchedFile", true);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Show();
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMatchedFile", true);
            }
          
            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerMatchedFile.Controls.Count == 0)
            {
                this.fastReporterHaServices.GetService<MatchedFilesWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerMatchedFile.Controls.Add(
                    this.fastReporterHaServices.GetService<MatchedFilesWindow>());
                this.fastReporterHaServices.GetService<MatchedFilesWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<MatchedFilesWindow>().FormBorderStyle = FormBorderStyle.None;
                /// show the matched files window
                this.fastReporterHaServices.GetService<MatchedFilesWindow>().Show();
            }
        }

        /// <summary>
        /// The tab is always hidden; barRight is hidden only when hideBar is false.
        /// </summary>
        public void HideMatchedFilesWindow(bool hideBar)
        {
            if (hideBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMatchedFile", false);
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemMatchedFile", false);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Hide();
            }
            
        }
        /// <summary>
        /// Makes the identifier tab visible, optionally shows barRight, and embeds the
        /// IdentifierWindow instance when its panel is empty.
        /// </summary>
        public void ShowIdentifiersViewWindow(bool showBar)
        {
            if (showBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemIdentifier", true);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Show();
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemIdentifier", true);
            }

            if (this.fastReporterHaServices.GetService<MainForm>().panelDockContainerIdentifier.Controls.Count == 0)
            {
                this.fastReporterHaServices.GetService<IdentifierWindow>().TopLevel = false;
                this.fastReporterHaServices.GetService<MainForm>().panelDockContainerIdentifier.Controls.Add(
                    this.fastReporterHaServices.GetService<IdentifierWindow>());
                this.fastReporterHaServices.GetService<IdentifierWindow>().Dock = DockStyle.Fill;
                this.fastReporterHaServices.GetService<IdentifierWindow>().FormBorderStyle = FormBorderStyle.None;
                /// show the identifier window
                this.fastReporterHaServices.GetService<IdentifierWindow>().Show();
            }
        }

        /// <summary>
        /// The tab is always hidden; barRight is hidden only when hideBar is false.
        /// </summary>
        public void HideIdentifiersViewWindow(bool hideBar)
        {
            if (hideBar)
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemIdentifier", false);
            }
            else
            {
                this.SetRightBarTabVisibleStatus("dockContainerItemIdentifier", false);
                this.fastReporterHaServices.GetService<MainForm>().barRight.Hide();
            }

        }
        /// <summary>
        /// Maps one of five exact tab names to the matching dock container item on MainForm. Any
        /// other name, including a different letter case, is ignored without an error.
        /// </summary>
        public void SetRightBarTabVisibleStatus(string tabName, bool visibleStatus)
        {
            if (tabName == "dockContainerItemFileWindow")
            {
                this.fastReporterHaServices.GetService<MainForm>().dockContainerItemFileWindow.Visible = visibleStatus;
            }
            else if (tabName == "dockContainerItemMeasurement")
            {
                this.fastReporterHaServices.GetService<MainForm>().dockContainerItemMeasurement.Visible = visibleStatus;
            }
            else if (tabName == "dockContainerItemIdentifier")
            {
                this.fastReporterHaServices.GetService<MainForm>().dockContainerItemIdentifier.Visible = visibleStatus;
            }
            else if (tabName == "dockContainerItemMatchedFile")
            {
                this.fastReporterHaServices.GetService<MainForm>().dockContainerItemMatchedFile.Visible = visibleStatus;
            }
            else if (tabName == "dockContainerItemResult")
            {
                this.fastReporterHaServices.GetService<MainForm>().dockContainerItemResult.Visible = visibleStatus;
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Releases the resources used by this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container may still be null, so it is disposed only when present and
            // only on an explicit dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
         
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Layout is suspended while ApplyResources loads the form's localized values from the resx
        /// entry "$this". The form is then fixed-size with no control box, minimize or maximize
        /// buttons, and it accepts drag and drop.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDataForm));
            this.SuspendLayout();
            // 
            // MainDataForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainDataForm";
            this.ResumeLayout(false);

        }
    }
}
