using System;
using Ralsanex.Otdr.Value;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using OptionalFieldAttribute = System.Runtime.Serialization.OptionalFieldAttribute;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;

namespace Ralsanex.Otdr.PowerValue
{
	/// <summary>
	/// Transmits a power value <see cref="PowerRawData">RawData</see>
	/// along with its associated <see cref="ScaleData"/> and wavelength value (Value.Wavelength).
	/// </summary>
    [Serializable]
	public class ValueLink
    {
		#region Variables
        /// <summary>
        /// OptionalField: a stream without a timestamp, or the constructor without one, leaves
        /// default(DateTime).
        /// </summary>
        [OptionalField]
        private readonly System.DateTime timestamp;
        private readonly int channelIndex;
        private readonly int scaleIndex;
        private readonly Wavelength wavelength;
        private readonly PowerRawData rawData;
        private readonly ScaleData scaleData;

        #endregion

        #region Constructors

        /// <summary>
        /// Channel and scale indices are copied from scaleData at construction. Later changes to
        /// scaleData do not update them, and a null scaleData leaves both at 0.
        /// </summary>
        public ValueLink(double wavelength, ScaleData scaleData, PowerRawData rawData)
        {
            if (scaleData != null)
            {
                channelIndex = scaleData.ChannelIndex;
                scaleIndex = scaleData.ScaleIndex;
            }

            // The raw double becomes a Wavelength through an explicit conversion. No range check
            // is made here.
            this.wavelength = (Wavelength)wavelength;
            this.rawData = rawData;
            this.scaleData = scaleData;
        }

        public ValueLink(double wavelength, ScaleData scaleData, PowerRawData rawData, System.DateTime timestamp)
            : this(wavelength, scaleData, rawData)
        {
            this.timestamp = timestamp;
        }
		#endregion

		#region Properties

		/// <summary>
		/// Gets the data source channel index.
		/// </summary>
		/// <value>The channel index.</value>
		public int ChannelIndex
        {
            get { return channelIndex; }
        }

        /// <summary>
        /// [RemotingClientServer] it is an identifier for the measurement scale, it serves as counter in the event of gain switching.
        /// </summary>
		public int ScaleIndex
        {
            get { return scaleIndex; }
        }
		
		/// <summary>
		/// Gets the device wavelength used for power measurement (rather than source data wavelength)
		/// </summary>
		/// <value>the device wavelength used for the channel</value>
		public Wavelength Wavelength
        {
            get { return wavelength; }
        }

		/// <summary>
		/// Gets the device single mode wavelength (and bandwith) used for filtering.
		/// </summary>
		/// <value>The center wavelength.</value>
		public double FilteredWavelength
        {
            // Both the filtered wavelength and the flag read scaleData on every call. NaN means no
            // scale data or an unfiltered channel. The value is MinimumWavelength, not a centre
            // computed from a range.
            get { return scaleData != null && scaleData.FilteredChannel ? (double)scaleData.MinimumWavelength : double.NaN; }
        }

        public bool FilteredChannel
        {
            get { return scaleData != null && scaleData.FilteredChannel; }
        }

        /// <summary>
        /// Gets the raw power value at the channel's sampling rate.
        /// </summary>
        /// <value>The raw data.</value>
        public PowerRawData RawData
        {
            get { return rawData; }
        }


		/// <summary>
		/// Gets the source data measurement scale.
		/// </summary>
		/// <value>the source data measurement scale</value>
		public ScaleData ScaleData
        {
            get { return scaleData; }
        }

        /// <summary>
        /// Timestamp (for optical power measurements). This is the timestamp (and not the timestamp from RawData, even optical or electric)!.
        /// </summary>
        public System.DateTime Timestamp
        {
            get { return timestamp; }
        }
        #endregion
    }
}
