/*
 * Groups the readings of a FasTest measure by wavelength into a dictionary of WaveLengthStatistics
 * and records which kinds of data the readings held. The constructor walks every MeasureData item
 * once. Each item goes, by its direction, into either the A-to-B fields (LossAB, RefAB, OrlA) or
 * the B-to-A fields (LossBA, RefBA, OrlB) of its wavelength's entry. Two flags become true while
 * items are read, and afterwards they decide MeasurementType, so the bank and the type are settled
 * once construction ends.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Umm;
using Ralsanex.Umm.FasTest;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm.Orl;

namespace Ralsanex.FastReporter.OltsPlug.MeasurementStatistics
{
	public class FasTesTWaveLengthStatistics : IWaveLengthStatistics
	{
		/// <summary>
		/// Keys are scaled wavelengths, as built in InitFasTestWaveLengthStatistics; the field
		/// itself is returned, so callers see and can change the same dictionary.
		/// </summary>
		public Dictionary<double, WaveLengthStatistics> WaveLengthStatisticsBank => waveLengthStatisticsBank;

		/// <summary>
		/// Gives Loss when only loss data was seen and ORL when only ORL data was seen. Any other
		/// case gives OLTS, including when neither flag was ever set, as with an empty MeasureData.
		/// </summary>
		public OltsMeasurementType MeasurementType
		{
			get
			{
				if ( hasLossStatistics && !hasOrlStatistics )
				{
					return OltsMeasurementType.Loss;
				}

				if ( hasOrlStatistics && !hasLossStatistics )
				{
					return OltsMeasurementType.ORL;
				}

				return OltsMeasurementType.OLTS;
			}
		}

		private readonly Dictionary<double, WaveLengthStatistics> waveLengthStatisticsBank;
		/// <summary>
		/// Null when the measure passed in is not an IFasTestMeasure; construction then fails on
		/// the first access to MeasureData.
		/// </summary>
		private readonly IFasTestMeasure fasTestMeasure;
		/// <summary>
		/// Each flag starts false and can only turn true: once any item reports that kind of data,
		/// later items cannot clear it.
		/// </summary>
		private bool hasOrlStatistics;
		private bool hasLossStatistics;

		public FasTesTWaveLengthStatistics(IMeasure measure)
		{
			waveLengthStatisticsBank = new Dictionary<double, WaveLengthStatistics>();
			fasTestMeasure           = measure as IFasTestMeasure;
			// Must run after the bank is created and the cast is done, because it fills the bank
			// from fasTestMeasure.
			InitFasTestWaveLengthStatistics();
		}

		private void InitFasTestWaveLengthStatistics()
		{
			foreach ( IMeasureData measureData in fasTestMeasure.MeasureData )
			{
				// Scales the wavelength by 1e9 to form the key, so 1.55e-6 gives a key near 1550;
				// items share an entry only when their scaled doubles are exactly equal.
				double waveLength = measureData.Wavelength * Math.Pow(10, 9);
				if ( waveLengthStatisticsBank.ContainsKey(waveLength) )
				{
					WaveLengthStatistics waveLengthStatistics = waveLengthStatisticsBank[waveLength];
					FillWaveLengthStatistics(waveLengthStatistics, measureData);
					waveLengthStatisticsBank[waveLength] = waveLengthStatistics;
				}
				else
				{
					WaveLengthStatistics waveLengthStatistics = new WaveLengthStatistics(waveLength);
					FillWaveLengthStatistics(waveLengthStatistics, measureData);
					waveLengthStatisticsBank.Add(waveLength, waveLengthStatistics);
				}
			}
		}

		private void FillWaveLengthStatistics(WaveLengthStatistics waveLengthStatistics, IMeasureData aMeasureData)
		{
			// Items without a direction, meaning those that are not IDuplexMeasureDataExtension,
			// are treated as FAR.
			MeasureDirection? measureDataDirection = (aMeasureData as IDuplexMeasureDataExtension)?.Direction;

			MeasureDirection measureDirection = measureDataDirection ?? MeasureDirection.FAR;

			// Both casts assume every item implements IFasTestMeasureData and IOrlMeasureData,
			// since the code below dereferences them without a null check.
			var fasTestMeasureData = aMeasureData as IFasTestMeasureData;
			var orlMeasureData     = aMeasureData as IOrlMeasureData;

			if ( !hasLossStatistics )
			{
				hasLossStatistics = fasTestMeasureData.HasLossData;
			}

			if ( !hasOrlStatistics )
			{
				hasOrlStatistics = fasTestMeasureData.HasOrlData;
			}

			// FAR and FAR_REPEATED fill the A-to-B side and NEAR and NEAR_REPEATED fill the B-to-A
			// side; any other direction only updates the two flags.
			if ( measureDirection == MeasureDirection.FAR || measureDirection == MeasureDirection.FAR_REPEATED )
			{
				// The window average is written only while the entry still holds an infinite value
				// and the measure's average for this wavelength is a number. The first usable
				// average therefore sticks, and later items with the same wavelength do not
				// overwrite it.
				if ( !double.IsNaN(fasTestMeasure.GetAverageLoss(aMeasureData.Wavelength)) &&
				     double.IsInfinity(waveLengthStatistics.LossMeasurementWindowAverage) )
				{
					waveLengthStatistics.LossMeasurementWindowAverage =
						fasTestMeasure.GetAverageLoss(aMeasureData.Wavelength);
				}
				FillAtoBWaveLengthStatistics(waveLengthStatistics, fasTestMeasureData, orlMeasureData);
			}
			else if ( measureDirection == MeasureDirection.NEAR ||
			          measureDirection == MeasureDirection.NEAR_REPEATED )
			{
				if ( !double.IsNaN(fasTestMeasure.GetAverageLoss(aMeasureData.Wavelength)) &&
				     double.IsInfinity(waveLengthStatistics.LossMeasurementWindowAverage) )
				{
					waveLengthStatistics.LossMeasurementWindowAverage =
						fasTestMeasure.GetAverageLoss(aMeasureData.Wavelength);
				}
				FillBtoAWavelengthStatistics(waveLengthStatistics, fasTestMeasureData, orlMeasureData);
			}
		}

		/// <summary>
		/// Each value is written only when the reading has it, so a later item with the same
		/// wavelength and direction overwrites earlier values, while a NaN reading leaves them as
		/// they were.
		/// </summary>
		private void FillBtoAWavelengthStatistics(WaveLengthStatistics waveLengthStatistics, 
		                                          IFasTestMeasureData aFasTestMeasureData,
		                                          IOrlMeasureData aOrlMeasureData)
		{
			if ( !double.IsNaN(aFasTestMeasureData.InsertionLoss.CorrectedValue) )
			{
				waveLengthStatistics.LossBA = aFasTestMeasureData.InsertionLoss.CorrectedValue;
			}

			// A known reference is kept only when the fiber length is known, otherwise RefBA
			// becomes NaN; a NaN reference leaves RefBA unchanged.
			if ( !double.IsNaN(aFasTestMeasureData.Reference.CorrectedValue) )
			{
				if ( !double.IsNaN(fasTestMeasure.FiberInformation.Length) )
				{
					waveLengthStatistics.RefBA = aFasTestMeasureData.Reference.CorrectedValue;
				}
				else
				{
					waveLengthStatistics.RefBA = double.NaN;
				}
			}

            // A non-positive ORL sets OrlB to NaN and leaves the prefix alone. If ORL and
            // sensitivity are both known and ORL exceeds sensitivity, the sensitivity is stored
            // with a ">" prefix: ORL 62 with sensitivity 55 gives OrlB 55 and ">". ORL 40 with
            // sensitivity 55 gives 40 and no prefix, and a NaN ORL writes nothing.
            if ( !double.IsNaN(aOrlMeasureData.Orl.CorrectedValue) && aOrlMeasureData.Orl.CorrectedValue <= 0.0 )
			{
				waveLengthStatistics.OrlB = double.NaN;
			}
			else
			{
				if ( !double.IsNaN(aOrlMeasureData.Sensitivity.CorrectedValue) &&
				     !double.IsNaN(aOrlMeasureData.Orl.CorrectedValue) )
				{
					if ( aOrlMeasureData.Orl.CorrectedValue > aOrlMeasureData.Sensitivity.CorrectedValue )
					{
						waveLengthStatistics.OrlB = aOrlMeasureData.Sensitivity.CorrectedValue;
						waveLengthStatistics.OrlBPrefix = ">";
					}
					else
					{
						waveLengthStatistics.OrlB = aOrlMeasureData.Orl.CorrectedValue;
						waveLengthStatistics.OrlBPrefix = string.Empty;
					}
				}
				else if ( !double.IsNaN(aOrlMeasureData.Orl.CorrectedValue) )
				{
					waveLengthStatistics.OrlB = aOrlMeasureData.Orl.CorrectedValue;
					waveLengthStatistics.OrlBPrefix = string.Empty;
				}
			}
		}
		

		/// <summary>
		/// Mirrors the B-to-A fill for the A-to-B side: LossAB, RefAB, OrlA and OrlAPrefix follow
		/// the same presence, fiber-length and sensitivity rules.
		/// </summary>
		private void FillAtoBWaveLengthStatistics(WaveLengthStatistics waveLengthStatistics, 
		                                          IFasTestMeasureData aFasTestMeasureData, 
		                                          IOrlMeasureData aOrlMeasureData)
		{
			if ( !double.IsNaN(aFasTestMeasureData.InsertionLoss.CorrectedValue) )
			{
				waveLengthStatistics.LossAB = aFasTestMeasureData.InsertionLoss.CorrectedValue;
			}

			if ( !double.IsNaN(aFasTestMeasureData.Reference.CorrectedValue) )
			{
				if ( !double.IsNaN(fasTestMeasure.FiberInformation.Length) )
				{
					waveLengthStatistics.RefAB = aFasTestMeasureData.Reference.CorrectedValue;
				}
				else
				{
					waveLengthStatistics.RefAB = double.NaN;
				}
			}

			if ( !double.IsNaN(aOrlMeasureData.Orl.CorrectedValue) && aOrlMeasureData.Orl.CorrectedValue <= 0.0 )
			{
				waveLengthStatistics.OrlA = double.NaN;
			}
			else
			{
				if ( !double.IsNaN(aOrlMeasureData.Sensitivity.CorrectedValue) &&
				     !double.IsNaN(aOrlMeasureData.Orl.CorrectedValue) )
				{
					if ( aOrlMeasureData.Orl.CorrectedValue > aOrlMeasureData.Sensitivity.CorrectedValue )
					{
						waveLengthStatistics.OrlA = aOrlMeasureData.Sensitivity.CorrectedValue;
						waveLengthStatistics.OrlAPrefix = ">";
					}
					else
					{
						waveLengthStatistics.OrlA = aOrlMeasureData.Orl.CorrectedValue;
						waveLengthStatistics.OrlAPrefix = string.Empty;
					}
				}
				else if ( !double.IsNaN(aOrlMeasureData.Orl.CorrectedValue) )
				{
					waveLengthStatistics.OrlA = aOrlMeasureData.Orl.CorrectedValue;
					waveLengthStatistics.OrlAPrefix = string.Empty;
				}
			}
		}
	}
}
