/*
 * Builds the report data for one OLTS measure: header fields in GeneralInformation and
 * per-wavelength statistics from the implementation chosen by WaveLengthStatisticsFactory. The
 * constructor picks the statistics object once and then fills the header.
 * UpdateMeasurementStatistics refills the same header from a measure but keeps that statistics
 * object. Filling the header also edits the measure itself, because the cable comment is cleared
 * and may be copied into the fiber comment.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Oltsx;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
	internal class OltsMeasurementStatistics
	{
		/// <summary>
		/// Set to true when a cable comment is written into the fiber comment, and never reset to
		/// false afterwards.
		/// </summary>
		internal bool IsFiberCommentMerged { get; private set; }
		
		public void UpdateMeasurementStatistics(IMeasure measure, string fileType) => InitOltsMeasurementStatistics(measure, fileType);

		internal OltsMeasurementType MeasurementType => waveLengthStatistics.MeasurementType;
		public OltsGeneralInformation GeneralInformation { get; }
		
		public Dictionary<double, WaveLengthStatistics> WaveLengthStatisticsBank => waveLengthStatistics.WaveLengthStatisticsBank;

		public bool MeasurementHasStatistics => GetMeasurementHasStatistics();

		private readonly IWaveLengthStatistics waveLengthStatistics;

		public OltsMeasurementStatistics(IMeasure measure, string fileType)
		{
			GeneralInformation = new OltsGeneralInformation();
			waveLengthStatistics = WaveLengthStatisticsFactory.CreateStatistics(measure);
			InitOltsMeasurementStatistics(measure, fileType);
		}

		/// <summary>
		/// True as soon as one wavelength entry reports statistics; an empty bank gives false.
		/// </summary>
		private bool GetMeasurementHasStatistics()
		{
			var hasStatistics = false;
			foreach ( double wL in waveLengthStatistics.WaveLengthStatisticsBank.Keys )
			{
				if ( waveLengthStatistics.WaveLengthStatisticsBank[wL].WaveLengthHasStatistics )
				{
					hasStatistics = true;
					break;
				}
			}
			return hasStatistics;
		}
		
		/// <summary>
		/// Most fields are overwritten only when their source exists, so on an update a missing
		/// source leaves the earlier value in place.
		/// </summary>
		private void InitOltsMeasurementStatistics(IMeasure measure, string fileType)
		{
		    if (measure.CableInformation is not null)
		    {
		        GeneralInformation.CableId = measure.CableInformation.Id;
		    }

			if (measure.FiberInformation is not null)
			{
				GeneralInformation.FiberId = measure.FiberInformation.Id;
			}

			if (measure.JobInformation is not null)
			{
				GeneralInformation.JobId = measure.JobInformation.Id;
			}
			
			// FIP files and manual measurements use the measure's own comment; every other measure
			// builds its comment from the cable and fiber comments.
			if (fileType == "FIP" || measure is ManualMeasurement)
			{
				GeneralInformation.Comments = measure.Comment;
			}
			else
			{
				string cableComment = string.Empty;
				if (measure.CableInformation is not null && !string.IsNullOrEmpty(measure.CableInformation.Comment))
				{
					cableComment = measure.CableInformation.Comment;
				}

				// TrimEnd removes every trailing line-break character, so "Span 4\r\n" becomes
				// "Span 4".
				if (cableComment.EndsWith("\r") || cableComment.EndsWith("\n"))
				{
					cableComment = cableComment.TrimEnd('\r', '\n');
				}
				// This direct cast requires FiberInformation to be null or a FiberInformation; any
				// other implementation throws InvalidCastException.
				FiberInformation fiberInformation = (FiberInformation)measure.FiberInformation;
				string fiberComment = fiberInformation?.Comment;

				// Because the cable comment is cleared here, a second run finds no cable comment
				// and takes the fiber comment, which already holds the merged text, so the text is
				// not merged twice.
				if (measure.CableInformation is not null)
				{
					measure.CableInformation.Comment = string.Empty;
				}

				// With cable "Duct 3" and fiber "Spare", both the report comment and the fiber
				// comment become "Duct 3 - Spare".
				if (!string.IsNullOrEmpty(cableComment) && !string.IsNullOrEmpty(fiberComment))
				{
					GeneralInformation.Comments = cableComment + " - " + fiberComment;
					fiberInformation.Comment = cableComment + " - " + fiberComment;
					IsFiberCommentMerged = true;
				}
				else if (!string.IsNullOrEmpty(cableComment))
				{
					GeneralInformation.Comments = cableComment;
					if (fiberInformation is not null)
					{
						fiberInformation.Comment = cableComment;
					}
					IsFiberCommentMerged = true;
				}
				else if (string.IsNullOrEmpty(cableComment) && !string.IsNullOrEmpty(fiberComment))
				{
					GeneralInformation.Comments = fiberComment;
				}
				else
				{
					GeneralInformation.Comments = string.Empty;
				}
			}

			if ( measure.JobInformation is not null )
			{
				GeneralInformation.Customer = measure.JobInformation.CustomerName;
				GeneralInformation.Company = measure.JobInformation.CompanyName;
			}

			if ( measure.UnitOperator is not null)
			{
				if ( measure.UnitOperator.Location is not null)
				{
					GeneralInformation.LocationA = measure.UnitOperator.Location ?? string.Empty;
				}
				GeneralInformation.OperatorA = measure.UnitOperator.Operator;
			}

			// UnitInformation is read without a null check, so the measure must supply it.
			GeneralInformation.UnitModelA = measure.UnitInformation.ModelName;
			GeneralInformation.UnitSerialNoA = measure.UnitInformation.SerialNumber;
			GeneralInformation.TestDateTime = measure.Date;

			// LocationB is read only from the concrete FiberInformation type.
			if ( measure.FiberInformation is FiberInformation )
			{
				GeneralInformation.LocationB = ((FiberInformation)measure.FiberInformation).LocationB;
			}
			if ( measure.UnitOperatorB is not null)
			{
				GeneralInformation.OperatorB = measure.UnitOperatorB.Operator;
			}
			if ( measure.UnitInformationB is not null)
			{
				GeneralInformation.UnitModelB = measure.UnitInformationB.ModelName;
				GeneralInformation.UnitSerialNoB = measure.UnitInformationB.SerialNumber;
			}
			// A NaN length leaves FiberLength at its previous value, which is NaN for a fresh
			// header.
			if ( measure.FiberInformation is not null && !double.IsNaN(measure.FiberInformation.Length))
			{
				GeneralInformation.FiberLength = measure.FiberInformation.Length;
			}
		}
	}
}
