using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// Validator for test settings.
    /// </summary>
    /// <remarks>
    /// Used by the optical module for providing its capabilities.
    /// </remarks>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
    public sealed class SettingsValidator : ISerializable, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        // tolerance when matching wavelengths [m]
        private const double WavelengthMatchEpsilon = 1E-11;
        // tolerance when matching pulses [s]
        private const double PulseMatchEpsilon = 1E-11;

        // information about what output ports are selectable and the wavelengths and pulses that exist for those
        private List<OutputPortInfo> outputPorts = new List<OutputPortInfo>();
        // the range [m]
        private double range;
        // default ranges [m]
        private double[] defaultRanges = new double[0];
        // default ranges (multi-mode) [m]
        private double[] defaultRangesMultiMode = new double[0];

        #region Constructors

        /// <summary>
        /// Constructs the settings validator.
        /// </summary>
        public SettingsValidator()
        {
        }

        #endregion

        #region Serialization

        // arrays for constructors loaded items
        private OutputPortInfo[] outputPortsLoadedItems;

        /// <summary>
        /// Runtime entry point for binary serialization; it wraps the info so the same private
        /// constructor serves both the runtime path and ISerializationInfo callers.
        /// </summary>
        SettingsValidator(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Demanding the serialization formatter permission keeps partially trusted callers from
        /// reading the private state through this method.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        // constructor for serialization
        private SettingsValidator(ISerializationInfo info, StreamingContext context)
        {
            // If any of the four values is absent, the fields read before the failure keep their
            // loaded values and the rest keep their initial values: an empty port list, a range of
            // zero and empty default arrays.
            try
            {
                // Ports are only staged here; they join the list in OnDeserialization, after the
                // formatter has finished building the nested objects.
                outputPortsLoadedItems = (OutputPortInfo[])info.GetValue("outputPorts", typeof(OutputPortInfo[]));
                range = info.GetDouble("range");
                defaultRanges = (double[])info.GetValue("defaultRanges", typeof(double[]));
                defaultRangesMultiMode = (double[])info.GetValue("defaultRangesMultiMode", typeof(double[]));
            }
            catch (SerializationException)
            {
                // ignore
            }
        }

        /// <summary>
        /// Runs once the whole object graph is deserialized. The null check covers a stream where
        /// the ports could not be read, which leaves the list empty.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // assign loaded items to the collections
            if (outputPortsLoadedItems != null)
                outputPorts.AddRange(outputPortsLoadedItems);

            // clear arrays in order to not unnecessary consume memory
            outputPortsLoadedItems = null;
        }

        // method for serialization
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Written as an array so the layout matches what the serialization constructor reads
            // back under the same key.
            info.AddValue("outputPorts", outputPorts.ToArray());
            info.AddValue("range", range);
            info.AddValue("defaultRanges", defaultRanges);
            info.AddValue("defaultRangesMultiMode", defaultRangesMultiMode);
        }

        #endregion

        #region ICloneable Methods

        /// <summary>
        /// Creates a new instance that is a copy of the current instance.
        /// </summary>
        public object Clone()
        {
            // shallow copy all value fields
            SettingsValidator clone = (SettingsValidator)MemberwiseClone();

            // deep copy all composite fields
            clone.outputPorts = new List<OutputPortInfo>();
            // Each port is cloned, so changing selection or wavelengths on the copy never touches
            // the original.
            foreach (OutputPortInfo outputPort in outputPorts)
                clone.outputPorts.Add((OutputPortInfo)outputPort.Clone());
            // The arrays are copied too, because the Xml properties can hand out and replace these
            // arrays by reference.
            clone.defaultRanges = (double[])defaultRanges.Clone();
            clone.defaultRangesMultiMode = (double[])defaultRangesMultiMode.Clone();

            // return clone
            return clone;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the selectable output ports and their wavelengths and pulses.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<OutputPortInfo> OutputPorts
        {
            // Returns the live list, not a copy; ports reached through it can be changed in place,
            // such as their selection or wavelengths.
            get { return outputPorts; }
        }

        /// <summary>
        /// Gets/sets the selectable output ports and their wavelengths and pulses.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("OutputPorts")]
        public OutputPortInfo[] XmlOutputPorts
        {
            // A fresh array on each get, so XML code that fills or swaps entries cannot change the
            // list; only the setter can.
            get { return outputPorts.ToArray(); }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                // Replaces every port, and the previous selection goes with them.
                outputPorts.Clear();
                outputPorts.AddRange(value);
            }
        }

        /// <summary>
        /// Gets all unique, selectable wavelengths.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<WavelengthInfo> Wavelengths
        {
            // Merges the wavelengths of every selected port. Two entries count as the same when
            // they differ by less than 1E-11 m and have the same fiber code; for example 1550E-9
            // and 1550.000001E-9 merge. The first occurrence is kept.
            get
            {
                List<WavelengthInfo> wavelengthInfos = new List<WavelengthInfo>();
                foreach (OutputPortInfo outputPort in outputPorts)
                {
                    if (outputPort.Selected)
                    {
                        foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                        {
                            bool found = false;
                            for (int i = 0; i < wavelengthInfos.Count; i++)
                            {
                                // The tolerance literal has the same value as
                                // WavelengthMatchEpsilon; both must change together.
                                if (Math.Abs(wavelengthInfos[i].Wavelength - wavelength.Wavelength) < 1E-11 &&
                                    wavelengthInfos[i].FiberCode == wavelength.FiberCode)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            // The comparison is quadratic in the number of distinct wavelengths,
                            // which stays small for a single instrument.
                            if (!found)
                                wavelengthInfos.Add(wavelength);
                        }
                    }
                }
                return wavelengthInfos;
            }
        }

        /// <summary>
        /// Gets all unique, selectable wavelengths that are also selected.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<WavelengthInfo> SelectedWavelengths
        {
            // Same merge as Wavelengths, limited to wavelengths that are themselves selected. The
            // returned entries are the live objects, so their Selected flag can be changed through
            // them.
            get
            {
                List<WavelengthInfo> wavelengthInfos = new List<WavelengthInfo>();
                foreach (OutputPortInfo outputPort in outputPorts)
                {
                    if (outputPort.Selected)
                    {
                        foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                        {
                            if (wavelength.Selected)
                            {
                                bool found = false;
                                for (int i = 0; i < wavelengthInfos.Count; i++)
                                {
                                    if (Math.Abs(wavelengthInfos[i].Wavelength - wavelength.Wavelength) < 1E-11 &&
                                        wavelengthInfos[i].FiberCode == wavelength.FiberCode)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                    wavelengthInfos.Add(wavelength);
                            }
                        }
                    }
                }
                return wavelengthInfos;
            }
        }

        /// <summary>
        /// Gets/sets the range [m].
        /// </summary>
        [Unit(Unit.m)]
        public double Range
        {
            get { return range; }
            set { range = value; }
        }

        /// <summary>
        /// Gets the recommended default ranges [m].
        /// </summary>
        [Unit(Unit.m)]
        [XmlIgnore]
        public IList<double> DefaultRanges
        {
            // Returns the internal array. Setting goes through a copy, so a caller's list that is
            // later changed does not affect this object.
            get { return defaultRanges; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                defaultRanges = new double[value.Count];
                value.CopyTo(defaultRanges, 0);
            }
        }

        /// <summary>
        /// Gets/sets the default ranges [m].
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("DefaultRanges")]
        public double[] XmlDefaultRanges
        {
            get { return defaultRanges; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                // Unlike the IList setter, the given array is stored without copying.
                defaultRanges = value;
            }
        }

        /// <summary>
        /// Gets the recommended default ranges (multi-mode) [m].
        /// </summary>
        [Unit(Unit.m)]
        [XmlIgnore]
        public IList<double> DefaultRangesMultiMode
        {
            get { return defaultRangesMultiMode; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                // Copies the list for the same reason as the single-mode DefaultRanges setter.
                defaultRangesMultiMode = new double[value.Count];
                value.CopyTo(defaultRangesMultiMode, 0);
            }
        }

        /// <summary>
        /// Gets/sets the default ranges (multi-mode) [m].
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("DefaultRangesMultiMode")]
        public double[] XmlDefaultRangesMultiMode
        {
            get { return defaultRangesMultiMode; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                // Stores the array itself, as XmlDefaultRanges does.
                defaultRangesMultiMode = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Selects an output port and deselects all other output ports.
        /// </summary>
        /// <param name="outputPortNumber">The output port number.</param>
        public void SelectOutputPort(int outputPortNumber)
        {
            // Exactly one port ends up selected when the number exists. When no port has that
            // number, all ports are deselected and every selection-based query returns empty.
            foreach (OutputPortInfo outputPort in outputPorts)
                outputPort.Selected = (outputPort.Number == outputPortNumber);
        }

        /// <summary>
        /// Selects or deselects a wavelength on the currently selected output port.
        /// </summary>
        /// <param name="wavelength">The wavelength [m].</param>
        /// <param name="fiberCode">The fiber code for the wavelength.</param>
        /// <param name="selected">True to select it, false to deselect it.</param>
        public void SelectWavelength([Unit(Unit.m)] double wavelength, FiberCode fiberCode, bool selected)
        {
            // Only the first selected port is changed, even when several are selected, as they are
            // after construction because ports start out selected.
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                if (outputPort.Selected)
                {
                    foreach (WavelengthInfo wavelengthInfo in outputPort.Wavelengths)
                    {
                        if (Math.Abs(wavelengthInfo.Wavelength - wavelength) < 1E-11 &&
                            wavelengthInfo.FiberCode == fiberCode)
                        {
                            wavelengthInfo.Selected = selected;
                            // Stops at the first match; a port is expected to hold no duplicate
                            // wavelength and fiber code pair.
                            break;
                        }
                    }
                    // Leaves the loop after the first selected port, whether or not a match was
                    // found.
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a wavelength with its associated pulses to an output port.
        /// </summary>
        /// <param name="outputPortNumber">The output port number.</param>
        /// <param name="wavelength">The wavelength [m].</param>
        /// <param name="fiberCode">The fiber code for the wavelength.</param>
        /// <param name="pulses">The pulses.</param>
        public void AddWavelength(int outputPortNumber, [Unit(Unit.m)] double wavelength, FiberCode fiberCode,
            IEnumerable<PulseInfo> pulses)
        {
            // Checked before any search so that a null argument never leaves a half-built entry
            // behind.
            if (pulses == null)
                throw new ArgumentNullException("pulses");
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                if (outputPort.Number == outputPortNumber)
                {
                    foreach (WavelengthInfo wavelengthInfo in outputPort.Wavelengths)
                    {
                        // When the pair already exists, its pulse list is replaced and its
                        // selection flag is kept.
                        if (Math.Abs(wavelengthInfo.Wavelength - wavelength) < 1E-11 &&
                            wavelengthInfo.FiberCode == fiberCode)
                        {
                            wavelengthInfo.Pulses.Clear();
                            foreach (PulseInfo pulse in pulses)
                                wavelengthInfo.Pulses.Add(pulse);
                            return;
                        }
                    }
                    // A new wavelength starts out selected, because of the default in
                    // WavelengthInfo.
                    WavelengthInfo newWavelengthInfo = new WavelengthInfo(wavelength, fiberCode);
                    foreach (PulseInfo pulse in pulses)
                        newWavelengthInfo.Pulses.Add(pulse);
                    outputPort.Wavelengths.Add(newWavelengthInfo);
                    return;
                }                
            }
            // No port with that number exists, so a new port is created. It starts out selected,
            // which means it can be selected at the same time as an existing port.
            WavelengthInfo newWavelengthInfo2 = new WavelengthInfo(wavelength, fiberCode);
            foreach (PulseInfo pulse in pulses)
                newWavelengthInfo2.Pulses.Add(pulse);
            OutputPortInfo newOutputPort = new OutputPortInfo(outputPortNumber);            
            newOutputPort.Wavelengths.Add(newWavelengthInfo2);
            outputPorts.Add(newOutputPort);
        }

        #endregion

        /// <summary>
        /// Gets the selectable pulses.
        /// </summary>
        [XmlIgnore]
        [Unit(Unit.s)]
        public IList<double> Pulses
        {
            // Unique pulses of the selected wavelengths on selected ports, in the order found and
            // without regard to range. Values within 1E-11 s are treated as one pulse.
            get
            {
                List<double> pulses = new List<double>();
                foreach (OutputPortInfo outputPort in outputPorts)
                {
                    if (outputPort.Selected)
                    {
                        foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                        {
                            if (wavelength.Selected)
                            {
                                foreach (PulseInfo pulse in wavelength.Pulses)
                                {
                                    bool found = false;
                                    for (int i = 0; i < pulses.Count; i++)
                                    {
                                        if (Math.Abs(pulses[i] - pulse.Pulse) < 1E-11)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                        pulses.Add(pulse.Pulse);
                                }
                            }
                        }
                    }
                }
                return pulses;
            }
        }

        /// <summary>
        /// Gets the valid pulses for the currently selectable wavelengths and the range.
        /// </summary>
        [XmlIgnore]
        [Unit(Unit.s)]
        public IList<double> ValidPulses
        {
            // Like Pulses, but keeps only pulses whose range limits include the current range,
            // both ends inclusive. For a pulse allowed from 500 m to 20000 m, a range of 20000
            // counts and 20001 does not.
            get
            {
                List<double> pulses = new List<double>();
                foreach (OutputPortInfo outputPort in outputPorts)
                {
                    if (outputPort.Selected)
                    {
                        foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                        {
                            if (wavelength.Selected)
                            {
                                foreach (PulseInfo pulse in wavelength.Pulses)
                                {
                                    if (range >= pulse.MinimumRange && range <= pulse.MaximumRange)
                                    {
                                        bool found = false;
                                        for (int i = 0; i < pulses.Count; i++)
                                        {
                                            if (Math.Abs(pulses[i] - pulse.Pulse) < 1E-11)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (!found)
                                            pulses.Add(pulse.Pulse);
                                    }
                                }
                            }
                        }
                    }
                }
                // Sorted ascending, unlike Pulses, which keeps the order it finds.
                pulses.Sort();
                return pulses;
            }
        }

        /// <summary>
        /// Checks if a pulse is valid.
        /// </summary>
        /// <param name="pulse">The pulse [s].</param>
        public bool IsPulseValid([Unit(Unit.s)] double pulse)
        {
            // True as soon as any selected wavelength on a selected port has a matching pulse that
            // allows the current range. This is the same test ValidPulses uses, without building
            // the list.
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                if (outputPort.Selected)
                {
                    foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                    {
                        if (wavelength.Selected)
                        {
                            foreach (PulseInfo pulseInfo in wavelength.Pulses)
                            {
                                if (Math.Abs(pulse - pulseInfo.Pulse) < 1E-11 &&
                                    range >= pulseInfo.MinimumRange && range <= pulseInfo.MaximumRange)
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the minimum range [m] for all selected wavelengths and pulses, regardless of the range selected.
        /// </summary>
        [Unit(Unit.m)]
        public double MinimumRange
        {
            get
            {
                double minimum, maximum;
                GetTotalRangeLimits(out minimum, out maximum);
                return minimum;
            }
        }

        /// <summary>
        /// Gets the maximum range [m] for all selected wavelengths and pulses, regardless of the range selected.
        /// </summary>
        [Unit(Unit.m)]
        public double MaximumRange
        {
            get
            {
                double minimum, maximum;
                GetTotalRangeLimits(out minimum, out maximum);
                return maximum;
            }
        }

        /// <summary>
        /// Gets the minimum range [m] for all selected wavelengths and pulses.
        /// </summary>
        [Unit(Unit.m)]
        public double MinimumValidRange
        {
            get
            {
                double minimum, maximum;
                GetValidRangeLimits(out minimum, out maximum);
                return minimum;
            }
        }

        /// <summary>
        /// Gets the maximum range [m] for all selected wavelengths and pulses.
        /// </summary>
        [Unit(Unit.m)]
        public double MaximumValidRange
        {
            get
            {
                double minimum, maximum;
                GetValidRangeLimits(out minimum, out maximum);
                return maximum;
            }
        }

        // gets the minimum and maximum total range
        internal void GetTotalRangeLimits(out double minimum, out double maximum)
        {
            // Starts from the sentinel so that any pulse lowers the minimum. Every port and
            // wavelength is included, selected or not.
            minimum = double.MaxValue;
            // A maximum of zero assumes no pulse has a negative maximum range.
            maximum = 0;
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                {
                    foreach (PulseInfo pulse in wavelength.Pulses)
                    {
                        if (minimum > pulse.MinimumRange)
                            minimum = pulse.MinimumRange;
                        if (maximum < pulse.MaximumRange)
                            maximum = pulse.MaximumRange;
                    }
                }
            }
            // When no pulses exist, both limits come back as zero instead of the sentinel.
            if (minimum == double.MaxValue)
                minimum = 0;
        }

        /// <summary>
        /// Gets the minimum and maximum range [m] of all pulses of the given output port's wavelengths.
        /// </summary>
        public void GetTotalRangeLimits(int outputPortNumber, out double minimum, out double maximum)
        {
            minimum = double.MaxValue;
            maximum = 0;
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                if (outputPort.Number != outputPortNumber)
                    continue;
                foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                {
                    foreach (PulseInfo pulse in wavelength.Pulses)
                    {
                        if (minimum > pulse.MinimumRange)
                            minimum = pulse.MinimumRange;
                        if (maximum < pulse.MaximumRange)
                            maximum = pulse.MaximumRange;
                    }
                }
            }
            if (minimum == double.MaxValue)
                minimum = 0;
        }

        /// <summary>
        /// Gets the pulses [s], sorted, of a wavelength and fiber code (on any output port) whose range
        /// limits include the given range.
        /// </summary>
        public IList<double> GetValidPulses([Unit(Unit.m)] double wavelength, FiberCode fiberCode, [Unit(Unit.m)] double range)
        {
            List<double> pulses = new List<double>();
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                foreach (WavelengthInfo wavelengthInfo in outputPort.Wavelengths)
                {
                    if (Math.Abs(wavelengthInfo.Wavelength - wavelength) >= WavelengthMatchEpsilon || wavelengthInfo.FiberCode != fiberCode)
                        continue;
                    foreach (PulseInfo pulse in wavelengthInfo.Pulses)
                    {
                        if (range >= pulse.MinimumRange && range <= pulse.MaximumRange &&
                            !pulses.Exists(p => Math.Abs(p - pulse.Pulse) < PulseMatchEpsilon))
                            pulses.Add(pulse.Pulse);
                    }
                }
            }
            pulses.Sort();
            return pulses;
        }

        /// <summary>
        /// Gets whether an output port of the module is a multimode port.
        /// </summary>
        public bool IsMultiModePresent
        {
            get
            {
                foreach (OutputPortInfo outputPort in outputPorts)
                {
                    if (PhysicalFiberCharacteristics.IsMultiModeFiber(outputPort.FiberCode))
                        return true;
                }
                return false;
            }
        }

        // gets the minimum and maximum valid range
        internal void GetValidRangeLimits(out double minimum, out double maximum)
        {
            // Same method as GetTotalRangeLimits, limited to selected ports and selected
            // wavelengths.
            minimum = double.MaxValue;
            maximum = 0;
            foreach (OutputPortInfo outputPort in outputPorts)
            {
                if (outputPort.Selected)
                {
                    foreach (WavelengthInfo wavelength in outputPort.Wavelengths)
                    {
                        if (wavelength.Selected)
                        {
                            foreach (PulseInfo pulse in wavelength.Pulses)
                            {
                                if (minimum > pulse.MinimumRange)
                                    minimum = pulse.MinimumRange;
                                if (maximum < pulse.MaximumRange)
                                    maximum = pulse.MaximumRange;
                            }
                        }
                    }
                }
            }
            // When nothing is selected, the result is 0 to 0.
            if (minimum == double.MaxValue)
                minimum = 0;
        }

        #region PulseInfo Class

        /// <summary>
        /// Information about a pulse.
        /// </summary>
        [Serializable]
        [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
        public sealed class PulseInfo : ISerializable, ICloneable, ISerializableInfo
        {
            // the pulse [s]
            private double pulse;
            // the minimum range [m]
            private double minimumRange;
            // the maximum range [m]
            private double maximumRange;

            #region Serialization

            PulseInfo(SerializationInfo info, StreamingContext context)
                : this(new SerializationInfoWrapper(info), context)
            {
            }

            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                GetObjectData(new SerializationInfoWrapper(info), context);
            }

            // default constructor
            /// <summary>
            /// Constructs the pulse info.
            /// </summary>
            public PulseInfo()
            {
            }

            // constructor for serialization
            private PulseInfo(ISerializationInfo info, StreamingContext context)
            {
                // No try/catch here, unlike the outer class; a missing value makes the whole
                // deserialization fail.
                pulse = info.GetDouble("pulse");
                minimumRange = info.GetDouble("minimumRange");
                maximumRange = info.GetDouble("maximumRange");
            }

            // method for serialization
            [CLSCompliant(false)]
            public void GetObjectData(ISerializationInfo info, StreamingContext context)
            {
                info.AddValue("pulse", pulse);
                info.AddValue("minimumRange", minimumRange);
                info.AddValue("maximumRange", maximumRange);
            }

            #endregion

            #region ICloneable Methods

            /// <summary>
            /// Creates a new instance that is a copy of the current instance.
            /// </summary>
            public object Clone()
            {
                // member wise copy is a shallow copy, and enough for all value fields
                return this.MemberwiseClone();
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets or sets the pulse [s].
            /// </summary>
            [Unit(Unit.s)]
            public double Pulse
            {
                get { return pulse; }
                set { pulse = value; }
            }

            /// <summary>
            /// Gets or sets the minimum range [m].
            /// </summary>
            [Unit(Unit.m)]
            public double MinimumRange
            {
                get { return minimumRange; }
                set { minimumRange = value; }
            }

            /// <summary>
            /// Gets or sets the maximum range [m].
            /// </summary>
            [Unit(Unit.m)]
            public double MaximumRange
            {
                get { return maximumRange; }
                set { maximumRange = value; }
            }

            #endregion
        }

        #endregion

        #region WavelengthInfo Class

        /// <summary>
        /// Information about a selectable wavelength.
        /// </summary>
        [Serializable]
        [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
        public sealed class WavelengthInfo : ISerializable, ICloneable, ISerializableInfo, IDeserializationCallback
        {
            // the wavelength [m]
            private double wavelength;
            // the fiber code
            private FiberCode fiberCode;
            // whether selected
            private bool selected = true;            
            // a list of associated pulses
            private List<PulseInfo> pulses = new List<PulseInfo>();

            #region Serialization

            // array for constructors loaded items
            private PulseInfo[] pulsesLoadedItems;

            WavelengthInfo(SerializationInfo info, StreamingContext context)
                : this(new SerializationInfoWrapper(info), context)
            {
            }

            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                GetObjectData(new SerializationInfoWrapper(info), context);
            }

            // default constructor
            /// <summary>
            /// Constructs the wavelength info.
            /// </summary>
            public WavelengthInfo()
            {
            }

            /// <summary>
            /// Constructs the wavelength info.
            /// </summary>
            /// <param name="wavelength">The wavelength [m].</param>
            /// <param name="fiberCode">The fiber code.</param>
            public WavelengthInfo(double wavelength, FiberCode fiberCode)
            {
                this.wavelength = wavelength;
                this.fiberCode = fiberCode;
            }

            // constructor for serialization
            private WavelengthInfo(ISerializationInfo info, StreamingContext context)
            {
                wavelength = info.GetDouble("wavelength");
                fiberCode = (FiberCode)info.GetInt32("fiberCode");
                selected = info.GetBoolean("selected");
                // Pulses are staged until the graph is complete, like the ports of the outer
                // class.
                pulsesLoadedItems = (PulseInfo[])info.GetValue("pulses", typeof(PulseInfo[]));
            }

            /// <summary>
            /// Runs only after a deserialization. No null check here, so a stream with a null
            /// pulses entry makes AddRange throw.
            /// </summary>
            void IDeserializationCallback.OnDeserialization(object sender)
            {
                // assign loaded items to the collections
                pulses.AddRange(pulsesLoadedItems);

                // clear arrays in order to not unnecessary consume memory
                pulsesLoadedItems = null;
            }

            // method for serialization
            [CLSCompliant(false)]
            public void GetObjectData(ISerializationInfo info, StreamingContext context)
            {
                info.AddValue("wavelength", wavelength);
                info.AddValue("fiberCode", (int)fiberCode);
                info.AddValue("selected", selected);
                info.AddValue("pulses", pulses.ToArray());
            }

            #endregion

            #region ICloneable Methods

            /// <summary>
            /// Creates a new instance that is a copy of the current instance.
            /// </summary>
            public object Clone()
            {
                // shallow copy all value fields
                WavelengthInfo clone = (WavelengthInfo)MemberwiseClone();

                // deep copy all composite fields
                clone.pulses = new List<PulseInfo>();
                // Pulses are cloned one by one, so edits to the copy's ranges stay in the copy.
                foreach (PulseInfo pulse in pulses)
                    clone.pulses.Add((PulseInfo)pulse.Clone());

                // return clone
                return clone;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets or sets the wavelength [m].
            /// </summary>
            [Unit(Unit.m)]
            public double Wavelength
            {
                get { return wavelength; }
                set { wavelength = value; }
            }

            /// <summary>
            /// Gets the nominal wavelength [nm].
            /// </summary>
            [Unit(Unit.nm)]
            public int NominalWavelength
            {
                // Rounds metres to whole nanometres; for example 1.5500000001E-6 gives 1550.
                get { return (int)Math.Round(wavelength * 1E9); }
            }

            /// <summary>
            /// Gets or sets the fiber code.
            /// </summary>
            public FiberCode FiberCode
            {
                get { return fiberCode; }
                set { fiberCode = value; }
            }

            /// <summary>
            /// Gets or sets whether selected.
            /// </summary>
            public bool Selected
            {
                get { return selected; }
                set { selected = value; }
            }

            /// <summary>
            /// Gets the associated pulses.
            /// </summary>
            [XmlIgnore]
            public IList<PulseInfo> Pulses
            {
                get { return pulses; }
            }

            /// <summary>
            /// Gets/sets the associated pulses.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement("Pulses")]
            public PulseInfo[] XmlPulses
            {
                get { return pulses.ToArray(); }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException();
                    pulses.Clear();
                    pulses.AddRange(value);
                }
            }


            /// <summary>
            /// Gets or sets the channel wavelengths [m] this source offers; null for a fixed source,
            /// which has no channels.
            /// </summary>
            [XmlIgnore]
            public double[] Wavelengths
            {
                get { return wavelengths; }
                set { wavelengths = value; }
            }

            // the channel wavelengths, or null
            [NonSerialized]
            private double[] wavelengths;

            /// <summary>
            /// Gets or sets the lowest frequency of a tunable source.
            /// </summary>
            [XmlIgnore]
            public double MinimumFrequency { get; set; }

            /// <summary>
            /// Gets or sets the highest frequency of a tunable source.
            /// </summary>
            [XmlIgnore]
            public double MaximumFrequency { get; set; }

            /// <summary>
            /// Gets or sets the tuning step of a tunable source.
            /// </summary>
            [XmlIgnore]
            public double Resolution { get; set; }

            /// <summary>
            /// Gets whether the source is tunable: it has a frequency span and a tuning step.
            /// </summary>
            public bool IsTunable
            {
                get { return MaximumFrequency > MinimumFrequency && Resolution > 0; }
            }
            #endregion
        }

        #endregion

        #region OutputPortInfo Class

        /// <summary>
        /// Information about an output port that can be selected.
        /// </summary>
        [Serializable]
        [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Custom serialization is implemented through ISerializable")]
        public sealed class OutputPortInfo : ISerializable, ICloneable, ISerializableInfo, IDeserializationCallback
        {
            // the output port number
            private int number;
            // whether selected
            private bool selected = true;            
            // a list of associated wavelengths
            private List<WavelengthInfo> wavelengths = new List<WavelengthInfo>();

            #region Serialization

            // array for constructors loaded items
            private WavelengthInfo[] wavelengthsLoadedItems;

            OutputPortInfo(SerializationInfo info, StreamingContext context)
                : this(new SerializationInfoWrapper(info), context)
            {
            }

            [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                GetObjectData(new SerializationInfoWrapper(info), context);
            }

            // default constructor
            /// <summary>
            /// Constructs the output port info.
            /// </summary>
            public OutputPortInfo()
            {
            }

            /// <summary>
            /// Constructs the output port info.
            /// </summary>
            /// <param name="number">The output port number.</param>
            public OutputPortInfo(int number)
            {
                this.number = number;
            }

            // constructor for serialization
            private OutputPortInfo(ISerializationInfo info, StreamingContext context)
            {
                number = info.GetInt32("number");
                selected = info.GetBoolean("selected");
                // Wavelengths are staged until OnDeserialization adds them to the list.
                wavelengthsLoadedItems = (WavelengthInfo[])info.GetValue("wavelengths", typeof(WavelengthInfo[]));
            }

            /// <summary>
            /// No null check, unlike the outer class; a null wavelengths entry makes AddRange
            /// throw.
            /// </summary>
            void IDeserializationCallback.OnDeserialization(object sender)
            {
                // assign loaded items to the collections
                wavelengths.AddRange(wavelengthsLoadedItems);

                // clear arrays in order to not unnecessary consume memory
                wavelengthsLoadedItems = null;
            }

            // method for serialization
            [CLSCompliant(false)]
            public void GetObjectData(ISerializationInfo info, StreamingContext context)
            {
                info.AddValue("number", number);
                info.AddValue("selected", selected);
                info.AddValue("wavelengths", wavelengths.ToArray());
            }

            #endregion

            #region ICloneable Methods

            /// <summary>
            /// Creates a new instance that is a copy of the current instance.
            /// </summary>
            public object Clone()
            {
                // shallow copy all value fields
                OutputPortInfo clone = (OutputPortInfo)MemberwiseClone();

                // deep copy all composite fields
                clone.wavelengths = new List<WavelengthInfo>();
                // Deep copy, so the copy's wavelengths and their pulses are separate objects.
                foreach (WavelengthInfo wavelength in wavelengths)
                    clone.wavelengths.Add((WavelengthInfo)wavelength.Clone());

                // return clone
                return clone;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets or sets the output port number.
            /// </summary>
            public int Number
            {
                get { return number; }
                set { number = value; }
            }

            /// <summary>
            /// Gets or sets whether selected.
            /// </summary>
            public bool Selected
            {
                get { return selected; }
                set { selected = value; }
            }

            /// <summary>
            /// Gets or sets the fiber code of the port: the one set, else that of its first wavelength.
            /// </summary>
            public FiberCode FiberCode
            {
                get { return fiberCode ?? (wavelengths.Count > 0 ? wavelengths[0].FiberCode : default(FiberCode)); }
                set { fiberCode = value; }
            }
            // the fiber code set on the port, which then stands for that of its wavelengths
            private FiberCode? fiberCode;

            /// <summary>
            /// Gets or sets whether the port is the filtered live fiber testing port.
            /// </summary>
            [XmlIgnore]
            public bool LiveFiberTesting { get; set; }

            /// <summary>
            /// Gets the associated wavelengths.
            /// </summary>
            [XmlIgnore]
            public IList<WavelengthInfo> Wavelengths
            {
                get { return wavelengths; }
            }

            /// <summary>
            /// Gets/sets the associated wavelengths.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement("Wavelengths")]
            public WavelengthInfo[] XmlWavelengths
            {
                get { return wavelengths.ToArray(); }
                set
                {
                    if (value == null)
                        throw new ArgumentNullException();
                    wavelengths.Clear();
                    wavelengths.AddRange(value);
                }
            }

            #endregion
        }

        #endregion
    }    
}
