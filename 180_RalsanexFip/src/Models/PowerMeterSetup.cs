/*
 * Holds a list of power meter thresholds plus a flag saying whether they are applied, and supports
 * deep cloning and keyed serialization. Standard .NET serialization enters through the
 * SerializationInfo constructor and GetObjectData overload. These wrap their argument in
 * SerializationInfoWrapper and forward to the ISerializationInfo versions, so the keys "Ths" and
 * "App" are read and written in one place.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public class PowerMeterSetup : ISerializableInfo, ICloneable, ISerializable
    {
        private List<PowerMeterThreshold> _thresholds;
        private bool _applyThresholds;

        public List<PowerMeterThreshold> Thresholds
        {
            get { return _thresholds; }
            set { _thresholds = value; }
        }

        public bool ApplyThresholds
        {
            get { return _applyThresholds; }
            set { _applyThresholds = value; }
        }

        /// <summary>
        /// Gives an empty list and a false flag, so the list is never null after this constructor.
        /// </summary>
        private PowerMeterSetup() : this(new List<PowerMeterThreshold>(), false)
        {}

        /// <summary>
        /// The list passed in is stored by reference, so later changes the caller makes to it show
        /// up here.
        /// </summary>
        public PowerMeterSetup(List<PowerMeterThreshold> thresholds, bool applyThresholds)
        {
            _thresholds = thresholds;
            _applyThresholds = applyThresholds;
        }

        /// <summary>
        /// Deep copy used by Clone: each threshold is cloned into a new list, so editing a clone's
        /// thresholds leaves the original untouched.
        /// </summary>
        protected PowerMeterSetup(PowerMeterSetup original)
        {
            _applyThresholds = original.ApplyThresholds;
            _thresholds = new List<PowerMeterThreshold>();
            foreach (var threshold in original.Thresholds)
                _thresholds.Add((PowerMeterThreshold)threshold.Clone());
        }

        protected PowerMeterSetup(ISerializationInfo info, StreamingContext context)
        {
            _thresholds = info.Get<List<PowerMeterThreshold>>("Ths");
            _applyThresholds = info.GetBoolean("App");
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("Ths", _thresholds);
            info.AddValue("App", _applyThresholds);
        }

        public object Clone()
        {
            return new PowerMeterSetup(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected PowerMeterSetup(SerializationInfo info, StreamingContext context) :
            this(new SerializationInfoWrapper(info), context)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
    }
}
