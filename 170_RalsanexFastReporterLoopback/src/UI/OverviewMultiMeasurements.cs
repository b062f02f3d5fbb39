/*
 * Wizard step control that previews the loopback files to be created from paired measurements and
 * then writes the chosen destination names back into the shared process data. Initialize clears
 * the list of names already taken, styles the grid and fills it. The data comes from a DataTable
 * built by BuildDataTable and FillDataTable: for each pair that has both measurements, two rows
 * per common wavelength, holding a generated destination name, a direction, identifier values, the
 * original file names and hidden pair id and full-path columns. Names come from
 * GetDestinationFileName, which joins the pieces enabled in AutoNamingData with the configured
 * separator and passes the result, with filesToBeCreated, to an indexing helper. BuildResult must
 * run after Initialize, because it reads the table back from the grid's data source and files each
 * row into the matching pair's DestinationFile1 or DestinationFile2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Loopback.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.Loopback.UI
{
	/// <summary>
	/// Implements IStep so the wizard can drive it through Initialize and BuildResult; apart from
	/// the grid and filesToBeCreated, all state lives in commonData.
	/// </summary>
	public class OverviewMultiMeasurements : UserControl, IStep
	{
		#region Data Members

		/// <summary>
		/// Shared process data: supplies the measurement pairs, creation type and naming and
		/// documentation settings, and receives the destination files filled in by BuildResult.
		/// </summary>
		private readonly ProcessCommonData commonData;

		/// <summary>
		/// Column names of the overview DataTable; the bound grid's columns carry the same names,
		/// so FillDataInGrid and BuildResult find columns through these constants.
		/// </summary>
		private const string DESTIONATION_FILE_NAME = "DestinationFileName";
		private const string WAVELENGTH = "Wavelength";
		private const string DIRECTION = "Direction";
		/// <summary>
		/// Texts shown in the Direction column; GetDirEnumFromString parses these exact strings
		/// back, so changing one also changes what BuildResult recognises.
		/// </summary>
		private const string DIRECTION_AB = "A->B";
		private const string DIRECTION_BA = "B->A";
		private const string DIRECTION_BDR = "Bidir";
		private const string ORIGINAL_FILENAME_AB = "OriginalFileNamePairAB";
		private const string ORIGINAL_FILENAME_BA = "OriginalFileNamePairBA";
		private const string ORIGINAL_FULL_FILENAME_AB = "OriginalFullFileNamePairAB";
		private const string ORIGINAL_FULL_FILENAME_BA = "OriginalFullFileNamePairBA";
		private const string IDENTIFIER1 = "Identifier1";
		private const string IDENTIFIER2 = "Identifier2";
		private const string IDENTIFIER3 = "Identifier3";
		private const string IDENTIFIER4 = "Identifier4";
		private const string IDENTIFIER5 = "Identifier5";
		private const string PAIR_ID = "PairID";
		private IContainer components;
		private C1FlexGrid flexGrid;
		private GroupBox grpBoxOverview;
		private Panel pnlFolderPath;
		private TextBox txtFolderPath;
		private Label lblFolderPath;
		private Panel panel1;
		/// <summary>
		/// Destination names chosen during the current fill; it is passed to the indexing helper on
		/// every GetDestinationFileName call, and Initialize clears it before each fill.
		/// </summary>
		private readonly List<string> filesToBeCreated = new List<string>();

		#endregion

		#region Initialization Functions

		/// <summary>
		/// Places the folder text box 10 pixels right of the label after the label gets its
		/// localized text, and stretches it to the panel's right edge; e.g. label X 3 and width 35
		/// give X 48 and width 364 - 48 = 316.
		/// </summary>
		public OverviewMultiMeasurements(ProcessCommonData commonData)
		{
			this.commonData = commonData;
			this.InitializeComponent();
			this.grpBoxOverview.Text = ControlCaption;
			this.lblFolderPath.Text = ServiceRepository.CommonResourceManager.GetString("DestinationFolder");
			this.txtFolderPath.Location = new Point(this.lblFolderPath.Location.X + this.lblFolderPath.Width + 10, this.txtFolderPath.Location.Y);
			this.txtFolderPath.Width = this.pnlFolderPath.Width - this.txtFolderPath.Location.X;
		}

		/// <summary>
		/// Builds one row per file to be created: the outer loop walks the pairs and assigns serial
		/// numbers per group, the inner loop walks the pair's common wavelengths and adds a
		/// first-file row and a second-file row for each.
		/// </summary>
		private DataTable FillDataTable()
		{
			DataTable loopbackFiles = this.BuildDataTable();
			string identifier1ForFm, identifier2ForFm, identifier3ForFile1ForFm, identifier3ForFile2ForFm, identifier3ForFile3ForFm, identifier3ForFile4ForFm, identifier4ForFm, identifier5ForFm;
			// The ForFm set is built with isForFileName true, so it holds only values enabled for
			// file names and empty strings otherwise. The ForFn set holds every value and goes
			// into the identifier columns.
			this.GetIdentifierValues(true, out identifier1ForFm, out identifier2ForFm, out identifier3ForFile1ForFm, out identifier3ForFile2ForFm, out identifier3ForFile3ForFm, out identifier3ForFile4ForFm, out identifier4ForFm, out identifier5ForFm);
			string identifier1ForFn, identifier2ForFn, identifier3ForFile1ForFn, identifier3ForFile2ForFn, identifier3ForFile3ForFn, identifier3ForFile4ForFn, identifier4ForFn, identifier5ForFn;
			this.GetIdentifierValues(false, out identifier1ForFn, out identifier2ForFn, out identifier3ForFile1ForFn, out identifier3ForFile2ForFn, out identifier3ForFile3ForFn, out identifier3ForFile4ForFn, out identifier4ForFn, out identifier5ForFn);

			// Identifier2Suffix is the starting serial number, advanced in this loop; it is
			// formatted with a "d" format of Identifier2NumberOfDigits width, so 7 with 3 digits
			// gives 007.
			var searialNumber = this.commonData.AutoDocumentationData.Identifier2Suffix;
			var serialNumberLength = this.commonData.AutoDocumentationData.Identifier2NumberOfDigits;

			var pairNumber = 0;
			string serialNumberForFileName1 = string.Empty;
			string serialNumberForIdentifier2_1 = string.Empty;
			string serialNumberForFileName2 = string.Empty;
			string serialNumberForIdentifier2_2 = string.Empty;
			// Inverting applies only to unidirectional creation with InvertByFileName set;
			// bidirectional output never takes that branch.
			var invertFileNames = this.commonData.CreationType == LoopbackCreationType.Unidirectional && this.commonData.AutoDocumentationData.InvertByFileName;
			// One serial number can serve both files of a pair only in unidirectional mode and
			// only when the two files get different identifier 3 values, which keeps their names
			// apart.
			var canUseSameSerialNumber = this.commonData.CreationType == LoopbackCreationType.Unidirectional && identifier3ForFile1ForFn != identifier3ForFile2ForFn;
			// Starts at -1 so the first full pair always opens a new serial block.
			var groupId = -1;
			foreach (var pair in this.commonData.MeasurementPairCollection)
			{
				var currentGroupId = pair.GroupId;
				// Counts every pair in the collection, including those skipped below for a missing
				// measurement; its parity drives the Double pair-type choices.
				pairNumber = pairNumber + 1;
				// A pair lacking either measurement produces no rows and leaves groupId unchanged.
				if (pair.Measurement1 != null && pair.Measurement2 != null)
				{
					// A new serial block starts for ungrouped pairs (GroupId -1) and whenever the
					// group changes. Later pairs of the same group reuse the last block's numbers.
					// E.g. prefix SN, start 7, 3 digits, no shared number: file 1 gets SN007, the
					// counter goes to 8, file 2 gets SN008, and the counter ends at 9.
					if (currentGroupId == -1 || currentGroupId != groupId)
					{
						// The file-name serial is refreshed only when identifier 2 is used in file
						// names; otherwise it stays empty.
						if (commonData.AutoDocumentationData.Identifier2.UseInFileName)
							serialNumberForFileName1 = identifier2ForFm + searialNumber.ToString(string.Format("d{0}", serialNumberLength));

						serialNumberForIdentifier2_1 = identifier2ForFn + searialNumber.ToString(string.Format("d{0}", serialNumberLength));

						if (!canUseSameSerialNumber)
						{
							searialNumber++;
						}

						if (commonData.AutoDocumentationData.Identifier2.UseInFileName)
							serialNumberForFileName2 = identifier2ForFm + searialNumber.ToString(string.Format("d{0}", serialNumberLength));

						serialNumberForIdentifier2_2 = identifier2ForFn + searialNumber.ToString(string.Format("d{0}", serialNumberLength));

						// Shared number with Double pair type: both files of pair 1 get SN007 and
						// the counter holds, pair 2 also gets SN007 and then the counter moves to
						// 8. Those two pairs are told apart by GetIdentifierToUse. With a shared
						// number but no Double type, the else branch advances once per block.
						if (canUseSameSerialNumber && this.commonData.AutoDocumentationData.Identifier3ValuePairType == PairType.Double)
						{
							if (pairNumber % 2 == 0)
							{
								searialNumber++;
							}
						}
						else
						{
							searialNumber++;
						}
					}
					// Set only for full pairs, so the next pair compares against the last group
					// that produced rows.
					groupId = currentGroupId;
					// Only wavelengths present in both measurements get rows; e.g. {1310, 1550}
					// and {1550} give just 1550.
					var commonWavelength = pair.Measurement1Wavelength.Intersect(pair.Measurement2Wavelength).ToList();

					// With no common wavelength, one empty entry keeps the pair in the table as a
					// single row pair without a wavelength.
					if (commonWavelength.Count == 0)
						commonWavelength.Add("");

					foreach (var wavelength in commonWavelength)
					{
						var newRow = loopbackFiles.NewRow();
						// The first row stores Measurement1's full path in the AB columns and the
						// second row swaps them; BuildResult relies on this to tell the two rows
						// of a pair apart.
						var fileNameAB = pair.Measurement1.TestFile.FileName;
						var fileNameBA = pair.Measurement2.TestFile.FileName;
						var originalFileName1 = Path.GetFileNameWithoutExtension(pair.Measurement1.TestFile.FileName);
						var originalFileName2 = Path.GetFileNameWithoutExtension(pair.Measurement2.TestFile.FileName);
						// Stored in a string column; BuildResult converts it back with
						// Convert.ToInt32 to find the pair.
						newRow[PAIR_ID] = pair.PairId;

						string destinationFileName = null;
						// Bidirectional rows are labelled Bidir. Unidirectional rows are AB for
						// the first file and BA for the second, and BuildResult routes them by
						// this label.
						var dir = MeasurementDirection.Bidir;
						if (this.commonData.CreationType == LoopbackCreationType.Unidirectional)
						{
							dir = MeasurementDirection.AB;
						}

						// New documentation takes identifier values from the global
						// AutoDocumentationData plus the computed serial numbers. The other branch
						// takes them from each measurement's own identifiers.
						if (this.commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
						{
							//Create 2 DataRows for the same measurement pair
							//1st DataRow will have : Orignal FileName - A to B; Destination FileName - First File Name; Direction - A to B; Original Full File Name - A to B; Original Full File Name - B to A; And for Identifier 3 - Use Identifier3ValueForFile1
							//2nd DataRow will have : Orignal FileName - B to A; Destination FileName - Second File Name; Direction - B to A; Original Full File Name - B to A; Original Full File Name - B to A; And for Identifier 3 - Use Identifier3ValueForFile3 or Identifier3ValueForFile4

							var identifierToUse = this.GetIdentifierToUse(identifier3ForFile1ForFm, identifier3ForFile3ForFm, pairNumber, canUseSameSerialNumber);
							// identifierToUse feeds the file name (ForFm values) and
							// identifierToUse2 feeds the row's identifier column (ForFn values);
							// both choose between the File1 and File3 values by pair parity.
							var identifierToUse2 = this.GetIdentifierToUse(identifier3ForFile1ForFn, identifier3ForFile3ForFn, pairNumber, canUseSameSerialNumber);

							//File Name A-B
							destinationFileName = GetDestinationFileName(true, originalFileName1, originalFileName2, identifier1ForFm, serialNumberForFileName1, this.commonData.AutoDocumentationData.Identifier3.UseInFileName ? identifierToUse : string.Empty, this.commonData.AutoDocumentationData.Identifier4.UseInFileName ? identifier4ForFm : string.Empty, identifier5ForFm, wavelength);
							// Adds the first-file row; newRow is filled and added only inside
							// AddRow.
							AddRow(true, loopbackFiles, newRow, destinationFileName, wavelength, fileNameAB, fileNameBA, dir, identifier1ForFn, serialNumberForIdentifier2_1, identifierToUse2, identifier4ForFn, identifier5ForFn);

							//File Name B-A
							var newRow2 = loopbackFiles.NewRow();
							newRow2[PAIR_ID] = pair.PairId;
							// The second row of a unidirectional pair is the BA direction.
							if (this.commonData.CreationType == LoopbackCreationType.Unidirectional)
							{
								dir = MeasurementDirection.BA;
							}


							//Invert file names
							if (invertFileNames)
							{
								// Inverted naming puts the identifier 4 value in the third
								// identifier position and the File2 identifier 3 value in the
								// fourth, both in the file name and in the row's identifier
								// columns.
								destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2, identifier1ForFm, serialNumberForFileName2, this.commonData.AutoDocumentationData.Identifier3.UseInFileName ? identifier4ForFm : string.Empty, this.commonData.AutoDocumentationData.Identifier4.UseInFileName ? identifier3ForFile2ForFm : string.Empty, identifier5ForFm, wavelength);
								AddRow(false, loopbackFiles, newRow2, destinationFileName, wavelength, fileNameBA, fileNameAB, dir, identifier1ForFn, serialNumberForIdentifier2_2, identifier4ForFn, identifier3ForFile2ForFn, identifier5ForFn);
							}
							else
							{
								// Without inversion, the second row's identifier 3 column takes
								// the File2 or File4 value, chosen by pair parity, while the name
								// is built from identifierToUse computed above.
								identifierToUse2 = this.GetIdentifierToUse(identifier3ForFile2ForFn, identifier3ForFile4ForFn, pairNumber, canUseSameSerialNumber);
								destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2, identifier1ForFm, serialNumberForFileName2, identifierToUse, identifier4ForFm, identifier5ForFm, wavelength);
								AddRow(false, loopbackFiles, newRow2, destinationFileName, wavelength, fileNameBA, fileNameAB, dir, identifier1ForFn, serialNumberForIdentifier2_2, identifierToUse2, identifier4ForFn, identifier5ForFn);
							}
						}
						else
						{
							//1st DataRow will have : Orignal FileName - A to B; Destination FileName - First File Name; Direction - A to B; Original Full File Name - A to B; Original Full File Name - B to A; And for Identifier 3 - Use Identifier3ValueForFile1
							//2nd DataRow will have : Orignal FileName - B to A; Destination FileName - Second File Name; Direction - B to A; Original Full File Name - B to A; Original Full File Name - B to A; And for Identifier 3 - Use Identifier3ValueForFile3 or Identifier3ValueForFile4
							destinationFileName = GetDestinationFileName(true, originalFileName1, originalFileName2,
								this.commonData.AutoDocumentationData.Identifier1.UseInFileName ? pair.Measurement1Identifiers.Identifier1Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier2.UseInFileName ? pair.Measurement1Identifiers.Identifier2Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier3.UseInFileName ? pair.Measurement1Identifiers.Identifier3Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier4.UseInFileName ? pair.Measurement1Identifiers.Identifier4Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier5.UseInFileName ? pair.Measurement1Identifiers.Identifier5Value : string.Empty, wavelength);

							// Old documentation: each name piece comes from
							// Measurement1Identifiers and is gated by its UseInFileName flag,
							// while the row receives all five values ungated.
							AddRow(true, loopbackFiles, newRow, destinationFileName, wavelength, fileNameAB, fileNameBA, dir, pair.Measurement1Identifiers.Identifier1Value, pair.Measurement1Identifiers.Identifier2Value, pair.Measurement1Identifiers.Identifier3Value, pair.Measurement1Identifiers.Identifier4Value, pair.Measurement1Identifiers.Identifier5Value);

							var newRow2 = loopbackFiles.NewRow();
							newRow2[PAIR_ID] = pair.PairId;
							if (this.commonData.CreationType == LoopbackCreationType.Unidirectional)
							{
								dir = MeasurementDirection.BA;
							}

							// The second file is named from Measurement2Identifiers under the same
							// flags, with isFirstFile false so the direction token becomes BA or
							// TX.
							destinationFileName = GetDestinationFileName(false, originalFileName1, originalFileName2,
								this.commonData.AutoDocumentationData.Identifier1.UseInFileName ? pair.Measurement2Identifiers.Identifier1Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier2.UseInFileName ? pair.Measurement2Identifiers.Identifier2Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier3.UseInFileName ? pair.Measurement2Identifiers.Identifier3Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier4.UseInFileName ? pair.Measurement2Identifiers.Identifier4Value : string.Empty,
								this.commonData.AutoDocumentationData.Identifier5.UseInFileName ? pair.Measurement2Identifiers.Identifier5Value : string.Empty, wavelength);
							
							AddRow(false, loopbackFiles, newRow2, destinationFileName, wavelength, fileNameBA, fileNameAB, dir, pair.Measurement2Identifiers.Identifier1Value, pair.Measurement2Identifiers.Identifier2Value, pair.Measurement2Identifiers.Identifier3Value, pair.Measurement2Identifiers.Identifier4Value, pair.Measurement2Identifiers.Identifier5Value);
						}
					}
				}
			}
			// Rows are in pair order; any sorting is applied later in FillDataInGrid.
			return loopbackFiles;
		}

		/// <summary>
		/// Returns the second value only when a serial number is shared, the pair type is Double
		/// and the pair number is even; e.g. pair 2 gives the File3/File4 value and pairs 1 and 3
		/// give the File1/File2 value.
		/// </summary>
		private string GetIdentifierToUse(string identifier3ForFile1Or2ForFileName, string identifier3ForFile3Or4ForFileName, int pairNumber, bool hasPairedValue)
		{
			if (hasPairedValue && this.commonData.AutoDocumentationData.Identifier3ValuePairType == PairType.Double)
			{
				//Identifier3ValuePairType = Double means same serial number should be used for unidirectional pair, so Identifier3 value should be different
				if (pairNumber % 2 == 0)
				{
					//For the second pair, 2nd value of Identifier3 should be used
					return identifier3ForFile3Or4ForFileName;
				}
			}

			return identifier3ForFile1Or2ForFileName;
		}

		/// <summary>
		/// Every output starts empty. With isForFileName false each value is loaded. With true a
		/// value is loaded only if that identifier is used in file names.
		/// </summary>
		private void GetIdentifierValues(bool isForFileName, out string identifier1, out string identifier2, out string identifier3ForFile1, out string identifier3ForFile2, out string identifier3ForFile3, out string identifier3ForFile4, out string identifier4, out string identifier5)
		{
			identifier1 = identifier2 = identifier3ForFile1 = identifier3ForFile2 = identifier3ForFile3 = identifier3ForFile4 = identifier4 = identifier5 = string.Empty;
			if (!isForFileName || isForFileName && commonData.AutoDocumentationData.Identifier1.UseInFileName)
			{
				identifier1 = commonData.AutoDocumentationData.Identifier1.Value;
			}
			if (!isForFileName || isForFileName && commonData.AutoDocumentationData.Identifier2.UseInFileName)
			{
				// Identifier 2 yields only the prefix; FillDataTable appends the formatted serial
				// number to it.
				identifier2 = commonData.AutoDocumentationData.Identifier2Prefix;
			}
			// Identifier 3 and 4 values are also loaded when InvertByFileName is set, because the
			// inverted branch places them into the second file's name.
			if (!isForFileName || isForFileName && (commonData.AutoDocumentationData.Identifier3.UseInFileName || commonData.AutoDocumentationData.InvertByFileName))
			{
				identifier3ForFile1 = commonData.AutoDocumentationData.Identifier3ValueForFile1;
				identifier3ForFile2 = commonData.AutoDocumentationData.Identifier3ValueForFile2;
				identifier3ForFile3 = commonData.AutoDocumentationData.Identifier3ValueForFile3;
				identifier3ForFile4 = commonData.AutoDocumentationData.Identifier3ValueForFile4;
			}
			if (!isForFileName || isForFileName && (commonData.AutoDocumentationData.Identifier4.UseInFileName || commonData.AutoDocumentationData.InvertByFileName))
			{
				identifier4 = commonData.AutoDocumentationData.Identifier4.Value;
			}
			if (!isForFileName || isForFileName && commonData.AutoDocumentationData.Identifier5.UseInFileName)
			{
				identifier5 = commonData.AutoDocumentationData.Identifier5.Value;
			}
		}

		/// <summary>
		/// Joins the enabled pieces in a fixed order: first original name, second original name,
		/// identifiers 1 to 5, direction token, wavelength. E.g. with separator "_", identifiers
		/// SN007 and 01, AbBa direction and wavelength 1550, the first file becomes
		/// SN007_01_AB_1550.
		/// </summary>
		private string GetDestinationFileName(bool isFirstFile, string originalFileName1, string originalFileName2, string identifier1, string identifier2, string identifier3, string identifier4, string identifier5, string wavelength)
		{
			var result = string.Empty;
			var separator = this.commonData.AutoNamingData.Separator;

			if (this.commonData.AutoNamingData.UseFirstOriginalFileName)
			{
				AppendFileName(ref result, originalFileName1);
			}
			if (this.commonData.AutoNamingData.UseSecondOriginalFileName)
			{
				AppendFileName(ref result, originalFileName2);
			}
			if (this.commonData.AutoNamingData.UseIdentifiers)
			{
				AppendFileName(ref result, identifier1);
				AppendFileName(ref result, identifier2);
				AppendFileName(ref result, identifier3);
				AppendFileName(ref result, identifier4);
				AppendFileName(ref result, identifier5);
			}
			if (this.commonData.AutoNamingData.UseDirection)
			{
				if (this.commonData.AutoNamingData.Direction == DirectionClassification.AbBa)
				{
					if (isFirstFile)
					{
						AppendFileName(ref result, "AB");
					}
					else
					{
						AppendFileName(ref result, "BA");
					}
				}
				else
				{
					// Any direction classification other than AbBa labels the first file RX and
					// the second TX.
					if (isFirstFile)
						AppendFileName(ref result, "RX");
					else
						AppendFileName(ref result, "TX");
				}
			}
			if (this.commonData.AutoNamingData.UseMeasurementWavelength)
			{
				AppendFileName(ref result, wavelength);
			}
			// When every enabled piece is empty, the localized unnamed text is used so the name is
			// never empty.
			if (string.IsNullOrEmpty(result))
			{
				result = Resources.FileNameUnnamed;
			}
			// The name is passed by ref so the helper can replace it. It gets the extension for
			// the creation type, the save folder and the names already chosen in this fill.
			Utils.GetIndexedFileNameIfFileExists(ref result, this.commonData.ModeAndExtension[this.commonData.CreationType], this.commonData.AutoNamingData.SaveAt, this.filesToBeCreated);
			return result;
		}

		/// <summary>
		/// Empty pieces are skipped so no double separators appear; e.g. "" then "A" gives "A", "A"
		/// then "" stays "A", and "A" then "B" with "-" gives "A-B".
		/// </summary>
		private void AppendFileName(ref string fileName, string stringToAppend)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				fileName = stringToAppend;
				return;
			}
			if (!string.IsNullOrEmpty(stringToAppend))
			{
				fileName = fileName + this.commonData.AutoNamingData.Separator + stringToAppend;
			}
		}

		/// <summary>
		/// Inverse of GetDirEnumFromString; any other value, such as None, yields an empty string.
		/// </summary>
		private string DisplayDirectionFromEnum(MeasurementDirection dir)
		{
			var directionStr = string.Empty;

			if (dir == MeasurementDirection.AB)
				directionStr = DIRECTION_AB;
			else if (dir == MeasurementDirection.BA)
				directionStr = DIRECTION_BA;
			else if (dir == MeasurementDirection.Bidir)
				directionStr = DIRECTION_BDR;

			return directionStr;
		}

		/// <summary>
		/// Returns the direction in MeasurementDirection
		/// </summary>
		/// <param name="strDirection">Direction of the current row</param>
		/// <returns></returns>
		private MeasurementDirection GetDirEnumFromString(string strDirection)
		{
			// Text that matches none of the three labels gives None, and BuildResult then ignores
			// that row in unidirectional mode.
			MeasurementDirection resDir = MeasurementDirection.None;

			if (strDirection == DIRECTION_AB)
				resDir = MeasurementDirection.AB;
			else if (strDirection == DIRECTION_BA)
				resDir = MeasurementDirection.BA;
			else if (strDirection == DIRECTION_BDR)
				resDir = MeasurementDirection.Bidir;

			return resDir;
		}

		/// <summary>
		/// Fills and appends a row. Identifier and wavelength columns may be absent from the table,
		/// so each is written only when present; the original names are shown without their
		/// folders, while the full paths stay in hidden columns for BuildResult.
		/// </summary>
		private void AddRow(bool isFirstFile, DataTable dt, DataRow dr, string fileName, string wavelength, string fileNameAB, string fileNameBA, MeasurementDirection dir, string identifier1, string identifier2, string identifier3, string identifier4, string identifier5)
		{
			dr[DESTIONATION_FILE_NAME] = fileName;
			if (this.commonData.DisplayWavelengthColumn)
			{
				dr[WAVELENGTH] = wavelength;
			}

			dr[DIRECTION] = this.DisplayDirectionFromEnum(dir);
			dr[ORIGINAL_FILENAME_AB] = Path.GetFileName(fileNameAB);
			dr[ORIGINAL_FILENAME_BA] = Path.GetFileName(fileNameBA);
			dr[ORIGINAL_FULL_FILENAME_AB] = fileNameAB;
			dr[ORIGINAL_FULL_FILENAME_BA] = fileNameBA;
			if (dt.Columns.Contains(IDENTIFIER1))
				dr[IDENTIFIER1] = identifier1;

			if (dt.Columns.Contains(IDENTIFIER2))
				dr[IDENTIFIER2] = identifier2;

			if (dt.Columns.Contains(IDENTIFIER3))
				dr[IDENTIFIER3] = identifier3;

			if (dt.Columns.Contains(IDENTIFIER4))
				dr[IDENTIFIER4] = identifier4;

			if (dt.Columns.Contains(IDENTIFIER5))
				dr[IDENTIFIER5] = identifier5;

			// DataTable.NewRow only creates a detached row; it joins the table here.
			dt.Rows.Add(dr);
		}

		/// <summary>
		/// Create the structure of the DataTable.
		/// </summary>
		/// <returns>Data table</returns>
		private DataTable BuildDataTable()
		{
			// Column order sets the grid's column order: destination name, optional wavelength,
			// direction, identifier columns, original names, pair id, then the two full-path
			// columns.
			var dt = new DataTable();
			dt.Columns.Add(DESTIONATION_FILE_NAME, typeof(string)).Caption = Resources.DestinationFileName;
			if (this.commonData.DisplayWavelengthColumn)
			{
				// The caption spans several lines so the unit text sits under the wavelength label
				// in the header.
				dt.Columns.Add(WAVELENGTH, typeof(string)).Caption = Resources.Wavelength + "\n\r\r(nm)";
			}
			dt.Columns.Add(DIRECTION, typeof(string)).Caption = Resources.Direction;

			//Add identifier columns
			this.AddIdentifierColumns(dt);
			dt.Columns.Add(ORIGINAL_FILENAME_AB, typeof(string)).Caption = Resources.OriginalFileNamePairAB;
			dt.Columns.Add(ORIGINAL_FILENAME_BA, typeof(string)).Caption = Resources.OriginalFileNamePairBA;
			dt.Columns.Add(PAIR_ID, typeof(string)).Caption = Resources.Pair;
			// The full-path columns get no caption; FillDataInGrid hides them, but they stay in
			// the table for matching in BuildResult.
			dt.Columns.Add(ORIGINAL_FULL_FILENAME_AB, typeof(string));
			dt.Columns.Add(ORIGINAL_FULL_FILENAME_BA, typeof(string));

			return dt;
		}

		/// <summary>
		/// New documentation adds an identifier column only when its caption is non-empty and
		/// differs, ignoring case, from the localized "None". Other documentation always adds
		/// identifiers 1 to 4 and adds 5 only when supported.
		/// </summary>
		private void AddIdentifierColumns(DataTable dt)
		{
			if (this.commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
			{
				//Old feature
				if (!string.IsNullOrEmpty(this.commonData.AutoDocumentationData.Identifier1.Caption) && !this.commonData.AutoDocumentationData.Identifier1.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
				{
					dt.Columns.Add(IDENTIFIER1, typeof(string)).Caption = this.commonData.AutoDocumentationData.Identifier1.Caption;
				}

				if (!string.IsNullOrEmpty(this.commonData.AutoDocumentationData.Identifier2.Caption) && !this.commonData.AutoDocumentationData.Identifier2.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
				{
					dt.Columns.Add(IDENTIFIER2, typeof(string)).Caption = this.commonData.AutoDocumentationData.Identifier2.Caption;
				}

				if (!string.IsNullOrEmpty(this.commonData.AutoDocumentationData.Identifier3.Caption) && !this.commonData.AutoDocumentationData.Identifier3.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
				{
					dt.Columns.Add(IDENTIFIER3, typeof(string)).Caption = this.commonData.AutoDocumentationData.Identifier3.Caption;
				}

				if (!string.IsNullOrEmpty(this.commonData.AutoDocumentationData.Identifier4.Caption) && !this.commonData.AutoDocumentationData.Identifier4.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
				{
					dt.Columns.Add(IDENTIFIER4, typeof(string)).Caption = this.commonData.AutoDocumentationData.Identifier4.Caption;
				}

				if (!string.IsNullOrEmpty(this.commonData.AutoDocumentationData.Identifier5.Caption) && !this.commonData.AutoDocumentationData.Identifier5.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
				{
					dt.Columns.Add(IDENTIFIER5, typeof(string)).Caption = this.commonData.AutoDocumentationData.Identifier5.Caption;
				}
			}
			else
			{
				// In this mode AddRow always finds columns 1 to 4, so those four values are always
				// stored.
				var dc1 = dt.Columns.Add(IDENTIFIER1, typeof(string));
				var dc2 = dt.Columns.Add(IDENTIFIER2, typeof(string));
				var dc3 = dt.Columns.Add(IDENTIFIER3, typeof(string));
				var dc4 = dt.Columns.Add(IDENTIFIER4, typeof(string));

				//Assign captions
				this.AssignCaption(this.commonData.AutoDocumentationData.Identifier1.Caption, dc1, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER1));
				this.AssignCaption(this.commonData.AutoDocumentationData.Identifier2.Caption, dc2, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER2));
				this.AssignCaption(this.commonData.AutoDocumentationData.Identifier3.Caption, dc3, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER3));
				this.AssignCaption(this.commonData.AutoDocumentationData.Identifier4.Caption, dc4, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER4));

				if (this.commonData.AutoDocumentationData.Identifier5.IsSupported)
				{
					var dc5 = dt.Columns.Add(IDENTIFIER5, typeof(string));
					this.AssignCaption(this.commonData.AutoDocumentationData.Identifier5.Caption, dc5, ServiceRepository.CommonResourceManager.GetString(IDENTIFIER5));
				}
			}
		}

		/// <summary>
		/// A caption equal, ignoring case, to the localized "None" is replaced by the default
		/// resource caption, or by a single space when that resource is empty; any other caption is
		/// used as given.
		/// </summary>
		private void AssignCaption(string caption, DataColumn dc1, string defaultCaption)
		{
			if (caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
			{
				//If user enters None as caption, then reset FastReporter's default caption
				if (!string.IsNullOrEmpty(defaultCaption))
					dc1.Caption = defaultCaption;
				else
					dc1.Caption = " ";

				return;
			}

			dc1.Caption = caption;
		}

		/// <summary>
		/// Fill the loopback file information in a struct
		/// </summary>
		/// <param name="row">Data row containing the information</param>
		/// <returns></returns>
		private LoopbackFileInfo FillLoopbackFileInfo(DataRow row, bool identifier1ColExists, bool identifier2ColExists, bool identifier3ColExists, bool identifier4ColExists, bool identifier5ColExists)
		{
			// Copies one row into a LoopbackFileInfo. The column-existence flags are computed once
			// in BuildResult, and DBNull values leave the matching field unset. The captions set
			// here are overwritten afterwards by AssignIdentifierCaption.
			var result = new LoopbackFileInfo();
			var strFileName = Convert.ToString(row[DESTIONATION_FILE_NAME]);
			result.FileName = strFileName;
			result.OriginalFileNameAb = Convert.ToString(row[ORIGINAL_FILENAME_AB]);
			result.OriginalFileNameBa = Convert.ToString(row[ORIGINAL_FILENAME_BA]);

			// A DBNull direction leaves Direction at the LoopbackFileInfo default.
			if (row[DIRECTION] != DBNull.Value)
				result.Direction = this.GetDirEnumFromString(Convert.ToString(row[DIRECTION]));

			if (identifier1ColExists && row[IDENTIFIER1] != DBNull.Value)
				result.Identifiers.Identifier1Value = Convert.ToString(row[IDENTIFIER1]);

			if (identifier2ColExists && row[IDENTIFIER2] != DBNull.Value)
				result.Identifiers.Identifier2Value = Convert.ToString(row[IDENTIFIER2]);

			if (identifier3ColExists && row[IDENTIFIER3] != DBNull.Value)
				result.Identifiers.Identifier3Value = Convert.ToString(row[IDENTIFIER3]);

			if (identifier4ColExists && row[IDENTIFIER4] != DBNull.Value)
				result.Identifiers.Identifier4Value = Convert.ToString(row[IDENTIFIER4]);

			if (identifier5ColExists && row[IDENTIFIER5] != DBNull.Value)
				result.Identifiers.Identifier5Value = Convert.ToString(row[IDENTIFIER5]);

			//All the columns captions are currently same
			result.Identifiers.Identifier1Caption = this.commonData.AutoDocumentationData.Identifier1.Caption;
			result.Identifiers.Identifier2Caption = this.commonData.AutoDocumentationData.Identifier2.Caption;
			result.Identifiers.Identifier3Caption = this.commonData.AutoDocumentationData.Identifier3.Caption;
			result.Identifiers.Identifier4Caption = this.commonData.AutoDocumentationData.Identifier4.Caption;
			result.Identifiers.Identifier5Caption = this.commonData.AutoDocumentationData.Identifier5.Caption;

			return result;
		}

		/// <summary>
		/// Binds the freshly built table and copies column captions into the header, so each call
		/// rebuilds the grid from current settings. The pair id and full-path columns stay hidden.
		/// </summary>
		private void FillDataInGrid()
		{
			var dt = this.FillDataTable();
			if (this.commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
			{
				//Case-Sensetive sorting is the default and here not required.
				//Sort the data in Ascending order on the basis of Identifier 2 so that after merging 2 measurement can be displayed together
				dt.DefaultView.Sort = "Identifier2,Wavelength";
			}
			// The grid takes its column names from the table's columns, which the name checks
			// below rely on.
			this.flexGrid.DataSource = dt.DefaultView.Table;
			foreach (Column column in this.flexGrid.Cols)
			{
				column.AllowMerging = true;
				// Fixed columns hold no data field, so only scrollable columns get captions and
				// widths.
				if (column.Index >= this.flexGrid.Cols.Fixed)
				{
					if (column.Name == ORIGINAL_FILENAME_AB || column.Name == ORIGINAL_FILENAME_BA)
					{
						// Unidirectional output shows one original file per row, so the singular
						// caption is used; pairs get the pair caption.
						if (this.commonData.CreationType == LoopbackCreationType.Unidirectional)
						{
							column.Caption = Resources.OriginalFilename;
						}
						else
						{
							column.Caption = Resources.OriginalFilenamePiar;
						}
					}
					else
					{
						// Every other column takes the caption set in BuildDataTable or
						// AddIdentifierColumns.
						column.Caption = dt.Columns[column.Name].Caption;

						if (column.Name == DESTIONATION_FILE_NAME)
						{
							column.Width = 180;
						}
						if (column.Name == WAVELENGTH)
						{
							column.Width = 90;
						}
					}

					if (this.commonData.CreationType == LoopbackCreationType.Unidirectional)
					{
						if (column.Name == ORIGINAL_FILENAME_AB || column.Name == ORIGINAL_FILENAME_BA)
						{
							// The caption is also written into the second fixed header row; the
							// unidirectional original-name columns get the singular text there and
							// skip the general assignment.
							this.flexGrid[1, column.Index] = Resources.OriginalFilename;
							continue;
						}
					}

					this.flexGrid[1, column.Index] = dt.Columns[column.Name].Caption;
				}
			}
			// Do not show pair id and original full filename
			if (this.flexGrid.Cols.Contains(PAIR_ID))
			{
				// Hidden columns remain bound, so BuildResult can still read them through the data
				// source.
				this.flexGrid.Cols[PAIR_ID].Visible = false;
			}

			if (this.flexGrid.Cols.Contains(ORIGINAL_FULL_FILENAME_AB))
			{
				this.flexGrid.Cols[ORIGINAL_FULL_FILENAME_AB].Visible = false;
			}
			if (this.flexGrid.Cols.Contains(ORIGINAL_FULL_FILENAME_BA))
			{
				this.flexGrid.Cols[ORIGINAL_FULL_FILENAME_BA].Visible = false;
			}
			if (this.commonData.CreationType == LoopbackCreationType.Unidirectional)
			{
				// Do not show original filename B to A for Unidirectional stream creation
				if (this.flexGrid.Cols.Contains(ORIGINAL_FILENAME_BA))
				{
					// In unidirectional mode each row's own file is in the AB column, so the BA
					// column is hidden.
					this.flexGrid.Cols[ORIGINAL_FILENAME_BA].Visible = false;
				}
			}
		}

		/// <summary>
		/// Runs in Initialize after the designer setup, so these values replace it, e.g. column
		/// resizing is allowed here although the designer set none.
		/// </summary>
		private void InitGridSettings()
		{
			this.flexGrid.AllowDragging = AllowDraggingEnum.None;
			this.flexGrid.AllowEditing = false;
			this.flexGrid.Font = new Font("Tahoma", 8.25F);
			this.flexGrid.AllowMerging = AllowMergingEnum.Spill;
			this.flexGrid.AllowSorting = AllowSortingEnum.None;
			this.flexGrid.SelectionMode = SelectionModeEnum.Row;
			this.flexGrid.AllowResizing = AllowResizingEnum.Columns;
			// Normal and alternate row colours are taken from LoopbackHelper, the normal style
			// using its alternate colour and the alternate style its first-row colour.
			this.flexGrid.Styles.Normal.BackColor = LoopbackHelper.AlternateRowColor;
			this.flexGrid.Styles.Alternate.BackColor = LoopbackHelper.FirstRowColor;
			this.flexGrid.Styles.Fixed.BackColor = LoopbackHelper.HeaderColor;
			this.flexGrid.Styles.Fixed.Font = new Font(this.flexGrid.Font, FontStyle.Bold);
			this.flexGrid.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;
			this.flexGrid.Rows[0].AllowMerging = true;
		}
		#endregion
		/// <summary>
		/// Name of the step as displayed in the left panel step section
		/// </summary>
		public string StepCaption
		{
			// Uses the same resource key as ControlCaption, so the step list and the panel title
			// show the same text.
			get { return ServiceRepository.CommonResourceManager.GetString("OverviewStepCaption"); }
		}

		/// <summary>
		/// Title of the panel displayed above the user control panel or control
		/// </summary>
		public string ControlCaption
		{
			get { return ServiceRepository.CommonResourceManager.GetString("OverviewStepCaption"); }
		}

		#region IStep Members

		public StepStatus StepStatus { get; set; }

		/// <summary>
		/// Clears the taken names first so indexing does not count names from an earlier visit,
		/// then styles and fills the grid, then shows the save folder in the disabled text box.
		/// </summary>
		public void Initialize()
		{
			this.filesToBeCreated.Clear();
			this.InitGridSettings();
			this.FillDataInGrid();

			txtFolderPath.Text = this.commonData.AutoNamingData.SaveAt;
		}

		/// <summary>
		/// Rebuilds every pair's destination files from the grid's table; it needs Initialize to
		/// have bound a DataTable first.
		/// </summary>
		public void BuildResult()
		{
			var dt = this.flexGrid.DataSource as DataTable;
			var dtHasIdentifier1Col = dt.Columns.Contains(IDENTIFIER1);
			var dtHasIdentifier2Col = dt.Columns.Contains(IDENTIFIER2);
			var dtHasIdentifier3Col = dt.Columns.Contains(IDENTIFIER3);
			var dtHasIdentifier4Col = dt.Columns.Contains(IDENTIFIER4);
			var dtHasIdentifier5Col = dt.Columns.Contains(IDENTIFIER5);

			foreach (var pair in this.commonData.MeasurementPairCollection)
			{
				// Both collections of every pair are cleared first, so calling BuildResult again
				// does not add entries twice.
				pair.DestinationFile1.Clear();
				pair.DestinationFile2.Clear();
			}

			foreach (DataRow row in dt.Rows)
			{
				//Match the Pair Id and Original Full Filename to differentiate between both measurements of same pairId
				var pairId = Convert.ToInt32(row[PAIR_ID]);
				var matchedPair = this.commonData.MeasurementPairCollection.Find(pair => pair.PairId == pairId);
				if (matchedPair != null)
				{
					var originalFullFileNameAb = Convert.ToString(row[ORIGINAL_FULL_FILENAME_AB]);
					var originalFullFileNameBa = Convert.ToString(row[ORIGINAL_FULL_FILENAME_BA]);

					// Bidirectional rows are routed by comparing the AB full path, ignoring case,
					// with Measurement1's path; a match is the first-file row and anything else
					// goes to the second file, keyed by the row's wavelength text.
					if (this.commonData.CreationType == LoopbackCreationType.Bidirectional)
					{
						if (originalFullFileNameAb.Equals(matchedPair.Measurement1.TestFile.FileName, StringComparison.OrdinalIgnoreCase))
						{
							var loopbackFileInfo = this.FillLoopbackFileInfo(row, dtHasIdentifier1Col, dtHasIdentifier2Col, dtHasIdentifier3Col, dtHasIdentifier4Col, dtHasIdentifier5Col);
							this.AssignIdentifierCaption(loopbackFileInfo, matchedPair.Measurement1Identifiers);
							matchedPair.DestinationFile1.Add(Convert.ToString(row[WAVELENGTH]), loopbackFileInfo);
						}
						else
						{
							var loopbackFileInfo = this.FillLoopbackFileInfo(row, dtHasIdentifier1Col, dtHasIdentifier2Col, dtHasIdentifier3Col, dtHasIdentifier4Col, dtHasIdentifier5Col);
							this.AssignIdentifierCaption(loopbackFileInfo, matchedPair.Measurement2Identifiers);
							matchedPair.DestinationFile2.Add(Convert.ToString(row[WAVELENGTH]), loopbackFileInfo);
						}
					}
					else
					{
						// Unidirectional rows are routed by their direction label and stored under
						// an empty key.
						var currentDirection = this.GetDirEnumFromString(Convert.ToString(row[DIRECTION]));
						if (currentDirection == MeasurementDirection.AB)
						{
							var loopbackFileInfo = this.FillLoopbackFileInfo(row, dtHasIdentifier1Col, dtHasIdentifier2Col, dtHasIdentifier3Col, dtHasIdentifier4Col, dtHasIdentifier5Col);
							this.AssignIdentifierCaption(loopbackFileInfo, matchedPair.Measurement1Identifiers);
							matchedPair.DestinationFile1.Add("" , loopbackFileInfo);
						}
						else if (currentDirection == MeasurementDirection.BA)
						{
							var loopbackFileInfo = this.FillLoopbackFileInfo(row, dtHasIdentifier1Col, dtHasIdentifier2Col, dtHasIdentifier3Col, dtHasIdentifier4Col, dtHasIdentifier5Col);
							this.AssignIdentifierCaption(loopbackFileInfo, matchedPair.Measurement2Identifiers);
							matchedPair.DestinationFile2.Add("" , loopbackFileInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// New documentation takes all five captions from the global settings. Other documentation
		/// takes them from the given measurement's identifiers, so each file carries its own
		/// measurement's captions.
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

		public bool IsUserInputRequiredToComplete { get; set; }

		public event EventHandler NextSupportedChanged;

		/// <summary>
		/// Both navigation directions start enabled.
		/// </summary>
		public bool PreviousSupported { get; set; } = true;

		public bool NextSupported { get; set; } = true;

		public bool IsActiveStep { get; set; }

		public bool ResetNextSupportedIfPreviousStepSelected { get; set; }

		public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

		public void ReleaseResources()
		{
		}

		public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

		#region IStep Members

		public bool DisplayLabelForLink2Selection { get; set; }

		public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

		#endregion
		#endregion

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base class
		/// release the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the grid fills panel1 below the folder panel inside the group box. The
		/// grid has two fixed header rows, which FillDataInGrid uses by writing captions into row
		/// 1. The folder text box is disabled, so it only displays the path.
		/// </summary>
		private void InitializeComponent()
		{
			this.flexGrid = new ExtendedGrid();
			this.grpBoxOverview = new GroupBox();
			this.pnlFolderPath = new Panel();
			this.txtFolderPath = new TextBox();
			this.lblFolderPath = new Label();
			this.panel1 = new Panel();
			((ISupportInitialize)this.flexGrid).BeginInit();
			this.grpBoxOverview.SuspendLayout();
			this.pnlFolderPath.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flexGrid
			// 
			this.flexGrid.AllowDragging = AllowDraggingEnum.None;
			this.flexGrid.AllowResizing = AllowResizingEnum.None;
			this.flexGrid.ColumnInfo = "10,0,0,0,0,85,Columns:";
			this.flexGrid.Cursor = Cursors.Default;
			this.flexGrid.Dock = DockStyle.Fill;
			this.flexGrid.DropMode = DropModeEnum.Manual;
			this.flexGrid.ExtendLastCol = true;
			this.flexGrid.Location = new Point(0, 0);
			this.flexGrid.Name = "flexGrid";
			this.flexGrid.Padding = new Padding(5);
			this.flexGrid.Rows.Count = 2;
			this.flexGrid.Rows.DefaultSize = 17;
			this.flexGrid.Rows.Fixed = 2;
			this.flexGrid.ShowCellLabels = true;
			this.flexGrid.ShowThemedHeaders = ShowThemedHeadersEnum.Columns;
			this.flexGrid.Size = new Size(364, 187);
			this.flexGrid.TabIndex = 7;
			// 
			// grpBoxOverview
			// 
			this.grpBoxOverview.Controls.Add(this.panel1);
			this.grpBoxOverview.Controls.Add(this.pnlFolderPath);
			this.grpBoxOverview.Dock = DockStyle.Fill;
			this.grpBoxOverview.Location = new Point(0, 0);
			this.grpBoxOverview.Name = "grpBoxOverview";
			this.grpBoxOverview.Padding = new Padding(5);
			this.grpBoxOverview.Size = new Size(374, 243);
			this.grpBoxOverview.TabIndex = 8;
			this.grpBoxOverview.TabStop = false;
			this.grpBoxOverview.Text = "groupBox1";
			// 
			// pnlFolderPath
			// 
			this.pnlFolderPath.Controls.Add(this.txtFolderPath);
			this.pnlFolderPath.Controls.Add(this.lblFolderPath);
			this.pnlFolderPath.Dock = DockStyle.Top;
			this.pnlFolderPath.Location = new Point(5, 18);
			this.pnlFolderPath.Name = "pnlFolderPath";
			this.pnlFolderPath.Size = new Size(364, 33);
			this.pnlFolderPath.TabIndex = 8;
			// 
			// txtFolderPath
			// 
			this.txtFolderPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtFolderPath.Enabled = false;
			this.txtFolderPath.Location = new Point(135, 6);
			this.txtFolderPath.Name = "txtFolderPath";
			this.txtFolderPath.Size = new Size(228, 20);
			this.txtFolderPath.TabIndex = 1;
			// 
			// lblFolderPath
			// 
			this.lblFolderPath.AutoSize = true;
			this.lblFolderPath.Location = new Point(3, 10);
			this.lblFolderPath.Name = "lblFolderPath";
			this.lblFolderPath.Size = new Size(35, 13);
			this.lblFolderPath.TabIndex = 0;
			this.lblFolderPath.Text = "label1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.flexGrid);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(5, 51);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(364, 187);
			this.panel1.TabIndex = 9;
			// 
			// OverviewMultiMeasurements
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grpBoxOverview);
			this.Name = "Overview";
			this.Size = new Size(374, 243);
			((ISupportInitialize)this.flexGrid).EndInit();
			this.grpBoxOverview.ResumeLayout(false);
			this.pnlFolderPath.ResumeLayout(false);
			this.pnlFolderPath.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
