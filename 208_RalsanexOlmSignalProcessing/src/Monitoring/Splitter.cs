/*
 * Holds the data of one optical splitter: its ratio, expected loss range, estimated and measured
 * positions and losses, location and statuses. It also defines a collection type that stores
 * splitters. A splitter's minimum and maximum loss are derived from its ratio as 3.2 and 3.4 dB
 * per power of two. Both types copy themselves through Clone and persist through
 * ISerializableInfo. The splitter writes and reads named fields, while the collection writes its
 * items as one array and adds them back only in its deserialization callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.SignalProcessing.Monitoring
{
    /// <summary>
    ///     Storage class representing one splitter
    /// </summary>
    /// <remarks>Represents splitter(s). Use SplitterCollection collection class for storage</remarks>
    [Serializable]
    public class Splitter : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Natural logarithm of 2, used to turn Math.Log into a base-2 logarithm.
        /// </summary>
        internal const double MathLog2 = 0.6931471805599453;

        private string id = string.Empty;
        private double ratio;

        private double approximativePosition;

        private double measuredOutputPosition;

        private double minimumLoss;
        private double maximumLoss;

        private double measuredCumulativeLossReference;

        private double measuredApparentLoss;

        private string location = string.Empty;

        private double measuredInputPositionFromRbs;

        private SplitterStatus lossDeviationStatus;

        private SplitterStatus cablingStatus;

        /// <summary>
        ///     Constructor
        /// </summary>
        public Splitter()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="Ratio"></param>
        public Splitter(int Ratio)
        {
            ratio = Ratio;
            // Unlike ComputeMinMaxLossFromRatio, this accepts any ratio without checking for a
            // power of 2. A ratio of 32 gives log2 = 5, so losses of 16 and 17 dB.
            var mLog = Math.Log(Ratio) / MathLog2;

            minimumLoss = mLog * 3.2;
            maximumLoss = mLog * 3.4;
        }

        /// <summary>
        ///     Constructor by serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [CLSCompliant(false)]
        protected Splitter(ISerializationInfo info, StreamingContext context)
        {
            // Reads the same eight keys that GetObjectData writes. measuredApparentLoss,
            // measuredInputPositionFromRbs and the two statuses are not stored, so they keep their
            // default values after a round trip.
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            id = info.GetString("id");
            ratio = info.GetDouble("ratio");
            approximativePosition = info.GetDouble("approximativePosition");
            measuredOutputPosition = info.GetDouble("measuredOutputPosition");
            minimumLoss = info.GetDouble("minimumLoss");
            maximumLoss = info.GetDouble("maximumLoss");
            measuredCumulativeLossReference = info.GetDouble("measuredCumulativeLossReference");
            location = info.GetString("location");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            // Key names must match those read by the serialization constructor.
            info.AddValue("id", id);
            info.AddValue("ratio", ratio);
            info.AddValue("approximativePosition", approximativePosition);
            info.AddValue("measuredOutputPosition", measuredOutputPosition);
            info.AddValue("minimumLoss", minimumLoss);
            info.AddValue("maximumLoss", maximumLoss);
            info.AddValue("measuredCumulativeLossReference", measuredCumulativeLossReference);
            info.AddValue("location", location);
        }

        /// <summary>
        ///     Returns a copy of this alarm splitter.
        /// </summary>
        /// <returns Type="Object">The cloned alarm splitter object.</returns>
        [return:
            MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // MemberwiseClone copies every field. CloneReferenceMembers is the hook where a
            // derived class can replace shared references with copies; the base version does
            // nothing.
            var clone = (Splitter) MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        ///     Property ID of the splitter
        /// </summary>
        public string ID
        {
            get { return id; }
            set
            {
                // Null and empty both become string.Empty, so a value set through this property is
                // never null.
                if (string.IsNullOrEmpty(value))
                {
                    id = string.Empty;
                    return;
                }

                id = value;
            }
        }

        /// <summary>
        ///     Property ratio of the splitter
        /// </summary>
        public double Ratio
        {
            // Stored as a double, although both constructors that set it take an int.
            get { return ratio; }
            set { ratio = value; }
        }

        /// <summary>
        ///     Positon estimated from events
        /// </summary>
        [Unit(Unit.m)]
        public double ApproximativePosition
        {
            get { return approximativePosition; }
            set { approximativePosition = value; }
        }

        /// <summary>
        ///     Output Position of the splitter measured
        /// </summary>
        [Unit(Unit.m)]
        public double MeasuredOutputPosition
        {
            get { return measuredOutputPosition; }
            set { measuredOutputPosition = value; }
        }

        /// <summary>
        ///     Property minimum Loss of the splitter
        /// </summary>
        [Unit(Unit.dB)]
        public double MinimumLoss
        {
            get { return minimumLoss; }
            set { minimumLoss = value; }
        }

        /// <summary>
        ///     Property maximum Loss of the splitter
        /// </summary>
        [Unit(Unit.dB)]
        public double MaximumLoss
        {
            get { return maximumLoss; }
            set { maximumLoss = value; }
        }

        /// <summary>
        ///     Status of the Loss Deviation
        /// </summary>
        public SplitterStatus LossDeviationStatus
        {
            get { return lossDeviationStatus; }
            set { lossDeviationStatus = value; }
        }

        /// <summary>
        ///     Status of the Cabling
        /// </summary>
        public SplitterStatus CablingStatus
        {
            get { return cablingStatus; }
            set { cablingStatus = value; }
        }

        /// <summary>
        ///     Property cumulated loss at splitter of the splitter
        /// </summary>
        [Unit(Unit.dB)]
        public double MeasuredCumulativeLossReference
        {
            get { return measuredCumulativeLossReference; }
            set { measuredCumulativeLossReference = value; }
        }

        [Unit(Unit.dB)]
        public double MeasuredApparentLoss
        {
            get { return measuredApparentLoss; }
            set { measuredApparentLoss = value; }
        }

        /// <summary>
        ///     Location in feed forward optical fiber of the splitter
        /// </summary>
        [Unit(Unit.m)]
        public double MeasuredInputPositionFromRbs
        {
            get { return measuredInputPositionFromRbs; }
            set { measuredInputPositionFromRbs = value; }
        }

        /// <summary>
        ///     Location in fiber of the splitter
        /// </summary>
        public string Location
        {
            get { return location; }
            set
            {
                // Same normalization as ID.
                if (string.IsNullOrEmpty(value))
                {
                    location = string.Empty;
                    return;
                }

                location = value;
            }
        }

        /// <summary>
        /// Computes log2 of the ratio and rejects any fractional part: 16 gives 4 and losses of
        /// 12.8 and 13.6 dB, while 12 gives about 3.585 and throws. The ratio and losses are
        /// assigned only after the check, so a rejected call leaves the splitter unchanged.
        /// </summary>
        public void ComputeMinMaxLossFromRatio(int splitterRatio)
        {
            var mLog = Math.Log(splitterRatio) / MathLog2;
            if (Math.Abs(mLog - (int) mLog) > double.Epsilon)
                throw new ArgumentException("Splitter ratio must be a power of 2");

            ratio = splitterRatio;
            minimumLoss = mLog * 3.2;
            maximumLoss = mLog * 3.4;
        }
    }

    /// <summary>
    ///     Collection of Splitter class.
    /// </summary>
    [Serializable]
    public class SplitterCollection : Collection<Splitter>, ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Holds the array read by the serialization constructor until OnDeserialized adds it to
        /// the collection.
        /// </summary>
        private Splitter[] loadedItems;

        public SplitterCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so changes made through
        /// either one are visible in the other.
        /// </summary>
        public SplitterCollection(IList<Splitter> list)
            : base(list)
        {
        }

        [CLSCompliant(false)]
        protected SplitterCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            // Items are only stored here; adding them is deferred to OnDeserialized.
            loadedItems = ((Splitter[]) info.GetValue("items", typeof(Splitter[])));
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            // The items are written as a single array under the key that the serialization
            // constructor reads.
            var items = new Splitter[Count];
            CopyTo(items, 0);
            info.AddValue("items", items);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Funnels into OnDeserialized so both deserialization callbacks share one path.
            OnDeserialized(new StreamingContext());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Clearing loadedItems after adding means a second callback adds nothing, so items are
            // not duplicated when both OnDeserialization and OnDeserialized run.
            if (loadedItems != null)
            {
                foreach (var i in loadedItems)
                    Add(i);
                loadedItems = null;
            }
        }

        public virtual object Clone()
        {
            // Builds a separate collection in which each splitter is cloned through ICloneable. A
            // null entry, for which the cast yields null, is added as null.
            var clone = new SplitterCollection();

            foreach (Splitter splitter in Items)
            {
                var cloneable = splitter as ICloneable;
                if (cloneable != null)
                    clone.Add((Splitter) cloneable.Clone());
                else
                    clone.Add(splitter);
            }
            return clone;
        }
    }
}
