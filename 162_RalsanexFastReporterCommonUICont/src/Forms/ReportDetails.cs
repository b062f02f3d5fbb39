namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    using System.Collections.Generic;

    /// <summary>
    /// Details about the Report that will be stored.
    /// </summary>
    public class ReportDetails
    {
        /// <summary>
        /// List of all Supported File Types for the View. Used to know the
        /// different Types to present.
        /// </summary>
        public List<string> SupportedFileTypes { get; set; }

        /// <summary>
        /// List of all possible Report Sections. This is necessary to know
        /// all the options for selection to the User.
        /// </summary>
        public Dictionary<string, bool> ReportSections { get; set; }

        /// <summary>
        /// URL for the possible repository to store the Report, in this
        /// case we are not storing the selected Folder by the User as
        /// URL since this will be calculated on the Business Layer when
        /// setting up the Report.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// Selected Repository for the Generated Report.
        /// </summary>
        public SaveLocation LocationSelection { get; set; }

        /// <summary>
        /// The Selected File Type from the User.   
        /// </summary>
        public string SelectedFileType { get; set; }
    }
}
