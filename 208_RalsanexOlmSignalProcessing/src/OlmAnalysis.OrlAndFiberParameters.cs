using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Simulation;
using Ralsanex.Olm;

using Wavelength = Ralsanex.Otdr.Value.Wavelength;      


namespace Ralsanex.Olm.SignalProcessing
{
	public partial class OlmAnalysis
	{
		#region Compute ORL

		/// <summary>
		/// Based on a set of link elements, this method provides its ORL (Optical Return Loss).
		/// </summary>
		/// <param name="linkElements">Sorted collection of link elements.</param>
		/// <param name="wavelength">Testing wavelength.</param>
		/// <param name="fiberCharacteristics">Backscatter coefficient & physical index of the fiber at the testing wavelength.</param>
		/// <returns>ORL (Optical Return Loss).</returns>
		internal static double ComputeORL(LinkElementCollection linkElements,
										double wavelength,
										PhysicalFiberCharacteristics fiberCharacteristics)
		{
			// Based on equation of ORLD in IEEE 802.3 29.5.1.3 page 18

			if (linkElements.Count == 0)
			{
				// An empty collection yields NaN, not zero, so callers can tell "no ORL" apart
				// from a computed value.
				return double.NaN;
			}

			BaseLinkElement lastPatchCord = null;

			BaseLinkElement firstMeasurementElement = null;

			double lastCurveLevel = 0;
			double lastCursorALevel = 0;

			double integratedBackscatterLevel = double.NaN;

			// c is the fiber distance covered in 1 ns of flight time, so g turns the Rbs
			// backscatter coefficient (dB) into a linear value per metre of fiber.
			double c = fiberCharacteristics.ConvertTimeOfFlightToDistance(1e-9);
			double g = Math.Pow(10, fiberCharacteristics.Rbs / 10) / c;

			double sum = 0.0;

			double backscatter = 10 * Math.Log10(g);
			double x;

			foreach (LinkElement linkElement in linkElements)
			{
				if ((linkElement.Status & LinkElementStatus.FirstPatchCord) == LinkElementStatus.FirstPatchCord)
				{
					lastPatchCord = linkElement;
				}

				if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart && firstMeasurementElement == null)
				{
					firstMeasurementElement = linkElement;
				}


				// try to find the element with the given wavelength
				OlmPhysicalEvent olmPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);

				if (olmPhysicalEvent == null)
				{
					continue;
				}

				// lastCurveLevel stays 0 until the first counted element sets it, so the fiber
				// before the first element is never integrated; the gap between two counted
				// elements is what gets integrated here.
				if (lastCurveLevel > 0 && olmPhysicalEvent.PhysicalEvent.Tag != null) // at least first element was detected
				{
					// The cast assumes a non-null Tag is always a MultiPulseEventAttribute; any
					// other tag type leaves tag null and the next line throws.
					MultiPulseEventAttribute tag = olmPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;

					if (tag.PreviousRbs.Lsa != null) // if Lsa is null, this is due to significant noise level
					{
						double lsaSlope = tag.PreviousRbs.Lsa.Slope;

						// Lsa is in dB / meter, no need to put pulse width into consideration.
						double a = 2 * lsaSlope / 4.342944819;

						// first test if crossing fiber is polluted with significant noise
						if (a < -1e-6 && olmPhysicalEvent.PhysicalEvent.CursorA > lastCursorALevel)
						{
							// h = e^(a * length) is the round-trip transmission across the
							// section; with a = -0.0000921 and 1000 m, h is about 0.912.
							double h = Math.Pow(2.718281828459, (olmPhysicalEvent.PhysicalEvent.CursorA - lastCursorALevel) * a);

							double l = tag.PreviousRbs.Lsa.ValueFit(lastCursorALevel);

							// dB above the Lsa. This is usually negative.
							double m = lastCurveLevel - l;

							// Convert in linear scale
							m = Math.Pow(10, -m / 5);

							// (h - 1) / a is the integral of e^(a*z) over the section, scaled by
							// how far the measured level sits from the fitted Lsa line.
							double hNumeratorTimesC = (h - 1) * m / a;

							double hNumerator = hNumeratorTimesC * g;

							sum += hNumerator;
						}
						else
						{
							// quick check that is just searching if Lsa level at the end of the pulse is significant.
							double hValue = tag.PreviousRbs.Lsa.ValueFit(lastCursorALevel);

							// Backscatter is summed only when the fitted level at the start of the
							// section is above the noise level; sections lost in noise add
							// nothing.
							if (hValue > tag.PreviousRbs.NoiseLevel)
							{
								// dB above the Lsa. This is usually negative.
								double m = lastCurveLevel - hValue;
								double sumPerPulse = 0;

								// Each pass adds one metre of backscatter, so the loop always runs
								// at least once and runs about (CursorA - lastCursorALevel) times.
								// It advances lastCursorALevel itself, but line 191 overwrites it
								// afterwards.
								do
								{
									m = lastCurveLevel - hValue;

									// sampling is per 1 meter.
									double q = Math.Pow(10, (backscatter - m) / 10);
									sumPerPulse += q;

									lastCursorALevel = lastCursorALevel + 1;
									hValue = tag.PreviousRbs.Lsa.ValueFit(lastCursorALevel);

								} while (lastCursorALevel < olmPhysicalEvent.PhysicalEvent.CursorA);

								x = sumPerPulse;

								sum += x;
							}
						}
					}
				}

				// Reflections are counted only once a first patch cord has been seen, or once
				// counting has started. Elements ahead of the first patch cord add nothing.
				if (lastPatchCord != null || lastCurveLevel > 0)
				{
					if (lastCurveLevel == 0)
					{
						lastCurveLevel = olmPhysicalEvent.PhysicalEvent.CurveLevel;
					}


					// For a merged element, each non-helper sub element's reflectance is added
					// separately. This assumes every such sub element has an event at this
					// wavelength, since the lookup result is dereferenced without a check.
					if (linkElement.SubLinkElements.Count > 1)
					{
						// use the next local reflectance level, between connector and other soldering disturbances
						if (!double.IsNaN(olmPhysicalEvent.PhysicalEvent.CurveLevel))
						{
							integratedBackscatterLevel = olmPhysicalEvent.PhysicalEvent.CurveLevel;
						}

						// loss is the level drop in dB from the first counted element to this one.
						// Subtracting it twice carries the reflectance back to the launch point
						// across the round trip; for example, -40 dB reflectance with 1.5 dB loss
						// counts as -43 dB.
						double loss = lastCurveLevel - integratedBackscatterLevel;

						// loop on sub elements and sum integrated reflections
						foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
						{
							if ((subLinkElement.Status & LinkElementStatus.None) == 0)
							{
								PhysicalEvent helperPhysicalEvent = subLinkElement.PhysicalEvents.FindByWavelength(wavelength).PhysicalEvent;

								if (!double.IsNaN(helperPhysicalEvent.Reflectance))
								{
									double helperReflectedLevel = Math.Pow(10, (helperPhysicalEvent.Reflectance - 2 * loss) / 10);

									// reflectance was originally measured inside this fiber, now convert it into reflectance at discontinuity level.
									sum += helperReflectedLevel;
								}
							}
						}
					}
					else if ((linkElement.Status & LinkElementStatus.None) == 0 && !double.IsNaN(olmPhysicalEvent.PhysicalEvent.Reflectance))
					{
						// use the next local reflectance level, between connector and other soldering disturbances
						if (!double.IsNaN(olmPhysicalEvent.PhysicalEvent.CurveLevel))
						{
							integratedBackscatterLevel = olmPhysicalEvent.PhysicalEvent.CurveLevel;
						}

						double loss = lastCurveLevel - integratedBackscatterLevel;
						double reflectedLevel = Math.Pow(10, (olmPhysicalEvent.PhysicalEvent.Reflectance - 2 * loss) / 10);

						// reflectance was originally measured inside this fiber, now convert it into reflectance at discontinuity level.
						sum += reflectedLevel;
					}

					// The next section's backscatter starts at this element's cursor A position.
					lastCursorALevel = olmPhysicalEvent.PhysicalEvent.CursorA;
				}

				// The walk stops at the first launch element, including that element's own
				// contribution, so only the part of the link before it goes into the ORL.
				if (firstMeasurementElement != null)
				{
					break;
				}
			} // foreach
			double orl = double.NaN;
			// When no launch element was found, the sum covers the whole list. It is trusted only
			// if the list ends at an end of fiber or a splitter; otherwise the end is unknown and
			// the result is NaN.
			if (firstMeasurementElement == null)
			{
				LinkElement lastLinkElement = linkElements[linkElements.Count - 1];
				if (lastLinkElement.Type != LinkElementType.EndOfFiber && !IsSplitterType(lastLinkElement))
				{
					return double.NaN;
				}
			}
			// An empty sum leaves the ORL as NaN instead of producing an infinite value. For
			// example, a sum of 1e-4 gives an ORL of 40 dB.
			if (sum > 0)
			{
				orl = -10 * Math.Log10(sum);
			}
			return orl;
		}
		#endregion

		#region ChangeIor
		
		/// <summary>
		/// Changes the ior.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="newIor">The new ior.</param>
		/// <param name="oldIor">The old ior.</param>
		public static void ChangeIor(OlmMeasurement olmMeasurement, double newIor, double oldIor)
		{
			MultiWavelengthAnalysis multiWavelengthAnalysis = new MultiWavelengthAnalysis();	
			multiWavelengthAnalysis.LinkElements = olmMeasurement.LinkElements;
			// The new reference index goes to the link elements first; after that, only the
			// measurement-level lengths are rescaled here.
			multiWavelengthAnalysis.ApplyNewReferenceIor(newIor, oldIor);
			// adjust overview position to match with new index
			double coef = newIor / oldIor;
			
			// This guard skips an unset (NaN) or zero old index, nonpositive ratios, and the case
			// where nothing changed.
			if(!double.IsInfinity(coef) && !double.IsNaN(coef) &&  coef > 0.0 && coef != 1.0)
			{
				olmMeasurement.OverviewLength /= coef;
				olmMeasurement.LinkLength /= coef;
				foreach (LinkReport linkReport in olmMeasurement.LinkReports)
				{
					linkReport.Position /= coef;
				}
			}
		}

		/// <summary>
		/// Applies the difference between the user defined Rbs and the default Rbs found in SinglePulseTrace.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		private void ApplyUserRbs(SinglePulseTraceCollection singlePulseTraces)
		{
			ApplyUserRbs(singlePulseTraces, olmMeasurement);
		}

		/// <summary>
		/// Applies the difference between the user defined Rbs and the default Rbs found in SinglePulseTrace.
		/// </summary>
		/// <param name="olmMeasurement"></param>
		/// <param name="singlePulseTraces"></param>
		internal static void ApplyUserRbs(SinglePulseTraceCollection singlePulseTraces, OlmMeasurement olmMeasurement)
		{
			// Without user-defined parameters there is nothing to compare against, so stored
			// results are left as analysed.
			if (olmMeasurement.OtdrParameters == null || olmMeasurement.OtdrParameters.Count == 0)
			{
				return;
			}

			List<double> list = LinkAnalysis.GetUsedWavelengths(singlePulseTraces);
			foreach (double w in list)
			{
				double diff = GetRbsDifferenceFromStandard(olmMeasurement, singlePulseTraces, w);
				// Each wavelength is shifted by its own difference between the user Rbs and the
				// trace Rbs; a zero difference leaves that wavelength alone.
				if (diff != 0)
				{
					ApplyRbsDifferenceToMeasurement(olmMeasurement, diff, w);
				}
			}
		}

		/// <summary>
		/// Applies the user rbs.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="singlePulseTraces">The single pulse traces.</param>
		/// <param name="orlIntegration">The orl integration.</param>
		/// <param name="wavelength">The wavelength.</param>
		public static void ApplyUserRbs(OlmMeasurement olmMeasurement,
										SinglePulseTraceCollection singlePulseTraces,
										MultiPulseOrlIntegration orlIntegration,
										double wavelength)
		{
			if (olmMeasurement.OtdrParameters == null || olmMeasurement.OtdrParameters.Count == 0)
			{
				return;
			}

			double diff = GetRbsDifferenceFromStandard(olmMeasurement, singlePulseTraces, wavelength);
			if (diff != 0)
			{
				ApplyRbsDifferenceToMeasurement(olmMeasurement, orlIntegration, diff, wavelength);
			}
		}

		/// <summary>
		/// Gets the Rbs difference from standard.
		/// </summary>
		/// <param name="olmMeasurement">The olm measurement.</param>
		/// <param name="singlePulseTraces">The single pulse traces.</param>
		/// <param name="wavelength">The wavelength.</param>
		/// <returns></returns>
		internal static double GetRbsDifferenceFromStandard(OlmMeasurement olmMeasurement, SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			FiberCode fiberCode = GetFiberCode(singlePulseTraces);
			OtdrParameters userDefinedOtdrParameters = GetSpecifiedOtdrParameters(olmMeasurement, fiberCode, wavelength);
			// A zero difference means "leave the results unchanged" when no user parameters match,
			// or when they carry no fiber characteristics.
			if (userDefinedOtdrParameters == null)
			{
				return 0;
			}

			if (userDefinedOtdrParameters.PhysicalFiberCharacteristics.Count == 0)
			{
				return 0;
			}

			PhysicalFiberCharacteristics fiberSpecification = GetSinglePulseTracePhysicalFiberCharacteristics(singlePulseTraces, userDefinedOtdrParameters.Wavelength);
			// The user Rbs is compared with the Rbs stored in the trace at the user parameters'
			// wavelength, not at the requested one.
			double rbsDiff = userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Rbs - fiberSpecification.Rbs;
			return rbsDiff;
		}


		/// <summary>
		/// Changes the user defined Rbs. If no parameters are defined for the wavelength, default parameters are added first.
		/// </summary>
		/// <param name="olmMeasurement"></param>
		/// <param name="newRbs"></param>
		/// <remarks>This method is used when running tests directly without OTP manager e.g. in OlmConsole or when changing OTDR parameters.</remarks>
		internal static void ChangeRbs(OlmMeasurement olmMeasurement, OtdrParameters newRbs)
		{
			if (newRbs == null)
			{
				throw new ArgumentNullException("newRbs");
			}

			OtdrParameters userDefinedOtdrParameters = olmMeasurement.OtdrParameters.FindByWavelength(newRbs.Wavelength);			
			if (userDefinedOtdrParameters == null)
			{
				userDefinedOtdrParameters = new OtdrParameters();
				userDefinedOtdrParameters.Wavelength = newRbs.Wavelength;
				// The missing entry starts from the default characteristics for the measurement's
				// fiber code, so the difference is taken against the defaults.
				userDefinedOtdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(newRbs.Wavelength, GetFiberCode(olmMeasurement)));
				olmMeasurement.OtdrParameters.Add(userDefinedOtdrParameters);
			}

			// The difference must be read before the stored Rbs is overwritten on the next line.
			double rbsDiff = newRbs.PhysicalFiberCharacteristics[0].Rbs - userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Rbs;
			userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Rbs = newRbs.PhysicalFiberCharacteristics[0].Rbs;
			List<double> wavelengths = LinkAnalysis.GetUsedWavelengths(olmMeasurement.SinglePulseTraces);
			// The difference is applied only to the used wavelength that matches newRbs.
			foreach (double wavelength in wavelengths)
			{
				if (Math.Abs(wavelength - newRbs.Wavelength) < wavelengthEpsilon)
				{
					ApplyRbsDifferenceToMeasurement(olmMeasurement, rbsDiff, wavelength);
				}
			}
		}

		/// <summary>
		/// Changes the user defined ior. If no user defined ior is defined, the first ior user defined will be used to make the change.
		/// </summary>
		/// <param name="olmMeasurement"></param>
		/// <param name="newIor"></param>
		/// <remarks>This method is used when running tests directly without OTP manager e.g. in OlmConsole or when changing ior computation.</remarks>
		internal static void ChangeIor(OlmMeasurement olmMeasurement, OtdrParameters newIor)
		{
			if (newIor == null)
			{
				throw new ArgumentNullException("newIor");
			}

			OtdrParameters userDefinedOtdrParameters = olmMeasurement.OtdrParameters.FindByWavelength(newIor.Wavelength);			
			if (userDefinedOtdrParameters == null)
			{
				userDefinedOtdrParameters = new OtdrParameters();
				userDefinedOtdrParameters.Wavelength = newIor.Wavelength;
				userDefinedOtdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(newIor.Wavelength, GetFiberCode(olmMeasurement)));

				// A newly created entry takes its index from the first existing entry, so the
				// rescale below runs against the index the lengths were computed with.
				if(olmMeasurement.OtdrParameters.Count > 0)
				{
					if(olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
					{
						userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Ior = olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].Ior;
					}
				}
				
				// Inserting at index 0 makes this the entry that later first-entry lookups read.
				olmMeasurement.OtdrParameters.Insert(0, userDefinedOtdrParameters);
			}

			// The rescale uses the old stored index, so the stored value must be updated only
			// after this call.
			ChangeIor(olmMeasurement, newIor.PhysicalFiberCharacteristics[0].Ior, userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Ior);
			userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Ior = newIor.PhysicalFiberCharacteristics[0].Ior;
		}

		#region OTP connector changes
		internal static void ChangeOtdrParameters(OlmMeasurement olmMeasurement, OtdrParameters newParameters)
		{
			OtdrParameters oldParameters = olmMeasurement.OtdrParameters.FindByWavelength(newParameters.Wavelength);
			if (oldParameters == null)
			{
				oldParameters = new OtdrParameters();
				oldParameters.Wavelength = newParameters.Wavelength;
				oldParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics(newParameters.Wavelength, GetFiberCode(olmMeasurement)));

				// Add Ior from existing parameters,
				// Note: In OLM7 UI the fiber in Project Setup is saved in the 
				// OTP connector so we need the Ior.
				if(olmMeasurement.OtdrParameters.Count > 0)
				{
					if(olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
					{
						oldParameters.PhysicalFiberCharacteristics[0].Ior = olmMeasurement.OtdrParameters[0].PhysicalFiberCharacteristics[0].Ior;
					}
				}

				olmMeasurement.OtdrParameters.Insert(0, oldParameters);
			}

			// The threshold 5e-323 sits near the smallest double, so this is in effect an
			// inequality test that avoids comparing doubles with ==.
			if (Math.Abs((newParameters.PhysicalFiberCharacteristics[0].Rbs - oldParameters.PhysicalFiberCharacteristics[0].Rbs)) > 5e-323)
			{
				ChangeRbs(olmMeasurement, newParameters);
			}

			if (Math.Abs((newParameters.PhysicalFiberCharacteristics[0].Ior - oldParameters.PhysicalFiberCharacteristics[0].Ior)) > 5e-323)
			{
				ChangeIor(olmMeasurement, newParameters);
			}

			// This runs after both change methods, because they read the old values to compute
			// their differences.
			oldParameters.PhysicalFiberCharacteristics = newParameters.PhysicalFiberCharacteristics;
			

			OlmDiagnosis diag = new OlmDiagnosis(olmMeasurement);
			// The connectivity diagnosis is repeated because event reflectances and positions may
			// have changed.
			diag.CheckConnectivity(true);
		} 
		#endregion
		
		private static void ApplyRbsDifferenceToMeasurement(OlmMeasurement olmMeasurement, double rbsDiff, double wavelength)
		{
			ApplyRbsDifferenceToMeasurement(olmMeasurement, null, rbsDiff, wavelength);
		}

		internal static void ApplyRbsDifferenceToMeasurement(OlmMeasurement olmMeasurement, MultiPulseOrlIntegration orlIntegration, double rbsDifference, double wavelength)
		{
			// physical events
			foreach (BaseLinkElement linkElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator())
			{
				OlmPhysicalEvent physicalEvent = linkElement.PhysicalEvents.FindByWavelength(wavelength);
				if (physicalEvent != null && physicalEvent.PhysicalEvent != null)
				{
					// Reflectance rises by the Rbs difference, while the ORL and the integrated
					// values below fall by it. For example, a 1 dB higher Rbs turns a -45 dB
					// reflectance into -44 dB and a 40 dB ORL into 39 dB.
					physicalEvent.PhysicalEvent.Reflectance += rbsDifference;
				}
			}

			// link results
			LinkResult linkResult = olmMeasurement.LinkResults.FindByWavelength(wavelength);
			if (linkResult != null)
			{
				linkResult.Orl -= rbsDifference;
			}

			if (orlIntegration != null)
			{
				orlIntegration.IntegratedBackscatter -= rbsDifference;
				orlIntegration.IntegratedReflectance -= rbsDifference;
				orlIntegration.ReverseIntegratedReflectance -= rbsDifference;
			}

		}
		#endregion

		#region helpers

		internal static PhysicalFiberCharacteristics GetSinglePulseTracePhysicalFiberCharacteristics(SinglePulseTraceCollection singlePulseTraces, double wavelength)
		{
			foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
			{
				// The wavelength goes through the Wavelength type before comparing, so the match
				// follows that type's equality rules, not raw double equality.
				if (singlePulseTrace.SelectedWavelength == (Wavelength)wavelength)
				{
					return singlePulseTrace.FirstPhysicalFiberCharacteristics;
				}
			}

			// When no trace matches, default characteristics for the traces' fiber code are
			// returned, so the result is never null.
			FiberCode fiberCode = GetFiberCode(singlePulseTraces);
			return new PhysicalFiberCharacteristics(wavelength, fiberCode);
		}

		private LinkElementCollection BuildLinkElements(SinglePulseTraceCollection singlePulseTraces)
		{
			return BuildLinkElements(singlePulseTraces, true);
		}

		private LinkElementCollection BuildLinkElements(SinglePulseTraceCollection singlePulseTraces, bool applyUserIor)
		{
			// Empty input or a trace without fiber characteristics returns null, not an empty
			// collection.
			if (singlePulseTraces.Count == 0)
			{
				return null;
			}

			if (singlePulseTraces[0].PhysicalFiberCharacteristics.Count == 0)
			{
				// detect an invalid OTDR Measurement
				return null;
			}

			if (double.IsNaN(olmMeasurement.LaunchFiberLength) || double.IsNaN(olmMeasurement.ReceiveFiberLength))
			{
				throw new ArgumentException("Launch and receive length can not be NaN");
			}

			// Echo flags from a previous run are cleared before analysing again.
			MultiPulseEchoFinder.ClearEchoStatus(singlePulseTraces);

			// A cached analysis for this wavelength is reused with its event table emptied, so it
			// keeps no events from an earlier run.
			MultiPulseAnalysis multiPulseAnalysis = multiPulseAnalysisCollection.Get(currentWavelength);
			if (multiPulseAnalysis != null)
			{
				multiPulseAnalysis.MultiPulseEventTable.Clear();
			}
			else
			{
				multiPulseAnalysis = new MultiPulseAnalysis();
			}
			
			multiPulseAnalysis.OlmMeasurement = olmMeasurement;
			multiPulseAnalysis.CurrentWavelength = currentWavelength;
			multiPulseAnalysis.PhysicalFiberCharacteristics = singlePulseTraces[0].FirstPhysicalFiberCharacteristics;
			multiPulseAnalysis.DoNotMergeEvents = doNotMergeEvents;
			multiPulseAnalysis.DoSkipEventValidation = doSkipEventValidation;

			multiPulseAnalysis.Analyse(singlePulseTraces);

			multiPulseAnalysisCollection.Set(multiPulseAnalysis, currentWavelength);

			string skipOpticalReflectometer = Ralsanex.Olm.OlmMeasurement.GetOptimodeParameter(olmMeasurement.MeasurementType, "SkipEchoDetection", false.ToString());
			bool doEchoDetection = true;
			// Echo detection is skipped for point-to-multipoint analysis, or when the measurement
			// type sets SkipEchoDetection to true (case-insensitive).
			if (isPointToMultipointAnalysis || string.Equals(skipOpticalReflectometer, System.Boolean.TrueString, StringComparison.OrdinalIgnoreCase))
			{
				// echo detection is not required
				doEchoDetection = false;
			}

			// Echo detection
			if (doEchoDetection)
			{
				MultiPulseEchoFinder multiPulseEchoFinder = new MultiPulseEchoFinder();
				multiPulseEchoFinder.OlmMeasurement = olmMeasurement;
				
				multiPulseEchoFinder.IdentifyEcho(singlePulseTraces, multiPulseAnalysis);
				multiPulseEchoFinderForDebug = multiPulseEchoFinder; 
			}
			multiPulseAnalysisForDebug = multiPulseAnalysis;

			// EndOfFiber detection
			EndOfLinkFinder endOfLinkFinder = new EndOfLinkFinder();
			endOfLinkFinder.OlmMeasurement = olmMeasurement;
			endOfLinkFinder.CurrentWavelength = currentWavelength;
			endOfLinkFinder.EndOfLinks = endOfLinks;
			
			endOfLinkFinder.FindEndOfLink(singlePulseTraces, multiPulseAnalysis, true);
			if (IsMultiModeMeasurement(olmMeasurement))
			{
				endOfLinkFinder.ForceEndOFLinkWithLossThreshold(this.forceEndOfFiberLossThreshold, multiPulseAnalysis);
			}

			// Echoes are removed only after end-of-link detection has run with them still present.
			if (!keepEchoes)
			{
				multiPulseAnalysis.RemoveEchoes();
			}
			
			endOfLinkFinder.ReevaluateOutOfRange(multiPulseAnalysis.MultiPulseEventTable);

			multiPulseAnalysis.UpdateEndOfFiberEvent(endOfLinks);
			if (olmMeasurement.IsMPO)
			{
				// fast short link is an MPO 2M measurement taken with OTP7, split into 2 measurements (one for short link length, one for close events) 
				// with same traces then merged. So for a fast short link and close event measurement, suspicious events must be cleared
				// before trying to merge short link and close event in a single measurement.
				if (this.IsFastShortLinkMeasurement() || this.IsShortLinkCloseEventsMeasurement())
				{
					multiPulseAnalysis.ClearSuspicousEventInFastShortLinkMPO(singlePulseTraces);
				}
			}

			// High dynamic and multi stage pon requires that some splitters be demerged so they can be recognized as splitters
			if (IsHighDynamicMultiStagePon)
			{
				multiPulseAnalysis.DemergeSplitters(singlePulseTraces);
			}

			// Modify logical elements
			LinkElementCollection linkElements = new LinkElementCollection();
			// The new collection is attached to the measurement before it is filled, so the steps
			// below that go through olmMeasurement see it.
			olmMeasurement.LinkElements = linkElements;

			EndOfLinkCollection endOfLinkCollection = ApplyMultiWavelengthAnalysis(linkElements);

			IdentifyEndOfFiberElement(linkElements, endOfLinkCollection);
			SetOutOfRangePositions(linkElements, endOfLinkCollection);
			// The end-of-fiber and end-of-link flags are cleared after the out-of-range positions
			// have been placed.
			ClearStatus(linkElements, LinkElementStatus.EndOfFiber | LinkElementStatus.LinkEnd, EventStatus.SpanEnd | EventStatus.HasLaunchLevelProblem);

			RestoreUserModifications(linkTemplate);
			
			if (!cableTemplate)
			{
				SetLinkSpanPositions(linkElements);
			}
			
			ComputePropagationDelay(linkElements);
			GroupLinkElements(linkElements);
			IdentifyLinkTermination();

			// Passing false skips applying the user index, for callers that rescale lengths
			// themselves.
			if (applyUserIor)
			{
				this.ApplyUserIOR(singlePulseTraces);
			}
			return linkElements;
		}
		
		#region Test cord length limits
		/// <summary>
		/// Update specified TestCordLengthLimits according to the links loss.
		/// </summary>
		protected void UpdateTestCordLengthLimits()
		{
			if (testCordLengthLimitsList == null)
			{
				return;
			}

			double loss = double.NaN;
			foreach (LinkResult linkResult in olmMeasurement.LinkResults)
			{
				// The NaN start value means the result is the highest link loss. If every loss is
				// NaN, the first limit is used by default.
				loss = DspTools.Max(loss, linkResult.Loss);
			}

			if (!double.IsNaN(loss))
			{
				olmMeasurement.TestCordLengthLimits = testCordLengthLimitsList.GetLimits(loss);
			}
			else if (testCordLengthLimitsList.Count > 0)
			{
				// can't specify limit by loss, select default limit.
				olmMeasurement.TestCordLengthLimits = testCordLengthLimitsList[0];
			}
		}
		#endregion

		private void CheckSpans(MultiPulseAnalysis multiPulseAnalysis, LinkElementCollection linkElements)
		{
			double multiPulseEndOfSpanPosition = double.NaN;
			double multiPulseFiberBreakPosition = double.NaN;

			bool isEndOfSpanValidated = false;
			bool isFiberBreakValidated = false;

			foreach (OlmPhysicalEvent olmPhysicalEvent in multiPulseAnalysis.MultiPulseEventTable)
			{
				if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
				{
					multiPulseEndOfSpanPosition = olmPhysicalEvent.PhysicalEvent.Position;
					isEndOfSpanValidated = (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
				}
				if ((olmPhysicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
				{
					multiPulseFiberBreakPosition = olmPhysicalEvent.PhysicalEvent.Position;
					isFiberBreakValidated = (olmPhysicalEvent.PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
				}

				foreach (SubEvent subEvent in olmPhysicalEvent.PhysicalEvent.SubEvents)
				{
					if ((subEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
					{
						multiPulseEndOfSpanPosition = subEvent.Position;
						isEndOfSpanValidated = (subEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
					}
					if ((subEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem)
					{
						multiPulseFiberBreakPosition = subEvent.Position;
						isFiberBreakValidated = (subEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
					}
				}
			}

			double olmEndOfSpanPosition = double.NaN;
			double olmFiberBreakPosition = double.NaN;
			bool isEndOfSpanOlmValidated = false;
			bool isFiberBreakOlmValidated = false;

			foreach (LinkElement linkElement in linkElements)
			{

				if ((linkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
				{
					olmEndOfSpanPosition = linkElement.Position;
					isEndOfSpanOlmValidated = (linkElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
				}
				if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
				{
					olmFiberBreakPosition = linkElement.Position;
					isFiberBreakOlmValidated = (linkElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
				}

				foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
				{
					if ((subLinkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
					{
						olmEndOfSpanPosition = subLinkElement.Position;
						isEndOfSpanOlmValidated = (subLinkElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
					}
					if ((subLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
					{
						olmFiberBreakPosition = subLinkElement.Position;
						isFiberBreakOlmValidated = (subLinkElement.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem;
					}
				}
			}

		}

		
		private static OtdrParameters GetSpecifiedOtdrParameters(OlmMeasurement olmMeasurement, FiberCode fiberCode)
		{
			// A NaN wavelength never passes the wavelength test, so the match falls back to fiber
			// code and fiber family.
			return GetSpecifiedOtdrParameters(olmMeasurement, fiberCode, double.NaN);
		}

		private static OtdrParameters GetSpecifiedOtdrParameters(OlmMeasurement olmMeasurement, FiberCode fiberCode, double wavelength)
		{
			OtdrParameters bestOtdrParameters = null;
			foreach (OtdrParameters otdrParameters in olmMeasurement.OtdrParameters)
			{
				foreach (PhysicalFiberCharacteristics fiberCharacteristics in otdrParameters.PhysicalFiberCharacteristics)
				{
					// first check wavelength
					if (Math.Abs(wavelength - otdrParameters.Wavelength) < wavelengthEpsilon)
					{
						return otdrParameters;
					}

					// then check fiber code
					if (fiberCharacteristics.FiberCode == fiberCode)
					{
						bestOtdrParameters = otdrParameters;
						break;
					}

					// Within the same mode family (single mode or multimode), the entry whose
					// wavelength is closest to the request is kept.
					if ((PhysicalFiberCharacteristics.IsMonoModeFiber(fiberCharacteristics.FiberCode) && PhysicalFiberCharacteristics.IsMonoModeFiber(fiberCode))
						|| (PhysicalFiberCharacteristics.IsMultiModeFiber(fiberCharacteristics.FiberCode) && PhysicalFiberCharacteristics.IsMultiModeFiber(fiberCode)))
					{
						if (bestOtdrParameters != null)
						{
							// if there is more than one MonoMode or more than MultiMode fiber
							// then choose the closest wavelength
							if (!double.IsNaN(wavelength) && Math.Abs(otdrParameters.Wavelength - wavelength) < Math.Abs(bestOtdrParameters.Wavelength - wavelength))
							{
								bestOtdrParameters = otdrParameters;
							}
						}
						else
						{
							bestOtdrParameters = otdrParameters;
						}
					}
					else
					{
						if ((fiberCharacteristics.FiberTypes.IsSingleMode() && PhysicalFiberCharacteristics.IsMonoModeFiber(fiberCode))
							|| (fiberCharacteristics.FiberTypes.IsMultiMode() && PhysicalFiberCharacteristics.IsMultiModeFiber(fiberCode)))
						{
							// if there is more than one MonoMode or more than MultiMode fiber
							// then choose the closest wavelength
							if (bestOtdrParameters != null)
							{
								if (!double.IsNaN(wavelength) && Math.Abs(otdrParameters.Wavelength - wavelength) < Math.Abs(bestOtdrParameters.Wavelength - wavelength))
								{
									bestOtdrParameters = otdrParameters;
								}
							}
							else
							{
								bestOtdrParameters = otdrParameters;
							}
						}
					}
				}
			}
			return bestOtdrParameters;
		}

		private static double GetUserToDefaultIorRatio(OlmMeasurement olmMeasurement, SinglePulseTraceCollection singlePulseTraces, out double userIor, out double defaultIor)
		{
			userIor = double.NaN;
			defaultIor = double.NaN;
			if (olmMeasurement.OtdrParameters.Count > 0)
			{
				FiberCode fiberCode = GetFiberCode(singlePulseTraces);
				OtdrParameters userDefinedOtdrParameters = GetSpecifiedOtdrParameters(olmMeasurement, fiberCode);

				if (userDefinedOtdrParameters != null)
				{
					userIor = userDefinedOtdrParameters.PhysicalFiberCharacteristics[0].Ior;
					
					double wavelength = userDefinedOtdrParameters.Wavelength;
					PhysicalFiberCharacteristics standardFiberSpecification = new PhysicalFiberCharacteristics(wavelength, fiberCode);

					defaultIor = standardFiberSpecification.Ior;

					// If no index is defined, NaN ratios propagate to the caller.
					return userIor / defaultIor;
				}
			}
			return double.NaN;
		}

		/// <summary>
		/// Changes ior using user defined ior and default ior which is found in SinglePulseTrace.
		/// </summary>
		/// <param name="singlePulseTraces"></param>
		protected void ApplyUserIOR(SinglePulseTraceCollection singlePulseTraces)
		{
			ApplyUserIOR(singlePulseTraces, olmMeasurement);
		}




		/// <summary>
		/// For high resolution pon, gets the length from the last splitter to the closest following end of link.
		/// </summary>
		/// <param name="olmMeasurement"></param>
		/// <param name="physicalFiber"></param>
		/// <param name="targetWavelength"></param>
		/// <param name="lastSplitterExpectedLoss"></param>
		/// <param name="F1IsMerged"></param>
		/// <returns></returns>
		public static double GetF1LengthForHiResPon(OlmMeasurement olmMeasurement, PhysicalFiberCharacteristics physicalFiber, double targetWavelength, ref double lastSplitterExpectedLoss, out bool F1IsMerged)
		{
			int splitterCount = 0;
			F1IsMerged = false;

			double splitterLoss = 0;
			foreach (LinkElement expectedLinkElement in olmMeasurement.ExpectedLinkElements)
			{
				if (expectedLinkElement.Type == LinkElementType.Splitter)
				{
					splitterCount++;
					// Each splitter overwrites the last expected loss, so the value ends up as
					// that of the last splitter in the expected list.
					lastSplitterExpectedLoss = TemplateMatching.GetSplitterExpectedLoss(expectedLinkElement);
					splitterLoss += lastSplitterExpectedLoss;
				}
			}

			if (splitterCount == 0)
			{
				// Cannot compute F1
				return double.NaN;
			}
			
			// F1 is computed only when the expected elements are all splitters.
			if (splitterCount != olmMeasurement.ExpectedLinkElements.Count)
			{
				// cannot compute F1 if any other element is expected in this hi-res pon
				return double.NaN;
			}

			// A default of 4 dB is used when the last splitter gives no expected loss.
			if (double.IsNaN(lastSplitterExpectedLoss))
			{
				lastSplitterExpectedLoss = 4;
			}

			LinkElementCollection linkElements = olmMeasurement.LinkElements;

			LinkElement firstSplitter = null;
			LinkElement firstEndOfLinkElement = null;
			OlmPhysicalEvent endOfLinkPhysicalEvent = null;
			MultiPulseEventAttribute endOfLinkMultiPulseEventAttribute = null;
			OlmPhysicalEvent firstSplitterPhysicalEvent = null;
			
			/*
			 * expected loss is minimum loss. For OTDR loss is maximum. This is the worse scenario
			 */
			double lossForDetectableF1 = 60.0 - splitterLoss  - (10000.0 * physicalFiber.MaximumFiberAttenuation) - 1.5;

			// Walking backwards, the end of link reached last before the splitter is the one
			// closest to it. This assumes every element has an event at the target wavelength.
			for (int i = linkElements.Count - 1; i >= 0; i--)
			{
				LinkElement linkElement = linkElements[i];
				OlmPhysicalEvent linkElementPhysicalEvent = linkElement.PhysicalEvents.FindByWavelength(targetWavelength);

				// keep the end of link closest to the splitter
				if ((linkElementPhysicalEvent.PhysicalEvent.Status & EventStatus.SpanEnd) != 0)
				{
					firstEndOfLinkElement = linkElement;
					endOfLinkPhysicalEvent = linkElementPhysicalEvent;
					endOfLinkMultiPulseEventAttribute = endOfLinkPhysicalEvent.PhysicalEvent.Tag as MultiPulseEventAttribute;
				}

				if (linkElement.Type == LinkElementType.Splitter)
				{
					firstSplitter = linkElement;
					firstSplitterPhysicalEvent = linkElementPhysicalEvent;
					break;
				}
			}

			// splitters not found
			if (firstSplitterPhysicalEvent == null)
			{
				return double.NaN;
			}

			if (firstSplitter == firstEndOfLinkElement || // first cable and first attenuator (high res) are merged
				firstEndOfLinkElement == null || // no element was found in the section from last splitter to end of fiber
				endOfLinkMultiPulseEventAttribute == null ||
				(endOfLinkMultiPulseEventAttribute != null && endOfLinkMultiPulseEventAttribute.PreviousRbs.IsInNoise))
			{
				// F1 is treated as merged when its end could not be resolved separately: it shares
				// the splitter element, is missing, has no multi-pulse data, or lies in noise.
				F1IsMerged = true;
			}

			if (firstSplitter == null || firstEndOfLinkElement == null)
			{
				return double.NaN;
			}

			// The length is the distance from the last splitter to the nearest end of link that
			// follows it.
			double lengthLastAttenuatorToEndOfFiber = firstEndOfLinkElement.Position - firstSplitter.Position;
			return lengthLastAttenuatorToEndOfFiber;
			
		}

		#endregion
		
	}
}
