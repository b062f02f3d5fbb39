/*
 * Acquires the RBS fault traces of a line and chooses the next step. Only the PON path without
 * fast mode is implemented. It takes an overview, then a tailing acquisition sized from it, then a
 * ladder of bridge acquisitions between the two, and finally finds the end of link and the total
 * link loss. The other three combinations of line type and mode throw NotImplementedException. An
 * HRD acquisition step follows when HRD detection or monitoring is wanted and HRD acquisition is
 * not complete; otherwise Execute returns null.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Olm.SignalProcessing;


namespace Ralsanex.Olm.Instrument.Step
{
    internal class LineRbsFaultTracesStep : StepBase
    {
		/// <summary>
		/// Selects the monitoring path instead of the fault-trace path in Execute.
		/// </summary>
		private bool rbsMonitoringFastMode;

        internal LineRbsFaultTracesStep(bool rbsMonitoringFastMode)
        {
			this.rbsMonitoringFastMode = rbsMonitoringFastMode;
		}		

        internal override StepBase Execute()
        {

			StepBase nextStep = null;

			if(acquisitionContextLine.LineIsPON)
			{
				if( rbsMonitoringFastMode )
				{
					AcquirePONRbsMonitoringTraces();
				}
				else
				{
					AcquirePONFaultTraces();
				}
			}
			else // P2P
			{
				if( rbsMonitoringFastMode )
				{
					AcquireP2PMonitoringTraces();
				}
				else
				{
					AcquireP2PFaultTraces();
				}
			}

			if(acquisitionContextLine.HrdToDetect || acquisitionContextLine.HrdToMonitor)
			{
				if( !acquisitionContextLine.HrdAcquisitionCompleted )
				{
					nextStep = new LineHrdAcquisitionStep();
				}
			}

			return nextStep;
        }

		private void AcquirePONFaultTraces()
		{
			AcquireOverview();
		}

		private void AcquirePONRbsMonitoringTraces()
		{
			throw new NotImplementedException("PON RBS monitoring (without HRD) not supported yet");
		}

		private void AcquireP2PFaultTraces()
		{
			throw new NotImplementedException("P2P RBS fault location not supported yet");
		}

		private void AcquireP2PMonitoringTraces()
		{
			throw new NotImplementedException("P2P RBS monitoring (without HRD) not supported yet");
		}


		private void AcquireOverview()
		{
			// Acquisition Spec parameters
			AcquisitionSettingsQuery acqSettingsQuery = new AcquisitionSettingsQuery();
			acqSettingsQuery.Wavelength = acquisitionContextLine.DefaultRbsWavelength;
			acqSettingsQuery.AcquisitionTime = TimeSpan.FromMilliseconds(350);
			acqSettingsQuery.MinSamplesPerPulse = 4;
			acqSettingsQuery.MaxSamplesPerPulse = 16;
			acqSettingsQuery.MinTauPerPulse = 2;
			acqSettingsQuery.MinSamplesPerTau = 0.1;
			acqSettingsQuery.NumberOfSamplesLimit = 6000;
			// Overview uses a fixed 5 µs pulse and a 3 ms repetition period, then filters on link
			// loss with an upper bound 0.5 below the largest noise link loss.
			acqSettingsQuery.RepetitionPeriod = 0.003;
			acqSettingsQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;
			acqSettingsQuery.Pulse = 5e-6;

			AcquisitionSpecCollection acqSpecs = Otdr.GenerateAcquisitionSpecs(acqSettingsQuery);

			acqSpecs = acqSpecs.FilterAcqSpecLinkLoss(Double.PositiveInfinity, acqSpecs.MaxRmsNoiseLinkLoss - 0.5);

			AcquisitionSpec acqSpec = acqSpecs.FindBestResolutionSpec(15);

			AcquisitionData overviewAcqData = null;

			// Acquire with Acquisition Spec and measure tailing
			AcquireAcqSpecAndTailing(acqSpec);

			// Process Pipeline data and add it the trace collection
			currentTraceAttributes = new string[] { OlmMeasurement.TraceLinkOverviewAttribute, 
													OlmMeasurement.TraceEarlyAnalysisAttribute };
			overviewAcqData = measureAcqData;

			// Long Pulse
			double traceEndOfSignal = AcquisitionDataTools.FindEndOfSignalIndex(overviewAcqData) * overviewAcqData.DeltaT;
			acquisitionContext.LinkOverviewEndOfSignal = traceEndOfSignal;

			acqSettingsQuery.RepetitionPeriod = Math.Max(60e-6, acquisitionContext.LinkOverviewEndOfSignal * 1.2);
			acqSettingsQuery.AcquisitionTime = TimeSpan.FromMilliseconds(250);
			acqSettingsQuery.Mode = AcquisitionSettingsQueryMode.StrongFresnels;

			acqSpecs = Otdr.GenerateAcquisitionSpecs(acqSettingsQuery);

			double dynamicRange = 15;
			// Tailing range is where the overview has attenuated by 10 (dynamicRange − 5), with at
			// least 50 µs. The tailing spec must have a link loss between -2 and 15 and reach this
			// range, and its range is set to 1.05 times it.
			double precisionTailingAttEndOfSignal = AcquisitionDataTools.FindAttenuationOfSignalIndex(overviewAcqData, dynamicRange-5) * overviewAcqData.DeltaT;
			precisionTailingAttEndOfSignal = Math.Max(precisionTailingAttEndOfSignal, 50e-6);

			AcquisitionSpecCollection tailingAcqSpecs = acqSpecs.FilterAcqSpecLinkLoss(-2, dynamicRange);

			tailingAcqSpecs = tailingAcqSpecs.FilterByRange(precisionTailingAttEndOfSignal);

			AcquisitionSpec tailingAcqSpec = tailingAcqSpecs.FindBestResolutionSpec(10);

			tailingAcqSpec.PipelineSettings.Range = 1.05 * precisionTailingAttEndOfSignal;
			
			AcquireAcqSpecAndTailing(tailingAcqSpec);

			// Process Pipeline data and add it the trace collection
			currentTraceAttributes = new string[] { OlmMeasurement.TraceLinkOverviewAttribute, 
													OlmMeasurement.TraceEarlyAnalysisAttribute };

			
			// RBS configuration
			DoOverviewRbsBridgeAcquisition(overviewAcqData, acqSpec, tailingAcqSpec, acqSpecs);
			

						
			AddAcquiredDataToMeasure();

            // The end-of-link search and the TotalLinkLoss write run under MeasureLock, so they
            // never overlap other code holding that lock.
            lock(MeasureLock)
            {           	
				// Fault Locator
				EndOfLinkFinder finder = new EndOfLinkFinder();
				finder.OlmMeasurement = acquisitionContextLine.OlmMeasure;
				finder.CurrentWavelength = acquisitionContextLine.DefaultRbsWavelength;

				finder.FindOverviewEndOfLink(acquisitionContext.SinglePulseTraces);

				acquisitionContext.TotalLinkLoss = finder.TotalLinkLoss;
            }
		}

		/// <summary>
		/// Steps the upper link-loss bound down by 6.5 from the overview spec's noise floor and
		/// acquires one bridge per step. Each window is 6.5 + 11 wide, but its lower bound stays at
		/// least the tailing spec's floor minus 11. Floors of 30 and 15 give windows 6–23.5 and
		/// 4–17, then stop because 10.5 &lt; 15.
		/// </summary>
		private void DoOverviewRbsBridgeAcquisition(AcquisitionData drAcqData, AcquisitionSpec drAcqSpec, AcquisitionSpec injAcqSpec, AcquisitionSpecCollection acqSpecs)
		{
			double bridgeStep = 6.5;
			double bridgeMargin = 11;
			double upperLinkLoss = drAcqSpec.RmsNoiseFloorLinkLoss;

			do
			{
				upperLinkLoss -= bridgeStep;
				double lowerLinkLoss = Math.Max(injAcqSpec.RmsNoiseFloorLinkLoss - bridgeMargin, upperLinkLoss - bridgeStep - bridgeMargin);

				AcquisitionSpecCollection bridgeSpecs = acqSpecs.FilterAcqSpecLinkLoss(lowerLinkLoss, upperLinkLoss);

				// Each bridge range is where the overview has attenuated by the smaller of the
				// upper bound plus 5 and its floor minus 3; the spec must reach that range and
				// then gets 10 extra pulses.
				double bridgeRange = AcquisitionDataTools.FindAttenuationOfSignalIndex(drAcqData, Math.Min(upperLinkLoss + 5, drAcqSpec.RmsNoiseFloorLinkLoss - 3)) * drAcqData.DeltaT;

				bridgeSpecs = bridgeSpecs.FilterByRange(bridgeRange);

				AcquisitionSpec acqSpec = bridgeSpecs.FindBestResolutionSpec(15);

				// A window that leaves no spec ends the step with an exception instead of an
				// acquisition.
				if(ReferenceEquals(acqSpec, null))
				{
					throw new ArgumentNullException("acqSpec", "No acquisition Spec fit with RBS Bridge Acq requirements");
				}

				acqSpec.PipelineSettings.Range = bridgeRange + 10 * acqSpec.PipelineSettings.Pulse;

				AcquireAcqSpecAndTailing(acqSpec);

				currentTraceAttributes = new string[] { OlmMeasurement.TraceLinkOverviewAttribute, 
														OlmMeasurement.TraceEarlyAnalysisAttribute };
			}while( upperLinkLoss - bridgeStep >= injAcqSpec.RmsNoiseFloorLinkLoss );
		}
    }
}
