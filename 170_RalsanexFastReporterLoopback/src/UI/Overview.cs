/*
 * Builds a preview of the destination files that loopback creation will produce, shows it in a
 * grid, and turns the preview back into per-pair results. Initialize clears the reserved-name
 * list, styles the grid and calls FillDataInGrid. That method has FillDataTable walk
 * commonData.MeasurementPairCollection and add two rows for each complete pair, each name composed
 * by GetDestinationFileName and written by AddRow. The rows stay in the grid's DataSource as a
 * DataTable, keyed by the private column-name constants below. BuildResult must run after
 * Initialize: it reads that table back, finds each row's pair by PairID and stores a
 * LoopbackFileInfo in the pair's DestinationFile1 or DestinationFile2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.GUI;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using IStep = Ralsanex.FastReporter.Loopback.Interfaces.IStep;
using Ralsanex.FastReporter.Loopback.Properties;
namespace Ralsanex.FastReporter.Loopback.UI
{
    public partial class Overview : UserControl, IStep
    {
        #region Private Field(s)

        /// <summary>
        /// Settings and measurement pairs shared with the other steps; every method here reads from
        /// it, and BuildResult fills the pairs' destination collections.
        /// </summary>
        private readonly ProcessCommonData commonData;
        /// <summary>
        /// Column names of the preview DataTable. The same strings create the columns in
        /// BuildDataTable, fill them in AddRow, find grid columns in FillDataInGrid and read rows
        /// back in FillLoopbackFileInfo and BuildResult, so one constant governs all of these uses.
        /// </summary>
        private const string DESTIONATION_FILE_NAME = "DestinationFileName";
        private const string WAVELENGTH = "Wavelength";
        private const string DIRECTION = "Direction";

        /// <summary>
        /// Text written to the Direction column by DisplayDirectionFromEnum and parsed back by
        /// GetDirEnumFromString. The two mappings must agree: text matching none of these becomes
        /// MeasurementDirection.None, and BuildResult then drops the row in unidirectional mode.
        /// </summary>
        private const string DIRECTION_AB = "A->B";
        private const string DIRECTION_BA = "B->A";
        private const string DIRECTION_BDR = "Bidir";

        /// <summary>
        /// Short file names shown in the grid. For every row the AB column holds that row's own
        /// source file and the BA column its partner's, because the second row of a pair passes its
        /// files to AddRow in swapped order.
        /// </summary>
        private const string ORIGINAL_FILENAME_AB = "OriginalFileNamePairAB";
        private const string ORIGINAL_FILENAME_BA = "OriginalFileNamePairBA";

        /// <summary>
        /// Full paths kept for BuildResult, which compares the AB path with Measurement1's file to
        /// route bidirectional rows; FillDataInGrid hides both columns.
        /// </summary>
        private const string ORIGINAL_FULL_FILENAME_AB = "OriginalFullFileNamePairAB";
        private const string ORIGINAL_FULL_FILENAME_BA = "OriginalFullFileNamePairBA";

        /// <summary>
        /// Optional identifier columns; AddIdentifierColumns decides which of them exist, so every
        /// writer and reader checks Columns.Contains first.
        /// </summary>
        private const string IDENTIFIER1 = "Identifier1";
        private const string IDENTIFIER2 = "Identifier2";
        private const string IDENTIFIER3 = "Identifier3";
        private const string IDENTIFIER4 = "Identifier4";
        private const string IDENTIFIER5 = "Identifier5";

        /// <summary>
        /// Holds pair.PairId so BuildResult can find the pair a row came from. The column is
        /// string-typed and read back with Convert.ToInt32, so the ids must be integers.
        /// </summary>
        private const string PAIR_ID = "PairID";

        /// <summary>
        /// Destination names gathered during one fill and handed to
        /// Utils.GetIndexedFileNameIfFileExists on each GetDestinationFileName call. Initialize
        /// clears it so that names from an earlier fill are not carried into the next one.
        /// </summary>
        private readonly List<string> filesToBeCreated = new List<string>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Explicit IStep member returning the control's own Name, which InitializeComponent sets
        /// to "Overview".
        /// </summary>
        string IStep.Name
        {
            get
            {
                return this.Name;
            }
        }

        /// <summary>
        /// StepCaption and ControlCaption read the same resource string; the constructor uses
        /// ControlCaption as the group box title.
        /// </summary>
        public string StepCaption 
        {
            get { return ServiceRepository.CommonResourceManager.GetString("OverviewStepCaption"); }
        }

        public string ControlCaption
        {
            get { return ServiceRepository.CommonResourceManager.GetString("OverviewStepCaption"); }
        }

        public StepStatus StepStatus { get; set; }

        /// <summary>
        /// Both navigation directions are allowed by default; nothing in this class changes them.
        /// </summary>
        public bool PreviousSupported { get; set; } = true;

        public bool NextSupported { get; set; } = true;

        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

        public bool IsUserInputRequiredToComplete { get; set; }

        public bool IsActiveStep { get; set; }

        public bool ResetNextSupportedIfPreviousStepSelected { get; set; }

        public event EventHandler NextSupportedChanged;

        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

        public void ReleaseResources()
        {
        }

        public bool DisplayLabelForLink2Selection { get; set; }

        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Keeps the shared process data, then creates the controls; InitializeComponent has to run
        /// before the caption lines, which write to the controls it creates.
        /// </summary>
        public Overview(ProcessCommonData commonData)
        {
            this.commonData = commonData;

            InitializeComponent();
            grpBoxOverview.Text = ControlCaption;
            lblFolderPath.Text = ServiceRepository.CommonResourceManager.GetString("DestinationFolder");

            // The label is AutoSize, so its width follows the localized text just assigned; the
            // text box is moved to start 10 pixels past the label's right edge. For example, a
            // label at X 3 that is 95 pixels wide puts the box at X 108.
            txtFolderPath.Location = new System.Drawing.Point(lblFolderPath.Location.X + lblFolderPath.Width + 10, txtFolderPath.Location.Y);
            // Stretches the box to the panel's right edge, for example 364 − 108 = 256 with the
            // initial panel width; the Right anchor keeps it stretched when the panel resizes.
            txtFolderPath.Width = pnlFolderPath.Width - txtFolderPath.Location.X;
        }

        #endregion

        #region Protected Method(s)

        /// <summary>
        /// Disposes the component container when called from Dispose(), then lets the base
        /// UserControl release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Method(s)

        /// <summary>
        /// Produces the preview table. For each pair with both measurements it adds a first row,
        /// with file 1 as its source and the first direction tag, and a second row with file 2 as
        /// its source; a pair missing a measurement adds nothing. With new documentation,
        /// identifiers come from AutoDocumentationData, prepared twice: filtered by the
        /// UseInFileName flags for naming and unfiltered for the columns. Otherwise each row takes
        /// them from its own measurement's stored identifiers.
        /// </summary>
        private DataTable FillDataTable()
        {
            DataTable dt = BuildDataTable();

            // Get identifier values for file name
            GetIdentifierValues(true, out string identifier1ForFile1Name, out string identifier2ForFile1Name,
                                        out string identifier3ForFile1NameFile1, out string identifier3ForFile1NameFile2, 
                                        out string identifier3ForFile1NameFile3, out string identifier3ForFile1NameFile4,
                                        out string identifier4ForFile1Name, out string identifier5ForFile1Name);

            // Get identifier values for Actual file
            GetIdentifierValues(false, out string identifier1, out string identifier2,
                                        out string identifier3ForFile1, out string identifier3ForFile2,
                                        out string identifier3ForFile3, out string identifier3ForFile4,
                                        out string identifier4, out string identifier5);

            // Counter appended to identifier 2 and zero-padded to the configured digit count. For
            // example, suffix 7 with 3 digits formats as "007", so a prefix "L" gives "L007".
            int identifier2Suffix = commonData.AutoDocumentationData.Identifier2Suffix;
            int identifier2NoOfDigits = commonData.AutoDocumentationData.Identifier2NumberOfDigits;
            // Counts every pair, including incomplete ones that add no rows, so the even/odd tests
            // below follow a pair's position in the collection rather than the number of rows
            // written.
            int pairNumber = 0;

            string identifer2ForFile1Name = string.Empty;
            string identifer2 = string.Empty;

            // True only for unidirectional creation with InvertByFileName set; the second row of
            // each pair then has its identifier 3 and 4 values trade places.
            bool hasInvertByFileNameWithSingleDirection = commonData.CreationType == LoopbackCreationType.Unidirectional && commonData.AutoDocumentationData.InvertByFileName;
            // Paired identifier 3 means the unidirectional setup gives file 1 and file 2 different
            // identifier 3 values. The two rows of such a pair then share one identifier 2 suffix
            // instead of taking consecutive ones.
            bool hasPairedValuesForIdentifier3 = commonData.CreationType == LoopbackCreationType.Unidirectional && identifier3ForFile1 != identifier3ForFile2;

            foreach (LoopbackMeasurementPair pair in commonData.MeasurementPairCollection)
            {
                pairNumber++;
                // Pairs missing either measurement are skipped, but pairNumber has already been
                // advanced for them.
                if (pair.Measurement1 != null && pair.Measurement2 != null)
                {
                    DataRow drforAB = dt.NewRow();

                    // Add Identifier 2 values with suffix
                    if (commonData.AutoDocumentationData.Identifier2.UseInFileName)
                    {
                        // The name variant of identifier 2 is rebuilt only when identifier 2 is
                        // part of the file name; otherwise it keeps its initial empty value.
                        identifer2ForFile1Name = identifier2ForFile1Name + identifier2Suffix.ToString($"d{identifier2NoOfDigits}");
                    }
                    // The column value always carries the suffix, whatever the naming flag says.
                    identifer2 = identifier2 + identifier2Suffix.ToString($"d{identifier2NoOfDigits}");

                    // Without paired identifier 3 each row uses its own suffix, so the first row
                    // gets n and the second n+1; with paired values the second row reuses n.
                    if (!hasPairedValuesForIdentifier3)
                    {
                        identifier2Suffix++;
                    }

                    string fileName1 = pair.Measurement1.TestFile.FileName;
                    string fileName2 = pair.Measurement2.TestFile.FileName;

                    // Original names without folder or extension, used as file-name parts; the
                    // full paths in fileName1 and fileName2 go into the row for BuildResult.
                    string originalFileName1 = Path.GetFileNameWithoutExtension(pair.Measurement1.TestFile.FileName);
                    string originalFileName2 = Path.GetFileNameWithoutExtension(pair.Measurement2.TestFile.FileName);

                    string wavelength = string.Empty;
                    // Wavelength text is computed only when its column is shown; otherwise it
                    // stays empty and adds nothing to the file name.
                    if (commonData.DisplayWavelengthColumn)
                    {
                        wavelength = Utils.GetWavelengthToDisplay(pair.Measurement1Wavelength);
                    }

                    drforAB[PAIR_ID] = pair.PairId;

                    // In bidirectional mode both rows are labelled Bidir; in unidirectional mode
                    // the first row is AB and the second BA.
                    MeasurementDirection dir = MeasurementDirection.Bidir;
                    if (commonData.CreationType == LoopbackCreationType.Unidirectional)
                    {
                        dir = MeasurementDirection.AB;
                    }

                    string destinationFileName = null;
                    // New documentation takes identifier values from the AutoDocumentationData
                    // settings; the else branch takes them from each measurement's stored
                    // identifiers.
                    if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
                    {
                        // Picks identifier 3 for the first row: the file 1 value, or the file 3
                        // value on even pairs with the Double pair type (see GetIdentifierToUse).
                        // The name variant is already filtered by UseInFileName; the column
                        // variant is not.
                        string identifier3ForFileName1 = GetIdentifierToUse(identifier3ForFile1NameFile1, identifier3ForFile1NameFile3, pairNumber, hasPairedValuesForIdentifier3);
                        string identifier3ForFileName2 = GetIdentifierToUse(identifier3ForFile1, identifier3ForFile3, pairNumber, hasPairedValuesForIdentifier3);
                        destinationFileName = GetDestinationFileName(true, originalFileName1, originalFileName2, identifier1ForFile1Name, identifer2ForFile1Name,
                            commonData.AutoDocumentationData.Identifier3.UseInFileName ? identifier3ForFileName1 : string.Empty,
                            commonData.AutoDocumentationData.Identifier4.UseInFileName ? identifier4ForFile1Name : string.Empty, 
                            identifier5ForFile1Name, wavelength);
                        // The first row's AB source is file 1 and its BA source is file 2.
                        AddRow(true, dt, drforAB, destinationFileName, wavelength, fileName1, fileName2, dir, identifier1, identifer2, identifier3ForFileName2, identifier4, identifier5);

                        // The second row is a separate DataRow; the shared PairID ties both rows
                        // to the same pair.
                        DataRow drforBA = dt.NewRow();
                        drforBA[PAIR_ID] = pair.PairId;

                        if (commonData.CreationType == LoopbackCreationType.Unidirectional)
                        {
                            dir = MeasurementDirection.BA;
                        }

                        // Add Identifier 2 values with suffix
                        if (commonData.AutoDocumentationData.Identifier2.UseInFileName)
                        {
                            // Rebuilt with the suffix as it stands now: one higher than the first
                            // row's when the counter was advanced above, equal to it otherwise.
                            identifer2ForFile1Name = identifier2ForFile1Name + identifier2Suffix.ToString($"d{identifier2NoOfDigits}");
                        }
                        identifer2 = identifier2 + identifier2Suffix.ToString($"d{identifier2NoOfDigits}");

                        // With inversion, identifier 4 fills the slot gated by
                        // Identifier3.UseInFileName and the file 2 identifier 3 value fills the
                        // slot gated by Identifier4.UseInFileName. The same swap applies to the
                        // row's columns. GetIdentifierValues loads both values for naming whenever
                        // InvertByFileName is set. The even-pair file 4 choice does not apply in
                        // this branch.
                        if (hasInvertByFileNameWithSingleDirection)
                        {
                            destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2, identifier1ForFile1Name, identifer2ForFile1Name,
                                                    commonData.AutoDocumentationData.Identifier3.UseInFileName ? identifier4ForFile1Name : string.Empty,
                                                    commonData.AutoDocumentationData.Identifier4.UseInFileName ? identifier3ForFile1NameFile2 : string.Empty, 
                                                    identifier5ForFile1Name, wavelength);
                            // Files are passed as file 2 then file 1, so this row's AB columns
                            // describe its own measurement.
                            AddRow(false, dt, drforBA, destinationFileName, wavelength, fileName2, fileName1, dir, identifier1, identifer2, identifier4, identifier3ForFile2, identifier5);
                        }
                        else
                        {
                            // Without inversion, the second row uses the file 2 value, or the file
                            // 4 value on even pairs with the Double pair type.
                            identifier3ForFileName1 = GetIdentifierToUse(identifier3ForFile1NameFile2, identifier3ForFile1NameFile4, pairNumber, hasPairedValuesForIdentifier3);
                            identifier3ForFileName2 = GetIdentifierToUse(identifier3ForFile2, identifier3ForFile4, pairNumber, hasPairedValuesForIdentifier3);
                            destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2, identifier1ForFile1Name, identifer2ForFile1Name,
                                                    commonData.AutoDocumentationData.Identifier3.UseInFileName ? identifier3ForFileName1 : string.Empty,
                                                    commonData.AutoDocumentationData.Identifier4.UseInFileName ? identifier4ForFile1Name : string.Empty,
                                                    identifier5ForFile1Name, wavelength);
                            AddRow(false, dt, drforBA, destinationFileName, wavelength, fileName2, fileName1, dir, identifier1, identifer2, identifier3ForFileName2, identifier4, identifier5);
                        }
                        
                        // Advances the suffix after a complete pair. With Double paired identifier
                        // 3 it advances only after even pairs, so starting from 1, pairs 1 and 2
                        // both use "01" and pair 3 uses "02". Otherwise it advances here as well.
                        // Without paired values, pair 1 then uses 01/02 and pair 2 uses 03/04;
                        // with paired values of another type, each pair gets the next suffix.
                        if (hasPairedValuesForIdentifier3 && commonData.AutoDocumentationData.Identifier3ValuePairType == PairType.Double)
                        {
                            if (pairNumber % 2 == 0)
                            {
                                identifier2Suffix++;
                            }
                        }
                        else
                        {
                            identifier2Suffix++;
                        }
                    }
                    else
                    {
                        // Existing documentation: identifiers come from Measurement1's stored
                        // values and are blanked in the name when their UseInFileName flag is off,
                        // while the row columns keep all five values. The identifier 2 suffix
                        // counter plays no part in this branch.
                        destinationFileName = GetDestinationFileName(true, originalFileName1, originalFileName2,
                            commonData.AutoDocumentationData.Identifier1.UseInFileName ? pair.Measurement1Identifiers.Identifier1Value : string.Empty,
                            commonData.AutoDocumentationData.Identifier2.UseInFileName ? pair.Measurement1Identifiers.Identifier2Value : string.Empty, 
                            commonData.AutoDocumentationData.Identifier3.UseInFileName ? pair.Measurement1Identifiers.Identifier3Value : string.Empty,
                            commonData.AutoDocumentationData.Identifier4.UseInFileName ? pair.Measurement1Identifiers.Identifier4Value : string.Empty,
                            commonData.AutoDocumentationData.Identifier5.UseInFileName ? pair.Measurement1Identifiers.Identifier5Value : string.Empty,
                            wavelength);
                        AddRow(true, dt, drforAB, destinationFileName, wavelength, fileName1, fileName2, dir, pair.Measurement1Identifiers.Identifier1Value,
                            pair.Measurement1Identifiers.Identifier2Value, pair.Measurement1Identifiers.Identifier3Value,
                            pair.Measurement1Identifiers.Identifier4Value, pair.Measurement1Identifiers.Identifier5Value);

                        DataRow drforBA = dt.NewRow();
                        drforBA[PAIR_ID] = pair.PairId;
                        if (commonData.CreationType == LoopbackCreationType.Unidirectional)
                        {
                            dir = MeasurementDirection.BA;
                        }

                        // The same identifier 3/4 swap as in the new-documentation branch, using
                        // Measurement2's stored values.
                        if (hasInvertByFileNameWithSingleDirection)
                        {
                            destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2,
                                commonData.AutoDocumentationData.Identifier1.UseInFileName ? pair.Measurement2Identifiers.Identifier1Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier2.UseInFileName ? pair.Measurement2Identifiers.Identifier2Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier3.UseInFileName ? pair.Measurement2Identifiers.Identifier4Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier4.UseInFileName ? pair.Measurement2Identifiers.Identifier3Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier5.UseInFileName ? pair.Measurement2Identifiers.Identifier5Value : string.Empty,
                                wavelength);
                            AddRow(false, dt, drforBA, destinationFileName, wavelength, fileName2, fileName1, dir, pair.Measurement2Identifiers.Identifier1Value,
                                pair.Measurement2Identifiers.Identifier2Value, pair.Measurement2Identifiers.Identifier4Value,
                                pair.Measurement2Identifiers.Identifier3Value, pair.Measurement2Identifiers.Identifier5Value);
                        }
                        else
                        {
                            // The second row takes every identifier from Measurement2, each in its
                            // normal slot.
                            destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2,
                                commonData.AutoDocumentationData.Identifier1.UseInFileName ? pair.Measurement2Identifiers.Identifier1Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier2.UseInFileName ? pair.Measurement2Identifiers.Identifier2Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier3.UseInFileName ? pair.Measurement2Identifiers.Identifier3Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier4.UseInFileName ? pair.Measurement2Identifiers.Identifier4Value : string.Empty,
                                commonData.AutoDocumentationData.Identifier5.UseInFileName ? pair.Measurement2Identifiers.Identifier5Value : string.Empty,
                                wavelength);
                            AddRow(false, dt, drforBA, destinationFileName, wavelength, fileName2, fileName1, dir, pair.Measurement2Identifiers.Identifier1Value,
                                pair.Measurement2Identifiers.Identifier2Value, pair.Measurement2Identifiers.Identifier3Value,
                                pair.Measurement2Identifiers.Identifier4Value, pair.Measurement2Identifiers.Identifier5Value);
                        }
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the file 1/2 value unless identifier 3 is paired, the pair type is Double and
        /// the pair number is even; then it returns the file 3/4 value. For example, pairs 1, 3 and
        /// 5 use the first value, and pairs 2 and 4 the second.
        /// </summary>
        private string GetIdentifierToUse(string identifier3ForFile1or2, string identifier3ForFile3or4, int pairNumber, bool hasPairedValuesForIdentifier3)
        {
            string identifierValue = identifier3ForFile1or2;
            if (hasPairedValuesForIdentifier3 && commonData.AutoDocumentationData.Identifier3ValuePairType == PairType.Double && 
                pairNumber % 2 == 0)
            {
                identifierValue = identifier3ForFile3or4;
            }
            return identifierValue;
        }

        /// <summary>
        /// Reads the identifier settings into eight outputs, all starting empty. With isForFileName
        /// false every value is copied. With true, each value is copied only if its identifier is
        /// used in the file name, and identifiers 3 and 4 are also copied whenever InvertByFileName
        /// is set, because the inverted second row moves them between name slots.
        /// </summary>
        private void GetIdentifierValues(bool isForFileName, out string identifier1, out string identifier2, 
                                        out string identifier3ForFile1, out string identifier3ForFile2,
                                        out string identifier3ForFile3, out string identifier3ForFile4,
                                        out string identifier4, out string identifier5)
        {
            identifier1 = identifier2 = identifier3ForFile1 = identifier3ForFile2 = identifier3ForFile3 = identifier3ForFile4 = identifier4 = identifier5 = string.Empty;
            
            if (!isForFileName || (isForFileName && commonData.AutoDocumentationData.Identifier1.UseInFileName))
            {
                identifier1 = commonData.AutoDocumentationData.Identifier1.Value;
            }

            if (!isForFileName || (isForFileName && commonData.AutoDocumentationData.Identifier2.UseInFileName))
            {
                // Only the prefix is read here; FillDataTable appends the numeric suffix per row.
                identifier2 = commonData.AutoDocumentationData.Identifier2Prefix;
            }

            // && binds tighter than ||, so the inner test reads (isForFileName && UseInFileName)
            // || InvertByFileName. That gives the same result as the identifier 4 test below.
            if (!isForFileName || (isForFileName && commonData.AutoDocumentationData.Identifier3.UseInFileName || commonData.AutoDocumentationData.InvertByFileName))
            {
                identifier3ForFile1 = commonData.AutoDocumentationData.Identifier3ValueForFile1;
                identifier3ForFile2 = commonData.AutoDocumentationData.Identifier3ValueForFile2;
                identifier3ForFile3 = commonData.AutoDocumentationData.Identifier3ValueForFile3;
                identifier3ForFile4 = commonData.AutoDocumentationData.Identifier3ValueForFile4;
            }

            if (!isForFileName || (isForFileName && (commonData.AutoDocumentationData.Identifier4.UseInFileName || commonData.AutoDocumentationData.InvertByFileName)))
            {
                identifier4 = commonData.AutoDocumentationData.Identifier4.Value;
            }

            if (!isForFileName || (isForFileName && commonData.AutoDocumentationData.Identifier5.UseInFileName))
            {
                identifier5 = commonData.AutoDocumentationData.Identifier5.Value;
            }
        }

        /// <summary>
        /// Composes one destination name from the enabled parts in a fixed order: first original
        /// name, second original name, identifiers 1–5, direction tag, then wavelength. Parts are
        /// joined with the configured separator and empty ones are dropped. Both rows of a pair
        /// pass the original names in the same order, so they differ only in identifiers and
        /// direction tag. Example: separator "_", with only the first original name "F01" and the
        /// AB/BA direction enabled, gives "F01_AB" for the first row and "F01_BA" for the second.
        /// </summary>
        private string GetDestinationFileName(bool isFirstFile, string originalFileName1, string originalFileName2,
            string identifier1, string identifier2, string identifier3, string identifier4, string identifier5, string wavelength)
        {
            string fileName = string.Empty;

            if (commonData.AutoNamingData.UseFirstOriginalFileName)
            {
                AppendFileName(ref fileName, originalFileName1);
            }

            if (commonData.AutoNamingData.UseSecondOriginalFileName)
            {
                AppendFileName(ref fileName, originalFileName2);
            }

            if (commonData.AutoNamingData.UseIdentifiers)
            {
                AppendFileName(ref fileName, identifier1);
                AppendFileName(ref fileName, identifier2);
                AppendFileName(ref fileName, identifier3);
                AppendFileName(ref fileName, identifier4);
                AppendFileName(ref fileName, identifier5);
            }

            if (commonData.AutoNamingData.UseDirection)
            {
                // The tag depends on the classification and on isFirstFile: AbBa gives AB then BA,
                // BaAb gives BA then AB, and RxTx gives RX then TX.
                if (commonData.AutoNamingData.Direction == DirectionClassification.AbBa)
                {
                    if (isFirstFile)
                    {
                        AppendFileName(ref fileName, "AB");
                    }
                    else
                    {
                        AppendFileName(ref fileName, "BA");
                    }
                }
                else if (commonData.AutoNamingData.Direction == DirectionClassification.BaAb)
                {
                    if (isFirstFile)
                    {
                        AppendFileName(ref fileName, "BA");
                    }
                    else
                    {
                        AppendFileName(ref fileName, "AB");
                    }
                }
                else if (commonData.AutoNamingData.Direction == DirectionClassification.RxTx)
                {
                    if (isFirstFile)
                    {
                        AppendFileName(ref fileName, "RX");
                    }
                    else
                    {
                        AppendFileName(ref fileName, "TX");
                    }
                }
                else
                {
                    // Any other classification lands here and gives TX for the first file and RX
                    // for the second.
                    if (isFirstFile)
                    {
                        AppendFileName(ref fileName, "TX");
                    }
                    else
                    {
                        AppendFileName(ref fileName, "RX");
                    }
                }
            }

            if (commonData.AutoNamingData.UseMeasurementWavelength)
            {
                AppendFileName(ref fileName, wavelength);
            }

            // Reached when every enabled part was empty or no part was enabled; AppendFileName can
            // also leave null here, which IsNullOrEmpty covers.
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Resources.FileNameUnnamed;
            }

            // fileName is passed by ref so the helper can replace it. The helper also receives the
            // extension for the current creation type, the SaveAt folder and the names gathered so
            // far in filesToBeCreated.
            Utils.GetIndexedFileNameIfFileExists(ref fileName, commonData.ModeAndExtension[commonData.CreationType], commonData.AutoNamingData.SaveAt, filesToBeCreated);

            return fileName;
        }

        /// <summary>
        /// Appends one part with the separator in front. While the name is still empty the part is
        /// assigned as is, so no leading separator appears; after that, empty parts are skipped, so
        /// separators never double. Example with separator "_": "" + "A" gives "A", then "" is
        /// skipped, then "7" gives "A_7".
        /// </summary>
        private void AppendFileName(ref string fileName, string stringToAppend)
        {
            // If fileName is null or empty then assigned string directly
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = stringToAppend;
                return;
            }

            // Append with separator only if string to append is not null or empty
            if (!string.IsNullOrEmpty(stringToAppend))
            {
                fileName = fileName + commonData.AutoNamingData.Separator + stringToAppend;
            }
        }

        /// <summary>
        /// Maps a direction to the text shown in the Direction column; any value other than AB, BA
        /// or Bidir gives an empty string.
        /// </summary>
        private string DisplayDirectionFromEnum(MeasurementDirection dir)
        {
            string strDirection = string.Empty;

            if (dir == MeasurementDirection.AB)
            {
                strDirection = DIRECTION_AB;
            }
            else if (dir == MeasurementDirection.BA)
            {
                strDirection = DIRECTION_BA;
            }
            else if (dir == MeasurementDirection.Bidir)
            {
                strDirection = DIRECTION_BDR;
            }

            return strDirection;
        }

        /// <summary>
        /// Inverse of DisplayDirectionFromEnum; unknown or empty text maps to
        /// MeasurementDirection.None, which BuildResult ignores in unidirectional mode.
        /// </summary>
        private MeasurementDirection GetDirEnumFromString(string strDirection)
        {
            MeasurementDirection dir = MeasurementDirection.None;
            if (strDirection == DIRECTION_AB)
            {
                dir = MeasurementDirection.AB;
            }
            else if (strDirection == DIRECTION_BA)
            {
                dir = MeasurementDirection.BA;
            }
            else if (strDirection == DIRECTION_BDR)
            {
                dir = MeasurementDirection.Bidir;
            }

            return dir;
        }

        /// <summary>
        /// Fills the given row and adds it to the table. fileNameAB and fileNameBA are full paths:
        /// the short-name columns get Path.GetFileName of them and the full-path columns get the
        /// paths unchanged. Identifier values go only into columns that AddIdentifierColumns
        /// created, so values for absent columns are dropped.
        /// </summary>
        private void AddRow(bool isFirstFile, DataTable dt, DataRow dr, string fileName, string wavelength,
            string fileNameAB, string fileNameBA, MeasurementDirection dir, string identifier1, string identifier2,
            string identifier3, string identifier4, string identifier5)
        {
            dr[DESTIONATION_FILE_NAME] = fileName;
            // The Wavelength column exists only under the same flag, and the row indexer would
            // fail for a column that does not exist.
            if (commonData.DisplayWavelengthColumn)
            {
                dr[WAVELENGTH] = wavelength;
            }
            dr[DIRECTION] = DisplayDirectionFromEnum(dir);

            dr[ORIGINAL_FILENAME_AB] = Path.GetFileName(fileNameAB);
            dr[ORIGINAL_FILENAME_BA] = Path.GetFileName(fileNameBA);

            dr[ORIGINAL_FULL_FILENAME_AB] = fileNameAB;
            dr[ORIGINAL_FULL_FILENAME_BA] = fileNameBA;

            if (dt.Columns.Contains(IDENTIFIER1))
            {
                dr[IDENTIFIER1] = identifier1;
            }
            if (dt.Columns.Contains(IDENTIFIER2))
            {
                dr[IDENTIFIER2] = identifier2;
            }
            if (dt.Columns.Contains(IDENTIFIER3))
            {
                dr[IDENTIFIER3] = identifier3;
            }
            if (dt.Columns.Contains(IDENTIFIER4))
            {
                dr[IDENTIFIER4] = identifier4;
            }
            if (dt.Columns.Contains(IDENTIFIER5))
            {
                dr[IDENTIFIER5] = identifier5;
            }

            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Creates the preview columns in display order: destination name, optional wavelength,
        /// direction, identifiers, the two short original names and PairID. Two uncaptioned
        /// full-path columns follow for BuildResult. Every column holds strings.
        /// </summary>
        private DataTable BuildDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(DESTIONATION_FILE_NAME, typeof(string)).Caption = Resources.DestinationFileName;
            if (commonData.DisplayWavelengthColumn)
            {
                // The caption places "(nm)" below the resource text by means of line-break
                // characters.
                dt.Columns.Add(WAVELENGTH, typeof(string)).Caption = Resources.Wavelengths + "\n\r" + "\r" + "(nm)";
            }
            dt.Columns.Add(DIRECTION, typeof(string)).Caption = Resources.Direction;

            AddIdentifierColumns(dt);

            dt.Columns.Add(ORIGINAL_FILENAME_AB, typeof(string)).Caption = Resources.OriginalFileNamePairAB;
            dt.Columns.Add(ORIGINAL_FILENAME_BA, typeof(string)).Caption = Resources.OriginalFileNamePairBA;
            dt.Columns.Add(PAIR_ID, typeof(string)).Caption = Resources.Pair;

            // Store additional information that will be used while generating document
            dt.Columns.Add(ORIGINAL_FULL_FILENAME_AB, typeof(string));
            dt.Columns.Add(ORIGINAL_FULL_FILENAME_BA, typeof(string));

            return dt;
        }

        /// <summary>
        /// With new documentation, a column is added only for an identifier whose caption is
        /// non-empty and differs, ignoring case, from the localized "None". Otherwise columns 1–4
        /// are always added and column 5 only when it is supported, with AssignCaption choosing the
        /// header text. Both paths use the same column names, so the later Contains checks work
        /// either way.
        /// </summary>
        private void AddIdentifierColumns(DataTable dt)
        {
            if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
            {
                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier1.Caption) &&
                    !commonData.AutoDocumentationData.Identifier1.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),
                    StringComparison.OrdinalIgnoreCase))
                {
                    dt.Columns.Add(IDENTIFIER1, typeof(string)).Caption = commonData.AutoDocumentationData.Identifier1.Caption;
                }

                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier2.Caption) &&
                    !commonData.AutoDocumentationData.Identifier2.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),
                    StringComparison.OrdinalIgnoreCase))
                {
                    dt.Columns.Add(IDENTIFIER2, typeof(string)).Caption = commonData.AutoDocumentationData.Identifier2.Caption;
                }

                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Caption) &&
                    !commonData.AutoDocumentationData.Identifier3.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),
                    StringComparison.OrdinalIgnoreCase))
                {
                    dt.Columns.Add(IDENTIFIER3, typeof(string)).Caption = commonData.AutoDocumentationData.Identifier3.Caption;
                }

                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Caption) &&
                    !commonData.AutoDocumentationData.Identifier4.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),
                    StringComparison.OrdinalIgnoreCase))
                {
                    dt.Columns.Add(IDENTIFIER4, typeof(string)).Caption = commonData.AutoDocumentationData.Identifier4.Caption;
                }

                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier5.Caption) &&
                    !commonData.AutoDocumentationData.Identifier5.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),
                    StringComparison.OrdinalIgnoreCase))
                {
                    dt.Columns.Add(IDENTIFIER5, typeof(string)).Caption = commonData.AutoDocumentationData.Identifier5.Caption;
                }
            }
            else
            {
                DataColumn dcId1 = dt.Columns.Add(IDENTIFIER1, typeof(string));
                DataColumn dcId2 = dt.Columns.Add(IDENTIFIER2, typeof(string));
                DataColumn dcId3 = dt.Columns.Add(IDENTIFIER3, typeof(string));
                DataColumn dcId4 = dt.Columns.Add(IDENTIFIER4, typeof(string));

                AssignCaption(commonData.AutoDocumentationData.Identifier1.Caption, dcId1, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER1));
                AssignCaption(commonData.AutoDocumentationData.Identifier2.Caption, dcId2, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER2));
                AssignCaption(commonData.AutoDocumentationData.Identifier3.Caption, dcId3, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER3));
                AssignCaption(commonData.AutoDocumentationData.Identifier4.Caption, dcId4, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER4));

                if (commonData.AutoDocumentationData.Identifier5.IsSupported)
                {
                    DataColumn dcId5 = dt.Columns.Add(IDENTIFIER5, typeof(string));
                    AssignCaption(commonData.AutoDocumentationData.Identifier5.Caption, dcId5, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER5));
                }
            }
        }

        /// <summary>
        /// Uses the given caption unless it equals the localized "None" in any case. It then falls
        /// back to the default resource caption, or to a single space when that is null or empty.
        /// caption must not be null, since Equals is called on it.
        /// </summary>
        private void AssignCaption(string caption, DataColumn dc1, string defaultCaption)
        {
            if (caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
            {
                if (!string.IsNullOrEmpty(defaultCaption))
                {
                    dc1.Caption = defaultCaption;
                }
                else
                {
                    dc1.Caption = " ";
                }
            }
            else
            {
                dc1.Caption = caption;
            }
        }

        /// <summary>
        /// Turns one preview row into a LoopbackFileInfo. The *ColExists flags are computed once
        /// per table in BuildResult rather than per row. DBNull cells are skipped, leaving those
        /// members untouched.
        /// </summary>
        private LoopbackFileInfo FillLoopbackFileInfo(DataRow row, 
                    bool identifier1ColExists, bool identifier2ColExists, 
                    bool identifier3ColExists, bool identifier4ColExists, 
                    bool identifier5ColExists)
        {
            LoopbackFileInfo fileInfo = new LoopbackFileInfo();

            string fileName = Convert.ToString(row[DESTIONATION_FILE_NAME]);

            fileInfo.FileName = fileName;
            fileInfo.OriginalFileNameAb = Convert.ToString(row[ORIGINAL_FILENAME_AB]);
            fileInfo.OriginalFileNameBa = Convert.ToString(row[ORIGINAL_FILENAME_BA]);

            // Direction text goes back through GetDirEnumFromString, so unrecognised text becomes
            // None.
            if (row[DIRECTION] != DBNull.Value)
            {
                fileInfo.Direction = GetDirEnumFromString(Convert.ToString(row[DIRECTION]));
            }

            if (identifier1ColExists && row[IDENTIFIER1] != DBNull.Value)
            {
                fileInfo.Identifiers.Identifier1Value = Convert.ToString(row[IDENTIFIER1]);
            }

            if (identifier2ColExists && row[IDENTIFIER2] != DBNull.Value)
            {
                fileInfo.Identifiers.Identifier2Value = Convert.ToString(row[IDENTIFIER2]);
            }

            if (identifier3ColExists && row[IDENTIFIER3] != DBNull.Value)
            {
                fileInfo.Identifiers.Identifier3Value = Convert.ToString(row[IDENTIFIER3]);
            }

            if (identifier4ColExists && row[IDENTIFIER4] != DBNull.Value)
            {
                fileInfo.Identifiers.Identifier4Value = Convert.ToString(row[IDENTIFIER4]);
            }

            if (identifier5ColExists && row[IDENTIFIER5] != DBNull.Value)
            {
                fileInfo.Identifiers.Identifier5Value = Convert.ToString(row[IDENTIFIER5]);
            }

            return fileInfo;
        }

        /// <summary>
        /// With new documentation every row takes its identifier captions from the shared settings.
        /// Otherwise they come from the identifiers stored with the row's measurement, which
        /// BuildResult passes as Measurement1Identifiers or Measurement2Identifiers.
        /// </summary>
        private void AssignIdentifierCaption(LoopbackFileInfo fileInfo, IdentifiersDetails identifiers)
        {
            if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
            {
                fileInfo.Identifiers.Identifier1Caption = commonData.AutoDocumentationData.Identifier1.Caption;
                fileInfo.Identifiers.Identifier2Caption = commonData.AutoDocumentationData.Identifier2.Caption;
                fileInfo.Identifiers.Identifier3Caption = commonData.AutoDocumentationData.Identifier3.Caption;
                fileInfo.Identifiers.Identifier4Caption = commonData.AutoDocumentationData.Identifier4.Caption;
                fileInfo.Identifiers.Identifier5Caption = commonData.AutoDocumentationData.Identifier5.Caption;
            }
            else
            {
                fileInfo.Identifiers.Identifier1Caption = identifiers.Identifier1Caption;
                fileInfo.Identifiers.Identifier2Caption = identifiers.Identifier2Caption;
                fileInfo.Identifiers.Identifier3Caption = identifiers.Identifier3Caption;
                fileInfo.Identifiers.Identifier4Caption = identifiers.Identifier4Caption;
                fileInfo.Identifiers.Identifier5Caption = identifiers.Identifier5Caption;
            }
        }

        /// <summary>
        /// Binds a freshly built table and writes two header rows, as the grid has two fixed rows.
        /// Row 0 gets col.Caption and row 1 the DataTable caption. Merging is limited to fixed
        /// cells, so equal captions stacked in a column can merge into one tall header. In
        /// bidirectional mode the two original-name columns share a row 0 caption that can merge
        /// across them, while row 1 keeps their own captions.
        /// </summary>
        private void FillDataInGrid()
        {
            DataTable dt = FillDataTable();

            flexGrid.DataSource = dt;

            foreach (C1.Win.C1FlexGrid.Column col in flexGrid.Cols)
            {
                col.AllowMerging = true;
                // Only data columns, those at or after Cols.Fixed, get captions.
                if (col.Index >= flexGrid.Cols.Fixed)
                {
                    // In unidirectional mode only one original-file column stays visible (BA is
                    // hidden below), so it reads OriginalFilename; in bidirectional mode both
                    // columns get the pair caption in row 0.
                    if ((col.Name == ORIGINAL_FILENAME_AB) || (col.Name == ORIGINAL_FILENAME_BA))
                    {
                        if (commonData.CreationType == LoopbackCreationType.Unidirectional)
                        {
                            col.Caption = Resources.OriginalFilename;
                        }
                        else
                        {
                            col.Caption = Resources.OriginalFilenamePiar;
                        }
                    }
                    else
                    {
                        // col.Name is the DataTable column name, which lets the table's caption be
                        // looked up here and again for row 1.
                        col.Caption = dt.Columns[col.Name].Caption;

                        if (col.Name == DESTIONATION_FILE_NAME)
                        {
                            col.Width = 180;
                        }
                        if (col.Name == WAVELENGTH)
                        {
                            col.Width = 90;
                        }
                    }

                    if (commonData.CreationType == LoopbackCreationType.Unidirectional)
                    {
                        if ((col.Name == ORIGINAL_FILENAME_AB) || (col.Name == ORIGINAL_FILENAME_BA))
                        {
                            flexGrid[1, col.Index] = Resources.OriginalFilename;
                            // continue skips the generic row 1 caption, so the original-file
                            // columns show OriginalFilename in both header rows.
                            continue;
                        }
                    }

                    flexGrid[1, col.Index] = dt.Columns[col.Name].Caption;
                }
            }

            // PairID and the full paths stay in the table for BuildResult but are hidden from
            // view.
            if (flexGrid.Cols.Contains(PAIR_ID))
            {
                flexGrid.Cols[PAIR_ID].Visible = false;
            }

            if (flexGrid.Cols.Contains(ORIGINAL_FULL_FILENAME_AB))
            {
                flexGrid.Cols[ORIGINAL_FULL_FILENAME_AB].Visible = false;
            }

            if (flexGrid.Cols.Contains(ORIGINAL_FULL_FILENAME_BA))
            {
                flexGrid.Cols[ORIGINAL_FULL_FILENAME_BA].Visible = false;
            }

            // In unidirectional mode each row's own source file sits in the AB column, so the BA
            // column is hidden.
            if (commonData.CreationType == LoopbackCreationType.Unidirectional)
            {
                if (flexGrid.Cols.Contains(ORIGINAL_FILENAME_BA))
                {
                    flexGrid.Cols[ORIGINAL_FILENAME_BA].Visible = false;
                }
            }
        }

        /// <summary>
        /// Applies look and behaviour after InitializeComponent. Editing is off, so users cannot
        /// change the names or identifiers that BuildResult reads back. Resizing is widened to
        /// columns, replacing the earlier None setting.
        /// </summary>
        private void InitGridSettings()
        {
            flexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            flexGrid.AllowEditing = false;
            flexGrid.Font = new System.Drawing.Font("Tahoma", 8.25f);
            // FixedOnly merging, together with col.AllowMerging and row 0's AllowMerging, lets
            // equal header captions merge while data cells never merge.
            flexGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            flexGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            flexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            flexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            flexGrid.Styles.Normal.BackColor = LoopbackHelper.AlternateRowColor;
            flexGrid.Styles.Alternate.BackColor = LoopbackHelper.FirstRowColor;
            flexGrid.Styles.Fixed.BackColor = LoopbackHelper.HeaderColor;
            flexGrid.Styles.Fixed.Font = new System.Drawing.Font(flexGrid.Font, System.Drawing.FontStyle.Bold);
            flexGrid.Styles.Fixed.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            flexGrid.Rows[0].AllowMerging = true;
        }

        #endregion

        #region Public Method(s)

        /// <summary>
        /// Rebuilds the step from the current commonData. filesToBeCreated is cleared before
        /// FillDataInGrid so that name checking starts fresh. Then the SaveAt folder that the names
        /// are checked against is shown.
        /// </summary>
        public void Initialize()
        {
            filesToBeCreated.Clear();
            InitGridSettings();
            FillDataInGrid();
            txtFolderPath.Text = commonData.AutoNamingData.SaveAt;

        }

        /// <summary>
        /// Turns the preview back into results. It needs Initialize to have run first, because the
        /// table comes from flexGrid.DataSource. Every pair's destination collections are cleared
        /// first, so repeated calls do not accumulate entries.
        /// </summary>
        public void BuildResult()
        {
            DataTable dt = flexGrid.DataSource as DataTable;
            // The column checks are done once here and passed to FillLoopbackFileInfo for every
            // row.
            bool identifier1ColExists = dt.Columns.Contains(IDENTIFIER1);
            bool identifier2ColExists = dt.Columns.Contains(IDENTIFIER2);
            bool identifier3ColExists = dt.Columns.Contains(IDENTIFIER3);
            bool identifier4ColExists = dt.Columns.Contains(IDENTIFIER4);
            bool identifier5ColExists = dt.Columns.Contains(IDENTIFIER5);

            // clear destination files mainatined in commonData.MeasurementPairCollection
            foreach (LoopbackMeasurementPair pair in commonData.MeasurementPairCollection)
            {
                pair.DestinationFile1.Clear();
                pair.DestinationFile2.Clear();
            }

            foreach (DataRow dr in dt.Rows)
            {
                // PairID was stored as text and is converted back for the lookup; rows whose id
                // matches no pair are skipped.
                int pairId = Convert.ToInt32(dr[PAIR_ID]);
                LoopbackMeasurementPair lmp = commonData.MeasurementPairCollection.Find(pair => pair.PairId == pairId);
                if (lmp != null)
                {
                    string originalFilePath = Convert.ToString(dr[ORIGINAL_FULL_FILENAME_AB]);
                    // Bidirectional rows share the Bidir label, so the row's own source path
                    // decides where it goes; AddRow placed that path in the AB full-path column. A
                    // case-insensitive match with Measurement1's file sends the row to
                    // DestinationFile1, and any other path to DestinationFile2.
                    if (commonData.CreationType == LoopbackCreationType.Bidirectional)
                    {
                        if(originalFilePath.Equals(lmp.Measurement1.TestFile.FileName, StringComparison.OrdinalIgnoreCase))
                        {
                            LoopbackFileInfo fileInfo = FillLoopbackFileInfo(dr, identifier1ColExists, identifier2ColExists, 
                                                                                        identifier3ColExists, identifier4ColExists, identifier5ColExists);
                            AssignIdentifierCaption(fileInfo, lmp.Measurement1Identifiers);
                            lmp.DestinationFile1.Add("", fileInfo);
                        }
                        else
                        {
                            LoopbackFileInfo fileInfo = FillLoopbackFileInfo(dr, identifier1ColExists, identifier2ColExists, 
                                                                                identifier3ColExists, identifier4ColExists, identifier5ColExists);
                            AssignIdentifierCaption(fileInfo, lmp.Measurement2Identifiers);
                            lmp.DestinationFile2.Add("", fileInfo);
                        }
                    }
                    else
                    {
                        // Unidirectional rows are routed by their direction text: AB goes to
                        // DestinationFile1 with Measurement1's identifiers, and BA to
                        // DestinationFile2 with Measurement2's. A row with any other direction is
                        // not stored.
                        MeasurementDirection direction = GetDirEnumFromString(Convert.ToString(dr[DIRECTION]));
                        if (direction == MeasurementDirection.AB)
                        {
                            LoopbackFileInfo fileInfo = FillLoopbackFileInfo(dr, identifier1ColExists, identifier2ColExists, identifier3ColExists, identifier4ColExists, identifier5ColExists);
                            AssignIdentifierCaption(fileInfo, lmp.Measurement1Identifiers);
                            lmp.DestinationFile1.Add("", fileInfo);
                        }
                        else if (direction == MeasurementDirection.BA)
                        {
                            LoopbackFileInfo fileInfo = FillLoopbackFileInfo(dr, identifier1ColExists, identifier2ColExists, identifier3ColExists, identifier4ColExists, identifier5ColExists);
                            AssignIdentifierCaption(fileInfo, lmp.Measurement2Identifiers);
                            lmp.DestinationFile2.Add("", fileInfo);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
