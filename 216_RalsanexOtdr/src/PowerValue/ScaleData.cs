using System;

using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;
using OptionalFieldAttribute = System.Runtime.Serialization.OptionalFieldAttribute;
using SerializationException = System.Runtime.Serialization.SerializationException;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;

namespace Ralsanex.Otdr.PowerValue
{
	/// <summary>
	/// Transmits information about the scale or range of an acquisition.
	/// </summary>
	/// <remarks>
	/// This class also contains an
	/// array of <see cref="LinearityCorrection"/> that describes how the photodiode
	/// response varies over the dynamic range: correction applied to measured power.
	/// </remarks>
	[Serializable]
	public sealed class ScaleData : ICloneable
    {
        #region Types

        /// <summary>
        /// Describes the relationship between refractive index and wavelength.
        /// </summary>
        [Serializable]
		public struct OpticalConstant
		{ 
			#region Variables

			private Wavelength wavelength;
			private double constant;

			#endregion

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="OpticalConstant"/> struct.
			/// </summary>
			/// <param name="wavelength">The wavelength.</param>
			/// <param name="constant">The constant.</param>
			public OpticalConstant(Wavelength wavelength, double constant)
			{
				this.wavelength = wavelength;
				this.constant = constant;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Gets the wavelength.
			/// </summary>
			/// <value>The wavelength.</value>
			public Wavelength Wavelength
			{
				get { return wavelength; }
			}
			
			/// <summary>
			/// Gets the constant.
			/// </summary>
			/// <value>The constant.</value>
			public double Constant
			{
				get { return constant; }
			}

			#endregion
		}

        /// <summary>
        /// Describes how the photodiode response varies over the dynamic range: correction applied to measured power.
        /// </summary>
        [Serializable]
		public struct LinearityCorrection
		{
			#region Variables

			private double current;
			private double correctionFactor;

			#endregion

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="LinearityCorrection"/> struct.
			/// </summary>
			/// <param name="current">The current.</param>
			/// <param name="correctionFactor">The correction factor.</param>
			public LinearityCorrection([Unit(Unit.A)] double current, double correctionFactor)
			{
				this.current = current;
				this.correctionFactor = correctionFactor;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Gets the current.
			/// </summary>
			/// <value>The current.</value>
			[Unit(Unit.A)]
			public double Current
			{
				get { return current; }
			}
			
			/// <summary>
			/// Gets the correction factor.
			/// </summary>
			/// <value>The correction factor.</value>
			public double CorrectionFactor
			{
				get { return correctionFactor; }
			}

			#endregion
		}

        #endregion

        #region Variables

        /// <summary>
        /// Not serialized, so a deserialized instance always comes back writable, even if it was
        /// read-only when it was written.
        /// </summary>
        [NonSerialized]
        private bool readOnly; // [NonSerialized]
        private int channelIndex; // [RemotingClientServer] - related to the Channel giving this value
        private int scaleIndex; // [RemotingClientServer] - counter for recording acquisitions: gain switching is an acquisition in a series

        private double gain;
        private double offsetNulling;
        private double upperLimit;
        private double lowerLimit;
        private OpticalConstant[] opticalConstants;
        private LinearityCorrection[] linearityCorrections;

        /// <summary>
        /// OptionalField lets streams written without this field still deserialize; the field then
        /// keeps its default of 0.
        /// </summary>
        [OptionalField]
        private double minimumPowerDisplay;

        [OptionalField]
        private double maximumPowerDisplay;

        /// <summary>
        /// Not serialized: the tag is lost when the object crosses a serialization boundary, and
        /// Clone and ReadOnly share the same tag object.
        /// </summary>
        [NonSerialized]
        private object linearityCorrectionsTag;

        /// <summary>
        /// Missing in older streams means false, so the channel reads as unfiltered.
        /// </summary>
        [OptionalField]
        private bool filteredChannel;

        /// <summary>
        /// Missing in older streams leaves the default Wavelength value.
        /// </summary>
        [OptionalField]
        private Wavelength minimumWavelength;

        [OptionalField]
        private Wavelength maximumWavelength;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScaleData"/> class.
        /// </summary>
        public ScaleData()
        {
        }

        #endregion

        #region Clone and ReadOnly

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>Returns a clone of this instance.</returns>
        public object Clone()
        {
            // MemberwiseClone copies the array references, so without the two copies below the
            // clone would share its arrays with this instance. Both element types are structs, so
            // an array Clone gives fully independent entries. linearityCorrectionsTag stays
            // shared.
            ScaleData clone = (ScaleData)this.MemberwiseClone();

            // Clear IsReadOnly flag
            clone.readOnly = false;

            // Clone mutable object members
            if (clone.opticalConstants != null)
            {
                clone.opticalConstants = (OpticalConstant[])clone.opticalConstants.Clone();
            }
            if (clone.linearityCorrections != null)
            {
                clone.linearityCorrections = (LinearityCorrection[])clone.linearityCorrections.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns a shallow copy of the specified instance.
        /// </summary>
        /// <param name="objToCopy">The object to copy.</param>
        /// <returns>Returns a read-only object.</returns>
        /// <remarks>
        /// The copy can only be accessed by callers of the same process; it cannot be
        /// transmitted across processes.
        /// </remarks>
        public static ScaleData ReadOnly(ScaleData objToCopy)
        {
            if (objToCopy == null)
            {
                throw new ArgumentNullException("objToCopy");
            }

            // An instance that is already read-only is returned as is, not copied again.
            if (objToCopy.IsReadOnly)
            {
                return objToCopy;
            }

            // Get a shallow copy
            ScaleData ret = (ScaleData)objToCopy.MemberwiseClone();

            // Mark this new object as read-only
            ret.readOnly = true;

            return ret;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        /// <summary>
        /// Every setter calls this first, so a read-only instance throws before any field changes.
        /// </summary>
        private void ValidateReadOnly()
        {
            if (readOnly)
            {
                throw new InvalidOperationException("This instance is read-only.");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// [RemotingClientServer] relates this object to the channel giving this value.
        /// </summary>
        public int ChannelIndex
        {
            get { return channelIndex; }
            set
            {
                this.ValidateReadOnly();
                this.channelIndex = value;
            }
        }

        /// <summary>
        /// [RemotingClientServer] The code counting gain switching in a channel. Gain switching creates new ScaleData.
        /// </summary>
        public int ScaleIndex
        {
            get { return scaleIndex; }
            set
            {
                this.ValidateReadOnly();
                this.scaleIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the gain.
        /// </summary>
        /// <value>The gain.</value>
        public double Gain
        {
            get { return gain; }
            set
            {
                this.ValidateReadOnly();
                this.gain = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset nulling.
        /// </summary>
        /// <value>The offset nulling.</value>
        public double OffsetNulling
        {
            get { return offsetNulling; }
            set
            {
                this.ValidateReadOnly();
                this.offsetNulling = value;
            }
        }

        /// <summary>
        /// Gets or sets the upper limit.
        /// </summary>
        /// <value>The upper limit.</value>
        public double UpperLimit
        {
            get { return upperLimit; }
            set
            {
                this.ValidateReadOnly();
                this.upperLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the lower limit.
        /// </summary>
        /// <value>The lower limit.</value>
        public double LowerLimit
        {
            get { return lowerLimit; }
            set
            {
                this.ValidateReadOnly();
                this.lowerLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets the optical constants.<br/>
        /// A property giving simultaneously the relationship between refractive index and wavelength, and the 
        /// relationship between power variation and wavelength variation,
        /// </summary>
        /// <value>The optical constants.</value>
        public OpticalConstant[] OpticalConstants
        {
            get { return opticalConstants; }
            set
            {
                this.ValidateReadOnly();
                this.opticalConstants = value;
            }
        }

        /// <summary>
        /// Gets or sets the linearity corrections.
        /// </summary>
        /// <value>The linearity corrections.</value>
        public LinearityCorrection[] LinearityCorrections
        {
            get { return linearityCorrections; }
            set
            {
                this.ValidateReadOnly();
                this.linearityCorrections = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum power display.
        /// </summary>
        /// <value>The minimum power display.</value>
        [Unit(Unit.W)]
        public double MinimumPowerDisplay
        {
            get { return minimumPowerDisplay; }
            set
            {
                this.ValidateReadOnly();
                this.minimumPowerDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum power display.
        /// </summary>
        /// <value>The maximum power display.</value>
        [Unit(Unit.W)]
        public double MaximumPowerDisplay
        {
            get { return maximumPowerDisplay; }
            set
            {
                this.ValidateReadOnly();
                this.maximumPowerDisplay = value;
            }
        }

        /// <summary>
        /// A property that allows users to attach packets of information to the ScaleData, i.e. the tag.
        /// </summary>
        /// <value>The linearity corrections tag.</value>
        public object LinearityCorrectionsTag
        {
            get { return linearityCorrectionsTag; }
            set
            {
                this.ValidateReadOnly();
                this.linearityCorrectionsTag = value;
            }
        }

        public bool FilteredChannel
        {
            get { return filteredChannel; }
            set
            {
                this.ValidateReadOnly();
                this.filteredChannel = value;
            }
        }

        public Wavelength MinimumWavelength
        {
            get { return minimumWavelength; }
            set
            {
                this.ValidateReadOnly();
                this.minimumWavelength = value;
            }
        }

        public Wavelength MaximumWavelength
        {
            get { return maximumWavelength; }
            set
            {
                this.ValidateReadOnly();
                this.maximumWavelength = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the constant for a wavelength. An exact match gives the stored entry. A
        /// wavelength between two entries gives a linear interpolation of the nearest entry below
        /// and the nearest above. Outside the table it gives the nearest edge entry unchanged. A
        /// null or empty table gives NaN.
        /// </summary>
        public OpticalConstant FindOpticalConstant(Wavelength wavelength)
        {
            OpticalConstant retOpticalConstant;
            if (opticalConstants != null && opticalConstants.Length > 0)
            {
                // Both start at wavelength 0, which the loop takes to mean "not found yet" through
                // IsAny. The NaN constant is never returned, because a side stays unset only when
                // the other side was found.
                OpticalConstant lowerConstant = new OpticalConstant((Wavelength)0d, double.NaN);
                OpticalConstant upperConstant = new OpticalConstant((Wavelength)0d, double.NaN);
                foreach (var constant in opticalConstants)
                {
                    // Equality returns at once, so the stored entry is used and never an
                    // interpolated value. With duplicate wavelengths, the first match in the array
                    // wins.
                    if (wavelength == constant.Wavelength)
                    {
                        return constant;
                    }
                    if (constant.Wavelength < wavelength)
                    {
                        // The comparison is strict, so of two entries equally close below, the
                        // first one in the array is kept.
                        if (lowerConstant.Wavelength.IsAny || Math.Abs((double)wavelength - (double)constant.Wavelength) < Math.Abs((double)wavelength - (double)lowerConstant.Wavelength))
                        {
                            lowerConstant = constant;
                        }
                    }
                    else if (constant.Wavelength > wavelength)
                    {
                        if (upperConstant.Wavelength.IsAny || Math.Abs((double)wavelength - (double)constant.Wavelength) < Math.Abs((double)wavelength - (double)upperConstant.Wavelength))
                        {
                            upperConstant = constant;
                        }
                    }
                }

                // Nothing lies below the request, so the nearest entry above is returned with its
                // own wavelength, not the requested one. The constant is not extrapolated.
                if (lowerConstant.Wavelength.IsAny)
                {
                    retOpticalConstant = upperConstant;
                }
                else if (upperConstant.Wavelength.IsAny)
                {
                    // Nothing lies above, so the nearest entry below is returned as is.
                    retOpticalConstant = lowerConstant;
                }
                else
                {
                    // Example: 1310 nm maps to 1.4677 and 1550 nm to 1.4682. For 1430 nm the
                    // result is 1.4677 + 120 × 0.0005 / 240 = 1.46795. The two sides always have
                    // different wavelengths, so the divisor is never zero.
                    var constant = lowerConstant.Constant +
                        ((double)wavelength - (double)lowerConstant.Wavelength) * (upperConstant.Constant - lowerConstant.Constant) / (upperConstant.Wavelength.Value - lowerConstant.Wavelength.Value);
                    retOpticalConstant = new OpticalConstant(wavelength, constant);
                }
            }
            else
            {
                // With no table, the requested wavelength is kept and the constant is NaN, so
                // callers must check for NaN.
                retOpticalConstant = new OpticalConstant(wavelength, double.NaN);
            }

            return retOpticalConstant;
        }

        #endregion
    }
}
