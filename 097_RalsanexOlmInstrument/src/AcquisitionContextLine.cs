using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using static Ralsanex.Otdr.Instrument.Configuration;
using Ralsanex.Otdr.Instrument.Eeprom;
using Ralsanex.Olm.Instrument.Step;

namespace Ralsanex.Olm.Instrument
	{
	/// <summary>
	/// Internal acquisition context for a line measurement.
	/// </summary>
	internal class AcquisitionContextLine : AcquisitionContext
	    {
        private OlmLineMeasurement lineMeasure;
        private OlmLineMeasurement lineMeasureCurrent;
        private OlmLineMeasurement lineMeasureReference;
        private OlmMeasurement olmMeasure;
        private Ralsanex.Olm.SignalProcessing.OlmLineAnalysis olmLineAnalysis;
		private bool hrdToMonitor;
		private bool hrdToDetect;
		private bool previousMeasureInFault;
		private bool injectionLossCompleted;
		private bool hrdAcquisitionCompleted;
		private bool lineIsPON;
		private double defaultRbsWavelength = 1.625e-6;
		private double defaultHrdWavelength = 1.65e-6;
		/// <summary>
		/// This starts large so that nothing is cut short before DetectedEndOfSignal is set from a
		/// real trace.
		/// </summary>
		private double endOfSignal = 210e-6;	// Start by assuming the fiber is long!

		
		/// <summary>
		/// Create an acquisition context for a line measurement.
		/// </summary>
		internal AcquisitionContextLine(Ralsanex.Otdr.Instrument.Instrument7000 otdr, OlmLineMeasurement measure, OlmLineMeasurement current, OlmLineMeasurement reference, LinkElementCollection linkElementsSim) : base(otdr)
            {
            // Clone and clean the measurement so it can be populated with the new data
            this.lineMeasure = measure.CloneAndClean();
            // The link elements get a clone of their own, so edits made while building the new
            // measurement never reach the caller's collection.
            this.lineMeasure.LinkElements = (LinkElementCollection)measure.LinkElements.Clone();

            // Set the software versions
            this.lineMeasure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformation);
            this.lineMeasure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrInstrument);
            this.lineMeasure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOlmSignalProcessing);
            this.lineMeasure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrSignalProcessing);
            this.lineMeasure.SoftwareVersions.UpdateAssemblyInformation(assemblyInformationOtdrSimulation);
			// The analysis object is built on lineMeasure after the version stamps are in place,
			// so it works on the same instance this context goes on to fill.
			this.olmLineAnalysis = new Ralsanex.Olm.SignalProcessing.OlmLineAnalysis(this.lineMeasure);
			this.olmMeasure = new OlmMeasurement();

			// Set the instrument information
			if(this.unitInformation != null) this.lineMeasure.UnitA = (UnitInformation)this.unitInformation.Clone();

			// Assign the current and reference measurement objects
			this.lineMeasureCurrent = current;
			// lineMeasureCurrent is replaced by a clone of lineMeasure at the end of
			// CompleteMeasure, so this first value only lasts until a measurement completes.
			this.lineMeasureReference = reference;

			// Setup the instrument's configuration for simulation
			PrepareOtdrSimulationEvents(linkElementsSim);

			// Linearise the pipeline output
            Configuration7000 cfg = this.otdr.OtdrCurrentConfiguration;
			// The configuration is read, changed and assigned back. Only the assignment hands the
			// change to the instrument. It must happen after PrepareOtdrSimulationEvents, which
			// writes the configuration too, and before the acquisition starts.
			cfg.LinearisePipelineOutput = true;
			this.otdr.OtdrCurrentConfiguration = cfg;

			// Start the acquisition
			this.otdr.StartPipelineAcquisition();
			}

		/// <summary>
		/// Get the current line measurement.
		/// </summary>
		internal OlmLineMeasurement LineMeasure
			{
			get{ return this.lineMeasure;}
			}

		/// <summary>
		/// Get or set the current line measurement.
		/// </summary>
		internal OlmLineMeasurement LineMeasureCurrent
			{
			get{ return this.lineMeasureCurrent;}
			set{ this.lineMeasureCurrent = value;}
			}

		/// <summary>
		/// Get the reference line measurement.
		/// </summary>
		internal OlmLineMeasurement LineMeasureReference
			{
			get{ return this.lineMeasureReference;}
			}

		/// <summary>
		/// Get the OLM signal processing object
		/// </summary>
		internal Ralsanex.Olm.SignalProcessing.OlmLineAnalysis OlmLineAnalysis
			{
			get{ return this.olmLineAnalysis;}
			}

		/// <summary>
		/// Get the OLM measurement used by the OLM instrument to do library operations on the measurement.
		/// </summary>
		internal OlmMeasurement OlmMeasure
			{
			get{ return this.olmMeasure;}
			}

		/// <summary>
		/// Get the default RBS wavelength.
		/// </summary>
		internal double DefaultRbsWavelength
			{
			get{ return this.defaultRbsWavelength;}
			}

		/// <summary>
		/// Get the default HRD wavelength.
		/// </summary>
		internal double DefaultHrdWavelength
			{
			get{ return this.defaultHrdWavelength;}
			}

		/// <summary>
		/// Get or set the detected end of fiber.
		/// </summary>
		internal double DetectedEndOfSignal
			{
			get{ return this.endOfSignal;}
			set{ this.endOfSignal = value;}
			}

		/// <summary>
		/// Get or set a flag indicating if the HRD should be monitored.
		/// </summary>
		internal bool HrdToMonitor
			{
			get{ return this.hrdToMonitor;}
			set{ this.hrdToMonitor = value;}
			}

		/// <summary>
		/// Get or set a flag indicating if the HRD should be detected.
		/// </summary>
		internal bool HrdToDetect
			{
			get{ return this.hrdToDetect;}
			set{ this.hrdToDetect = value;}
			}

		/// <summary>
		/// Get or set a flag indicating if the the previous acquisition was in fault.
		/// </summary>
		internal bool PreviousMeasureInFault
			{
			get{ return this.previousMeasureInFault;}
			set{ this.previousMeasureInFault = value;}
			}

		/// <summary>
		/// Get or set a flag indicating if the the injection loss was completed for this sequence.
		/// </summary>
		internal bool InjectionLossCompleted
			{
			get{ return this.injectionLossCompleted;}
			set{ this.injectionLossCompleted = value;}
			}

		/// <summary>
		/// Get or set a flag indicating if the the HRD acquisition was completed for this sequence.
		/// </summary>
		internal bool HrdAcquisitionCompleted
			{
			get{ return this.hrdAcquisitionCompleted;}
			set{ this.hrdAcquisitionCompleted = value;}
			}

		/// <summary>
		/// Get or set a flag indicating whether the OLM line is a PON.
		/// </summary>
		internal bool LineIsPON
			{
			get{ return this.lineIsPON;}
			set{ this.lineIsPON = value;}
			}

		/// <summary>
		/// Add the acquisition data to the acquisition data collection and acqData cache list.
		/// </summary>
		/// <param name="acqData">The acquisition data.</param>
		/// <param name="normalizeWithRefpeak">Convert the raw acquisition data (if the acqData passed in are raw rather than
		/// pulse compressed or smoothed data) to the normalize with the reference pulse.</param>
		/// <param name="attributes">Attributes to apply to the trace.</param>
		/// <returns>A refernce to the trace in the single pulse traces collection that represents the acquisition data added.</returns>
		internal SinglePulseTrace AddAcqDataToTraces(AcquisitionData acqData, bool normalizeWithRefpeak, params string[] attributes)
			{
			SinglePulseTrace pulseTrace = Ralsanex.Olm.SignalProcessing.OtdrAnalysisBridge.CreateSinglePulseTraceFromAcqData(acqData, normalizeWithRefpeak);
            OlmMeasurement.ApplyTraceAttributes(pulseTrace, attributes);
            Ralsanex.Olm.SignalProcessing.OtdrAnalysisBridge.ConvertAcquisitionData(pulseTrace, acqData);
			// The trace stored in the cache is the same reference that is returned, so later
			// changes the caller makes to it show up in the measurement.
			this.singlePulseTraces.Add(pulseTrace);
			return pulseTrace;
			}


        /// <summary>
		/// Start the acquisition and set the measurement's start time.
		/// </summary>		
		protected internal override void Start(Step.StepBase firstStep)
			{
			base.Start(firstStep);
			// This must run after base.Start, which sets startTime.
			this.lineMeasure.DateTime = this.startTime;
			}


		/// <summary>
		/// Complete the creation of a line measurement.
		/// </summary>
		protected internal override void CompleteMeasure(CompletionStatus completionStatus)
		    {
			// The completed steps, the traces and lineMeasureCurrent are all changed under
			// MeasureLock, so readers holding the lock never see a half-built result.
			lock(this.MeasureLock)
                {
                // Associate a reference to the completed measurement steps
                if(this.currentStep != null) this.completedSteps.Add(currentStep);
                foreach(Step.StepBase stepBase in this.completedSteps)
                    {
                    MeasurementStep measureStep = new MeasurementStep();
                    measureStep.StepTypeName = stepBase.GetType().AssemblyQualifiedName;
                    measureStep.AcquisitionDatas = stepBase.AcqDatas;
                    this.lineMeasure.MeasurementSteps.Add(measureStep);
                    }

                // Add remaining properties
                this.stopTime = DateTime.UtcNow;
                // The list is shared, not copied, so clearing RawSamples below also clears them in
                // this context's cache.
                this.lineMeasure.SinglePulseTraces = this.singlePulseTraces;
                // lineMeasureCurrent must not be null here, or this line throws while the lock is
                // held.
                this.lineMeasure.HrdReferenceElement = this.lineMeasureCurrent.HrdReferenceElement;

                foreach(SinglePulseTrace singlePulseTrace in lineMeasure.SinglePulseTraces)
                        {
                        singlePulseTrace.RawSamples = null;
                        }

                // stopTime is set just above, before the elapsed time is read into Duration.
                this.lineMeasure.Duration = this.TimeElapsed;
                this.lineMeasure.CompletionStatus = completionStatus;

                // Serialize the EEPROM calibration data to the measurement.
                if(this.eepromCalibration != null)
                    {
                    // The calibration is stored as a byte array so the measurement carries it with
                    // no link to the live EEPROM object. When eepromCalibration is null, the field
                    // is left unset.
                    using(MemoryStream meStream = new MemoryStream())
                        {
                        EepromBinaryFormatter binaryFormatter = new EepromBinaryFormatter();
                        binaryFormatter.Serialize(meStream, this.eepromCalibration);
                        this.lineMeasure.CalibrationEepromData = meStream.ToArray();
                        }
                    }

                // Create the current measurement object
                this.lineMeasureCurrent = (OlmLineMeasurement)this.lineMeasure.Clone();
                }
		    }

		
        /// <summary>
		/// Set the measurement's completion status to CompletionStatus.LiveFiber.
		/// </summary>
		protected internal override void SetLiveFiberCompletionStatus()
		    {
			this.lineMeasure.CompletionStatus = CompletionStatus.LiveFiber;
		    }


		/// <summary>
		/// Convert the LinkElementCollection object to PhysicalEventCollection objects inside the OtdrCurrentConfiguration.ConfigurationByWavelength collection.
		/// </summary>
		/// <remarks>This operation is done at the beginning of the acquisition.  This way, as the instrument's configuration is manipulate by the state's
		/// throughout the acquistion, the configuration will still runs at the start of the acquisition as the user had intended.
		/// </remarks>
		private void PrepareOtdrSimulationEvents(LinkElementCollection linkElements)
            {
			// Return if the instrument is not in simulation mode
			if(linkElements == null) return;

			// Quick initialisation of the wavelengths
			List<double> wavelengths = new List<double>();
			// These two values match defaultRbsWavelength and defaultHrdWavelength. If either
			// default changes, this list must change with it.
			wavelengths.Add(1.625e-6);
			wavelengths.Add(1.65e-6);

			// Convert the link elements into a physical event nodes, one for each event node.
			Configuration7000 cfg = this.otdr.OtdrCurrentConfiguration;
			// Both collections are cleared so events from an earlier run cannot mix with the new
			// ones.
			cfg.PhysicalEvents.Clear();
			cfg.ConfigurationByWavelength.Clear();
            foreach(double wavelength in wavelengths)
                {
                ConfigurationWavelength cfgWl = new ConfigurationWavelength();
                cfgWl.Wavelength = (double)wavelength;
                // One chain of nodes is built for each wavelength, because the conversion takes
                // the wavelength as an input.
                cfgWl.FirstPhysicalEventNode = Ralsanex.Olm.SignalProcessing.LinkElementCollectionTools.ConvertLinkElementsToPhysicalEventNodes(linkElements, (double)wavelength);
                cfgWl.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics((double)wavelength, Ralsanex.Kernos.Optical.FiberCode.G652));

                cfg.ConfigurationByWavelength.Add(cfgWl);
                }
			this.otdr.OtdrCurrentConfiguration = cfg;
            }

        }
	}
