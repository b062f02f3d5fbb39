using System;

using Ralsanex.Kernos;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument
{
	/// <summary>
	/// List of AcquisitionSpec.
	/// </summary>
	[Serializable]
	public class AcquisitionSpecCollection : Collection<AcquisitionSpec>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable {
		#region Constructors

		/// <summary>
		/// Create an empty item and an empty list
		/// </summary>
		public AcquisitionSpecCollection() : base() {}

		/// <summary>
		/// Create a filled list
		/// </summary>
		public AcquisitionSpecCollection(IList<AcquisitionSpec> list) : base(list) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="AcquisitionSpecCollection"/>
		/// class using the specified deserialization and streaming context objects.
		/// </summary>
		/// <param name="info">Serialized data</param>
		/// <param name="context">Streaming context</param>
        [CLSCompliant(false)]
		protected AcquisitionSpecCollection(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}

			// The items are only parked here; OnDeserialization adds them once the whole object
			// graph is finished, because the specs may not be fully built yet while this
			// constructor runs.
			loadedItems = (AcquisitionSpec[])info.GetValue("items", typeof(AcquisitionSpec[]));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AcquisitionSpecCollection"/>
		/// class using the standard serialization info.
		/// </summary>
		/// <param name="info">Serialized data</param>
		/// <param name="context">Streaming context</param>
		protected AcquisitionSpecCollection(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) {
		}
		#endregion

		#region Deserialization / private data

		private AcquisitionSpec[] loadedItems;

		/// <summary>
		/// Occurs when deserialization has completed.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender) {
			// If this runs a second time, loadedItems is already null and nothing is added again.
			if (loadedItems != null) {
				foreach (AcquisitionSpec item in loadedItems) {
					Add(item);
				}
				// Clearing the array means a repeated callback cannot add duplicate items.
				loadedItems = null;
			}
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Sets the object data with the name / value pairs needed to reconstruct
		/// given parameters.
		/// </summary>
		/// <remarks>
		/// Handles ISerializable semantics.
		/// </remarks>
		/// <param name="info">Descriptor that stores the serialized data.</param>
		/// <param name="context">Memory allocation context.</param>
        [CLSCompliant(false)]
		virtual public void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}

			// The items are written out as a plain array so that the matching constructor can read
			// them back with the "items" key and the AcquisitionSpec[] type.
			AcquisitionSpec[] temp = new AcquisitionSpec[Count];
			CopyTo(temp, 0);
			info.AddValue("items", temp);
		}

		/// <summary>
		/// Sets the object data using the standard serialization info.
		/// </summary>
		/// <param name="info">Descriptor that stores the serialized data.</param>
		/// <param name="context">Memory allocation context.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		virtual public void GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion

        /// <summary>
        /// Deep copy.
        /// </summary>
        /// <returns>A deep copy.</returns>
        public virtual object Clone() {
            // Specs that are not ICloneable are shared with the copy, so the copy is only deep for
            // cloneable specs.
            AcquisitionSpecCollection temp = new AcquisitionSpecCollection();
            foreach (AcquisitionSpec spec in Items) {
                ICloneable cloneableSpec = spec as ICloneable;
                if (cloneableSpec != null) {
                    temp.Add((AcquisitionSpec)(cloneableSpec).Clone());
                }
                else {
                    temp.Add(spec);
                }
            }
            return temp;
        }

        /// <summary>
        /// Returns the maximal value of RxBandwidth from the specifications.
        /// </summary>
        [Unit(Unit.Hz)]
        public double FindMaxBandwidthInSpecs {
            get {
                // Starting at 0.0 means an empty collection, or one where every bandwidth is
                // negative, returns 0.0.
                double maxBW = 0.0;
                foreach (AcquisitionSpec spec in this) {
                    if (spec.RxBandwidth > maxBW) {
                        maxBW = spec.RxBandwidth;
                    }
                }
                return maxBW;
            }
        }

        /// <summary>
        /// Returns the minimal value of RxBandwidth from the specifications.
        /// </summary>
        [Unit(Unit.Hz)]
        public double FindMinBandwidthInSpecs {
            get {
                // An empty collection returns PositiveInfinity, so callers have to check for that
                // before using the result.
                double minBW = double.PositiveInfinity;
                foreach (AcquisitionSpec spec in this) {
                    if (spec.RxBandwidth < minBW) {
                        minBW = spec.RxBandwidth;
                    }
                }
                return minBW;
            }
        }

        /// <summary>
        /// Creates a collection which contains only the acquisition specs which have deadzone equal or smaller than the requested one.
        /// </summary>
        /// <param name="signalStep">Defines the signal delta in the step direction</param>
        /// <param name="requiredDz">Required deadzone (low enough)</param>
        /// <returns>New collection of suitable specifications</returns>
        public AcquisitionSpecCollection FilterByDeadzone(double signalStep, double requiredDz) {
            AcquisitionSpecCollection ans = new AcquisitionSpecCollection();
            foreach (AcquisitionSpec spec in this) {
                // A spec passes when it is within 5% of the required deadzone; for example 1.04
                // against 1.0 is kept and 1.06 is dropped. If requiredDz is zero, a positive
                // deadzone divides to infinity and is rejected.
                if( spec.ComputeExpectedDeadzone(signalStep) / requiredDz < 1.05 ) {
                    ans.Add(spec);
                }
            }
            return ans;
        }

        /// <summary>
        /// Creates a collection which contains only the acquisition specs which have a range limit greater than the requested one.
        /// </summary>
        /// <param name="requiredRange">Required range (high enough)</param>
        /// <returns>New collection of suitable specifications</returns>
        public AcquisitionSpecCollection FilterByRange(double requiredRange) {
            AcquisitionSpecCollection ans = new AcquisitionSpecCollection();
            foreach (AcquisitionSpec spec in this) {
                // The comparison is strict, so a spec whose limit exactly equals the required
                // range is left out.
                if (spec.RangeLimit > requiredRange) {
                    ans.Add(spec);
                }
            }
            return ans;
        }

        /// <summary>
        /// Filters by deadzone.
        /// This method estimates the full pulse in the expected signal face.
        /// </summary>
        /// <param name="reflectance">Reflectance of the face.</param>
        /// <param name="loss">Loss of the link.</param>
        /// <param name="sectionTof">TOF of the section</param>
        /// <param name="minRbsSectionTof">Required trailing distance on the RBS side</param>
        /// <returns>Filtered collection</returns>
        public AcquisitionSpecCollection FilterByDeadzone(double reflectance, double loss, double sectionTof, double minRbsSectionTof) {
            AcquisitionSpecCollection ans = new AcquisitionSpecCollection();
            
            // The dB value is turned into a linear ratio; for example -40 dB becomes 1e-4.
            double numericReflectance = Math.Pow(10.0, reflectance / 10.0) ;
            
            foreach (AcquisitionSpec spec in this) {
                double numericSpecReflocatance = Math.Pow(10.0, spec.DefaultPulseRbs / 10.0) ;
                // The face is added to the spec's backscatter in linear terms and turned back into
                // a 5*log10 step. For example, equal values give 5*log10(2), about 1.5 dB.
                double sectionReflectance = 5.0 * Math.Log10((numericReflectance + numericSpecReflocatance) / numericSpecReflocatance) ;
                double sectionSignalStep = sectionReflectance + loss;
                // After the deadzone, the section must still leave at least the larger of the
                // required trailing TOF and the pulse width.
                if( (sectionTof - spec.ComputeExpectedDeadzone(sectionSignalStep)) >= Math.Max(minRbsSectionTof, spec.PipelineSettings.Pulse) )    // The RBS section is longer then the expected deadzone
                {
                    ans.Add(spec);
                }
            }
            return ans;
        }

        /// <summary>
        /// Creates a collection which contains only the acquisition specs which have range per channel equal or greater than the requested one.
        /// </summary>
        /// <param name="requiredRange">Required range memory limit(high enough)</param>
        /// <returns>New collection of suitable specifications</returns>
        public AcquisitionSpecCollection FilterByRangeMemoryLimit(double requiredRange) {
            AcquisitionSpecCollection ans = new AcquisitionSpecCollection();
            foreach (AcquisitionSpec spec in this) {
                // The comparison is strict, even though the summary says "equal or greater".
                if (spec.RangeMemoryLimit > requiredRange) {
                    ans.Add(spec);
                }
            }
            return ans;
        }

        /// <summary>
        /// Returns the acquisition specs for which the deadzone is the lowest for the given section signal step 
        /// and the RMS noise level is adaquate for the required ILL.
        /// When the user only cares about the deadzone, the requiredRmsNoiseLinkLoss should be set to NaN.
        /// </summary>
        /// <param name="signalStep">Signal step of the section, i.e. 5*Log10(RTI@0+8dB)-5*Log10(RTI@0)</param>
        /// <param name="requiredRmsNoiseLinkLoss">InstrumentLinkLoss for which the resulting spec
        /// should have at least SNR=10.</param>
        /// <returns>Acqusition spec for which the deadzone is the lowest.</returns>
        public AcquisitionSpec FindBestResolutionSpec(double signalStep, double requiredRmsNoiseLinkLoss) {
            AcquisitionSpec bestSpec = null;
            double bestDeadzone = double.PositiveInfinity;
            double highestRmsNoiseLinkLoss = double.NegativeInfinity;
            double specSignalStep = 0.0;

            bool timeAdjustRequired = true;
            // NaN means the caller does not care about noise. Using NegativeInfinity lets every
            // spec pass the noise test, and the acquisition time is then left unchanged.
            if (double.IsNaN(requiredRmsNoiseLinkLoss)) {
                timeAdjustRequired = false;
                requiredRmsNoiseLinkLoss = double.NegativeInfinity;
            }

            // Look for best deadzone
            foreach (AcquisitionSpec spec in this) {
                specSignalStep = spec.ComputeExpectedDeadzone(signalStep);
                // With <=, a later spec that ties the best deadzone replaces the earlier one.
                if (specSignalStep <= bestDeadzone) {
                    if (spec.RmsNoiseFloorLinkLoss >= requiredRmsNoiseLinkLoss) {
                        bestSpec = spec;
                        bestDeadzone = specSignalStep;
                    }
                }
            }

            // Look for best SNR with (signal step < bestDeadzone + 0.1 dB)
            foreach (AcquisitionSpec spec in this) {
                specSignalStep = spec.ComputeExpectedDeadzone(signalStep);
                // Specs within 1% of the best deadzone compete again, now on noise link loss
                // alone; this pass does not apply the required noise limit.
                if (specSignalStep <= (bestDeadzone * 1.01)) {
                    if (spec.RmsNoiseFloorLinkLoss >= highestRmsNoiseLinkLoss) {
                        bestSpec = spec;
                        highestRmsNoiseLinkLoss = spec.RmsNoiseFloorLinkLoss;
                    }
                }
            }

            // This is null only when the collection is empty or no spec met the noise requirement.
            if (bestSpec == null) {
                return bestSpec;
            }

            AcquisitionSpec adjustedSpec = null;

            if (timeAdjustRequired) {
                // Determine the needed acquisition time
                double linkLossDiff = requiredRmsNoiseLinkLoss - bestSpec.RmsNoiseFloorLinkLoss;
                // Dividing by 5 and then squaring gives the power ratio 10^(diff/2.5); for example
                // a 5 dB shortfall needs 100 times the time.
                double ampRatio = Math.Pow(10.0, (linkLossDiff) / 5.0);
                double powerRatio = ampRatio * ampRatio;
                // The time never goes below 0.3 s, even when the spec already has spare noise
                // margin.
                double newAcqTimeSeconds = Math.Max(0.3, ((bestSpec.PipelineSettings.AcquisitionTime.TotalSeconds) * powerRatio));
                adjustedSpec = bestSpec.AdjustedTimeSpec(TimeSpan.FromSeconds(newAcqTimeSeconds));
            } else {
                // A clone is returned so the caller can change the result without changing the
                // collection's own spec.
                adjustedSpec = (AcquisitionSpec)bestSpec.Clone();
            }
            return adjustedSpec;
        }

        /// <summary>
        /// Returns the acquisition specs for which the deadzone is the lowest for the given 
        /// section signal step.
        /// </summary>
        /// <param name="signalStep">Signal step of the section, i.e. 5*Log10(RTI@0+8dB)-5*Log10(RTI@0)</param>
        /// <returns>Acqusition spec for which the deadzone is the lowest.</returns>
        public AcquisitionSpec FindBestResolutionSpec(double signalStep) {
            return FindBestResolutionSpec(signalStep, double.NaN);
        }

        /// <summary>
        /// Filters the acq. specification to contain only the ranges which have SNR of at least 3 for requQ and ASAT 
        /// not lower than required for requLinkLoss (and maybe for a specific section within the fiber under test).
        /// </summary>
        /// <param name="requiredSaturationLinkLoss">Computed ASAT link loss, includes extra link loss for ASAT</param>
        /// <param name="requiredRmsNoiseLinkLoss">Required SNR link Loss</param>
        /// <returns>Equipped range specs according to the range requirements.</returns>
        public AcquisitionSpecCollection FilterAcqSpecLinkLoss(double requiredSaturationLinkLoss, double requiredRmsNoiseLinkLoss) {
            return FilterAcqSpecLinkLoss(requiredSaturationLinkLoss, requiredRmsNoiseLinkLoss, TimeSpan.FromMilliseconds(0));
        }

        /// <summary>
        /// Filters the acq. specification to contain only the ranges which have SNR of at least 3 for requQ and ASAT 
        /// not lower than required for requLinkLoss (and maybe for a specific section within the fiber under test).
        /// </summary>
        /// <param name="requiredSaturationLinkLoss">Computed ASAT link loss, includes extra link loss for ASAT</param>
        /// <param name="requiredRmsNoiseLinkLoss">Required SNR link Loss</param>
        /// <param name="averagingTime">Averaging Time.</param>
        /// <returns>Equipped range specs according to the range requirements.</returns>
        public AcquisitionSpecCollection FilterAcqSpecLinkLoss(double requiredSaturationLinkLoss, double requiredRmsNoiseLinkLoss, TimeSpan averagingTime) {
            AcquisitionSpecCollection ans = new AcquisitionSpecCollection();
            if (this.Count < 1) {
                return ans;
            }
            double SNRImporvementDueToAvg = 0.0;
            if (averagingTime.TotalMilliseconds > 0.1) {
                // The gain is taken from the first spec's acquisition time only. For example, 4
                // times the time gives 5*log10(2), about 1.5 dB.
                SNRImporvementDueToAvg = 5.0 * Math.Log10(Math.Sqrt(averagingTime.TotalSeconds / Items[0].PipelineSettings.AcquisitionTime.TotalSeconds));
            }
            foreach (AcquisitionSpec spec in this) {
                // The saturation test is strict below the limit, and the noise test is strict
                // above it.
                if (spec.SaturationLinkLoss < requiredSaturationLinkLoss && (spec.RmsNoiseFloorLinkLoss + SNRImporvementDueToAvg) > requiredRmsNoiseLinkLoss)
                    ans.Add(spec);
            }
            return ans;
        }

        /// <summary>
        /// Finds the quickest acq. spec given the SNR requirements.
        /// </summary>
        /// <param name="reqSaturationLinkLoss">Required Saturation Link loss limited to ASAT => minimize link loss without affecting ASAT</param>
        /// <param name="reqRmsNoiseLinkLoss">Required RMS Noise Link Loss</param>
        /// <returns>Quickest Acq. spec</returns>
        public AcquisitionSpec FindQuickestAcqSpec(double reqSaturationLinkLoss, double reqRmsNoiseLinkLoss) {
            AcquisitionSpec ans = null;
            double quickestTime = double.PositiveInfinity;
            foreach (AcquisitionSpec spec in this) {

                // Keep track of quickest spec with Saturation link loss req. not in excess of requirements.
                if (spec.SaturationLinkLoss <= reqSaturationLinkLoss) {
                    double linkLossDiff = reqRmsNoiseLinkLoss - spec.RmsNoiseFloorLinkLoss;
                    double ampRatio = Math.Pow(10.0, (linkLossDiff) / 5.0);
                    ampRatio *= ampRatio;
                    // This scales the acquisition time by 10^(diff/2.5) to reach the required
                    // noise link loss; a negative diff shortens the time.
                    double reqTime = spec.PipelineSettings.AcquisitionTime.TotalSeconds * ampRatio;
                    if (reqTime < quickestTime) {
                        quickestTime = reqTime;
                        ans = spec;
                    }
                }
            }
            if (ans != null) {
                // The time is not clamped here, unlike in FindBestResolutionSpec, so it can be
                // very short.
                return ans.AdjustedTimeSpec(TimeSpan.FromSeconds(quickestTime));
            }
            return null;
        }

        /// <summary>
        /// Filters the acq. specification to contain only the ranges which have SNR of at least 3 for requQ and ASAT 
        /// not lower than required for requLinkLoss (and maybe for a specific section within the fiber under test).
        /// </summary>
        /// <param name="requiredSaturationReflectance">Computed link loss of the worst quality, includes extra link loss for ASAT</param>
        /// <param name="requiredRmsNoiseReflectance">Required SNR link Loss</param>
        /// <returns>Equipped range specs according to the range requirements.</returns>
        public AcquisitionSpecCollection FilterAcqSpecReflectance(double requiredSaturationReflectance, double requiredRmsNoiseReflectance) {
            return FilterAcqSpecReflectance(requiredSaturationReflectance, requiredRmsNoiseReflectance, TimeSpan.FromMilliseconds(0));
        }

        /// <summary>
        /// Filters the acq. specification to contain only the ranges which have SNR of at least 3 for requQ and ASAT 
        /// not lower than required for requLinkLoss (and maybe for a specific section within the fiber under test).
        /// </summary>
        /// <param name="requiredSaturationReflectance">Computed reflectance of the worst quality, includes extra SNR for ASAT</param>
        /// <param name="requiredRmsNoiseReflectance">Required SNR link Loss</param>
        /// <param name="averagingTime">Averaging Time.</param>
        /// <returns>Equipped range specs according to the range requirements.</returns>
        public AcquisitionSpecCollection FilterAcqSpecReflectance(double requiredSaturationReflectance, double requiredRmsNoiseReflectance, TimeSpan averagingTime) {
            AcquisitionSpecCollection ans = new AcquisitionSpecCollection();
            if (this.Count < 1) {
                return ans;
            }
            double SNRImporvementDueToAvg = 0.0;
            if (averagingTime.TotalMilliseconds > 0.1) {
                // This uses a factor of 10, where the link-loss filter uses 5, for the same
                // averaging gain.
                SNRImporvementDueToAvg = 10.0 * Math.Log10(Math.Sqrt(averagingTime.TotalSeconds / Items[0].PipelineSettings.AcquisitionTime.TotalSeconds));
            }
            foreach (AcquisitionSpec spec in this) {
                if (spec.SaturationReflectance > requiredSaturationReflectance && (spec.RmsNoiseReflectance - SNRImporvementDueToAvg) < requiredRmsNoiseReflectance)
                    ans.Add(spec);
            }
            return ans;
        }

        /// <summary>
        /// Returns the maximal InstrumentLinkLoss value from the array passed,
        /// the returned value indicates the worst sensitivity need to meet the requirement.
        /// </summary>
        [Unit(Unit.dB)]
        public double MaxRmsNoiseLinkLoss {
            get {
                // An empty collection returns NegativeInfinity.
                double maxLinkLoss = Double.NegativeInfinity;

                foreach (AcquisitionSpec spec in this) {
                    double rangeMaxLinkLoss = spec.RmsNoiseFloorLinkLoss;
                    if (rangeMaxLinkLoss > maxLinkLoss)
                        maxLinkLoss = rangeMaxLinkLoss;
                }

                return maxLinkLoss;
            }
        }

        /// <summary>
        /// Returns the minimal InstrumentLinkloss value from the array passed,
        /// the returned value indicates the worst dynamic range need to meet the requirement.
        /// </summary>
        [Unit(Unit.dB)]
        public double MinSaturationLinkLoss {
            get {
                // An empty collection returns PositiveInfinity.
                double minLinkLoss = double.PositiveInfinity;

                foreach (AcquisitionSpec spec in this) {
                    double rangeMinLinkLoss = spec.SaturationLinkLoss;
                    if (rangeMinLinkLoss < minLinkLoss)
                        minLinkLoss = rangeMinLinkLoss;
                }

                return minLinkLoss;
            }
        }

        /// <summary>
        /// Returns the maximal Reflectance value from the array passed,
        /// the returned value indicates the worst dynamic range need to meet the requirement.
        /// </summary>
        [Unit(Unit.dB)]
        public double HighestSaturationReflectance {
            get {
                // An empty collection returns NegativeInfinity.
                double maxReflectance = double.NegativeInfinity;

                foreach (AcquisitionSpec spec in this) {
                    double rangeMaxLinkLoss = spec.SaturationReflectance;
                    if (rangeMaxLinkLoss > maxReflectance)
                        maxReflectance = rangeMaxLinkLoss;
                }

                return maxReflectance;
            }
        }


        /// <summary>
        /// Resets RepetitionPeriod, AcquisitionTime, and RmsNoiseFloor to potentially different values.
        /// </summary>
        /// <param name="newEofTof">Required EOF TOF.</param>
        /// <param name="newAcqTime">Required acquisition time</param>
        public void ChangeRepetitionPeriodAndAcqTime(double newEofTof, TimeSpan newAcqTime) {
            double rmsNoiseRatio = 0;
            double minEofIncrease = 0;

            foreach (AcquisitionSpec spec in this) {
                // The ratio is taken before the acquisition time is overwritten, because it needs
                // the old value.
                rmsNoiseRatio = Math.Sqrt(newAcqTime.TotalSeconds / spec.PipelineSettings.AcquisitionTime.TotalSeconds);
                spec.PipelineSettings.AcquisitionTime = newAcqTime;

                // EOF TOF at least as tall as pulse tof
                minEofIncrease = Math.Max(spec.MinRepetitionPeriod, newEofTof + spec.PipelineSettings.OffsetTime);

                // Noise scales with the square root of the shot rate, so the old period has to be
                // read before it is replaced. For example, 4 times the time at the same period
                // halves the RMS noise floor.
                rmsNoiseRatio *= Math.Sqrt(spec.PipelineSettings.RepetitionPeriod / minEofIncrease);
                spec.PipelineSettings.RepetitionPeriod = minEofIncrease;
                // This changes the specs in place, so every holder of these specs sees the new
                // values.
                spec.RmsNoiseFloor /= rmsNoiseRatio;
            }
        }

	}
}
