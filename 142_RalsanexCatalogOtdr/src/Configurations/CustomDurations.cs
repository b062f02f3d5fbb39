/*
 * Keeps a profile's list of user-defined durations and stores them as seconds. GetObjectData
 * writes each duration's TotalSeconds into a double array, and the serialization constructor
 * rebuilds CustomDuration objects from it, rounding each value to whole seconds. Assigning
 * CustomDurationList sorts the new list ascending and raises CustomDurationChanged. Edits made
 * through the list the getter returns, and the copies Clone makes, do neither.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Catalog.Otdr.Models.Instrument;

namespace Ralsanex.Catalog.Otdr.Configurations
{
	/// <summary>
	/// Represents the user-defined durations (profile only)
	/// </summary>
    public class CustomDurations : ISerializableInfo, ICloneable
	{
        /// <summary>
        /// Raised when something has changed in the list of durations.
        /// </summary>
        public event EventHandler<EventArgs> CustomDurationChanged;

        /// <summary>
        /// user-defined durations
        /// </summary>
        private List<CustomDuration> customDurationList = new List<CustomDuration>();

        /// <summary>
        /// Initialize a new instance of the CustomDurations class.
        /// </summary>
        public CustomDurations()
        {
        }


        #region ISerializableInfo implementation

        /// <summary>
        /// Initializes a new instance of the CustomDurations class from a serialization stream.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected CustomDurations(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // A SerializationException while reading is swallowed, and the instance keeps whatever
            // durations were added before it. That is none if GetValue itself failed.
            try
            {
                
                double[] customDurationListCloned = (double[])info.GetValue("customDurationList", typeof(double[]));
                for (int i = 0; i < customDurationListCloned.Count<double>(); i++)
                {
                    // Convert.ToInt32 rounds to the nearest second, with halves going to the even
                    // number, so 1.6 s comes back as 2 s and 2.5 s as 2 s. The sub-second part
                    // does not survive a round trip.
                    customDurationList.Add(new CustomDuration(new TimeSpan(0, 0, System.Convert.ToInt32(customDurationListCloned[i]))));
                }
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            double[] customDurationListCloned = new double[this.customDurationList.Count];

            // Create List
            for (int i = 0; i < this.customDurationList.Count; i++)
            {
                customDurationListCloned[i] = this.customDurationList[i].Duration.TotalSeconds;
            }

            // An empty list adds no entry at all, so a reader finds no customDurationList value
            // rather than an empty array.
            if (customDurationListCloned.Count<double>() > 0)
            {
                info.AddValue("customDurationList", customDurationListCloned);
            }
        }

        #endregion

        public int[] GetIntArray()
        {
            int[] intDurations = new int[customDurationList.Count];

            // Create List
            for (int i = 0; i < customDurationList.Count; i++)
            {
                intDurations[i] = System.Convert.ToInt32(customDurationList[i].Duration.TotalSeconds);
            }

            return intDurations;
        }

        /// <summary>
        /// Returns true as soon as one entry matches under CustomDuration.Equals, which compares
        /// tick counts, so 30 s and 0.5 min match. A null argument or an empty list gives false.
        /// </summary>
        public bool Contains(CustomDuration customDuration)
        {
            bool returnValue = false;

            foreach (CustomDuration role in customDurationList)
            {
                if (role.Equals(customDuration))
                    return true;
            }

            return returnValue;
        }
        
        /// <summary>
        /// user-defined durations
        /// </summary>
        public List<CustomDuration> CustomDurationList
        {
            get
            {
                return this.customDurationList;
            }
            set
            {
                // Builds a new ordered list, so later edits to the caller's list do not reach this
                // instance. For example, {60 s, 5 s, 30 s} is stored as {5 s, 30 s, 60 s}.
                this.customDurationList = (from cd in value orderby cd.Duration select cd).ToList();
                OnCustomDurationChanged();
            }
        }

        /// <summary>
        /// Raises the CustomDurationChanged event
        /// </summary>
        protected virtual void OnCustomDurationChanged()
        {
            if (CustomDurationChanged != null)
            {
                CustomDurationChanged(this, (EventArgs)null);
            }
        }


		# region ICloneable Members

		public virtual object Clone()
		{
			// The clone starts with no CustomDurationChanged handlers. Entries are copied straight
			// into its field, keeping their order, and no event fires.
			CustomDurations clone = new CustomDurations();

			foreach (CustomDuration level in CustomDurationList)
			{
				clone.customDurationList.Add((CustomDuration)level.Clone());
			}
			return clone;
		}

		#endregion
	}
}
