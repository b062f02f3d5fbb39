using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using DevComponents.DotNetBar;

namespace Ralsanex.FastReporter.ContractLayer
{
	/// <summary>
	/// Services the main view controller exposes to plug-ins. They combine report settings and
	/// main/reference measurement selection with graph, ribbon and export control.
	/// </summary>
	public interface IHaViewControllerServices : IReportConfigurations, IMeasurementToolbarService
	{
		/// <summary>
		/// keepZoomed keeps the current graph zoom instead of resetting it.
		/// </summary>
		void UpdateGraph(bool keepZoomed);

		/// <summary>
		/// Looks up a graph control by its name. Callers must be prepared for no match.
		/// </summary>
		Control GetGraphControl(string name);

		/// <summary>
		/// Refreshes the window for the given measurements.
		/// </summary>
		/// <param name="measurements">Measurements for which window to be refreshed.</param>
		void Refresh(List<IMeasurement> measurements);

		/// <summary>
		/// Saves Toolstripcontainer item data using application settings.
		/// </summary>
		void SaveToolStripContainerData();

		/// <summary>
		/// List of the toolsstripitems collection from toolstripcontainers
		/// </summary>
		ArrayList ToolStripContainerItemList { get; set; }

		/// <summary>
		/// Gets the ContextMenuStrip for the Graph displayed in the result section.
		/// </summary>
		ContextMenuStrip GraphContextMenu { get; }

		/// <summary>
		/// Label to display the progress of the action performed.
		/// </summary>
		ToolStripStatusLabel StatusLabel { get; }

		/// <summary>
		/// Width of the result section of the application.
		/// </summary>
		int Width { get; }

		/// <summary>
		/// Mainform of the application.
		/// </summary>
		Form MainForm { get; }

		/// <summary>
		/// ReferenceFileChanged from the main form to be subscribed by the application.
		/// </summary>
		event EventHandler ReferenceFileChanged;


		/// <summary>
		/// To Enable or Disable Esntela/Connect toolstrip opearation for the ribbon contron operation performed.
		/// </summary>
		/// <param name="operation"> Esntela/Connect operation</param>
		/// <param name="checkInvalue">Enable or Disable operation.</param>
		void EnableDisableEC_Operations(ECOperationsFormat operation, bool checkInvalue);

		/// <summary>
		/// To Enable or Disable Home Tab Ribbon operation.
		/// </summary>
		/// <param name="operation">Home Tab operation</param>
		/// <param name="enabled">Enable or Disable operation.</param>
		void EnableDisableHomeTabControls(HomeTabFeature operation, bool enabled);

		/// <summary>
		/// Switches Between Web Views and Graph Views when measurements are empty.
		/// </summary>
		/// <param name="updateOnlyWhenDisplayWebPage">Defines whether to check if the control type is webpage and update or by default.</param>
		void SwitchBetweenWebAndGraphView(bool updateOnlyWhenDisplayWebPage);

		/// <summary>
		/// Exports the Report as HTML.
		/// </summary>
		/// <param name="measurements">List of Measurements for which report to be exported.</param>
		void ExportReport(List<IMeasurement> measurements);
		/// <summary>
		/// Gets Application Scope or Shared Application Settings.
		/// </summary>
		Dictionary<string, object> SharedApplicationSettings { get; }

		/// <summary>
		/// Gets the last Open Path of the file.
		/// </summary>
		string OpenFilePath { get; }

		/// <summary>
		/// Defines whether the currently active tab in the measurement window should be retained when data changes.
		/// </summary>
		bool RetainActiveTab { get; set; }

		/// <summary>
		/// Executes the Export To Otdr Sor file.
		/// </summary>
		void ExportToOtdrsorFile();

		/// <summary>
		/// Operation entry point with no arguments. It acts on the current application state.
		/// </summary>
		void CreateOtdrUnidir();

		/// <summary>
		/// Handler-style entry point. The sender is the control that triggered the zoom.
		/// </summary>
		void zoom_Click(object sender);

		/// <summary>
		/// Refreshes the image of the given quick-access toolbar button.
		/// </summary>
		void UpdateQatButtonImage(DevComponents.DotNetBar.ButtonItem control);

		/// <summary>
		/// Shows a graph error message in the result area.
		/// </summary>
		void AddGraphErrorMessage();
	}
}
