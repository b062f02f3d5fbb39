using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Resources = Ralsanex.FastReporter.ProbePlug.Properties.Resources;

namespace Ralsanex.FastReporter.ProbePlug.UI.Pages
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	public class ProbeSummaryPage : TabPage, ITabPage
	{
		private static IFastReporterServicesProvider fastReporterHaServices;
		private BaseGrid grdResults;
		private BaseGrid grdTestParameter;
		private BaseGrid grdTestSettings;
		private Label lblProbe;
		private TableLayoutPanel tabLayoutPanel;

		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;
		
		private readonly GroupCollection resultsGroupList = new GroupCollection();
		private Groups resultsGroups;
		private Group resultsGroup;
		
		private readonly GroupCollection testParameterGroupList = new GroupCollection();
		private Groups testParameterGroups;
		private Group testParameterGroup;
		
		private readonly GroupCollection testSettingsGroupList = new GroupCollection();
		private Groups testSettingsGroups;
		private Group testSettingsGroup;
		
		public bool IsUpdateRequired { get; set; } = true;

		public ProbeSummaryPage()
		{
			Name = @"Summary";
			InitializeComponent();
			fastReporterHaServices = ServiceRepository.FastReporterHaService;
			InitTabPage();
			DpiSettings dpiSettings = new DpiSettings();
			dpiSettings.GetControlSettings(this);
			dpiSettings.SetControlSettings(this);
		}

		public ProbeSummaryPage(System.ComponentModel.IContainer container) : this()
		{
			container.Add(this);
		}

		private void InitializeComponent()
		{
			this.grdResults = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
			this.grdTestParameter = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
			this.grdTestSettings = new Ralsanex.FastReporter.Common.UI.Controls.BaseGrid();
			this.lblProbe = new System.Windows.Forms.Label();
			this.tabLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			// 
			// grdResults
			// 
			this.grdResults.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.EditGridColumns.None;
			this.grdResults.EditNotAllowedMessage = "Edit operation is not Allowed";
			this.grdResults.Font = new System.Drawing.Font("Tahoma", 8F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grdResults.Location = new System.Drawing.Point(11, 35);
			this.grdResults.Name = "grdResults";
			this.grdResults.PrefixForValidationMessage = "";
			this.grdResults.ShowNotAllowedMessage = true;
			this.grdResults.Size = new System.Drawing.Size(230, 128);
			this.grdResults.TabIndex = 3;
			this.grdResults.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.Green;
			this.grdResults.OutOfRangeMessage = "";
			// 
			// grdTestParameter
			// 
			this.grdTestParameter.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.EditGridColumns.None;
			this.grdTestParameter.EditNotAllowedMessage = "Edit operation is not Allowed";
			this.grdTestParameter.Font = new System.Drawing.Font("Tahoma", 8F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grdTestParameter.Location = new System.Drawing.Point(253, 35);
			this.grdTestParameter.Name = "grdTestParameter";
			this.grdTestParameter.PrefixForValidationMessage = "";
			this.grdTestParameter.ShowNotAllowedMessage = true;
			this.grdTestParameter.Size = new System.Drawing.Size(300, 128);
			this.grdTestParameter.TabIndex = 2;
			this.grdTestParameter.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.Normal;
			this.grdTestParameter.OutOfRangeMessage = "";
			// 
			// grdTestSettings
			// 
			this.grdTestSettings.AllowedMeasurementEdit = Ralsanex.FastReporter.Common.UI.Controls.EditGridColumns.None;
			this.grdTestSettings.EditNotAllowedMessage = "Edit operation is not Allowed";
			this.grdTestSettings.Font = new System.Drawing.Font("Tahoma", 8F, 
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grdTestSettings.Location = new System.Drawing.Point(565, 35);
			this.grdTestSettings.Name = "grdTestSettings";
			this.grdTestSettings.PrefixForValidationMessage = "";
			this.grdTestSettings.ShowNotAllowedMessage = true;
			this.grdTestSettings.Size = new System.Drawing.Size(230, 128);
			this.grdTestSettings.TabIndex = 1;
			this.grdTestSettings.PassColorStyle = Ralsanex.FastReporter.Common.UI.Controls.ColorStyle.Normal;
			this.grdTestSettings.OutOfRangeMessage = "";
			// 
			// lblProbe
			// 
			this.lblProbe.Font = new System.Drawing.Font("Tahoma", 8F,
				((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
			this.lblProbe.Location = new System.Drawing.Point(9, 5);
			this.lblProbe.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.lblProbe.Name = "lblProbe";
			this.lblProbe.Size = new System.Drawing.Size(100, 23);
			this.lblProbe.TabIndex = 0;
			this.lblProbe.Text = "FIP";
			// 
			// tabLayoutPanel
			// 
			this.tabLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tabLayoutPanel.Name = "tabLayoutPanel";
			this.tabLayoutPanel.Size = new System.Drawing.Size(795, 223);
			this.tabLayoutPanel.TabIndex = 4;
			// 
			// Controls
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.lblProbe);
			this.Controls.Add(this.grdTestSettings);
			this.Controls.Add(this.grdTestParameter);
			this.Controls.Add(this.grdResults);
			this.Controls.Add(this.tabLayoutPanel);
			this.Size = new System.Drawing.Size(685, 240);
			this.Text = Resources.Summary;
			this.UseVisualStyleBackColor = true;
			this.ResumeLayout(false);
		}

		#region Initialize Tab Page

		private void InitTabPage()
		{
			const Int32 defaultColumn = 6;
			
			CreateTestResultsList();
			grdResults.SetData(resultsGroups, defaultColumn, false, false);
			
			CreateTestParametersList();
			grdTestParameter.SetData(testParameterGroups, defaultColumn, false, false);
			CreateTestSettingList();
			grdTestSettings.SetData(testSettingsGroups, defaultColumn, false, false);
			ManageGridColumns();
		}

		private void ManageGridColumns()
		{
			grdResults.SetColumnWidth(0, grdResults.Width / 2);
			grdTestSettings.SetColumnWidth(0, grdTestSettings.Width / 2);
		}

        // Create a list containing all groups for TestResults column
        private void CreateTestResultsList()
		{
			var field = new FieldCollection();
			const Int32 fieldCount = 5;
			for (Int32 count = 0; count < fieldCount; count++)
			{
				var newField = new Field(string.Empty, " ", DBNull.Value);
				newField.IsReadOnly = true;
				field.Add(newField);
			}

			resultsGroup = new Group(Resources.Results, field);
			resultsGroupList.Add(resultsGroup);
			resultsGroups = new Groups(Resources.Results, resultsGroupList);
		}

        // Create a list containing all groups for TestParameter column
        private void CreateTestParametersList()
		{
			var field = new FieldCollection();
			const Int32 fieldCount = 5;
			for (var count = 0; count < fieldCount; count++)
			{
				var newField = new Field(string.Empty, " ", DBNull.Value);
				newField.IsReadOnly = true;
				field.Add(newField);
			}

			testParameterGroup = new Group(Common.Properties.Resources.TestParameter, field);
			testParameterGroupList.Add(testParameterGroup);
			testParameterGroups = new Groups(Common.Properties.Resources.TestParameter, testParameterGroupList);
		}

        // Create a list containing all groups for TestSettings column
        private void CreateTestSettingList()
		{
			var field = new FieldCollection();
			const Int32 fieldCount = 5;
			for (var count = 0; count < fieldCount; count++)
			{
				var newField = new Field(string.Empty, " ", DBNull.Value);
				newField.IsReadOnly = true;
				field.Add(newField);
			}

			testSettingsGroup = new Group(Resources.TestSettings, field);
			testSettingsGroupList.Add(testSettingsGroup);
			testSettingsGroups = new Groups(Resources.TestSettings, testSettingsGroupList);
		}

		#endregion

		#region Build Summary Information

		private void BuildSummaryInfo(List<IMeasurement> measurements)
		{
			FillSummaryGroups(measurements, resultsGroupList, testParameterGroupList, testSettingsGroupList);
			resultsGroups = new Groups(Resources.Results, resultsGroupList);
			testParameterGroups = new Groups(Common.Properties.Resources.TestParameter, testParameterGroupList);
			testSettingsGroups = new Groups(Resources.TestSettings, testSettingsGroupList);
			SetDataSource(resultsGroups, testParameterGroups, testSettingsGroups);
			ManageGridColumns();
		}

		private void SetDataSource(Groups resultsGroup, Groups testParameterGroup, Groups testSettingsGroup)
		{
			var isSortingRequired = false;
			var showGroupName = false;
			const Int32 rowCount = 6;
			
			grdResults.SetData(resultsGroup, rowCount, isSortingRequired, showGroupName);
			grdTestParameter.SetData(testParameterGroup, rowCount, isSortingRequired, showGroupName);
			grdTestSettings.SetData(testSettingsGroup, rowCount, isSortingRequired, showGroupName);
		}

		private void FillSummaryGroups(List<IMeasurement> measurements, GroupCollection resultsGroupList, GroupCollection testParameterGroupList, GroupCollection testSettingsGroupList)
		{
			foreach (var measurement in measurements)
			{
				if (measurement.MeasurementType != "FIP") continue;
				if (measurement.MeasurementData == null || measurement.MeasurementData["ProbeSummaryPage"] == null) continue;
				
				resultsGroupList.Add(measurement.MeasurementData["ProbeSummaryPage"].GroupsList[Resources.Results]);
				testParameterGroupList.Add(measurement.MeasurementData["ProbeSummaryPage"].GroupsList[Common.Properties.Resources.TestParameter]);
				testSettingsGroupList.Add(measurement.MeasurementData["ProbeSummaryPage"].GroupsList[Common.Properties.Resources.TestSettings]);
			}
		}
		#endregion

	
		#region ITabPage Implementation

		public string TabPageId => "ProbeSummaryPage";

		public Int32 TabPagePosition => 1;

		public void UpdateTabPage(List<IMeasurement> measurements)
		{
			Update();
			
			resultsGroupList.Clear();
			testParameterGroupList.Clear();
			testSettingsGroupList.Clear();
			
			BuildSummaryInfo(measurements);
			IsUpdateRequired = false;
		}

		#endregion


		#region Getter & Setter

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Ralsanex.FastReporter.ProbePlug.UI.Pages.ProbeSummaryPage", typeof(ProbeSummaryPage).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Point GrdResults_Location
		{
			get
			{
				return ((System.Drawing.Point)(ResourceManager.GetObject("GrdResults.Location", resourceCulture)));
			}
		}

		internal static System.Drawing.Size GrdResults_Size
		{
			get
			{
				return ((System.Drawing.Size)(ResourceManager.GetObject("GrdResults.Size", resourceCulture)));
			}
		}

		internal static System.Drawing.Point GrdslopelambdaZero_Location
		{
			get
			{
				return ((System.Drawing.Point)(ResourceManager.GetObject("GrdslopelambdaZero.Location", resourceCulture)));
			}
		}

		internal static System.Drawing.Size GrdslopelambdaZero_Size
		{
			get
			{
				return ((System.Drawing.Size)(ResourceManager.GetObject("GrdslopelambdaZero.Size", resourceCulture)));
			}
		}

		internal static System.Drawing.Point GrdTestParameter_Location
		{
			get
			{
				return ((System.Drawing.Point)(ResourceManager.GetObject("GrdTestParameter.Location", resourceCulture)));
			}
		}

		internal static System.Drawing.Size GrdTestParameter_Size
		{
			get
			{
				return ((System.Drawing.Size)(ResourceManager.GetObject("GrdTestParameter.Size", resourceCulture)));
			}
		}

		internal static System.Drawing.Point GrdTestSettings_Location
		{
			get
			{
				return ((System.Drawing.Point)(ResourceManager.GetObject("GrdTestSettings.Location", resourceCulture)));
			}
		}

		internal static System.Drawing.Size GrdTestSettings_Size
		{
			get
			{
				return ((System.Drawing.Size)(ResourceManager.GetObject("GrdTestSettings.Size", resourceCulture)));
			}
		}

		internal static System.Drawing.Point LblCD_Location
		{
			get
			{
				return ((System.Drawing.Point)(ResourceManager.GetObject("LblCD.Location", resourceCulture)));
			}
		}

		internal static string LblCD_Text
		{
			get
			{
				return ResourceManager.GetString("LblCD.Text", resourceCulture);
			}
		}

		#endregion
	}
}
