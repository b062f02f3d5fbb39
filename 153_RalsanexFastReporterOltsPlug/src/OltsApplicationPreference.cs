/*
 * Caches the application's distance unit, time format and time-difference preference in static
 * fields, which the static constructor loads from the IApplicationSetting service and its change
 * events keep current. A distance-unit change re-tags each selected OLTS, Loss or ORL measurement
 * and refreshes the matching table or summary pages. A time-setting change recomputes the
 * displayed modified date of each open OLTS file. Callers read the cached values through the
 * getters, and also use the unit-conversion and wavelength-lookup helpers.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
using Ralsanex.Kernos;
using Ralsanex.Oltsx.FileObjects;
using Ralsanex.Oltsx.FileObjects.Entities.Browser;
using Ralsanex.Oltsx.FileObjects.Entities.Browser.MeasurementInfo;
using Ralsanex.Oltsx.Tools.Views;
using Ralsanex.Report.Module.Oltsx;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Ralsanex.FastReporter.OltsPlug
{
	internal static class OltsApplicationPreference
	{
		/// <summary>
		/// These defaults stay in force when no setting service is registered, because then nothing
		/// ever overwrites them.
		/// </summary>
		private static Unit oltsDistanceUnit = Unit.km;
		private static TimeFormat oltsTimeFormat = TimeFormat.LocalTime;
		private static bool showTimeDiff;
		/// <summary>
		/// Stays empty if the service is missing or the unit has no case in
		/// DisplayOltsDistanceUnit.
		/// </summary>
		private static string disPlayDistanceUnit = string.Empty;

		public static Unit OltsDistanceUnit
		{
			get
			{
				return OltsApplicationPreference.oltsDistanceUnit;
			}
		}

		public static TimeFormat OltsTimeFormat
		{
			get
			{
				return OltsApplicationPreference.oltsTimeFormat;
			}
		}

		public static bool ShowTimeDiff
		{
			get
			{
				return OltsApplicationPreference.showTimeDiff;
			}
		}

		public static string DisPlayDistanceUnit
		{
			get
			{
				return OltsApplicationPreference.disPlayDistanceUnit;
			}
		}

		/// <summary>
		/// Runs once, on first use of the class; if the service is null, no events are subscribed
		/// and the defaults never change.
		/// </summary>
		static OltsApplicationPreference()
        {
			IApplicationSetting appSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

			if (appSetting != null)
			{
				appSetting.ShowTimeDifferenceChanged += applicationSetting_ShowTimeDifferenceChanged;
				appSetting.DistanceUnitChanged += applicationSetting_DistanceUnitChanged;
				appSetting.TimeFormatChanged += applicationSetting_TimeFormatChanged;

				oltsDistanceUnit = appSetting.DistanceUnit;
				oltsTimeFormat = appSetting.TimeFormat;
				showTimeDiff = appSetting.ShowTimeDifference;
				disPlayDistanceUnit = DisplayOltsDistanceUnit(oltsDistanceUnit);
			}
		}

		private static void applicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e)
		{
			showTimeDiff = e.ShowTimeDifference;
			SyncOltsFileTime();
		}

		private static void applicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
		{
			oltsTimeFormat = e.TimeFormat;
			SyncOltsFileTime();
		}

		private static void applicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
		{
			// The selection is read before the new unit is stored, and both services are
			// dereferenced without null checks.
			List<IMeasurement> selectedMeasurements = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements;
			IResultWindowServices service = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
			oltsDistanceUnit = e.DistanceUnit;
			disPlayDistanceUnit = DisplayOltsDistanceUnit(oltsDistanceUnit);

			List<IMeasurement> changedMeasurements = new List<IMeasurement>();
			bool isOltsMeasurement = false;
			// The type is derived from the whole selection, including measurements the loop below
			// skips.
			SelectedMeasurementsType selectedMeasurementsType = OltsFileProcessing.GetSelectedMeasurementsType(selectedMeasurements);
			foreach (IMeasurement measurement in selectedMeasurements)
			{
				if (measurement.MeasurementType == "OLTS" || measurement.MeasurementType == "Loss" || measurement.MeasurementType == "ORL")
				{
					changedMeasurements.Add(measurement);
					// Marks the DISTANCEUNIT field of the measurement for update so its values
					// follow the new unit.
					measurement.UpdateMeasurements(new Field("DISTANCEUNIT", "DISTANCEUNIT"));
					isOltsMeasurement = true;
				}
			}

			// Pages are refreshed only when at least one OLTS, Loss or ORL measurement was
			// selected, and only for the OLTS and iOLTS selection types.
			if (isOltsMeasurement)
			{
				if (selectedMeasurementsType == SelectedMeasurementsType.OLTS)
				{
					// The as-cast yields null when the page is absent or of another type, and the
					// refresh is then skipped.
					OltsTablePage tabPage = service.GetTabPage(ReportPageName.TablePage.ToString()) as OltsTablePage;
					if (tabPage != null)
					{
						tabPage.UpdateOltsTabPage(changedMeasurements);
					}
				}
				else if (selectedMeasurementsType == SelectedMeasurementsType.iOLTS)
				{
					iOltsSummaryTabPage tabPage1 = service.GetTabPage(ReportPageName.OltsSummaryTabPage.ToString()) as iOltsSummaryTabPage;
					if (tabPage1 != null)
					{
						tabPage1.UpdateTabPage(changedMeasurements);
					}

					iOltsTablePage iOLtstabPage = service.GetTabPage(ReportPageName.iOltsTablePage.ToString()) as iOltsTablePage;
					if (iOLtstabPage != null)
					{
						iOLtstabPage.UpdateTabPage(changedMeasurements);
					}
				}
			}
		}
		internal static double ApplyDistanceUnit(double originalValue, Unit originalUnit, Unit newUnit)
		{
			return Ralsanex.Kernos.Convert.ToUnit(originalValue, originalUnit, newUnit);
		}

		/// <summary>
		/// Maps only km, mi, kft, m and ft to resource text; any other unit returns an empty
		/// string.
		/// </summary>
		private static string DisplayOltsDistanceUnit(Unit oltsUnit)
		{
			string text = string.Empty;
			switch (oltsUnit)
			{
			case Unit.km:
				text = Resource.RT_km;
				break;
			case Unit.mi:
				text = Resource.RT_mi;
				break;
			case Unit.kft:
				text = Resource.RT_kft;
				break;
			case Unit.m:
				text = Resource.RT_m;
				break;
			case Unit.ft:
				text = Resource.RT_ft;
				break;
			}
			return text;
		}

		private static void SyncOltsFileTime()
		{
			foreach (ITestFile testFile in ServiceRepository.FilesWindowServices.OpenedFileList)
			{
				// Contains matches any file type whose name includes OLTS. The existence check
				// skips files no longer on disk, for which GetLastWriteTime returns a placeholder
				// time rather than throwing.
				if (testFile.FileType.Contains("OLTS") && File.Exists(testFile.FileName))
				{
					testFile.FileWindowInfo.DateModified.Value = Utilities.GetTime(File.GetLastWriteTime(testFile.FileName), showTimeDiff, oltsTimeFormat);
				}
			}
		}
		/// <summary>
		/// Scans only the first result table and keys rows by integer wavelength in ascending
		/// order. It skips rows with an empty wavelength and keeps the first row for each
		/// wavelength. For example, rows with 1550, 1310 and 1550 give {1310: second row, 1550:
		/// first row}.
		/// </summary>
		internal static SortedDictionary<int, DataRow> GetDistinctWavelengthsFromMeasurement(IMeasurement measurement)
		{
			SortedDictionary<int, DataRow> sortedDictionary = new SortedDictionary<int, DataRow>();
			foreach (DataRow row in measurement.MeasurementResultData[0].Rows)
			{
				if (row[Resource.RT_WaveLength].ToString() != string.Empty)
				{
					int key = System.Convert.ToInt32(row[Resource.RT_WaveLength]);
					if (!sortedDictionary.ContainsKey(key))
					{
						sortedDictionary.Add(key, row);
					}
				}
			}
			return sortedDictionary;
		}
	}
}
