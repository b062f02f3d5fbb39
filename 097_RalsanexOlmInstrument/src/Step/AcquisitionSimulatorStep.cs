/*
 * Simulates an OLM acquisition by replaying a stored OlmMeasurement into the shared measurement,
 * one requested wavelength at a time. For each wavelength it prepares the context, then publishes
 * the stored link elements in stages: events above a loss of 0.5, then above 0, then with the
 * wavelength's link result. Each stage runs under MeasureLock and is followed by a notification.
 * Between stages it sleeps in 100 ms slices and calls CheckStop, so a stop request aborts within
 * about 100 ms; Execute returns null rather than a next step.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument.Simulation;

#pragma warning disable 0168

// ReSharper disable once CheckNamespace

namespace Ralsanex.Olm.Instrument.Step
{
	internal class AcquisitionSimulatorStep : StepBase
	{
		internal AcquisitionSimulatorStep(OlmMeasurement measure, List<double> wavelengthsToAcquire)
		{
			simulMeasure = measure;
			this.wavelengthsToAcquire = wavelengthsToAcquire;
		}

		private List<double> wavelengthsToAcquire;
		private OlmMeasurement simulMeasure;

		internal override StepBase Execute()
		{
			// Predicts 10 s per wavelength, matching the sleeps per wavelength of 1 + 2 + 3 + 3 +
			// 1 s; three wavelengths give 30 s.
			UpdatedTimeRemaining(new TimeSpan(0, 0, (wavelengthsToAcquire.Count*10)));
			CheckStop();
			// A stored measurement with live-fiber status throws before any wavelength is
			// prepared.
			if (simulMeasure.CompletionStatus == CompletionStatus.LiveFiber)
				throw new Ralsanex.Otdr.Instrument.LiveFiberDetectedException();
			for (int maxIndexWave = 0; maxIndexWave < wavelengthsToAcquire.Count; maxIndexWave++)
			{
				// configure the otdr for this wavelength
				acquisitionContext.PrepareWavelength(wavelengthsToAcquire[maxIndexWave]);
				Thread.Sleep(1000);

				lock (MeasureLock)
				{
					// The first two stages use threshold 0.5, so events of the current wavelength
					// appear only once their loss exceeds 0.5.
					FillLinkElements(maxIndexWave, 0.5);
					NotifyMeasureUpdated();
				}
				for (int i = 0; i < 20; i++)
				{
					Thread.Sleep(100);
					CheckStop();
				}
				lock (MeasureLock)
				{
					FillLinkElements(maxIndexWave, 0.5);
					NotifyMeasureUpdated();
				}
				for (int i = 0; i < 30; i++)
				{
					Thread.Sleep(100);
					CheckStop();
				}
				lock (MeasureLock)
				{
					// Threshold 0 adds every event of the current wavelength with a positive,
					// non-NaN loss.
					FillLinkElements(maxIndexWave, 0);
					NotifyMeasureUpdated();
				}
				for (int i = 0; i < 30; i++)
				{
					Thread.Sleep(100);
					CheckStop();
				}
				lock (MeasureLock)
				{
					// Lengths are set again because FillLinkElements may change them for the first
					// wavelength.
					Measure.OverviewLength = simulMeasure.OverviewLength;
					Measure.LinkLength = simulMeasure.LinkLength;

					FillLinkElements(maxIndexWave, 0);

					// Without a stored result for this wavelength, a copy of the first stored result is
					// used, or a fixed 33/55 result is made.
					LinkResult linkResultsSimul = simulMeasure.LinkResults.FindByWavelength(wavelengthsToAcquire[maxIndexWave]);
					if (linkResultsSimul == null)
					{
						if (simulMeasure.LinkResults.Count > 0)
							linkResultsSimul = (LinkResult) simulMeasure.LinkResults[0].Clone();
						else
						{
							linkResultsSimul = new LinkResult();
							linkResultsSimul.Loss = 33;
							linkResultsSimul.Orl = 55;
						}
						linkResultsSimul.Wavelength = wavelengthsToAcquire[maxIndexWave];
					}
					// Each wavelength adds exactly one link result, only at its final stage.
					Measure.LinkResults.Add(linkResultsSimul);
					NotifyMeasureUpdated();
				}
				for (int i = 0; i < 10; i++)
				{
					Thread.Sleep(100);
					CheckStop();
				}
			}

			return null;
		}


		/// <summary>
		/// Rebuilds Measure.LinkElements from clones of the stored elements, each keeping only
		/// events whose wavelength matches one acquired so far (indices 0 to maxIndexWave). Events
		/// of earlier wavelengths and events on a link-end element are always kept. Events of the
		/// current wavelength need a non-NaN loss above the threshold.
		/// </summary>
		private void FillLinkElements(int maxIndexWave, double loss)
		{
			if (maxIndexWave == 0)
			{
				Measure.OverviewLength = simulMeasure.OverviewLength;
				Measure.LinkLength = simulMeasure.LinkLength;
			}
			Measure.LinkElements.Clear();
			LinkElement end = null;
			bool endFound = false;
			foreach (LinkElement linkElement in simulMeasure.LinkElements)
			{
				// For the first wavelength only, elements at or past LinkLength are skipped: with
				// LinkLength 1000, an element at 1200 is dropped, and from the second wavelength
				// on it is kept.
				if (maxIndexWave > 0 || linkElement.Position < Measure.LinkLength)
				{
					LinkElement linkElementClone = (LinkElement) linkElement.Clone();
					linkElementClone.PhysicalEvents.Clear();
					foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
					{
						int wlIndex = CheckWavelengthPresent(olmPhysicalEvent.Wavelength, maxIndexWave);
						if (wlIndex != -1 
							&& (wlIndex < maxIndexWave 
							|| (linkElementClone.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd
							|| (! Double.IsNaN(olmPhysicalEvent.PhysicalEvent.Loss) && olmPhysicalEvent.PhysicalEvent.Loss > loss)))
							linkElementClone.PhysicalEvents.Add(olmPhysicalEvent);
					}
					Measure.LinkElements.Add(linkElementClone);
					if ((linkElementClone.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
						end = linkElementClone;
					if (!endFound)
						endFound = (linkElementClone.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd;
				}
			}
			if (end != null && !endFound && Measure.LinkElements.Count > 0)
			{
				LinkElement last = Measure.LinkElements[Measure.LinkElements.Count - 1];
				last.Status |= LinkElementStatus.LinkEnd;
				Measure.LinkLength = last.Position - end.Position;
				Measure.OverviewLength = Measure.LinkLength + 500;
			}
			// Later wavelengths always end with the stored lengths.
			if (maxIndexWave > 0)
			{
				Measure.OverviewLength = simulMeasure.OverviewLength;
				Measure.LinkLength = simulMeasure.LinkLength;
			}
		}

		/// <summary>
		/// Returns the first index from 0 to maxIndex whose requested wavelength is within 1e-10 of
		/// the given one, else -1; with {1310, 1550} and maxIndex 0, 1550 gives -1.
		/// </summary>
		private int CheckWavelengthPresent(double wavelength, int maxIndex)
		{
			for (int i = 0; i <= maxIndex; i++)
				if (Math.Abs(wavelength - wavelengthsToAcquire[i]) < 0.0000000001)
					return i;
			return -1;
		}
	}
}
