using System;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// The simulated OTDR module: its APD and transimpedance models, the receiver noise, the timing of
    /// its offset acquisition, and the reflections and events inside it.
    /// </summary>
    [Serializable]
    public class ModuleInfo : ICloneable
    {
        private ApdModelCollection apdModelList = new ApdModelCollection();

        /// <summary>APD models, by wavelength.</summary>
        public ApdModelCollection ApdModelList
        {
            get { return this.apdModelList; }
            set { this.apdModelList = value; }
        }

        /// <summary>Transimpedance stage; null keeps the response's default one.</summary>
        public ElectronicModel Transimpedance { get; set; }

        /// <summary>Rms noise at the transimpedance input, in amperes.</summary>
        public double TzInputRmsNoise { get; set; }

        /// <summary>
        /// The module's state and optical budget as the 7000 simulator records them: APD and module
        /// temperatures (°C), laser peak power (dBm) and the typical laser-to-output and
        /// output-to-APD losses (dB). The simulation itself takes its levels from
        /// AcquisitionData.ExpectedInjection, so it does not read these.
        /// </summary>
        public double ApdTemperature { get; set; }
        public double ModuleTemperature { get; set; }
        public double LaserPeakPower { get; set; }
        public double LaserToOutputLoss { get; set; }
        public double OutputToApdLoss { get; set; }

        /// <summary>
        /// Duration (s) of the offset acquisition that follows each trace, and the delay (s) after it.
        /// The offset samples give the trace's noise; the 7000 simulator (115) leaves the duration at
        /// its default of 20 us, which holds several samples at the coarsest sampling it takes (255
        /// added samples of its 8 ns ADC period; a single sample gives no noise).
        /// </summary>
        public double OffsetAcquisitionDuration { get; set; } = 20e-6;
        public double AfterOffsetDelay { get; set; }

        /// <summary>The module's internal reference reflection, and its other internal reflections and events.</summary>
        public PhysicalEvent InternalReferenceReflectance { get; set; }
        public PhysicalEventCollection InternalReflectances { get; set; }
        public PhysicalEventCollection InternalPhysicalEvents { get; set; }

        public virtual object Clone()
        {
            ModuleInfo clone = (ModuleInfo)this.MemberwiseClone();
            clone.apdModelList = this.apdModelList == null ? null : (ApdModelCollection)this.apdModelList.Clone();
            clone.Transimpedance = this.Transimpedance == null ? null : (ElectronicModel)this.Transimpedance.Clone();
            clone.InternalReferenceReflectance = this.InternalReferenceReflectance == null ? null : (PhysicalEvent)this.InternalReferenceReflectance.Clone();
            clone.InternalReflectances = this.InternalReflectances == null ? null : (PhysicalEventCollection)this.InternalReflectances.Clone();
            clone.InternalPhysicalEvents = this.InternalPhysicalEvents == null ? null : (PhysicalEventCollection)this.InternalPhysicalEvents.Clone();
            return clone;
        }
    }
}
