/*
 * Base of acquisition sequence steps: Execute does a step's work and returns a StepBase, and the
 * members here reach the shared AcquisitionContext for the stop flag, measurement, lock, OTDR and
 * analysis. AcquireAcqSpecAndTailing starts a pipeline acquisition. It then sums the previous
 * acquisition's pending data into the measurement and analyses it before collecting the pipeline
 * results. Next it stores the new trace and its tailing error traces in AcqDatas and flags them to
 * be summed on the next call. acquisitionContext must be assigned before any member reading it is
 * used.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;


// ReSharper disable once CheckNamespace

namespace Ralsanex.Olm.Instrument.Step
{
	/// <summary>
	/// This class represents a sequence step.
	/// </summary>
	internal abstract class StepBase
	{
		protected internal StepBase()
		{
			
		}

		internal bool Stop
		{
			get { return acquisitionContext.Stop; }
		}

		/// <summary>
		/// Steps call this between waits, so a stop request takes effect only at those points, as
		/// an AcquisitionAbortedException.
		/// </summary>
		internal void CheckStop()
		{
			if (acquisitionContext.Stop)
				throw new Ralsanex.Otdr.Instrument.AcquisitionAbortedException();
		}

		internal OlmMeasurement Measure
		{
			get { return (acquisitionContext.Measure); }
		}

		internal object MeasureLock
		{
			get { return acquisitionContext.MeasureLock; }
		}

		internal AcquisitionDataCollection AcqDatas
		{
			get { return acqDatas; }
		}

		internal Ralsanex.Otdr.Instrument.Instrument7000 Otdr
		{
			get { return acquisitionContext.Otdr; }
		}

		internal OtdrParameters CurrentOtdrParameters
		{
			get { return acquisitionContext.CurrentOtdrParameters; }
		}

		/// <summary>
		/// Every context-backed property reads through this field, so using them while it is null
		/// throws NullReferenceException.
		/// </summary>
		internal AcquisitionContext acquisitionContext;
		internal AcquisitionContextLine acquisitionContextLine;
		internal readonly AcquisitionDataCollection acqDatas = new AcquisitionDataCollection();
		internal AcquisitionData measureAcqData;
		internal AcquisitionData apdDiffGainAcqData;
		internal AcquisitionData apdCurrentAcqData;
		internal bool analyseAndUpdateUI;
		internal bool analyseConnectivity;
		/// <summary>
		/// Set after each acquisition and cleared by the parameterless AddAcquiredDataToMeasure, so
		/// the same data is summed at most once.
		/// </summary>
		internal bool newAcqDataReadyToSum;
		internal string[] currentTraceAttributes;

		internal abstract StepBase Execute();

		internal void NotifyMeasureUpdated()
		{
			acquisitionContext.NotifyMeasurementUpdated();
		}

		internal void UpdatedTimeRemaining(TimeSpan newTimeRemaining)
		{
			// Predicted total time is elapsed time plus this step's remaining time plus the
			// remaining global steps: 20 s + 30 s + 15 s gives 65 s.
			acquisitionContext.PredictedTime = acquisitionContext.TimeElapsed + newTimeRemaining + acquisitionContext.TimeRemainingGlobalSteps;
		}

		/// <summary>
		/// The current user's registry value is read first and wins over the local machine's, so a
		/// user false hides a machine true. With no value in either, the result is false. Strings
		/// must read True or False; numbers count as true when non-zero.
		/// </summary>
		internal static bool IsKeepAllMeasurementData()
		{
			bool? keepAllMeasurementData = null;
			using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(@"Software\Dorlerex\iOLM"))
			{
				if (registryKey != null)
				{
					object regValue = registryKey.GetValue("KeepAllMeasurementData");
					if (regValue != null)
						keepAllMeasurementData = Convert.ToBoolean(regValue, CultureInfo.InvariantCulture);
				}
			}

			if (!keepAllMeasurementData.HasValue)
			{
				using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"Software\Dorlerex\iOLM"))
				{
					if (registryKey != null)
					{
						object regValue = registryKey.GetValue("KeepAllMeasurementData");
						if (regValue != null)
							keepAllMeasurementData = Convert.ToBoolean(regValue, CultureInfo.InvariantCulture);
					}
				}
			}

			if (!keepAllMeasurementData.HasValue)
				return false;

			return keepAllMeasurementData.Value;
		}

		internal void AddAcqDataToStepCollection(AcquisitionData acquisitionData)
		{
			// Samples are kept only when the setting or the registry asks for it; otherwise a copy
			// without samples is stored.
			if (Settings.Default.KeepAllMeasurementData || IsKeepAllMeasurementData())
				AcqDatas.Add((AcquisitionData) acquisitionData.Clone());
			else
				AcqDatas.Add(acquisitionData.CloneWithoutSamples());
		}

		internal void AcquireTailingMeasurementTraces(Ralsanex.Otdr.Instrument.AcquisitionSpec acqSpecAcquired)
		{
			Otdr.AcquireTailingErrorTraces(acqSpecAcquired, measureAcqData, out apdCurrentAcqData, out apdDiffGainAcqData);

			if (apdDiffGainAcqData != null)
			{
				apdDiffGainAcqData.LocalErrorType = AcquisitionDataLocalErrorType.DiffRefApd;
				AddAcqDataToStepCollection(apdDiffGainAcqData);
			}
			// The reference check keeps one trace from being stored twice when both outputs refer
			// to the same object.
			if ((apdCurrentAcqData != null) && !ReferenceEquals(apdCurrentAcqData, apdDiffGainAcqData))
			{
				apdCurrentAcqData.LocalErrorType = AcquisitionDataLocalErrorType.RefApd;
				AddAcqDataToStepCollection(apdCurrentAcqData);
			}
		}

		/// <summary>
		/// helper method used if we add in all at the same time acquisition
		/// </summary>
		internal void AddAcquiredDataToMeasure()
		{
			// add the acquisitionData with the link
			if (newAcqDataReadyToSum)
				acquisitionContext.SumAcquisitionData(measureAcqData, apdCurrentAcqData, apdDiffGainAcqData, currentTraceAttributes);
			// The flag is cleared even when nothing was pending.
			newAcqDataReadyToSum = false;
		}

		/// <summary>
		/// Sums unconditionally with the given attributes and leaves newAcqDataReadyToSum
		/// unchanged.
		/// </summary>
		internal void AddAcquiredDataToMeasure(params string[] attributes)
		{
			// add the acquisitionData with the link
			acquisitionContext.SumAcquisitionData(measureAcqData, apdCurrentAcqData, apdDiffGainAcqData, attributes);
		}

		internal void AcquireAcqSpecAndTailing(Ralsanex.Otdr.Instrument.AcquisitionSpec acqSpecToAcquire)
		{
			CheckStop();
			Otdr.AddPipelineAcquisition(acqSpecToAcquire.PipelineSettings);
			// fill measure with previous acq data.
			// So we immediately show the valid part of the measure
			// while we acquire the other wlns (and the broken part)
			AddAcquiredDataToMeasure();

			DoAnalyseAndUpdateUI();

			AcquisitionDataCollection acqDatas = Otdr.GetPipelineResults(true);
			// Only the first pipeline result is used as the measurement trace.
			measureAcqData = acqDatas[0];
			AddAcqDataToStepCollection(measureAcqData);
			AcquireTailingMeasurementTraces(acqSpecToAcquire);
			newAcqDataReadyToSum = true;
		}

		internal virtual void DoAnalyseAndUpdateUI()
		{
			DoAnalyseAndUpdateUI(false);
		}

		/// <summary>
		/// Runs only when analyseAndUpdateUI is set, then clears both flags, so each request gives
		/// one analysis. If CheckStop throws, the flags stay set. The notification is sent after
		/// the lock is released.
		/// </summary>
		internal virtual void DoAnalyseAndUpdateUI(bool finalAnalysis)
		{
			if (analyseAndUpdateUI)
			{
				OlmAnalysis olmAnalysis = acquisitionContext.OlmAnalysis;
				CheckStop();
				lock (MeasureLock)
				{
					olmAnalysis.CurrentWavelength = CurrentOtdrParameters.Wavelength;
					olmAnalysis.OlmMeasurement = Measure;
					if (analyseConnectivity)
						olmAnalysis.AnalyseConnectivity(acquisitionContext.SinglePulseTraces);
					else
						olmAnalysis.Analyse(acquisitionContext.SinglePulseTraces, finalAnalysis);
				}
				NotifyMeasureUpdated();
				analyseAndUpdateUI = false;
				analyseConnectivity = false;
			}
		}
	}
}
