/*
 * Adds iOLM result columns to the browser's data table, fills them for one measurement file and
 * lays out their grid columns. AddIolmColumnsToDataSource creates the string columns if they are
 * absent. FillIolmSpecficData then fills one DataRow from a MeasurementFile, joining
 * per-wavelength link values and per-wavelength element minima and maxima with "|", with
 * FilliOlmLossRefValues grouping the values, GetiOlmMinMaxValues reducing them and
 * UpdateLinkLength converting the unit. Every write first checks that dbECTable has the column, so
 * a table missing some columns is tolerated. DesignDataGridForIolmColumns and
 * DesignDataGridForFastTestColumns set grid captions and layout, with the Min/Max labels placed in
 * grid row 1.
 */
using C1.Win.C1FlexGrid;
using Ionic.Zip;
using Ralsanex.FastReporter.Common.Enums;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.TransferObjects;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.FastReporter.ElvoNix.UI;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
	public partial class ElvoNixBrowser : UserControl
	{
		private IPrecisionService ipcs;

		private ToolStripMenuItem objnewToolStrpItem;

		private int ecStartRowNo;

		private bool isColFilterOn;

		private int ecTotalRowCount;

		private int ecCurrentPage;

		private int ecTotalPages;

		private BaseFilter baseFilter;

		private readonly ContextMenuStrip objElvoNixMeniStrip;

		private readonly ECBrowserContextMenu objContextMenu;

		private bool controlPressed;

		private int paintFrozen;

		/// <summary>
		/// Windows message number for WM_SETREDRAW, which switches a window's redrawing off or on
		/// when sent through SendMessage.
		/// </summary>
		private const int WM_SETREDRAW = 11;

		private IContainer components;

		private Panel pnlControlPanel;

		private ContextMenuStrip objGridMeniStrip;

		private TableLayoutPanel mainTableLayout;

		private Panel pnlNavigationPanel;

		private Label lblLastPage;

		private Label lblPage;

		private Button btnRefresh;

		private Button btnPrevious;

		private Button btnEnd;

		private Button btnNext;

		private Button btnStart;

		private ComboBox cmbDispayRows;

		private Label lblRecords;

		private PictureBox pictureBox1;

		private SplitContainer splitContainer1;

		private Panel pnlDorlerexBrowserGrid;

		private CheckBox chkSelectAll;

		private FilterOnColumn filterOnColumnCtr;

		internal ExtendedGrid grdElvoNixTable;

		private Button button2;

		private ComboBox cmbSelectMeasurementFilter;

		private Button button3;

		private Label label5;

		private Button btnSelect;

		private Panel pnlMeasurementTypeFilter;

		private Label lblNumberoftestSelected;

		private Label lblhiddenMeasurements;

		private Button btnSelectMatching;

		private Panel pnlButtons;

		private GroupBox groupBox1;

		private ComboBox cmbCurrentPage;

		private Label lblAutoRefresh;

		private LinkLabel linkAutoRefresh;

		private Panel panel1;

		private Panel flowLayoutPanel1;

		private Panel panel2;

		private TableLayoutPanel topTableLayout;

		private GroupBox grpDisplayFilter;

		private Panel flpDisplayInformation;

		private Panel panel3;

		private PresentationControls.CheckBoxComboBox cmbGetMeasurementFilter;

		private Label label2;

		private ComboBox cmbReportOn;

		private Panel pnlDateRange;

		private DateTimePicker dtFrom;

		private Label label4;

		private DateTimePicker dtTo;

		private Panel pnlApplyButton;

		private Button btnApply;

		private Button btnShowHide;

		private Button btnFilter;

		private Label label1;

		private Panel panel4;

		private Label label6;

		private ComboBox cmbDisplayView;

		private PresentationControls.CheckBoxComboBox cmbBusinessUnit;

		private Label label7;

		private Label label3;

		/// <summary>
		/// Lays out the grid columns for iOLM data; each block only runs if the grid already has
		/// that column, so it can be called whatever subset of columns is bound.
		/// </summary>
		private void DesignDataGridForIolmColumns()
		{
			// The resource strings are read once and shared by all Min and Max columns below.
			string strMin = Resources.Min;
			string strMax = Resources.Max;
			// The four link-level columns get the common layout from SetDesignForColumns, while
			// the ten element columns below are laid out inline.
			SetDesignForColumns("LinkLoss");
			SetDesignForColumns("LinkLength");
			SetDesignForColumns("LinkORL");
			SetDesignForColumns("ElementsCount");
			// For each element column: grid row 1 of the column gets the Min or Max label, the
			// column is locked against editing and dragging, its caption comes from resources, and
			// its width is fixed at 100.
			if (grdElvoNixTable.Cols.Contains("ElementSpliceLossMin"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementSpliceLossMin"].Index] = strMin;
				grdElvoNixTable.Cols["ElementSpliceLossMin"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementSpliceLossMin"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementSpliceLossMin"].Caption = GetColStringsFromResourcs("ElementSpliceLossMin");
				grdElvoNixTable.Cols["ElementSpliceLossMin"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementSpliceLossMax"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementSpliceLossMax"].Index] = strMax;
				grdElvoNixTable.Cols["ElementSpliceLossMax"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementSpliceLossMax"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementSpliceLossMax"].Caption = GetColStringsFromResourcs("ElementSpliceLossMax");
				grdElvoNixTable.Cols["ElementSpliceLossMax"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementConnectorLossMin"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementConnectorLossMin"].Index] = strMin;
				grdElvoNixTable.Cols["ElementConnectorLossMin"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementConnectorLossMin"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementConnectorLossMin"].Caption = GetColStringsFromResourcs("ElementConnectorLossMin");
				grdElvoNixTable.Cols["ElementConnectorLossMin"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementConnectorLossMax"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementConnectorLossMax"].Index] = strMax;
				grdElvoNixTable.Cols["ElementConnectorLossMax"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementConnectorLossMax"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementConnectorLossMax"].Caption = GetColStringsFromResourcs("ElementConnectorLossMax");
				grdElvoNixTable.Cols["ElementConnectorLossMax"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementConnectorReflMin"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementConnectorReflMin"].Index] = strMin;
				grdElvoNixTable.Cols["ElementConnectorReflMin"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementConnectorReflMin"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementConnectorReflMin"].Caption = GetColStringsFromResourcs("ElementConnectorReflMin");
				grdElvoNixTable.Cols["ElementConnectorReflMin"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementConnectorReflMax"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementConnectorReflMax"].Index] = strMax;
				grdElvoNixTable.Cols["ElementConnectorReflMax"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementConnectorReflMax"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementConnectorReflMax"].Caption = GetColStringsFromResourcs("ElementConnectorReflMax");
				grdElvoNixTable.Cols["ElementConnectorReflMax"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementSplitterLossMin"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementSplitterLossMin"].Index] = strMin;
				grdElvoNixTable.Cols["ElementSplitterLossMin"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementSplitterLossMin"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementSplitterLossMin"].Caption = GetColStringsFromResourcs("ElementSplitterLossMin");
				grdElvoNixTable.Cols["ElementSplitterLossMin"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementSplitterLossMax"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementSplitterLossMax"].Index] = strMax;
				grdElvoNixTable.Cols["ElementSplitterLossMax"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementSplitterLossMax"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementSplitterLossMax"].Caption = GetColStringsFromResourcs("ElementSplitterLossMax");
				grdElvoNixTable.Cols["ElementSplitterLossMax"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementSplitterReflMin"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementSplitterReflMin"].Index] = strMin;
				grdElvoNixTable.Cols["ElementSplitterReflMin"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementSplitterReflMin"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementSplitterReflMin"].Caption = GetColStringsFromResourcs("ElementSplitterReflMin");
				grdElvoNixTable.Cols["ElementSplitterReflMin"].WidthDisplay = 100;
			}
			if (grdElvoNixTable.Cols.Contains("ElementSplitterReflMax"))
			{
				grdElvoNixTable[1, grdElvoNixTable.Cols["ElementSplitterReflMax"].Index] = strMax;
				grdElvoNixTable.Cols["ElementSplitterReflMax"].AllowEditing = false;
				grdElvoNixTable.Cols["ElementSplitterReflMax"].AllowDragging = false;
				grdElvoNixTable.Cols["ElementSplitterReflMax"].Caption = GetColStringsFromResourcs("ElementSplitterReflMax");
				grdElvoNixTable.Cols["ElementSplitterReflMax"].WidthDisplay = 100;
			}
		}

		/// <summary>
		/// User32 SendMessage import with int wParam and lParam, matching the WM_SETREDRAW constant
		/// above.
		/// </summary>
		[DllImport("User32", ExactSpelling = false)]
		private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		/// <summary>
		/// Adds sixteen iOLM columns, all typed string, to dbECTable. Each add is guarded by
		/// Contains, so calling this again on the same table adds nothing and avoids the
		/// duplicate-name exception DataColumnCollection.Add raises.
		/// </summary>
		private void AddIolmColumnsToDataSource()
		{
			if (!dbECTable.Columns.Contains("P/F"))
			{
				dbECTable.Columns.Add(GetECDataColumns("P/F", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("Wavelength"))
			{
				dbECTable.Columns.Add(GetECDataColumns("Wavelength", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("LinkLoss"))
			{
				dbECTable.Columns.Add(GetECDataColumns("LinkLoss", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("LinkLength"))
			{
				dbECTable.Columns.Add(GetECDataColumns("LinkLength", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("LinkORL"))
			{
				dbECTable.Columns.Add(GetECDataColumns("LinkORL", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementsCount"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementsCount", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementSpliceLossMin"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementSpliceLossMin", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementSpliceLossMax"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementSpliceLossMax", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementConnectorLossMin"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementConnectorLossMin", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementConnectorLossMax"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementConnectorLossMax", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementConnectorReflMin"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementConnectorReflMin", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementConnectorReflMax"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementConnectorReflMax", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementSplitterLossMin"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementSplitterLossMin", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementSplitterLossMax"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementSplitterLossMax", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementSplitterReflMin"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementSplitterReflMin", typeof(string)));
			}
			if (!dbECTable.Columns.Contains("ElementSplitterReflMax"))
			{
				dbECTable.Columns.Add(GetECDataColumns("ElementSplitterReflMax", typeof(string)));
			}
		}

		/// <summary>
		/// Fills the iOLM columns of one row from a measurement file. Global status, link values
		/// and element extremes are handled in three independent blocks, and each field is written
		/// only if dbECTable has that column.
		/// </summary>
		private void FillIolmSpecficData(MeasurementFile measureFile, DataRow dr)
		{
			// Only the first global status entry feeds P/F; the Global Pass/Fail Status column is
			// updated only when a status list is present and non-empty.
			if (measureFile.iolm_global_status != null && measureFile.iolm_global_status.Count > 0)
			{
				if (dbECTable.Columns.Contains("P/F"))
				{
					UpdateField(dr, "P/F", measureFile.iolm_global_status[0].GLOBAL_STATUS);
				}
				if (dbECTable.Columns.Contains("Global Pass/Fail Status"))
				{
					UpdateGlobalStatusField(dr);
				}
			}
			// Maps each wavelength to its formatted LinkLoss and LinkORL strings, built from the
			// link details.
			Dictionary<string, Dictionary<string, string>> dicModuleValues = new Dictionary<string, Dictionary<string, string>>();
			if (measureFile.iolm_link_details != null && measureFile.iolm_link_details.Count > 0)
			{
				foreach (IolmLinkDetail item in measureFile.iolm_link_details)
				{
					// Details with an empty wavelength are skipped. For a repeated wavelength both
					// keys already exist, so only the first detail for that wavelength counts.
					if (!string.IsNullOrEmpty(item.WAVLENGTH))
					{
						if (dicModuleValues.ContainsKey(item.WAVLENGTH))
						{
							if (!dicModuleValues[item.WAVLENGTH].ContainsKey("LinkLoss"))
							{
                                // Values are formatted with three decimals, for example 0.25
                                // becomes "0.250".
                                dicModuleValues[item.WAVLENGTH].Add("LinkLoss", GetDoubleFormatValue(item.LINK_LOSS).ToString("F" + 3.ToString()));
							}
							if (!dicModuleValues[item.WAVLENGTH].ContainsKey("LinkORL"))
							{
								dicModuleValues[item.WAVLENGTH].Add("LinkORL", GetDoubleFormatValue(item.LINK_ORL).ToString("F" + 3.ToString()));
							}
						}
						else
						{
							Dictionary<string, string> dicIolmLosOrl = new Dictionary<string, string>
							{
								{
									"LinkLoss",
									GetDoubleFormatValue(item.LINK_LOSS).ToString("F" + 3.ToString())
								},
								{
									"LinkORL",
									GetDoubleFormatValue(item.LINK_ORL).ToString("F" + 3.ToString())
								}
							};
							dicModuleValues.Add(item.WAVLENGTH, dicIolmLosOrl);
						}
					}
				}
				string strWavelength = string.Empty;
				string strLinkLoss = string.Empty;
				string strLinkOrl = string.Empty;
				// All three strings are built in one pass over the same dictionary, so position n
				// in Wavelength, LinkLoss and LinkORL belongs to the same wavelength. Example:
				// 1310 with loss 0.25 and ORL 45.1, then 1550 with loss 0.2 and ORL 50, gives
				// "1310|1550", "0.250|0.200" and "45.100|50.000".
				foreach (KeyValuePair<string, Dictionary<string, string>> wavelengthEntry in dicModuleValues)
				{
					if (string.IsNullOrEmpty(strWavelength))
					{
						strWavelength = wavelengthEntry.Key;
					}
					else
					{
						strWavelength = strWavelength + "|" + wavelengthEntry.Key;
					}
					if (string.IsNullOrEmpty(strLinkLoss))
					{
						strLinkLoss = wavelengthEntry.Value["LinkLoss"];
					}
					else
					{
						strLinkLoss = strLinkLoss + "|" + wavelengthEntry.Value["LinkLoss"];
					}
					if (string.IsNullOrEmpty(strLinkOrl))
					{
						strLinkOrl = wavelengthEntry.Value["LinkORL"];
					}
					else
					{
						strLinkOrl = strLinkOrl + "|" + wavelengthEntry.Value["LinkORL"];
					}
				}
				if (dbECTable.Columns.Contains("Wavelength"))
				{
					dr["Wavelength"] = strWavelength;
				}
				if (dbECTable.Columns.Contains("LinkLoss"))
				{
					dr["LinkLoss"] = strLinkLoss;
				}
				// Link length is written only when link details exist, because this call sits
				// inside the link-details block.
				UpdateLinkLength(measureFile, dr);
				if (dbECTable.Columns.Contains("LinkORL"))
				{
					dr["LinkORL"] = strLinkOrl;
				}
				if (dbECTable.Columns.Contains("ElementsCount"))
				{
					// Counts every element entry, including those that the loops below skip for
					// having no wavelength.
					dr["ElementsCount"] = measureFile.iolm_element_details != null ? measureFile.iolm_element_details.Count : 0;
				}
			}
			// One wavelength-to-values map per element measure. Splice contributes only loss,
			// while connectors and splitters contribute loss and reflectance.
			Dictionary<string, List<double>> dicSpliceLoss = new Dictionary<string, List<double>>();
			Dictionary<string, List<double>> dicConnectorLoss = new Dictionary<string, List<double>>();
			Dictionary<string, List<double>> dicConnectorRefl = new Dictionary<string, List<double>>();
			Dictionary<string, List<double>> dicSplitterLoss = new Dictionary<string, List<double>>();
			Dictionary<string, List<double>> dicSplitterRefl = new Dictionary<string, List<double>>();
			if (measureFile.iolm_element_details != null && measureFile.iolm_element_details.Count > 0)
			{
				foreach (IolmElementDetail element in measureFile.iolm_element_details)
				{
					if (!string.IsNullOrEmpty(element.WAVELENGTH_ELEMENT_EXT))
					{
						// Splice and Connector must match exactly, but any type containing
						// "Splitter" counts as a splitter. The null check is needed only there,
						// since == accepts null and Contains does not.
						if (element.TYPE == "Splice")
						{
							FilliOlmLossRefValues(dicSpliceLoss, element.WAVELENGTH_ELEMENT_EXT, element.LOSS);
						}
						if (element.TYPE == "Connector")
						{
							FilliOlmLossRefValues(dicConnectorLoss, element.WAVELENGTH_ELEMENT_EXT, element.LOSS);
							FilliOlmLossRefValues(dicConnectorRefl, element.WAVELENGTH_ELEMENT_EXT, element.REFLECTANCE);
						}
						if (element.TYPE != null && element.TYPE.Contains("Splitter"))
						{
							FilliOlmLossRefValues(dicSplitterLoss, element.WAVELENGTH_ELEMENT_EXT, element.LOSS);
							FilliOlmLossRefValues(dicSplitterRefl, element.WAVELENGTH_ELEMENT_EXT, element.REFLECTANCE);
						}
					}
				}
			}
			// Losses are formatted with three decimals and reflectances with one. These run even
			// without element data, in which case the columns receive empty strings.
			GetiOlmMinMaxValues(dicSpliceLoss, out string strSpliceLossMinValue, out string strSpliceLossMaxValue, 3);
			GetiOlmMinMaxValues(dicConnectorLoss, out string strConnectorLossMinValue, out string strConnectorLossMaxValue, 3);
			GetiOlmMinMaxValues(dicConnectorRefl, out string strConnectorReflMinValue, out string strConnectorReflMaxValue, 1);
			GetiOlmMinMaxValues(dicSplitterLoss, out string strSplitterLossMinValue, out string strSplitterLossMaxValue, 3);
			GetiOlmMinMaxValues(dicSplitterRefl, out string strSplitterReflMinValue, out string strSplitterReflMaxValue, 1);
			if (dbECTable.Columns.Contains("ElementSpliceLossMin"))
			{
				dr["ElementSpliceLossMin"] = strSpliceLossMinValue;
			}
			if (dbECTable.Columns.Contains("ElementSpliceLossMax"))
			{
				dr["ElementSpliceLossMax"] = strSpliceLossMaxValue;
			}
			if (dbECTable.Columns.Contains("ElementConnectorLossMin"))
			{
				dr["ElementConnectorLossMin"] = strConnectorLossMinValue;
			}
			if (dbECTable.Columns.Contains("ElementConnectorLossMax"))
			{
				dr["ElementConnectorLossMax"] = strConnectorLossMaxValue;
			}
			if (dbECTable.Columns.Contains("ElementConnectorReflMin"))
			{
				dr["ElementConnectorReflMin"] = strConnectorReflMinValue;
			}
			if (dbECTable.Columns.Contains("ElementConnectorReflMax"))
			{
				dr["ElementConnectorReflMax"] = strConnectorReflMaxValue;
			}
			if (dbECTable.Columns.Contains("ElementSplitterLossMin"))
			{
				dr["ElementSplitterLossMin"] = strSplitterLossMinValue;
			}
			if (dbECTable.Columns.Contains("ElementSplitterLossMax"))
			{
				dr["ElementSplitterLossMax"] = strSplitterLossMaxValue;
			}
			if (dbECTable.Columns.Contains("ElementSplitterReflMin"))
			{
				dr["ElementSplitterReflMin"] = strSplitterReflMinValue;
			}
			if (dbECTable.Columns.Contains("ElementSplitterReflMax"))
			{
				dr["ElementSplitterReflMax"] = strSplitterReflMaxValue;
			}
		}

		/// <summary>
		/// Appends a parsed value to the list for its wavelength. Empty values are dropped, so a
		/// wavelength key is only created together with its first value and a list in the map is
		/// never empty.
		/// </summary>
		private void FilliOlmLossRefValues(Dictionary<string, List<double>> lossRefDic, string strWavelength, string value)
		{
			if (lossRefDic.ContainsKey(strWavelength))
			{
				if (!string.IsNullOrEmpty(value))
				{
					lossRefDic[strWavelength].Add(GetDoubleFormatValue(value));
				}
			}
			else if (!string.IsNullOrEmpty(value))
			{
				List<double> list = new List<double>();
				list.Add(GetDoubleFormatValue(value));
				lossRefDic.Add(strWavelength, list);
			}
		}

		/// <summary>
		/// Reduces each wavelength's values to their minimum and maximum, joining them with "|" in
		/// the dictionary's order. Example: splice losses 1310 → [0.12, 0.05] and 1550 → [0.08]
		/// with 3 digits give min "0.050|0.080" and max "0.120|0.080".
		/// </summary>
		private void GetiOlmMinMaxValues(Dictionary<string, List<double>> iolmDic, out string strMinValue, out string strMaxValue, int significantDigit)
		{
			strMinValue = string.Empty;
			strMaxValue = string.Empty;
			foreach (KeyValuePair<string, List<double>> item in iolmDic)
			{
				// Sorts the caller's list in place, so after the sort the first item is the
				// minimum and the last is the maximum.
				item.Value.Sort();
				// An empty accumulated string marks the first entry, which gets no leading
				// separator.
				if (string.IsNullOrEmpty(strMinValue))
				{
					if (item.Value.Count > 0)
					{
						strMinValue = item.Value[0].ToString("F" + significantDigit.ToString());
					}
				}
				else if (item.Value.Count > 0)
				{
					strMinValue = strMinValue + "|" + item.Value[0].ToString("F" + significantDigit.ToString());
				}
				if (string.IsNullOrEmpty(strMaxValue))
				{
					// The clamp to 0 keeps the index non-negative. Lists built by
					// FilliOlmLossRefValues always hold at least one value.
					int lastIndex = item.Value.Count - 1;
					if (lastIndex < 0)
					{
						lastIndex = 0;
					}
					strMaxValue = item.Value[lastIndex].ToString("F" + significantDigit.ToString());
				}
				else
				{
					int lastIndex = item.Value.Count - 1;
					if (lastIndex < 0)
					{
						lastIndex = 0;
					}
					strMaxValue = strMaxValue + "|" + item.Value[lastIndex].ToString("F" + significantDigit.ToString());
				}
			}
		}

		/// <summary>
		/// Writes only the first link-length entry, parsed as metres and converted to the distance
		/// unit set in the application settings.
		/// </summary>
		private void UpdateLinkLength(MeasurementFile measureFile, DataRow dr)
		{
            if (dbECTable.Columns.Contains("LinkLength") && measureFile.iolm_link_length != null && measureFile.iolm_link_length.Count > 0)
			{
				Unit distanceUnit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
				double result = double.NaN;
				// If parsing fails, TryParse sets result to 0 and overrides the NaN initial value,
				// so the cell then holds 0.
				double.TryParse(measureFile.iolm_link_length[0].LINK_LENGTH, out result);
				// Rounded to four decimals with Math.Round's default to-even rule, for example a
				// converted 1.23456789 is stored as 1.2346.
				dr["LinkLength"] = Math.Round(Ralsanex.Kernos.Convert.ToUnit(result, Unit.m, distanceUnit), 4);
			}
		}

		/// <summary>
		/// Applies the shared column layout to the six fast-test result columns.
		/// </summary>
		private void DesignDataGridForFastTestColumns()
		{
			SetDesignForColumns("LossAToB");
			SetDesignForColumns("LossBToA");
			SetDesignForColumns("LossAverage");
			SetDesignForColumns("ORLA");
			SetDesignForColumns("ORLB");
			SetDesignForColumns("Length");
		}
	}
}
