using System;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Simulation
{
    /// <summary>
    /// Represents all necessary data that holds a simulation run.
    /// </summary>
    public class SimulationData : ICloneable
    {
        private double[] trace;
        private double injectionLevel;
        private double[] noiseOffset;
        private double timeResolution;
        private int overSamplingFactor = 0;
        private int numberOfAddedSamplesDecimation = 0;
        private double rbsPulseWidthEffectCorrection = 1.0;
        private double[] rbs;
        private int offsetIndex;
        private double appliedGain = 1.0;

        /// <summary>
        /// Gets or sets the reflections that were generated during the simulation.
        /// </summary>
        /// <value>The reflections.</value>
        /// <remarks>
        /// This event no only holds regular <see cref="PhysicalEvent"/>, but also additional data for an event.
        /// </remarks>
        public PhysicalEventCollection RawReflections
        {
            get { return rawReflections; }
            set { rawReflections = value; reflections = null; }
        }
        private PhysicalEventCollection rawReflections = new PhysicalEventCollection();

        private PhysicalEventCollection reflections = null;

        /// <summary>
        /// Gets or sets the reflections that were generated during the simulation.
        /// </summary>
        /// <value>The reflections.</value>
        /// <remarks>
        /// This event holds regular <see cref="PhysicalEvent"/>.
        /// </remarks>
        public PhysicalEventCollection Reflections
        {
            get
            {
                if (this.reflections == null)
                {
                    this.reflections = LinkReflectance.GetSortedReflections(this.rawReflections);
                    if (this.rawReflections != null)
                    {
                        foreach (var physicalEvent in reflections)
                        {
                            physicalEvent.CursorAIndex = (int)Math.Round(((double)physicalEvent.CursorAIndex) / this.OverSamplingFactor / this.NumberOfAddedSamplesDecimation);
                            physicalEvent.CursorBIndex = (int)Math.Round(((double)physicalEvent.CursorBIndex) / this.OverSamplingFactor / this.NumberOfAddedSamplesDecimation);
                            foreach (var subEvent in physicalEvent.SubEvents)
                            {
                                subEvent.PeakPositionIndex = (int)Math.Round(((double)subEvent.PeakPositionIndex) / this.OverSamplingFactor / this.NumberOfAddedSamplesDecimation);
                                subEvent.PositionIndex = (int)Math.Round(((double)subEvent.PositionIndex) / this.OverSamplingFactor / this.NumberOfAddedSamplesDecimation);
                            }
                        }
                    }
                }

                return this.reflections;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationData"/> class.
        /// </summary>
        public SimulationData()
        {
        }
        
        /// <summary>
        /// The trace value vector of generated or averaged traces
        /// </summary>
        public double[] Trace
        {
            get { return trace; }
            set { trace = value; }
        }

        /// <summary>
        /// The reflectivity buffer array for the back scattering component
        /// </summary>
        internal double[] Rbs
        {
            get { return rbs; }
            set { rbs = value; }
        }

        /// <summary>
        /// Gets or sets the injection level. Depending on the value settings a saturation curve will be applied during the signal processing stage
        /// </summary>
        public double InjectionLevel
        {
            get { return injectionLevel; }
            set { injectionLevel = value; }
        }

        /// <summary>
        /// Gets or sets the noise offset array for trace data
        /// </summary>
        public double[] NoiseOffset
        {
            get { return noiseOffset; }
            set { noiseOffset = value; }
        }

        /// <summary>
        /// Gets or sets the Rbs pulse width effect correction.
        /// </summary>
        /// <value>The applied Rbs pulse width effect correction.</value>
        public double AppliedRbsPulseWidthEffectCorrection
        {
            get { return rbsPulseWidthEffectCorrection; }
            set { rbsPulseWidthEffectCorrection = value; }
        }

        /// <summary>
        /// Gets or sets the amplification factor that will affect the intensity so that the reflectance
        /// of the event approaches its original value.
        /// </summary>
        /// <value>The applied gain.</value>
        public double AppliedGain
        {
            get { return appliedGain; }
            set { appliedGain = value; }
        }

        /// <summary>
        /// Gets or sets the size of a point in nanoseconds
        /// </summary>
        public double TimeResolution
        {
            get { return timeResolution; }
            set { timeResolution = value; }
        }

        /// <summary>
        /// The oversampling factor is always an even number and describes the number of points that are added 
        /// in between any two points of the original DataArray
        /// </summary>
        public int OverSamplingFactor
        {
            get { return overSamplingFactor; }
            set { overSamplingFactor = value; }
        }

        /// <summary>
        /// Gets or sets the number of added samples decimation.
        /// </summary>
        /// <value>The number of added samples decimation.</value>
        public int NumberOfAddedSamplesDecimation
        {
            get { return numberOfAddedSamplesDecimation; }
            set { numberOfAddedSamplesDecimation = value; }
        }

        /// <summary>
        /// Gets or sets the offset index.
        /// </summary>
        /// <value>The offset index.</value>
        public int OffsetIndex
        {
            get { return offsetIndex; }
            set { offsetIndex = value; }
        }

        /// <summary>
        /// Gets the reflectance by acquisition index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The value at the acquisition index, or <see cref="Double.NaN"/> if beyond the end.</returns>
        public double GetRbsAtAcquisitionIndex(int index)
        {
            if (index + this.OffsetIndex > this.rbs.Length - 1)
            {
                return Double.NaN;
            }

            return this.Rbs[index + this.OffsetIndex];
        }

        #region ICloneable Members

        /// <summary>
        /// Returns a deep copy (recursive clone) of this instance.
        /// </summary>
        /// <returns>A recursive clone of this <see cref="SimulationData"/>.</returns>
        public virtual object Clone()
        {
            // Get a shallow copy first
            SimulationData result = (SimulationData)MemberwiseClone();

            // Ask shallow copy to replace all references 
            // with recursive clone of each item in the graph.
            result.CloneReferenceMembers();

            // Return the cloned object.
            return result;
        }

        /// <summary>
        /// Replaces all references with recursive clone of each item in the graph.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.trace != null)
            {
                this.trace = (double[])this.trace.Clone();
            }
            
            if (this.rbs != null)
            {
                this.rbs = (double[])this.rbs.Clone();
            }

            if (this.noiseOffset != null)
            {
                this.noiseOffset = (double[])this.noiseOffset.Clone();
            }
        }
        #endregion
    }
}
